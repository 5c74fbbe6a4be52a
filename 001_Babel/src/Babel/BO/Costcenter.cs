using System;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO {
    /// <summary>
    /// A cost center that goods can be issued to.
    /// </summary>
    public class Costcenter {

        /// <summary>
        /// Id and Name read straight from this record; nothing in this class changes it.
        /// </summary>
        private ZMCT_S_COSTCENTER costcenter;

        public Costcenter(ZMCT_S_COSTCENTER costcenter) {
            this.costcenter = costcenter;
        }

        public String Id {
            get { return costcenter.KOSTL; }
        }

        public String Name {
            get { return costcenter.KTEXT; }
        }
    }
}
