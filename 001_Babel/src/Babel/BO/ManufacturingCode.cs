/*
 * Wraps a ZMCT_MANUFACODE record and exposes its client, manufacturer id and description as
 * read-write properties that go straight to the record.
 */
using System;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO {
    public class ManufacturingCode {

        private ZMCT_MANUFACODE manufCode;

        /// <summary>
        /// Starts from a new record so the properties have an object to read and write.
        /// </summary>
        public ManufacturingCode() {
            this.manufCode = new ZMCT_MANUFACODE();
        }

        public ManufacturingCode(ZMCT_MANUFACODE manufCode) {
            this.manufCode = manufCode;
        }
    
        public String Mandt {
            get {
                return manufCode.MANDT;
            }
            set {
                manufCode.MANDT = value;
            }
        }

        public String ManufacturerId {
            get {
                return manufCode.MANUFACTURERID;
            }
            set {
                manufCode.MANUFACTURERID = value;
            }
        }

        public String Description {
            get {
                return manufCode.DESCRIPTION;
            }
            set {
                manufCode.DESCRIPTION = value;
            }
        }


    }
}
