namespace Vallalor.Babel.SapWas {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    [Serializable]
    public class ZMCT_CYLINDDATA {
        
        private string mANDTField;
        
        private string cONTAINERIDField;
        
        private string mANUFACTURERIDField;
        
        private string mANUFCYLNUMBERField;
        
        private string rEMARKSField;
        
        private string bATCHNUMBERField;
        
        private string cLAIMLABELField;
        
        private string iMPSLOPEField;
        
        private string iMPSLOPEPOSField;
        
        private string iNITIALIMPDATEField;
        
        private string nEXTIMPDATEField;
        
        private string lASTIMPDATEField;
        
        private string pREVIMPDATEField;
        
        private string mANUFDATEField;
        
        private string lASTCHECKDATEField;
        
        private string iNITIALACETDATEField;
        
        private string sALEDATEField;
        
        private string bESTBEFOREDATEField;
        
        private string iNITIALCERTDATEField;
        
        private string lASTCERTDATEField;
        
        private string tESTINTERVALField;
        
        private string sTAMPEDFORField;
        
        private string tEXTONCYLField;
        
        private string cERTIFTYPEField;
        
        private string cERTIFNUMBERField;
        
        private decimal tESTPRESSUREField;
        
        private bool tESTPRESSUREFieldSpecified;
        
        private decimal wORKINGPRESSUREField;
        
        private bool wORKINGPRESSUREFieldSpecified;
        
        private decimal aCTUALTAREField;
        
        private bool aCTUALTAREFieldSpecified;
        
        private decimal cOMPLETETAREField;
        
        private bool cOMPLETETAREFieldSpecified;
        
        private decimal oRIGINALTAREField;
        
        private bool oRIGINALTAREFieldSpecified;
        
        private decimal wATERCAPATHField;
        
        private bool wATERCAPATHFieldSpecified;
        
        private decimal wATERCAPAField;
        
        private bool wATERCAPAFieldSpecified;
        
        private string wATERVOLUNITField;
        
        private decimal wEIGHTField;
        
        private bool wEIGHTFieldSpecified;
        
        private string gEWEIField;
        
        private string hEIGHTField;
        
        private decimal dIAMETERField;
        
        private bool dIAMETERFieldSpecified;
        
        private decimal tHICKNESSField;
        
        private bool tHICKNESSFieldSpecified;
        
        private string cYLMATField;
        
        private string bASEPLATEField;
        
        private string oGIVESField;
        
        private string cOLERETTEField;
        
        private string rEGULATIONField;
        
        private string fRAMESUPPLIERField;
        
        private string mANUFBATCHField;
        
        private string pOROUSMASSAField;
        
        private string tESTLOCATIONIDField;
        
        private string pRCTRField;
        
        private string vALVESERNUMBERField;
        
        private string tOXICField;
        
        private decimal tIMESTAMPField;
        
