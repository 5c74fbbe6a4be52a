/*
 * Wraps a product master record and exposes its fields, plus flags derived from code fields such
 * as the product type, the tracking code and the container type. The static getUnknownProduct
 * overloads turn a container type code into a placeholder empty-container product. The code can be
 * a plain one, a customer variant, or one paired with an owner flag. They prefer a matching
 * product from the session and otherwise build one in memory. The compatibility checks compare the
 * gas code and size segments of nine-character product numbers, using gas code pairs from the
 * session, and ExchangeGasCode relies on them when it swaps a product for the one carrying another
 * group's gas code. Descriptions live in a separate list and are resolved by language with
 * fallbacks.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Session;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Exceptions;

namespace Vallalor.Babel.BO {
    /// <summary>
    /// Most getters read straight from the wrapped record, and the boolean flags call Equals on
    /// record strings, so a record whose code fields are null makes those flags throw.
    /// </summary>
    public class Product : APersistentObject {


        #region constants

        /// <summary>
        /// Container type codes as stored in CONTAINERTYPE; the customer-owned codes "91" to "95"
        /// further down map one to one onto these.
        /// </summary>
        private const string ctCylinder = "01";
        private const string ctBundle = "02";
        private const string ctPallet = "03";
        private const string ctIceBin = "04";
        private const string ctGeneric = "05";

        /// <summary>
        /// Analysis type codes read by the Analysis property; the values do not follow declaration
        /// order, "01" is the charge batch and "03" the individual analysis.
        /// </summary>
        private const string analysisIndividual = "03";
        private const string analysisSingleBatch = "02";
        private const string analysisChargeBatch = "01";

        /// <summary>
        /// Product type codes: FERT and HALB both count as full, LEER as empty, and ERSA is tested
        /// on its own.
        /// </summary>
        private const string productTypeFert = "FERT";
        private const string productTypeHalb = "HALB";
        private const string productTypeLeer = "LEER";
        private const string productTypeErsa = "ERSA";

        /// <summary>
        /// Layout of a standard nine-character product number: index 0 is a prefix, indexes 1 to 4
        /// hold the gas code, index 5 starts the tail that ExchangeGasCode keeps, and indexes 6 and
        /// 7 hold the size; for "012345678" the gas code is "1234" and the size "67".
        /// </summary>
        private const int standardProductNumberLength = 9;
        private const int gasCodeDigitIndex = 1; //index in matnr where gas code starts (excl.)
        private const int pressureDigitIndex = 5;
        private const int sizeDigitIndex = 6;

        /// <summary>
        /// Values of Iprkz that GetBestBeforeDate reads as weeks, months and years respectively; an
        /// empty Iprkz means days.
        /// </summary>
        private const string pressure150bar = "1";
        private const string pressure200bar = "2";
        private const string pressure300bar = "3";

        /// <summary>
        /// Fixed product numbers for placeholder products, one pair per container type, the second
        /// of each pair for customer-owned containers; InitUnknownProduct looks each up through the
        /// session before building its own.
        /// </summary>
        private const string unknownCylinderMatnr = "219015241";
        private const string unknownCylinderCustomerMatnr = "419015241";
        private const string unknownBundleMatnr = "219015251";
        private const string unknownBundleCustomerMatnr = "419015251";
        private const string unknownIcebinMatnr = "206014181";
        private const string unknownIcebinCustomerMatnr = "403139000";
        private const string unknownPalletMatnr = "200000001";
        private const string unknownPalletCustomerMatnr = "400000001";
        private const string unknownGenericMatnr = "219014171";
        private const string unknownGenericCustomerMatnr = "419014171";
        
        /// <summary>
        /// Customer-owned variants of the container type codes, produced by
        /// ContainerTypeUnknownProduct and accepted by getUnknownProduct(string).
        /// </summary>
        private const string ctCylinderCustomer = "91";
        private const string ctBundleCustomer = "92";
        private const string ctPalletCustomer = "93";
        private const string ctIcebinCustomer = "94";
        private const string ctGenericCustomer = "95";

        /// <summary>
        /// Values returned by UnknownProductFlag and read back by getUnknownProduct(string,
        /// string), where only "02" selects the customer-owned variant.
        /// </summary>
        private const string unknownProductFenvovanFlag = "01";
        private const string unknownProductCustomerFlag = "02";
        
        #endregion

       #region members

        /// <summary>
        /// Backing record for nearly every property; only the constructors assign it.
        /// </summary>
        private ZMCT_S_PRODUCT product = null;
        /// <summary>
        /// Descriptions are kept outside the record, start empty and can be replaced wholesale
        /// through the setter.
        /// </summary>
        private List<ProductDescription> productDescriptions = new List<ProductDescription>();
        /// <summary>
        /// Set to true only by InitUnknownProduct and never reset in this class.
        /// </summary>
        private Boolean isUnknownProduct = false;//flag defines if product is unknown

        #endregion 

       #region constructors 

        public Product() {
            // A fresh record gives the protected setters something to write into, which is how
            // InitUnknownProduct builds placeholders.
            this.product = new ZMCT_S_PRODUCT();
        }

        public Product(ZMCT_S_PRODUCT product) {
            // Stores the reference as given, so later setter calls also change the caller's
            // record.
            this.product = product;
        }

        #endregion
        
        #region properties

        /// <summary>
        /// Company code and product number joined by "#", e.g. company "C1" and product "012345678"
        /// give "C1#012345678".
        /// </summary>
        public string Oid {
            get {
                return this.BuKrs + "#" + this.ProductNumber;
            }
        }

        public String BuKrs {
            get {
                return product.BUKRS;
            }
            protected set {
                product.BUKRS = value;
            }
        }

        public String ProductNumber {
            get {
                return product.PRODUCTNUMBER;
            }
            protected set {
                product.PRODUCTNUMBER = value;   
            }
        }

        public String ProductType {
            get {
                return product.PRODUCTTYPE;
            }
            protected set {
                product.PRODUCTTYPE = value;
            }
        }

        public String SalesUnit {
            get {
                return product.SALESUNIT;
            }
            protected set {
                product.SALESUNIT = value;
            }
        }
        public String Spart {
            get {
                return product.SPART;
            }
            protected set {
                product.SPART = value;
            }
        }

        /// <summary>
        /// Shelf-life amount whose unit is chosen by Iprkz in GetBestBeforeDate.
        /// </summary>
        public Decimal BestBefore {
            get {
                return product.BESTBEFORE;
            }
            protected set {
                product.BESTBEFORE = value;
            }
        }

        public String Tracked {
            get {
                return product.TRACKED;
            }
            protected set {
                product.TRACKED = value;
            }
        }

        public String Batch {
            get {
                return product.BATCH;
            }
            protected set {
                product.BATCH = value;
            }
        }

        public String AnalysisType {
            get {
                return product.ANALYSISTYPE;
            }
        }

        public String CustomerOwned {
            get {
                return product.CUSTOMEROWNED;
            }
            protected set {
                product.CUSTOMEROWNED = value;
            }
        }

        public String Configurable {
            get {
                return product.CONFIGURABLE;
            }
            protected set {
                product.CONFIGURABLE = value;
            }
        }

        public Decimal Volum {
            get {
                return product.VOLUM;
            }
            protected set {
                product.VOLUM = value;
            }
        }

        public String VolEh {
            get {
                return product.VOLEH;
            }
            protected set {
                product.VOLEH = value;
            }
        }

        public decimal MhdRz {
            get {
                return product.MHDRZ;
            }
        }

        public decimal BrGew {
            get {
                return product.BRGEW;
            }
        }

        public decimal TestPressure {
            get {
                return product.ZZ_PRESS;
            }
        }
        public string Iprkz {
            get {
                return product.IPRKZ;            
            }
        }

        /// <summary>
        /// Unlike the other record fields, the product group has a public setter.
        /// </summary>
        public string ProductGroup
        {
            get
            {
                return product.ZZ_PRODU;
            }
            set
            {
                product.ZZ_PRODU = value;
            }
        }

        /// <summary>
        /// Only the exact string "X" counts; an empty or any other value means not customer owned.
        /// </summary>
        public Boolean IsCustomerOwned {
            get {
                return product.CUSTOMEROWNED.Equals("X");
            }
        }

        /// <summary>
        /// True for both FERT and HALB, so a product can be IsFull and IsHalb at once.
        /// </summary>
        public Boolean IsFull {
            get {
                return this.ProductType.Equals(productTypeFert) || this.ProductType.Equals(productTypeHalb);
            }
        }

        public Boolean IsHalb {
            get {
                return this.ProductType.Equals(productTypeHalb);
            }
        }

        public Boolean IsErsa {
            get {
                return this.ProductType.Equals(productTypeErsa);
            }
        }
        
        public Boolean IsEmpty {
            get {
                return this.ProductType.Equals(productTypeLeer);
            }
        }

        /// <summary>
        /// Tracking code "01"; IsContainerProduct and IsIceBinContent add to this test by whether a
        /// container type is set.
        /// </summary>
        public Boolean IsTracked {
            get {
                return product.TRACKED.Equals("01");
            }
        }

        /**
        * Checks is product is container product. Determines if the product type is
        * 01 = Konetaine
        * 02 = Massenprodukt
        * 03 = Service offline
        * 
        * @return bool    true if product is container product.
        * 
        **/
        public Boolean IsContainerProduct {
            // Tracking "01" with a non-empty container type; IsIceBinContent is the complement for
            // "01" with an empty one.
            get {
                return product.TRACKED.Equals("01") && !product.CONTAINERTYPE.Equals(string.Empty);
            }
        }

        /**
        * Checks is product is Mass product. Determines if the product type is
        * 01 = Konetaine
        * 02 = Massenprodukt
        * 03 = Service offline
        * 
        * @return bool    true if product is mass product.
        * 
        **/
        public Boolean IsMassproduct {
            get {
                // Same test as IsUntracked.
                return product.TRACKED.Equals("02");
            }
        }

        /**
        * Checks is product is off line service. Determines if the product type is
        * 01 = Konetaine
        * 02 = Massenprodukt
        * 03 = Service offline
        * 
        * @return bool    true if product is off line service.
        * 
        **/
        public Boolean IsServiceOffline {
            get {
                return product.TRACKED.Equals("03");
            }
        }

        /**
        * Checks is product is on line service. Determines if the product type is
        * 04 = Service online
        * 
        * @return bool    true if product is on line service.
        * 
        **/
        public Boolean IsServiceOnline {
            // Compares the tracking code with "04", reusing the ice bin container constant for
            // that value.
            get {
                return product.TRACKED.Equals(ctIceBin);
            }
        }

        /// <summary>
        /// The container checks look only at CONTAINERTYPE, whatever the tracking code is.
        /// </summary>
        public Boolean IsCylinder {
            get {
                return product.CONTAINERTYPE.Equals(ctCylinder);
            }
        }

        public Boolean IsPallet {
            get {
                return product.CONTAINERTYPE.Equals(ctPallet);
            }
        }

        public Boolean IsBundle {
            get {
                return product.CONTAINERTYPE.Equals(ctBundle);
            }
        }

        public Boolean IsGeneric {
            get {
                return product.CONTAINERTYPE.Equals(ctGeneric);
            }
        }

        public Boolean IsIceBin {
            get {
                return product.CONTAINERTYPE.Equals(ctIceBin);
            }
        }

        /**
        * Checks is product is icebin content. Determines if the product type is
        * 01 = Container product &
        * no container type is present
        * 
        * @return bool    true if product is an Icebin content.
        * 
        **/
        public Boolean IsIceBinContent {
            get {
                return product.TRACKED.Equals("01") && product.CONTAINERTYPE.Equals(string.Empty);
            }
        }

        public Boolean IsUntracked {
            get {
                return product.TRACKED.Equals("02");
            }
        }
        
        /// <summary>
        /// Always-batched products also make GetBestBeforeDate return the current time.
        /// </summary>
        public Boolean IsAlwaysBatched {
            get {
                return product.BATCH.Equals("X");
            }
        }

        public String ContainerType {
            get {
                return product.CONTAINERTYPE;
            }
            protected set {
                product.CONTAINERTYPE = value;
            }
        }

        /// <summary>
        /// For customer-owned products, codes "01" to "05" become "91" to "95", e.g. a customer
        /// cylinder "01" gives "91"; other codes, and products not owned by a customer, return the
        /// stored code. getUnknownProduct(string) reverses this mapping.
        /// </summary>
        public String ContainerTypeUnknownProduct {
            get {
                if(IsCustomerOwned) {
                    switch(product.CONTAINERTYPE) {
                        case ctCylinder: return ctCylinderCustomer;
                        case ctBundle: return ctBundleCustomer;
                        case ctPallet: return ctPalletCustomer;
                        case ctIceBin: return ctIcebinCustomer;
                        case ctGeneric: return ctGenericCustomer;
                        default: break;
                    }
                }
                return product.CONTAINERTYPE;
            }
        }
        
        /// <summary>
        /// The list itself is returned, so callers adding to it change this product, as
        /// InitUnknownProduct does.
        /// </summary>
        public List<ProductDescription> ProductDescriptions {
            get {
                return productDescriptions;
            }
            set {
                productDescriptions = value;
            }
        }
        
        public Boolean IsConfigurable {
            get {
                return product.CONFIGURABLE.Equals("X");
            }
        }

        /// <summary>
        /// AnalysisType "01" maps to R3BatchAnalysis, "03" to IndividualAnalyses, "02" to
        /// FillingStationBatchAnalysis, and any other value to NoAnalysis.
        /// </summary>
        public Analysis Analysis {
            get {
                if(this.AnalysisType.Equals(analysisChargeBatch)) return Analysis.R3BatchAnalysis;
                else if(this.AnalysisType.Equals(analysisIndividual)) return Analysis.IndividualAnalyses;
                else if(this.AnalysisType.Equals(analysisSingleBatch)) return Analysis.FillingStationBatchAnalysis;
                else return Analysis.NoAnalysis;
            }
        }

        public ContainerType TypeOfContainer {
            
            get {
                // Known container codes map directly; an empty or unrecognised code falls through
                // to the checks below.
                switch(this.ContainerType) {
                    case ctCylinder: return BO.ContainerType.Cylinder;
                    case ctBundle: return BO.ContainerType.Bundle;
                    case ctGeneric: return BO.ContainerType.Generic;
                    case ctIceBin: return BO.ContainerType.IceBin;
                    case ctPallet: return BO.ContainerType.Pallet;
                    default: break;
                }
                // A product tracked as "01" with no container type still reports IceBin, so ice
                // bin content shares the container type of the bin.
                if(IsIceBinContent) return BO.ContainerType.IceBin;
                return BO.ContainerType.None;
            }
        }
        
        /**
        * Indicates if product is unknown product
        * 
        * @return bool    true for unknown products
        * 
        **/
        public bool IsUnknownProduct {
            get {
                return isUnknownProduct;
            }   
        }
        
        /**
        * Returns flag for unknown product.
        * Meaning of flag
        * 01 = Unknown product - Messergas
        * 02 = Unknown product - Customer Owned
        * 
        * @return bool    01|02 if unknown product
        * 
        **/
        public String UnknownProductFlag {
            // Empty string for regular products; for placeholders "02" when customer owned,
            // otherwise "01".
            get {
                if(!this.isUnknownProduct)
                    return String.Empty;
                else {
                    if(this.IsCustomerOwned)
                        return unknownProductCustomerFlag;
                    else
                        return unknownProductFenvovanFlag;
                }
            }   
        }
    
        /// <summary>
        /// Exactly nine characters; the compatibility checks and ExchangeGasCode only inspect
        /// segments when this holds.
        /// </summary>
        public bool IsStandardProductNumberLength {
            get {
                return this.product.PRODUCTNUMBER.Length.Equals(standardProductNumberLength);
            }
        }
        
        #endregion

        public ProductDescription GetProductDescription(string lang)
        {
            // First choice is a description whose language matches, compared after ToUpper on both
            // sides, so "de" matches "DE".
            foreach(ProductDescription desc in productDescriptions)
            {
                if(desc.Language.ToUpper().Equals(lang.ToUpper()))
                {
                    return desc;
                }
            }
            // With no match, the first description is used whatever its language; placeholder
            // descriptions carry an empty language and are always found here.
            if(productDescriptions.Count > 0)
            {
                return productDescriptions[0];
            }
            // Last resort for an empty list: a new description with the resource text for a
            // missing description. It is not added to the list, so each call builds another one.
            ProductDescription retVal = new ProductDescription();
            retVal.Language = lang;
            retVal.ProductNumber = this.ProductNumber;
            retVal.Description = BabelResourceManager.Instance.GetString("PRODUCT_DESC_MISSING");
            return retVal;
            
        }

        public ProductDescription GetProductDescription()
        {
            // Uses the two-letter ISO language name of the navigator culture, e.g. "en".
            return GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName);            
        }

        public override object GetIdentifier()
        {
            // Prefixes Oid with the runtime type's full name, so a subclass with the same company
            // and product number gets a different identifier.
            return GetType().ToString() + "#" + this.Oid;
        }

        public bool ProductIsCompatibleFilling(string newProductNumber, bool pressureCheck)
        {
            int currentMatNrLength = this.ProductNumber.Length;
            // If either number is not nine characters the segments cannot be compared, so the
            // change is allowed.
            if(!currentMatNrLength.Equals(standardProductNumberLength) || !newProductNumber.Length.Equals(standardProductNumberLength))
                return true;
           
            //check size
            if(!newProductNumber.Substring(sizeDigitIndex, 2).Equals(this.ProductNumber.Substring(sizeDigitIndex, 2)))             
                return false;
            
            //check gas code
            string oldGasCode = this.ProductNumber.Substring(gasCodeDigitIndex, 4);
            // Gas codes are the four characters from index 1. For "012345678" to "098765678" the
            // sizes "67" match, the gas codes "1234" and "9876" differ, and the change passes only
            // if a pair lists them.
            string newGasCode = newProductNumber.Substring(gasCodeDigitIndex, 4);
             
            if(oldGasCode.Equals(newGasCode))
                return true;

            // Each pair works in both directions: a pair (A, B) also allows B to A. With an empty
            // list, only identical gas codes pass.
            foreach (GasCode allowedTransition in BabelSession.Instance.GasCodesFilling)
            {
                if (((allowedTransition.FirstCode.Equals(oldGasCode)) &&
                     (allowedTransition.SecondCode.Equals(newGasCode)))
                    ||
                    ((allowedTransition.SecondCode.Equals(oldGasCode)) &&
                     (allowedTransition.FirstCode.Equals(newGasCode))))
                {
                    return true;
                }            
            }
            return false;
        }

        /// <summary>
        /// Same checks as ProductIsCompatibleFilling, but against the session's rededication pairs,
        /// so one gas change can be allowed for filling and refused for rededication.
        /// </summary>
        public bool ProductIsCompatibleRededication(string newProductNumber, bool pressureCheck)
        {
            int currentMatNrLength = this.ProductNumber.Length;
            if (!currentMatNrLength.Equals(standardProductNumberLength) || !newProductNumber.Length.Equals(standardProductNumberLength))
                return true;

            //check size
            if (!newProductNumber.Substring(sizeDigitIndex, 2).Equals(this.ProductNumber.Substring(sizeDigitIndex, 2)))
                return false;

            //check gas code
            string oldGasCode = this.ProductNumber.Substring(gasCodeDigitIndex, 4);
            string newGasCode = newProductNumber.Substring(gasCodeDigitIndex, 4);

            if (oldGasCode.Equals(newGasCode))
                return true;

            foreach (GasCode allowedTransition in BabelSession.Instance.GasCodesRededication)
            {
                if (((allowedTransition.FirstCode.Equals(oldGasCode)) &&
                     (allowedTransition.SecondCode.Equals(newGasCode)))
                    ||
                    ((allowedTransition.SecondCode.Equals(oldGasCode)) &&
                     (allowedTransition.FirstCode.Equals(newGasCode))))
                {
                    return true;
                }
            }
            return false;
        }

        public static Product getUnknownProduct(string containertype, string ownerFlag) {
            // Only the flag "02" from UnknownProductFlag means customer owned; any other value,
            // including empty, gives the regular placeholder, and a null flag throws.
            return getUnknownProduct(containertype, ownerFlag.Equals(unknownProductCustomerFlag));
        }

        public static Product getUnknownProduct(string containertype) {
            string containerTypeservice = string.Empty;
            // Customer codes are mapped back to their plain codes, e.g. "92" becomes "02"; plain
            // or unrecognised codes pass unchanged, and unrecognised ones end as null in the next
            // overload.
            switch(containertype) {
                case ctCylinderCustomer:    containerTypeservice = ctCylinder; break;
                case ctBundleCustomer:      containerTypeservice = ctBundle; break;
                case ctPalletCustomer:      containerTypeservice = ctPallet; break;
                case ctIcebinCustomer:      containerTypeservice = ctIceBin; break;
                case ctGenericCustomer:     containerTypeservice = ctGeneric; break;
                default:
                    containerTypeservice = containertype;
                    break;
            }
            
            // Customer ownership is true exactly when the input was one of the five customer codes
            // mapped above.
            return getUnknownProduct(containerTypeservice, containertype.Equals(ctCylinderCustomer) || containertype.Equals(ctBundleCustomer) ||
                                                           containertype.Equals(ctPalletCustomer) || containertype.Equals(ctIcebinCustomer) ||
                                                           containertype.Equals(ctGenericCustomer));
        }

        public static Product getUnknownProduct(string containertype, bool customerOwned) {
            
            // Placeholders take the company code of the session user, so without a user there is
            // nothing to build.
            if(BabelSession.Instance.User == null)
                return null;
            
            // Each plain container code picks a description resource and a fixed product number by
            // ownership; codes outside "01" to "05" fall through to null.
            switch(containertype) {
                case ctCylinder:
                    if(!customerOwned) return InitUnknownProduct(ctCylinder, "UNKNOWN_CYLINDER_DESCRIPTION", unknownCylinderMatnr, customerOwned);
                    else return InitUnknownProduct(ctCylinder, "UNKNOWN_CYLINDER_CUSTOMER_DESCRIPTION", unknownCylinderCustomerMatnr, customerOwned);
                case ctBundle:
                    if(!customerOwned) return InitUnknownProduct(ctBundle, "UNKNOWN_BUNDLE_DESCRIPTION", unknownBundleMatnr, customerOwned);
                    else return InitUnknownProduct(ctBundle, "UNKNOWN_BUNDLE_CUSTOMER_DESCRIPTION", unknownBundleCustomerMatnr, customerOwned);
                case ctPallet:
                    if(!customerOwned) return InitUnknownProduct(ctPallet, "UNKNOWN_PALLET_DESCRIPTION", unknownPalletMatnr, customerOwned);
                    else return InitUnknownProduct(ctPallet, "UNKNOWN_PALLET_CUSTOMER_DESCRIPTION", unknownPalletCustomerMatnr, customerOwned);
                case ctIceBin:
                    if(!customerOwned) return InitUnknownProduct(ctIceBin, "UNKNOWN_ICEBIN_DESCRIPTION", unknownIcebinMatnr, customerOwned);
                    else return InitUnknownProduct(ctIceBin, "UNKNOWN_ICEBIN_CUSTOMER_DESCRIPTION", unknownIcebinCustomerMatnr, customerOwned);
                case ctGeneric:
                    if(!customerOwned) return InitUnknownProduct(ctGeneric, "UNKNOWN_GENERIC_DESCRIPTION", unknownGenericMatnr, customerOwned);
                    else return InitUnknownProduct(ctGeneric, "UNKNOWN_GENERIC_CUSTOMER_DESCRIPTION", unknownGenericCustomerMatnr, customerOwned);
                default: break;
                
            }
            return null;
        }

        private static Product InitUnknownProduct(string containertype, string descriptionResource, string matnr, bool customerOwned) {
            Product unknownProduct = BabelSession.Instance.GetProduct(matnr);
            
            // A session product is reused only if it looks like a placeholder: tracked "01", of
            // type LEER, and with the requested container code; anything else is replaced by a
            // built product.
            if(unknownProduct == null || !unknownProduct.IsTracked || !unknownProduct.IsEmpty || !unknownProduct.ContainerType.Equals(containertype)) {
                unknownProduct = new Product();
            
                unknownProduct.Batch = string.Empty;
                unknownProduct.BestBefore = 0;
                unknownProduct.BuKrs = BabelSession.Instance.User.CompanyCode;
                unknownProduct.Configurable = string.Empty;
                unknownProduct.ContainerType = containertype;
            
                ZMCT_S_PRODUCTDESCRIPTION desc = new ZMCT_S_PRODUCTDESCRIPTION();
                desc.PRODUCTNUMBER = matnr;
                // The empty language makes GetProductDescription return this text for any
                // requested language through its first-entry fallback.
                desc.LANGUAGE = string.Empty;
                desc.DESCRIPTION = BabelResourceManager.Instance.GetString(descriptionResource);
                unknownProduct.ProductDescriptions.Add(new ProductDescription(desc));
                unknownProduct.ProductNumber = matnr;
                unknownProduct.ProductType = productTypeLeer;
                // Built placeholders are empty tracked containers sold per piece with no volume,
                // batch or shelf life.
                unknownProduct.SalesUnit = "ST";
                unknownProduct.Tracked = "01";
                unknownProduct.CustomerOwned = customerOwned ? "X" : string.Empty;
                unknownProduct.Spart = string.Empty;
                unknownProduct.VolEh = string.Empty;
                unknownProduct.Volum = 0;
            }
            // Set on both paths, so a product obtained from the session is flagged as unknown too.
            unknownProduct.isUnknownProduct = true;
            return unknownProduct;
        }
        
        public Product ExchangeGasCode(ProductGroup productGroup) 
        {
            // Returns null when the number is not nine characters, when no group is given, or when
            // the session has no product for the rebuilt number.
            if(ProductNumber.Length.Equals(standardProductNumberLength) && productGroup != null)
            {
                // Keeps index 0 and indexes 5 to 8 and puts the group's gas code in between, e.g.
                // "012345678" with gas code "9999" gives "099995678"; the result has nine
                // characters only if the gas code has four.
                string newProductNumber = ProductNumber.Substring(0, gasCodeDigitIndex) + productGroup.GasCode + ProductNumber.Substring(pressureDigitIndex, standardProductNumberLength - pressureDigitIndex);
                
                Product retVal = BabelSession.Instance.GetProduct(newProductNumber);
                if(retVal != null)
                {
                   // The filling check is skipped for ice bin content and when the user parameter
                   // is off. Otherwise an incompatible product throws instead of being returned.
                   // The session user is dereferenced here, so one must exist whenever a product
                   // is found.
                   if(!retVal.IsIceBinContent && BabelSession.Instance.User.ParameterActive("FILLING_USE_GASCODES") && !ProductIsCompatibleFilling(retVal.ProductNumber, true))
                   {
                        throw new ProductIncompatibleException(this, retVal);
                   }                                       
                }
                return retVal;
            }
            return null;
        }

        public DateTime GetBestBeforeDate() {
            // Always-batched products get the current time; otherwise the shelf life is added to
            // now in the unit Iprkz selects.
            if(!this.IsAlwaysBatched && !this.BestBefore.Equals(string.Empty)) {
                try {
                    switch(Iprkz) {
                        case "": //days
                            // Fractional days are kept, e.g. BestBefore 1.5 adds a day and a half.
                            return DateTime.Now.AddDays(decimal.ToDouble(this.BestBefore));
                        case pressure150bar: //weeks
                            // Weeks are converted to days, e.g. BestBefore 3 gives 21 days from
                            // now.
                            return DateTime.Now.AddDays(decimal.ToDouble(this.BestBefore) * 7);
                        case pressure200bar: //months
                            // Months and years go through decimal.ToInt32, which truncates, so 2.7
                            // months adds 2.
                            return DateTime.Now.AddMonths(decimal.ToInt32(this.BestBefore));
                        case pressure300bar: //years
                            return DateTime.Now.AddYears(decimal.ToInt32(this.BestBefore));
                        default:
                            break;
                    }
                }catch { return DateTime.Now; }
            }
            // Reached for always-batched products and for Iprkz values other than empty, "1", "2"
            // or "3".
            return DateTime.Now;
        }

    }
}
