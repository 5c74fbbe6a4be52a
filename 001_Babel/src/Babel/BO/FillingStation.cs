using System;
using System.Collections.Generic;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.BO {
    /// <summary>
    /// A filling station with the materials that may be filled and the users allowed at it.
    /// </summary>
    public class FillingStation {

        /// <summary>
        /// Wraps the SAP record; FillStation and Plant are read straight from it.
        /// </summary>
        private ZMCT_S_FILLSTATIONDATA fillStationData;
        private bool calibration = false;
        private Dictionary<String, String> descriptions = new Dictionary<String, String>();
        private List<String> matNumbers = new List<String>();
        private List<String> userIds = new List<String>();

        public FillingStation(ZMCT_S_FILLSTATIONDATA fillStationData) {
            this.fillStationData = fillStationData;
        }

        public String FillStation {
            get { return fillStationData.FILLSTATION; }
        }

        public String Plant {
            get { return fillStationData.PLANT; }
        }

        /// <summary>
        /// True if the station is calibrated.
        /// </summary>
        public bool Calibration {
            get { return calibration; }
            set { calibration = value; }
        }

        /// <summary>
        /// Material numbers that may be filled at the station.
        /// </summary>
        public List<String> MatNumbers {
            // Returns the list itself, so callers fill the allowed materials directly.
            get { return matNumbers; }
        }

        /// <summary>
        /// Users allowed at the station.
        /// </summary>
        public List<String> UserIds {
            get { return userIds; }
        }

        public void AddDescription(String language, String description) {
            // A second description for the same language replaces the first instead of throwing.
            descriptions[language] = description;
        }

        public bool AllowsProduct(Product product) {
            return matNumbers.Contains(product.ProductNumber);
        }

        public bool AllowsProductGroup(ProductGroup productGroup) {
            // A group counts as allowed when at least one of its products may be filled here.
            return GetAllowedProducts4Group(productGroup).Count > 0;
        }

        /// <summary>
        /// The allowed products of the product group.
        /// </summary>
        public List<Product> GetAllowedProducts4Group(ProductGroup productGroup) {
            List<Product> products = new List<Product>();
            foreach (String matNr in matNumbers) {
                // Material numbers the session does not know come back as null and are skipped.
                Product product = BabelSession.Instance.GetProduct(matNr);
                // Matches the group's GasCode against the product's ProductGroup; productGroup
                // must not be null.
                if (product != null && productGroup.GasCode.Equals(product.ProductGroup)) {
                    products.Add(product);
                }
            }
            return products;
        }
    }
}
