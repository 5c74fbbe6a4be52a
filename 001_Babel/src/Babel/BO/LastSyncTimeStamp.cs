using System;

namespace Vallalor.Babel.BO {
    /// <summary>
    /// Time of the last synchronisation of the products of a company code.
    /// </summary>
    public class LastSyncTimeStamp {

        /// <summary>
        /// Start empty rather than null, so a company code never synchronised has an empty time
        /// stamp.
        /// </summary>
        private String buKrs = String.Empty;
        private String timeStamp = String.Empty;

        public String BuKrs {
            get { return buKrs; }
            set { buKrs = value; }
        }

        public String TimeStamp {
            get { return timeStamp; }
            set { timeStamp = value; }
        }
    }
}
