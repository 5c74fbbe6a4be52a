/*
 * Wraps one SAP product description record and reads and writes its product number, language and
 * text directly on that record; Oid joins the number and language into one key.
 */
using System;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO {
    /// <summary>
    /// Description of a product in one language.
    /// </summary>
    public class ProductDescription {

        private ZMCT_S_PRODUCTDESCRIPTION description;

        public ProductDescription() {
            // Starts with a new record whose fields are not set, so Oid has no meaningful value
            // until ProductNumber and Language are assigned.
            this.description = new ZMCT_S_PRODUCTDESCRIPTION();
        }

        public ProductDescription(ZMCT_S_PRODUCTDESCRIPTION description) {
            this.description = description;
        }

        /// <summary>
        /// Key of the description: product number and language.
        /// </summary>
        public String Oid {
            get {
                // Example: product 4711 in language EN gives 4711#EN; a null part concatenates as
                // empty, so a missing language gives 4711#.
                return ProductNumber + "#" + Language;
            }
        }

        public String ProductNumber {
            get {
                return description.PRODUCTNUMBER;
            }
            set {
                description.PRODUCTNUMBER = value;
            }
        }

        public String Language {
            get {
                return description.LANGUAGE;
            }
            set {
                description.LANGUAGE = value;
            }
        }

        public String Description {
            get {
                return description.DESCRIPTION;
            }
            set {
                description.DESCRIPTION = value;
            }
        }
    }
}
