using System;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO {
    /// <summary>
    /// Visibility and mandatory flag of one field of the master data maintenance screens.
    /// The constants are the field names SAP uses in the configuration.
    /// </summary>
    public class MdmScreenConfig {

        #region field names
        /// <summary>
        /// The values must equal the FIELDNAME values SAP sends, or the lookup of a field finds no
        /// configuration.
        /// </summary>
        public const String Barcode = "BARCODE";
        public const String ContainerNumb = "CONTAINERNUMB";
        public const String CustomerNumber = "CUSTOMERNUMBER";
        public const String OriginCode = "ORIGINCODE";
        /// <summary>
        /// SAP names product number and description MATNR and MAKTX, unlike the constant names.
        /// </summary>
        public const String ProductNumber = "MATNR";
        public const String ProductDescription = "MAKTX";
        public const String ActualTare = "ACTUALTARE";
        public const String CertifNumber = "CERTIFNUMBER";
        public const String CompleteTare = "COMPLETETARE";
        public const String ManufacturerId = "MANUFACTURERID";
        public const String ManufBatch = "MANUFBATCH";
        public const String ManufCylNumber = "MANUFCYLNUMBER";
        public const String ManufDate = "MANUFDATE";
        public const String NextImpDate = "NEXTIMPDATE";
        public const String StampedFor = "STAMPEDFOR";
        public const String TestPressure = "TESTPRESSURE";
        public const String TextOnCyl = "TEXTONCYL";
        public const String Valvesernumber = "VALVESERNUMBER";
        public const String WaterCapa = "WATERCAPA";
        public const String Weight = "WEIGHT";
        public const String WorkingPressure = "WORKINGPRESSURE";
        public const String CleanDate = "CLEANDATE";
        public const String MaxCylQty = "MAXCYLQTY";
        #endregion

        private ZMCT_S_MDM_SCREENCONFIG config;

        public MdmScreenConfig(ZMCT_S_MDM_SCREENCONFIG config) {
            this.config = config;
        }

        public String FieldName {
            get { return config.FIELDNAME; }
        }

        /// <summary>
        /// "X" if the field must be filled.
        /// </summary>
        public String Mandatory {
            // Raw flag string; only "X" means mandatory, anything else, empty included, means
            // optional.
            get { return config.MANDATORY; }
        }

        /// <summary>
        /// "X" if the field is shown.
        /// </summary>
        public String Visibility {
            // Raw flag string; only "X" means shown, anything else, empty included, means hidden.
            get { return config.VISIBILITY; }
        }
    }
}
