namespace Vallalor.Babel.SapWas {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class ZMCT_S_CHECKRESULT {
        
        private string cONTAINERIDField;
        
        private string iNCOMPLETE_FLAGField;
        
        private string oFFLINE_FLAGField;

        private string aGGREGATIONField;

        private string pICKINGNUMBERField;

        private string pICKINGTYPEField;

        private int rETESTField;

        private bool rETESTFieldSpecified;

        private int rETEST_MDMField;

        private bool rETEST_MDMFieldSpecified;

        private int rETEST_FILLINGField;

        private bool rETEST_FILLINGFieldSpecified;

        private string tEMPBC_FLAGField;

        private string bESTBEFORE_EXPIRED_FLAGField;
        
        private string iNVENTORYMISSED_FLAGField;
        
        private string iNVALID_CUSTOMER_FLAGField;

        private string tEMPCONT_FLAGField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CONTAINERID {
            get {
                return this.cONTAINERIDField;
            }
            set {
                this.cONTAINERIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string INCOMPLETE_FLAG {
            get {
                return this.iNCOMPLETE_FLAGField;
            }
            set {
                this.iNCOMPLETE_FLAGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OFFLINE_FLAG {
            get {
                return this.oFFLINE_FLAGField;
            }
            set {
                this.oFFLINE_FLAGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AGGREGATION {
            get {
                return this.aGGREGATIONField;
            }
            set {
                this.aGGREGATIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PICKINGNUMBER {
            get {
                return this.pICKINGNUMBERField;
            }
            set {
                this.pICKINGNUMBERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PICKINGTYPE {
            get {
                return this.pICKINGTYPEField;
            }
            set {
                this.pICKINGTYPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int RETEST {
            get {
                return this.rETESTField;
            }
            set {
                this.rETESTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RETESTSpecified {
            get {
                return this.rETESTFieldSpecified;
            }
            set {
                this.rETESTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int RETEST_MDM {
            get {
                return this.rETEST_MDMField;
            }
            set {
                this.rETEST_MDMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RETEST_MDMSpecified {
            get {
                return this.rETEST_MDMFieldSpecified;
            }
            set {
                this.rETEST_MDMFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int RETEST_FILLING {
            get {
                return this.rETEST_FILLINGField;
            }
            set {
                this.rETEST_FILLINGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RETEST_FILLINGSpecified {
            get {
                return this.rETEST_FILLINGFieldSpecified;
            }
            set {
                this.rETEST_FILLINGFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TEMPBC_FLAG {
            get {
                return this.tEMPBC_FLAGField;
            }
            set {
                this.tEMPBC_FLAGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BESTBEFORE_EXPIRED_FLAG {
            get {
                return this.bESTBEFORE_EXPIRED_FLAGField;
            }
            set {
                this.bESTBEFORE_EXPIRED_FLAGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string INVENTORYMISSED_FLAG {
            get {
                return this.iNVENTORYMISSED_FLAGField;
            }
            set {
                this.iNVENTORYMISSED_FLAGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string INVALID_CUSTOMER_FLAG {
            get {
                return this.iNVALID_CUSTOMER_FLAGField;
            }
            set {
                this.iNVALID_CUSTOMER_FLAGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TEMPCONT_FLAG {
            get {
                return this.tEMPCONT_FLAGField;
            }
            set {
                this.tEMPCONT_FLAGField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class ZMCT_S_TEXTONCYL {
        
        private string tEXTIDField;
        
        private string dESCRIPTIONField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TEXTID {
            get {
                return this.tEXTIDField;
            }
            set {
                this.tEXTIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DESCRIPTION {
            get {
                return this.dESCRIPTIONField;
            }
            set {
                this.dESCRIPTIONField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class ZMCT_S_MDM_SCREENCONFIG {
        
        private string fIELDNAMEField;
        
        private string cOMPANYCODEField;
        
        private string vISIBILITYField;
        
        private string mANDATORYField;
        
        private string eDITABLEField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FIELDNAME {
            get {
                return this.fIELDNAMEField;
            }
            set {
                this.fIELDNAMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string COMPANYCODE {
            get {
                return this.cOMPANYCODEField;
            }
            set {
                this.cOMPANYCODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VISIBILITY {
            get {
                return this.vISIBILITYField;
            }
            set {
                this.vISIBILITYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANDATORY {
            get {
                return this.mANDATORYField;
            }
            set {
                this.mANDATORYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EDITABLE {
            get {
                return this.eDITABLEField;
            }
            set {
                this.eDITABLEField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class ZMCT_MANUFACODE {
        
        private string mANDTField;
        
        private string mANUFACTURERIDField;
        
        private string dESCRIPTIONField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANDT {
            get {
                return this.mANDTField;
            }
            set {
                this.mANDTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANUFACTURERID {
            get {
                return this.mANUFACTURERIDField;
            }
            set {
                this.mANUFACTURERIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DESCRIPTION {
            get {
                return this.dESCRIPTIONField;
            }
            set {
                this.dESCRIPTIONField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class ZMCT_LIST_CONFIG {
        
        private string mANDTField;
        
        private string cOMPANYCODEField;
        
        private string tCODEField;
        
        private string mATERIAL_DESCField;
        
        private string iTEM_INFOField;
        
        private decimal qUANTITY_ORDEREDField;
        
        private bool qUANTITY_ORDEREDFieldSpecified;
        
        private decimal qUANTITY_ACTUALField;
        
        private bool qUANTITY_ACTUALFieldSpecified;
        
        private decimal qUANTITY_UNITField;
        
        private bool qUANTITY_UNITFieldSpecified;
        
        private decimal vOLUMEField;
        
        private bool vOLUMEFieldSpecified;
        
        private decimal vOLUME_UNITField;
        
        private bool vOLUME_UNITFieldSpecified;
        
        private decimal sTATUSField;
        
        private bool sTATUSFieldSpecified;
        
        private decimal sTOCKTYPEField;
        
        private bool sTOCKTYPEFieldSpecified;
        
        private decimal sTORAGELOCField;
        
        private bool sTORAGELOCFieldSpecified;
        
        private decimal iTEMTYPEField;
        
        private bool iTEMTYPEFieldSpecified;
        
        private string sORTINGTYPEField;
        
        private string eXTRALOADField;
        
        private string bOLD_TEXTField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANDT {
            get {
                return this.mANDTField;
            }
            set {
                this.mANDTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string COMPANYCODE {
            get {
                return this.cOMPANYCODEField;
            }
            set {
                this.cOMPANYCODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TCODE {
            get {
                return this.tCODEField;
            }
            set {
                this.tCODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MATERIAL_DESC {
            get {
                return this.mATERIAL_DESCField;
            }
            set {
                this.mATERIAL_DESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ITEM_INFO {
            get {
                return this.iTEM_INFOField;
            }
            set {
                this.iTEM_INFOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal QUANTITY_ORDERED {
            get {
                return this.qUANTITY_ORDEREDField;
            }
            set {
                this.qUANTITY_ORDEREDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QUANTITY_ORDEREDSpecified {
            get {
                return this.qUANTITY_ORDEREDFieldSpecified;
            }
            set {
                this.qUANTITY_ORDEREDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal QUANTITY_ACTUAL {
            get {
                return this.qUANTITY_ACTUALField;
            }
            set {
                this.qUANTITY_ACTUALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QUANTITY_ACTUALSpecified {
            get {
                return this.qUANTITY_ACTUALFieldSpecified;
            }
            set {
                this.qUANTITY_ACTUALFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal QUANTITY_UNIT {
            get {
                return this.qUANTITY_UNITField;
            }
            set {
                this.qUANTITY_UNITField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QUANTITY_UNITSpecified {
            get {
                return this.qUANTITY_UNITFieldSpecified;
            }
            set {
                this.qUANTITY_UNITFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal VOLUME {
            get {
                return this.vOLUMEField;
            }
            set {
                this.vOLUMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VOLUMESpecified {
            get {
                return this.vOLUMEFieldSpecified;
            }
            set {
                this.vOLUMEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal VOLUME_UNIT {
            get {
                return this.vOLUME_UNITField;
            }
            set {
                this.vOLUME_UNITField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VOLUME_UNITSpecified {
            get {
                return this.vOLUME_UNITFieldSpecified;
            }
            set {
                this.vOLUME_UNITFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal STATUS {
            get {
                return this.sTATUSField;
            }
            set {
                this.sTATUSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool STATUSSpecified {
            get {
                return this.sTATUSFieldSpecified;
            }
            set {
                this.sTATUSFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal STOCKTYPE {
            get {
                return this.sTOCKTYPEField;
            }
            set {
                this.sTOCKTYPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool STOCKTYPESpecified {
            get {
                return this.sTOCKTYPEFieldSpecified;
            }
            set {
                this.sTOCKTYPEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal STORAGELOC {
            get {
                return this.sTORAGELOCField;
            }
            set {
                this.sTORAGELOCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool STORAGELOCSpecified {
            get {
                return this.sTORAGELOCFieldSpecified;
            }
            set {
                this.sTORAGELOCFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ITEMTYPE {
            get {
                return this.iTEMTYPEField;
            }
            set {
                this.iTEMTYPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ITEMTYPESpecified {
            get {
                return this.iTEMTYPEFieldSpecified;
            }
            set {
                this.iTEMTYPEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SORTINGTYPE {
            get {
                return this.sORTINGTYPEField;
            }
            set {
                this.sORTINGTYPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EXTRALOAD {
            get {
                return this.eXTRALOADField;
            }
            set {
                this.eXTRALOADField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BOLD_TEXT {
            get {
                return this.bOLD_TEXTField;
            }
            set {
                this.bOLD_TEXTField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class ZMCT_GASCODE {
        
        private string mANDTField;
        
        private string bUKRSField;
        
        private string gASCODE1Field;
        
        private string gASCODE2Field;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANDT {
            get {
                return this.mANDTField;
            }
            set {
                this.mANDTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BUKRS {
            get {
                return this.bUKRSField;
            }
            set {
                this.bUKRSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GASCODE1 {
            get {
                return this.gASCODE1Field;
            }
            set {
                this.gASCODE1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GASCODE2 {
            get {
                return this.gASCODE2Field;
            }
            set {
                this.gASCODE2Field = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class ZMCT_S_COMP_IDENTIFICATION {
        
        private string cOMPANYCODEField;
        
        private string cOMPANYNAMEField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string COMPANYCODE {
            get {
                return this.cOMPANYCODEField;
            }
            set {
                this.cOMPANYCODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string COMPANYNAME {
            get {
                return this.cOMPANYNAMEField;
            }
            set {
                this.cOMPANYNAMEField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class ZMCT_AUTOSERVICE {
        
        private string mANDTField;
        
        private string cOMPANYCODEField;
        
        private string mATNR_SERVICEField;
        
        private string mOVETYPE_ACTIONField;
        
        private string cONTAINERTYPEField;
        
        private string mATNR_CONTROLField;
        
        private string mOVETYPE_CONTROLField;
        
        private string pRESENT_FLAGField;
        
        private string iTEM_FLAGField;
        
        private string oFFLINE_FLAGField;
        
        private string dELIVERY_TYPEField;
        
        private string pRIORITYField;
        
        private decimal qUANTITYField;
        
        private bool qUANTITYFieldSpecified;
        
        private string uNITField;
        
        private string aDD_FLAGField;
        
        private string iTEM_QTY_FLAGField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANDT {
            get {
                return this.mANDTField;
            }
            set {
                this.mANDTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string COMPANYCODE {
            get {
                return this.cOMPANYCODEField;
            }
            set {
                this.cOMPANYCODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MATNR_SERVICE {
            get {
                return this.mATNR_SERVICEField;
            }
            set {
                this.mATNR_SERVICEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MOVETYPE_ACTION {
            get {
                return this.mOVETYPE_ACTIONField;
            }
            set {
                this.mOVETYPE_ACTIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CONTAINERTYPE {
            get {
                return this.cONTAINERTYPEField;
            }
            set {
                this.cONTAINERTYPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MATNR_CONTROL {
            get {
                return this.mATNR_CONTROLField;
            }
            set {
                this.mATNR_CONTROLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MOVETYPE_CONTROL {
            get {
                return this.mOVETYPE_CONTROLField;
            }
            set {
                this.mOVETYPE_CONTROLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PRESENT_FLAG {
            get {
                return this.pRESENT_FLAGField;
            }
            set {
                this.pRESENT_FLAGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ITEM_FLAG {
            get {
                return this.iTEM_FLAGField;
            }
            set {
                this.iTEM_FLAGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OFFLINE_FLAG {
            get {
                return this.oFFLINE_FLAGField;
            }
            set {
                this.oFFLINE_FLAGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DELIVERY_TYPE {
            get {
                return this.dELIVERY_TYPEField;
            }
            set {
                this.dELIVERY_TYPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PRIORITY {
            get {
                return this.pRIORITYField;
            }
            set {
                this.pRIORITYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal QUANTITY {
            get {
                return this.qUANTITYField;
            }
            set {
                this.qUANTITYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QUANTITYSpecified {
            get {
                return this.qUANTITYFieldSpecified;
            }
            set {
                this.qUANTITYFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UNIT {
            get {
                return this.uNITField;
            }
            set {
                this.uNITField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ADD_FLAG {
            get {
                return this.aDD_FLAGField;
            }
            set {
                this.aDD_FLAGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ITEM_QTY_FLAG {
            get {
                return this.iTEM_QTY_FLAGField;
            }
            set {
                this.iTEM_QTY_FLAGField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class ZMCT_PALLETDATA {
        
        private string mANDTField;
        
        private string cONTAINERIDField;
        
        private string mAXCYLQTYField;
        
        private decimal tIMESTAMPField;
        
        private bool tIMESTAMPFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MANDT {
            get {
                return this.mANDTField;
            }
            set {
                this.mANDTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CONTAINERID {
            get {
                return this.cONTAINERIDField;
            }
            set {
                this.cONTAINERIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MAXCYLQTY {
            get {
                return this.mAXCYLQTYField;
            }
            set {
                this.mAXCYLQTYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal TIMESTAMP {
            get {
                return this.tIMESTAMPField;
            }
            set {
                this.tIMESTAMPField = value;
            }
        }
        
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