        private bool tIMESTAMPFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANDT {
            get {
                return this.mANDTField;
            }
            set {
                this.mANDTField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CONTAINERID {
            get {
                return this.cONTAINERIDField;
            }
            set {
                this.cONTAINERIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANUFACTURERID {
            get {
                return this.mANUFACTURERIDField;
            }
            set {
                this.mANUFACTURERIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANUFCYLNUMBER {
            get {
                return this.mANUFCYLNUMBERField;
            }
            set {
                this.mANUFCYLNUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string REMARKS {
            get {
                return this.rEMARKSField;
            }
            set {
                this.rEMARKSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BATCHNUMBER {
            get {
                return this.bATCHNUMBERField;
            }
            set {
                this.bATCHNUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CLAIMLABEL {
            get {
                return this.cLAIMLABELField;
            }
            set {
                this.cLAIMLABELField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string IMPSLOPE {
            get {
                return this.iMPSLOPEField;
            }
            set {
                this.iMPSLOPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string IMPSLOPEPOS {
            get {
                return this.iMPSLOPEPOSField;
            }
            set {
                this.iMPSLOPEPOSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string INITIALIMPDATE {
            get {
                return this.iNITIALIMPDATEField;
            }
            set {
                this.iNITIALIMPDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NEXTIMPDATE {
            get {
                return this.nEXTIMPDATEField;
            }
            set {
                this.nEXTIMPDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LASTIMPDATE {
            get {
                return this.lASTIMPDATEField;
            }
            set {
                this.lASTIMPDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PREVIMPDATE {
            get {
                return this.pREVIMPDATEField;
            }
            set {
                this.pREVIMPDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANUFDATE {
            get {
                return this.mANUFDATEField;
            }
            set {
                this.mANUFDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LASTCHECKDATE {
            get {
                return this.lASTCHECKDATEField;
            }
            set {
                this.lASTCHECKDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string INITIALACETDATE {
            get {
                return this.iNITIALACETDATEField;
            }
            set {
                this.iNITIALACETDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SALEDATE {
            get {
                return this.sALEDATEField;
            }
            set {
                this.sALEDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BESTBEFOREDATE {
            get {
                return this.bESTBEFOREDATEField;
            }
            set {
                this.bESTBEFOREDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string INITIALCERTDATE {
            get {
                return this.iNITIALCERTDATEField;
            }
            set {
                this.iNITIALCERTDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LASTCERTDATE {
            get {
                return this.lASTCERTDATEField;
            }
            set {
                this.lASTCERTDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TESTINTERVAL {
            get {
                return this.tESTINTERVALField;
            }
            set {
                this.tESTINTERVALField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string STAMPEDFOR {
            get {
                return this.sTAMPEDFORField;
            }
            set {
                this.sTAMPEDFORField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TEXTONCYL {
            get {
                return this.tEXTONCYLField;
            }
            set {
                this.tEXTONCYLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CERTIFTYPE {
            get {
                return this.cERTIFTYPEField;
            }
            set {
                this.cERTIFTYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CERTIFNUMBER {
            get {
                return this.cERTIFNUMBERField;
            }
            set {
                this.cERTIFNUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal TESTPRESSURE {
            get {
                return this.tESTPRESSUREField;
            }
            set {
                this.tESTPRESSUREField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TESTPRESSURESpecified {
            get {
                return this.tESTPRESSUREFieldSpecified;
            }
            set {
                this.tESTPRESSUREFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal WORKINGPRESSURE {
            get {
                return this.wORKINGPRESSUREField;
            }
            set {
                this.wORKINGPRESSUREField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WORKINGPRESSURESpecified {
            get {
                return this.wORKINGPRESSUREFieldSpecified;
            }
            set {
                this.wORKINGPRESSUREFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ACTUALTARE {
            get {
                return this.aCTUALTAREField;
            }
            set {
                this.aCTUALTAREField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ACTUALTARESpecified {
            get {
                return this.aCTUALTAREFieldSpecified;
            }
            set {
                this.aCTUALTAREFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal COMPLETETARE {
            get {
                return this.cOMPLETETAREField;
            }
            set {
                this.cOMPLETETAREField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COMPLETETARESpecified {
            get {
                return this.cOMPLETETAREFieldSpecified;
            }
            set {
                this.cOMPLETETAREFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ORIGINALTARE {
            get {
                return this.oRIGINALTAREField;
            }
            set {
                this.oRIGINALTAREField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ORIGINALTARESpecified {
            get {
                return this.oRIGINALTAREFieldSpecified;
            }
            set {
                this.oRIGINALTAREFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal WATERCAPATH {
            get {
                return this.wATERCAPATHField;
            }
            set {
                this.wATERCAPATHField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WATERCAPATHSpecified {
            get {
                return this.wATERCAPATHFieldSpecified;
            }
            set {
                this.wATERCAPATHFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal WATERCAPA {
            get {
                return this.wATERCAPAField;
            }
            set {
                this.wATERCAPAField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WATERCAPASpecified {
            get {
                return this.wATERCAPAFieldSpecified;
            }
            set {
                this.wATERCAPAFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string WATERVOLUNIT {
            get {
                return this.wATERVOLUNITField;
            }
            set {
                this.wATERVOLUNITField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal WEIGHT {
            get {
                return this.wEIGHTField;
            }
            set {
                this.wEIGHTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WEIGHTSpecified {
            get {
                return this.wEIGHTFieldSpecified;
            }
            set {
                this.wEIGHTFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GEWEI {
            get {
                return this.gEWEIField;
            }
            set {
                this.gEWEIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HEIGHT {
            get {
                return this.hEIGHTField;
            }
            set {
                this.hEIGHTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal DIAMETER {
            get {
                return this.dIAMETERField;
            }
            set {
                this.dIAMETERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DIAMETERSpecified {
            get {
                return this.dIAMETERFieldSpecified;
            }
            set {
                this.dIAMETERFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal THICKNESS {
            get {
                return this.tHICKNESSField;
            }
            set {
                this.tHICKNESSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool THICKNESSSpecified {
            get {
                return this.tHICKNESSFieldSpecified;
            }
            set {
                this.tHICKNESSFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CYLMAT {
            get {
                return this.cYLMATField;
            }
            set {
                this.cYLMATField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BASEPLATE {
            get {
                return this.bASEPLATEField;
            }
            set {
                this.bASEPLATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OGIVES {
            get {
                return this.oGIVESField;
            }
            set {
                this.oGIVESField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string COLERETTE {
            get {
                return this.cOLERETTEField;
            }
            set {
                this.cOLERETTEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string REGULATION {
            get {
                return this.rEGULATIONField;
            }
            set {
                this.rEGULATIONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FRAMESUPPLIER {
            get {
                return this.fRAMESUPPLIERField;
            }
            set {
                this.fRAMESUPPLIERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANUFBATCH {
            get {
                return this.mANUFBATCHField;
            }
            set {
                this.mANUFBATCHField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string POROUSMASSA {
            get {
                return this.pOROUSMASSAField;
            }
            set {
                this.pOROUSMASSAField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TESTLOCATIONID {
            get {
                return this.tESTLOCATIONIDField;
            }
            set {
                this.tESTLOCATIONIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PRCTR {
            get {
                return this.pRCTRField;
            }
            set {
                this.pRCTRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VALVESERNUMBER {
            get {
                return this.vALVESERNUMBERField;
            }
            set {
                this.vALVESERNUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TOXIC {
            get {
                return this.tOXICField;
            }
            set {
                this.tOXICField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal TIMESTAMP {
            get {
                return this.tIMESTAMPField;
            }
            set {
                this.tIMESTAMPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TIMESTAMPSpecified {
            get {
                return this.tIMESTAMPFieldSpecified;
            }
            set {
                this.tIMESTAMPFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    [Serializable]
    public class ZMCT_BUNDLEDATA {
        
        private string mANDTField;
        
        private string cONTAINERIDField;
        
        private string bATCHNUMBERField;
        
        private string bESTBEFOREDATEField;
        
        private string cLAIMLABELField;
        
        private string sTAMPEDFORField;
        
        private string tOXICField;
        
        private string nEXTIMPDATEField;
        
        private string tEXTONCYLField;
        
        private decimal tIMESTAMPField;
        
        private bool tIMESTAMPFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANDT {
            get {
                return this.mANDTField;
            }
            set {
                this.mANDTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CONTAINERID {
            get {
                return this.cONTAINERIDField;
            }
            set {
                this.cONTAINERIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BATCHNUMBER {
            get {
                return this.bATCHNUMBERField;
            }
            set {
                this.bATCHNUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BESTBEFOREDATE {
            get {
                return this.bESTBEFOREDATEField;
            }
            set {
                this.bESTBEFOREDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CLAIMLABEL {
            get {
                return this.cLAIMLABELField;
            }
            set {
                this.cLAIMLABELField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string STAMPEDFOR {
            get {
                return this.sTAMPEDFORField;
            }
            set {
                this.sTAMPEDFORField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TOXIC {
            get {
                return this.tOXICField;
            }
            set {
                this.tOXICField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NEXTIMPDATE {
            get {
                return this.nEXTIMPDATEField;
            }
            set {
                this.nEXTIMPDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TEXTONCYL {
            get {
                return this.tEXTONCYLField;
            }
            set {
                this.tEXTONCYLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal TIMESTAMP {
            get {
                return this.tIMESTAMPField;
            }
            set {
                this.tIMESTAMPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TIMESTAMPSpecified {
            get {
                return this.tIMESTAMPFieldSpecified;
            }
            set {
                this.tIMESTAMPFieldSpecified = value;
            }
        }
    }
}
