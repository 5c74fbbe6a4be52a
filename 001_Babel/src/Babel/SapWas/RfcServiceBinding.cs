namespace Vallalor.Babel.SapWas {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Xml;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ZMCT_PM_WEBSERVICE", Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class RfcService : Vallalor.Babel.Session.Http.SapHttpClientProtocol {
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_ASSIGN_SERVICES", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_ASSIGN_SERVICES.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_ASSIGN_SERVICES([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONTAINER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_MATNR[] PT_SERVICES, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_ASSIGN_SERVICES", new object[] {
                        PI_SESSIONID,
                        PT_CONTAINER,
                        PT_SERVICES,
                        PT_RETURN});
            PT_CONTAINER = ((ZMCT_S_CONT_IDENTIFICATION[])(results[0]));
            PT_SERVICES = ((ZMCT_S_MATNR[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_COMPLETE_ANALYSIS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_COMPLETE_ANALYSIS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_COMPLETE_ANALYSIS([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_ANALYSIS_RESULT, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_ANALYSIS_VALUE, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BATCHNUMBER, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BUDAT, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BWART, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_DEW_POINT, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MATNR, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_INSPCHAR_VALUE[] PT_INSPCHAR_VALUE, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_GM_ITEM_SOAP[] PT_ITEM, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_GM_ITEM_CONTAINER[] PT_ITEM_CONTAINER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_COMPLETE_ANALYSIS", new object[] {
                        PI_ANALYSIS_RESULT,
                        PI_ANALYSIS_VALUE,
                        PI_BATCHNUMBER,
                        PI_BUDAT,
                        PI_BWART,
                        PI_DEW_POINT,
                        PI_MATNR,
                        PI_SESSIONID,
                        PT_INSPCHAR_VALUE,
                        PT_ITEM,
                        PT_ITEM_CONTAINER,
                        PT_RETURN});
            PT_INSPCHAR_VALUE = ((ZMCT_S_INSPCHAR_VALUE[])(results[0]));
            PT_ITEM = ((ZMCT_S_GM_ITEM_SOAP[])(results[1]));
            PT_ITEM_CONTAINER = ((ZMCT_S_GM_ITEM_CONTAINER[])(results[2]));
            PT_RETURN = ((BAPIRET2[])(results[3]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_COMPLETE_BATCHLABEL", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_COMPLETE_BATCHLABEL.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_COMPLETE_BATCHLABEL([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CONTAINERID, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_COMPLETE_BATCHLABEL", new object[] {
                        PI_CONTAINERID,
                        PI_SESSIONID,
                        PT_RETURN});
            PT_RETURN = ((BAPIRET2[])(results[0]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_COMPLETE_CALIBR", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_COMPLETE_CALIBR.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_COMPLETE_CALIBR([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SERIALNUMBER, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONTAINER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_COMPLETE_CALIBR", new object[] {
                        PI_SERIALNUMBER,
                        PI_SESSIONID,
                        PT_CONTAINER,
                        PT_RETURN});
            PT_CONTAINER = ((ZMCT_S_CONT_IDENTIFICATION[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_COMPLETE_CONT_LIST", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_COMPLETE_CONT_LIST.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("PE_LIST_NUMBER", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_COMPLETE_CONT_LIST([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONTAINER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_COMPLETE_CONT_LIST", new object[] {
                        PI_SESSIONID,
                        PT_CONTAINER,
                        PT_RETURN});
            PT_CONTAINER = ((ZMCT_S_CONT_IDENTIFICATION[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
            return ((string)(results[0]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_COMPLETE_FILLING", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_COMPLETE_FILLING.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_COMPLETE_FILLING([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_AUTO_CBM, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BATCHNUMBER, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BBDAT, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BUDAT, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CONSUMPTION_ONLY, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] decimal PI_FILLED_QUANTITY, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_FILLSTATION, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_LGORT, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MATNR, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PROCESS_ORDER, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] decimal PI_RESIDUAL_QUANTITY, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_TRACKED_AS_UNTRACKED, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONTAINER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_COMPLETE_FILLING", new object[] {
                        PI_AUTO_CBM,
                        PI_BATCHNUMBER,
                        PI_BBDAT,
                        PI_BUDAT,
                        PI_CONSUMPTION_ONLY,
                        PI_FILLED_QUANTITY,
                        PI_FILLSTATION,
                        PI_LGORT,
                        PI_MATNR,
                        PI_PROCESS_ORDER,
                        PI_RESIDUAL_QUANTITY,
                        PI_SESSIONID,
                        PI_TRACKED_AS_UNTRACKED,
                        PT_CONTAINER,
                        PT_RETURN});
            PT_CONTAINER = ((ZMCT_S_CONT_IDENTIFICATION[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_COMPLETE_REDUCE_QTY", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_COMPLETE_REDUCE_QTY.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_COMPLETE_REDUCE_QTY([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ZMCT_ICEBINDATA PI_ICEBINDATA, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BWART, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BUDAT, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_GM_ITEM_SOAP[] PT_ITEM, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_COMPLETE_REDUCE_QTY", new object[] {
                        PI_ICEBINDATA,
                        PI_BWART,
                        PI_BUDAT,
                        PI_SESSIONID,
                        PT_ITEM,
                        PT_RETURN});
            PT_ITEM = ((ZMCT_S_GM_ITEM_SOAP[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_COMPLETE_SORTING", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_COMPLETE_SORTING.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_COMPLETE_SORTING([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BWART, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BUDAT, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_GM_ITEM_SOAP[] PT_ITEM, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_GM_ITEM_CONTAINER[] PT_ITEM_CONTAINER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_MISSING_MVT[] PT_MISSING_MVT, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_COMPLETE_SORTING", new object[] {
                        PI_BWART,
                        PI_BUDAT,
                        PI_SESSIONID,
                        PT_ITEM,
                        PT_ITEM_CONTAINER,
                        PT_MISSING_MVT,
                        PT_RETURN});
            PT_ITEM = ((ZMCT_S_GM_ITEM_SOAP[])(results[0]));
            PT_ITEM_CONTAINER = ((ZMCT_S_GM_ITEM_CONTAINER[])(results[1]));
            PT_MISSING_MVT = ((ZMCT_MISSING_MVT[])(results[2]));
            PT_RETURN = ((BAPIRET2[])(results[3]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_COMPLETE_TESTING", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_COMPLETE_TESTING.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_COMPLETE_TESTING([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CONTAINERID, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_NEXTIMPDATE, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_TESTACTION, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN_IN, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN_OUT) {
            object[] results = this.Invoke("Z_MCT_SOAP_COMPLETE_TESTING", new object[] {
                        PI_CONTAINERID,
                        PI_NEXTIMPDATE,
                        PI_SESSIONID,
                        PI_TESTACTION,
                        PT_RETURN_IN,
                        PT_RETURN_OUT});
            PT_RETURN_IN = ((BAPIRET2[])(results[0]));
            PT_RETURN_OUT = ((BAPIRET2[])(results[1]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_COMPLETE_TOLLMANUF", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_COMPLETE_TOLLMANUF.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_COMPLETE_TOLLMANUF([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BUDAT, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PO_NUMBER, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_REF_DOC_NO, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_PO_ITEM[] PT_ITEM, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_GM_ITEM_CONTAINER[] PT_ITEM_CONTAINER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_COMPLETE_TOLLMANUF", new object[] {
                        PI_BUDAT,
                        PI_PO_NUMBER,
                        PI_REF_DOC_NO,
                        PI_SESSIONID,
                        PT_CONCONTENT_BC,
                        PT_ITEM,
                        PT_ITEM_CONTAINER,
                        PT_RETURN});
            PT_CONCONTENT_BC = ((ZMCT_S_CONCONTENT_BC[])(results[0]));
            PT_ITEM = ((ZMCT_S_PO_ITEM[])(results[1]));
            PT_ITEM_CONTAINER = ((ZMCT_S_GM_ITEM_CONTAINER[])(results[2]));
            PT_RETURN = ((BAPIRET2[])(results[3]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_CORRECT_CONTAINERS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_CORRECT_CONTAINERS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_CORRECT_CONTAINERS([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_NO_DEAGGREGATION, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_CONTAINDATA[] PT_CONTAINDATA, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_CORRECT_CONTAINERS", new object[] {
                        PI_NO_DEAGGREGATION,
                        PI_SESSIONID,
                        PT_CONTAINDATA,
                        PT_CONT_IDENTIFICATION,
                        PT_RETURN});
            PT_CONTAINDATA = ((ZMCT_CONTAINDATA[])(results[0]));
            PT_CONT_IDENTIFICATION = ((ZMCT_S_CONT_IDENTIFICATION[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_ANALYSIS_VALUES", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_ANALYSIS_VALUES.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("PE_ERROR", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_GET_ANALYSIS_VALUES([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BATCHNUMBER, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MATNR, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_INSPCHAR_VALUE[] PT_INSPCHAR_VALUE, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string PE_INFO, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string PE_PARENT_BARCODE) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_ANALYSIS_VALUES", new object[] {
                        PI_BATCHNUMBER,
                        PI_MATNR,
                        PI_SESSIONID,
                        PT_INSPCHAR_VALUE,
                        PT_RETURN});
            PT_INSPCHAR_VALUE = ((ZMCT_S_INSPCHAR_VALUE[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
            PE_INFO = ((string)(results[3]));
            PE_PARENT_BARCODE = ((string)(results[4]));
            return ((string)(results[0]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_AUTO_BATCH", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_AUTO_BATCH.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("PE_BATCH", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_GET_AUTO_BATCH([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BUDAT, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_FILLSTATION, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MATNR, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PRODUCT_GROUP, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_WERKS, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_AUTO_BATCH", new object[] {
                        PI_BUDAT,
                        PI_FILLSTATION,
                        PI_MATNR,
                        PI_PRODUCT_GROUP,
                        PI_SESSIONID,
                        PI_WERKS,
                        PT_RETURN});
            PT_RETURN = ((BAPIRET2[])(results[1]));
            return ((string)(results[0]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_BATCH_CONTAINER", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_BATCH_CONTAINER.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("PE_CONTROL_ANALYSIS", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_GET_BATCH_CONTAINER([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CONTAINERID, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONTAINER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string PE_DATE, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string PE_FILLSTATION, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string PE_MATNR, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string PE_USER) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_BATCH_CONTAINER", new object[] {
                        PI_CONTAINERID,
                        PI_SESSIONID,
                        PT_CONTAINER,
                        PT_RETURN});
            PT_CONTAINER = ((ZMCT_S_CONT_IDENTIFICATION[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
            PE_DATE = ((string)(results[3]));
            PE_FILLSTATION = ((string)(results[4]));
            PE_MATNR = ((string)(results[5]));
            PE_USER = ((string)(results[6]));
            return ((string)(results[0]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_BATCH_UNTRACKED", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_BATCH_UNTRACKED.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_BATCH_UNTRACKED([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MATNR, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_FILLUNTRACK[] PT_FILLUNTRACK, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_BATCH_UNTRACKED", new object[] {
                        PI_MATNR,
                        PI_SESSIONID,
                        PT_FILLUNTRACK,
                        PT_RETURN});
            PT_FILLUNTRACK = ((ZMCT_FILLUNTRACK[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_CC_STORLOC", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_CC_STORLOC.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("PE_LGORT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_GET_CC_STORLOC([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_KUNNR, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MATNR, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_WERKS_RECEIVING, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_WERKS_SENDING, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_CC_STORLOC", new object[] {
                        PI_KUNNR,
                        PI_MATNR,
                        PI_SESSIONID,
                        PI_WERKS_RECEIVING,
                        PI_WERKS_SENDING,
                        PT_RETURN});
            PT_RETURN = ((BAPIRET2[])(results[1]));
            return ((string)(results[0]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_CONFIG", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_CONFIG.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_CONFIG([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_AUTOSERVICE[] PT_AUTOSERVICE, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_COMP_IDENTIFICATION[] PT_COMP_IDENTIFICATION, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_GASCODE[] PT_GASCODE_FILLING, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_GASCODE[] PT_GASCODE_REDEDIC, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_LIST_CONFIG[] PT_LIST_CONFIG, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_MANUFACODE[] PT_MANUFACODE, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_MDM_SCREENCONFIG[] PT_MDM_SCREENCONFIG, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_TEXTONCYL[] PT_TEXTONCYL) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_CONFIG", new object[] {
                        PI_SESSIONID,
                        PT_AUTOSERVICE,
                        PT_COMP_IDENTIFICATION,
                        PT_GASCODE_FILLING,
                        PT_GASCODE_REDEDIC,
                        PT_LIST_CONFIG,
                        PT_MANUFACODE,
                        PT_MDM_SCREENCONFIG,
                        PT_RETURN,
                        PT_TEXTONCYL});
            PT_AUTOSERVICE = ((ZMCT_AUTOSERVICE[])(results[0]));
            PT_COMP_IDENTIFICATION = ((ZMCT_S_COMP_IDENTIFICATION[])(results[1]));
            PT_GASCODE_FILLING = ((ZMCT_GASCODE[])(results[2]));
            PT_GASCODE_REDEDIC = ((ZMCT_GASCODE[])(results[3]));
            PT_LIST_CONFIG = ((ZMCT_LIST_CONFIG[])(results[4]));
            PT_MANUFACODE = ((ZMCT_MANUFACODE[])(results[5]));
            PT_MDM_SCREENCONFIG = ((ZMCT_S_MDM_SCREENCONFIG[])(results[6]));
            PT_RETURN = ((BAPIRET2[])(results[7]));
            PT_TEXTONCYL = ((ZMCT_S_TEXTONCYL[])(results[8]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_CONTAINERS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_CONTAINERS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("PE_CONTAINERID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_GET_CONTAINERS([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_AGGREGATION, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_LAST_MOVEMENT, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_BUNDLEDATA[] PT_BUNDLEDATA, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CHECKRESULT[] PT_CHECKRESULT, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_CONTAINDATA[] PT_CONTAINDATA, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_CYLINDDATA[] PT_CYLINDDATA, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_ICEBINDATA[] PT_ICEBINDATA, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CONT_MSG_SOAP[] PT_CONT_MSG, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_MOVEMENT[] PT_MOVEMENT, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_PALLETDATA[] PT_PALLETDATA, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_CONTAINERS", new object[] {
                        PI_AGGREGATION,
                        PI_LAST_MOVEMENT,
                        PI_SESSIONID,
                        PT_BUNDLEDATA,
                        PT_CHECKRESULT,
                        PT_CONCONTENT_BC,
                        PT_CONTAINDATA,
                        PT_CONT_IDENTIFICATION,
                        PT_CYLINDDATA,
                        PT_ICEBINDATA,
                        PT_CONT_MSG,
                        PT_MOVEMENT,
                        PT_PALLETDATA,
                        PT_RETURN});
            PT_BUNDLEDATA = ((ZMCT_BUNDLEDATA[])(results[1]));
            PT_CHECKRESULT = ((ZMCT_S_CHECKRESULT[])(results[2]));
            PT_CONCONTENT_BC = ((ZMCT_S_CONCONTENT_BC[])(results[3]));
            PT_CONTAINDATA = ((ZMCT_CONTAINDATA[])(results[4]));
            PT_CONT_IDENTIFICATION = ((ZMCT_S_CONT_IDENTIFICATION[])(results[5]));
            PT_CYLINDDATA = ((ZMCT_CYLINDDATA[])(results[6]));
            PT_ICEBINDATA = ((ZMCT_ICEBINDATA[])(results[7]));
            PT_CONT_MSG = ((ZMCT_S_CONT_MSG_SOAP[])(results[8]));
            PT_MOVEMENT = ((ZMCT_MOVEMENT[])(results[9]));
            PT_PALLETDATA = ((ZMCT_PALLETDATA[])(results[10]));
            PT_RETURN = ((BAPIRET2[])(results[11]));
            return ((string)(results[0]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_CONTAINER_MSG", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_CONTAINER_MSG.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_CONTAINER_MSG([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_MESSAGES[] PT_MESSAGES, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_CONTAINER_MSG", new object[] {
                        PI_SESSIONID,
                        PT_MESSAGES,
                        PT_RETURN});
            PT_MESSAGES = ((ZMCT_MESSAGES[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_COSTCENTER", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_COSTCENTER.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_COSTCENTER([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_KOSTL, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_COSTCENTER[] PT_COSTCENTER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_COSTCENTER", new object[] {
                        PI_KOSTL,
                        PI_SESSIONID,
                        PT_COSTCENTER,
                        PT_RETURN});
            PT_COSTCENTER = ((ZMCT_S_COSTCENTER[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_CSERVICE_QTY", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_CSERVICE_QTY.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_CSERVICE_QTY([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BY_PLANT, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONTAINER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CSERVICE_ITEM_CONTAINER[] PT_CSERVICE_ITEM_CONTAINER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_MATNR_MASSPROD_QUAN[] PT_MASSPROD_QUAN, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_CSERVICE_QTY", new object[] {
                        PI_BY_PLANT,
                        PI_SESSIONID,
                        PT_CONTAINER,
                        PT_CSERVICE_ITEM_CONTAINER,
                        PT_MASSPROD_QUAN,
                        PT_RETURN});
            PT_CONTAINER = ((ZMCT_S_CONT_IDENTIFICATION[])(results[0]));
            PT_CSERVICE_ITEM_CONTAINER = ((ZMCT_S_CSERVICE_ITEM_CONTAINER[])(results[1]));
            PT_MASSPROD_QUAN = ((ZMCT_S_MATNR_MASSPROD_QUAN[])(results[2]));
            PT_RETURN = ((BAPIRET2[])(results[3]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_CURRENT_STOCK", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_CURRENT_STOCK.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("PE_STOCK", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Z_MCT_SOAP_GET_CURRENT_STOCK([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CHARG, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_LGORT, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MATNR, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_UNIT, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_WERKS, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_CURRENT_STOCK", new object[] {
                        PI_CHARG,
                        PI_LGORT,
                        PI_MATNR,
                        PI_SESSIONID,
                        PI_UNIT,
                        PI_WERKS,
                        PT_RETURN});
            PT_RETURN = ((BAPIRET2[])(results[1]));
            return ((decimal)(results[0]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_CUSTOMER", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_CUSTOMER.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_CUSTOMER([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_KUNNR, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_LFART, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SPART, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CUSTOMERDATA[] PT_CUSTOMERDATA, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CUSTOMER_CONTACT[] PT_CUSTOMER_CONTACT, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_CUSTOMER", new object[] {
                        PI_KUNNR,
                        PI_LFART,
                        PI_SESSIONID,
                        PI_SPART,
                        PT_CUSTOMERDATA,
                        PT_CUSTOMER_CONTACT,
                        PT_RETURN});
            PT_CUSTOMERDATA = ((ZMCT_S_CUSTOMERDATA[])(results[0]));
            PT_CUSTOMER_CONTACT = ((ZMCT_S_CUSTOMER_CONTACT[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_CYL_BY_MAN_DATA", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_CYL_BY_MAN_DATA.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_CYL_BY_MAN_DATA([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MANUFACTURERID, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MANUFCYLNUMBER, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MANUFDATE, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CHECKRESULT[] PT_CHECKRESULT, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_CONTAINDATA[] PT_CONTAINDATA, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_CYLINDDATA[] PT_CYLINDDATA, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_CYL_BY_MAN_DATA", new object[] {
                        PI_MANUFACTURERID,
                        PI_MANUFCYLNUMBER,
                        PI_MANUFDATE,
                        PI_SESSIONID,
                        PT_CHECKRESULT,
                        PT_CONTAINDATA,
                        PT_CYLINDDATA,
                        PT_RETURN});
            PT_CHECKRESULT = ((ZMCT_S_CHECKRESULT[])(results[0]));
            PT_CONTAINDATA = ((ZMCT_CONTAINDATA[])(results[1]));
            PT_CYLINDDATA = ((ZMCT_CYLINDDATA[])(results[2]));
            PT_RETURN = ((BAPIRET2[])(results[3]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_DELIVERY", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_DELIVERY.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("PE_SHIPMENT_NUMBER", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_GET_DELIVERY([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_DELIVERY_NUMBER, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_UNLOADING, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_KNOWN_CONTAINERS, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_BUNDLEDATA[] PT_BUNDLEDATA, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CHECKRESULT[] PT_CHECKRESULT, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_CONTAINDATA[] PT_CONTAINDATA, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_CONT_RETURN, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_CYLINDDATA[] PT_CYLINDDATA, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERY[] PT_DELIVERY, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERYITEM[] PT_DELIVERYITEM, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERYITEM_CON_ID[] PT_DELIVERYITEM_CON_ID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERYITEM_MASSPROD[] PT_DELIVERYITEM_MASSPROD, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_ICEBINDATA[] PT_ICEBINDATA, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_OFFLINE_CONTAINER[] PT_OFFLINE_CONTAINER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_PALLETDATA[] PT_PALLETDATA) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_DELIVERY", new object[] {
                        PI_DELIVERY_NUMBER,
                        PI_UNLOADING,
                        PI_KNOWN_CONTAINERS,
                        PI_SESSIONID,
                        PT_BUNDLEDATA,
                        PT_CHECKRESULT,
                        PT_CONCONTENT_BC,
                        PT_CONTAINDATA,
                        PT_CONT_RETURN,
                        PT_CYLINDDATA,
                        PT_DELIVERY,
                        PT_DELIVERYITEM,
                        PT_DELIVERYITEM_CON_ID,
                        PT_DELIVERYITEM_MASSPROD,
                        PT_RETURN,
                        PT_ICEBINDATA,
                        PT_OFFLINE_CONTAINER,
                        PT_PALLETDATA});
            PT_BUNDLEDATA = ((ZMCT_BUNDLEDATA[])(results[1]));
            PT_CHECKRESULT = ((ZMCT_S_CHECKRESULT[])(results[2]));
            PT_CONCONTENT_BC = ((ZMCT_S_CONCONTENT_BC[])(results[3]));
            PT_CONTAINDATA = ((ZMCT_CONTAINDATA[])(results[4]));
            PT_CONT_RETURN = ((BAPIRET2[])(results[5]));
            PT_CYLINDDATA = ((ZMCT_CYLINDDATA[])(results[6]));
            PT_DELIVERY = ((ZMCT_S_DELIVERY[])(results[7]));
            PT_DELIVERYITEM = ((ZMCT_S_DELIVERYITEM[])(results[8]));
            PT_DELIVERYITEM_CON_ID = ((ZMCT_S_DELIVERYITEM_CON_ID[])(results[9]));
            PT_DELIVERYITEM_MASSPROD = ((ZMCT_S_DELIVERYITEM_MASSPROD[])(results[10]));
            PT_RETURN = ((BAPIRET2[])(results[11]));
            PT_ICEBINDATA = ((ZMCT_ICEBINDATA[])(results[12]));
            PT_OFFLINE_CONTAINER = ((ZMCT_S_OFFLINE_CONTAINER[])(results[13]));
            PT_PALLETDATA = ((ZMCT_PALLETDATA[])(results[14]));
            return ((string)(results[0]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_DELIVERY_WADAT", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_DELIVERY_WADAT.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("PE_WADAT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_GET_DELIVERY_WADAT([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_DELIVERY_NUMBER, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_DELIVERY_WADAT", new object[] {
                        PI_DELIVERY_NUMBER,
                        PI_SESSIONID,
                        PT_RETURN});
            PT_RETURN = ((BAPIRET2[])(results[1]));
            return ((string)(results[0]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_FILLSTATION", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_FILLSTATION.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("PE_CALIBRATION", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_GET_FILLSTATION([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_FILLSTATION, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_NO_DELETED, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_NO_LOCK, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DESCRIPTION[] PT_DESCRIPTION, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_FILLSTATIONDATA[] PT_FILLSTATIONDATA, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_MATNR[] PT_MATNR, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_UNAME[] PT_UNAME) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_FILLSTATION", new object[] {
                        PI_FILLSTATION,
                        PI_NO_DELETED,
                        PI_NO_LOCK,
                        PI_SESSIONID,
                        PT_DESCRIPTION,
                        PT_FILLSTATIONDATA,
                        PT_MATNR,
                        PT_RETURN,
                        PT_UNAME});
            PT_DESCRIPTION = ((ZMCT_S_DESCRIPTION[])(results[1]));
            PT_FILLSTATIONDATA = ((ZMCT_S_FILLSTATIONDATA[])(results[2]));
            PT_MATNR = ((ZMCT_S_MATNR[])(results[3]));
            PT_RETURN = ((BAPIRET2[])(results[4]));
            PT_UNAME = ((ZMCT_S_UNAME[])(results[5]));
            return ((string)(results[0]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_HARDWARE", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_HARDWARE.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_HARDWARE([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_COMPANYCODE, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_LANGUAGES[] PT_LANGUAGES, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_MATNR[] PT_MATNR, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_PRODUCT[] PT_PRODUCT, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_PRODUCTDESCRIPTION[] PT_PRODUCTDESCRIPTION, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_HARDWARE", new object[] {
                        PI_COMPANYCODE,
                        PI_SESSIONID,
                        PT_LANGUAGES,
                        PT_MATNR,
                        PT_PRODUCT,
                        PT_PRODUCTDESCRIPTION,
                        PT_RETURN});
            PT_LANGUAGES = ((ZMCT_S_LANGUAGES[])(results[0]));
            PT_MATNR = ((ZMCT_S_MATNR[])(results[1]));
            PT_PRODUCT = ((ZMCT_S_PRODUCT[])(results[2]));
            PT_PRODUCTDESCRIPTION = ((ZMCT_S_PRODUCTDESCRIPTION[])(results[3]));
            PT_RETURN = ((BAPIRET2[])(results[4]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_INVENTORY", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_INVENTORY.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("PE_ANZAHL", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public sbyte Z_MCT_SOAP_GET_INVENTORY([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_STATUS, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_GJAHR, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_IBLNR, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_LGORT, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_STOCKTYPE, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_INVENTORYITEM[] PT_INVENTORYITEM, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string PE_BUDAT, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string PE_IBLNR, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string PE_LGORT) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_INVENTORY", new object[] {
                        PI_STATUS,
                        PI_GJAHR,
                        PI_IBLNR,
                        PI_LGORT,
                        PI_SESSIONID,
                        PI_STOCKTYPE,
                        PT_INVENTORYITEM,
                        PT_RETURN});
            PT_INVENTORYITEM = ((ZMCT_S_INVENTORYITEM[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
            PE_BUDAT = ((string)(results[3]));
            PE_IBLNR = ((string)(results[4]));
            PE_LGORT = ((string)(results[5]));
            return ((sbyte)(results[0]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_MOVEMENTS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_MOVEMENTS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_MOVEMENTS([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CONTAINERID, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MOVEMENTNUMBER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_MOVEMENT[] PT_MOVEMENT) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_MOVEMENTS", new object[] {
                        PI_CONTAINERID,
                        PI_MOVEMENTNUMBER,
                        PT_MOVEMENT});
            PT_MOVEMENT = ((ZMCT_MOVEMENT[])(results[0]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_OFFLINE_CONT", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_OFFLINE_CONT.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_OFFLINE_CONT([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BARCODE, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_WERKS, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_OFFLINE_CONTAINER[] PT_OFFLINE_CONTAINER) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_OFFLINE_CONT", new object[] {
                        PI_BARCODE,
                        PI_WERKS,
                        PT_OFFLINE_CONTAINER});
            PT_OFFLINE_CONTAINER = ((ZMCT_S_OFFLINE_CONTAINER[])(results[0]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_ORDER_REASONS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_ORDER_REASONS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_ORDER_REASONS([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_ORDER_REASON[] PT_ORDER_REASON, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_ORDER_REASONS", new object[] {
                        PI_SESSIONID,
                        PT_ORDER_REASON,
                        PT_RETURN});
            PT_ORDER_REASON = ((ZMCT_S_ORDER_REASON[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_SHIPMENT", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_SHIPMENT.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_SHIPMENT([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_UNLOADING, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_KNOWN_CONTAINERS, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SHIPMENT_NUMBER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_BUNDLEDATA[] PT_BUNDLEDATA, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CHECKRESULT[] PT_CHECKRESULT, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_CONTAINDATA[] PT_CONTAINDATA, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_CONT_RETURN, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_CYLINDDATA[] PT_CYLINDDATA, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERY[] PT_DELIVERY, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERYITEM[] PT_DELIVERYITEM, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERYITEM_CON_ID[] PT_DELIVERYITEM_CON_ID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERYITEM_MASSPROD[] PT_DELIVERYITEM_MASSPROD, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_USER_RETURN, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_ICEBINDATA[] PT_ICEBINDATA, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_OFFLINE_CONTAINER[] PT_OFFLINE_CONTAINER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_PALLETDATA[] PT_PALLETDATA, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_SHIPMENT[] PT_SHIPMENT, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CONTAINERID_RFC[] PT_SHIPMENT_CONTAINER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_MATNR_MASSPROD_QUAN[] PT_SHIPMENT_MASSPROD, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_SHIPMENT", new object[] {
                        PI_UNLOADING,
                        PI_KNOWN_CONTAINERS,
                        PI_SESSIONID,
                        PI_SHIPMENT_NUMBER,
                        PT_BUNDLEDATA,
                        PT_CHECKRESULT,
                        PT_CONCONTENT_BC,
                        PT_CONTAINDATA,
                        PT_CONT_RETURN,
                        PT_CYLINDDATA,
                        PT_DELIVERY,
                        PT_DELIVERYITEM,
                        PT_DELIVERYITEM_CON_ID,
                        PT_DELIVERYITEM_MASSPROD,
                        PT_USER_RETURN,
                        PT_ICEBINDATA,
                        PT_OFFLINE_CONTAINER,
                        PT_PALLETDATA,
                        PT_SHIPMENT,
                        PT_SHIPMENT_CONTAINER,
                        PT_SHIPMENT_MASSPROD,
                        PT_RETURN});
            PT_BUNDLEDATA = ((ZMCT_BUNDLEDATA[])(results[0]));
            PT_CHECKRESULT = ((ZMCT_S_CHECKRESULT[])(results[1]));
            PT_CONCONTENT_BC = ((ZMCT_S_CONCONTENT_BC[])(results[2]));
            PT_CONTAINDATA = ((ZMCT_CONTAINDATA[])(results[3]));
            PT_CONT_RETURN = ((BAPIRET2[])(results[4]));
            PT_CYLINDDATA = ((ZMCT_CYLINDDATA[])(results[5]));
            PT_DELIVERY = ((ZMCT_S_DELIVERY[])(results[6]));
            PT_DELIVERYITEM = ((ZMCT_S_DELIVERYITEM[])(results[7]));
            PT_DELIVERYITEM_CON_ID = ((ZMCT_S_DELIVERYITEM_CON_ID[])(results[8]));
            PT_DELIVERYITEM_MASSPROD = ((ZMCT_S_DELIVERYITEM_MASSPROD[])(results[9]));
            PT_USER_RETURN = ((BAPIRET2[])(results[10]));
            PT_ICEBINDATA = ((ZMCT_ICEBINDATA[])(results[11]));
            PT_OFFLINE_CONTAINER = ((ZMCT_S_OFFLINE_CONTAINER[])(results[12]));
            PT_PALLETDATA = ((ZMCT_PALLETDATA[])(results[13]));
            PT_SHIPMENT = ((ZMCT_S_SHIPMENT[])(results[14]));
            PT_SHIPMENT_CONTAINER = ((ZMCT_S_CONTAINERID_RFC[])(results[15]));
            PT_SHIPMENT_MASSPROD = ((ZMCT_S_MATNR_MASSPROD_QUAN[])(results[16]));
            PT_RETURN = ((BAPIRET2[])(results[17]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_TESTING_CONT", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_TESTING_CONT.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_TESTING_CONT([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_TESTING_CONT_DATA[] PT_TESTING_CONT_DATA) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_TESTING_CONT", new object[] {
                        PI_SESSIONID,
                        PT_RETURN,
                        PT_TESTING_CONT_DATA});
            PT_RETURN = ((BAPIRET2[])(results[0]));
            PT_TESTING_CONT_DATA = ((ZMCT_S_TESTING_CONT_DATA[])(results[1]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_TEXT", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_TEXT.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_TEXT([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_TEXTID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_SOAP_BUKRS_SPEC_TEXT[] PT_TEXT) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_TEXT", new object[] {
                        PI_SESSIONID,
                        PI_TEXTID,
                        PT_RETURN,
                        PT_TEXT});
            PT_RETURN = ((BAPIRET2[])(results[0]));
            PT_TEXT = ((ZMCT_S_SOAP_BUKRS_SPEC_TEXT[])(results[1]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_TIMESTAMP", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_TIMESTAMP.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("PE_DATE", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_GET_TIMESTAMP([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string PE_TIME) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_TIMESTAMP", new object[] {
                        PI_SESSIONID,
                        PT_RETURN});
            PT_RETURN = ((BAPIRET2[])(results[1]));
            PE_TIME = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_UNLOADING", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_UNLOADING.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_UNLOADING([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SHIPMENT_NUMBER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERY[] PT_DELIVERY, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_UNLOAD_ITEM[] PT_UNLOAD_ITEM, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_UNLOAD_ITEM_CONTAINER[] PT_UNLOAD_ITEM_CONTAINER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_MATNR_MASSPROD_QUAN[] PT_MASSPROD_QUAN, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_UNLOADING", new object[] {
                        PI_SESSIONID,
                        PI_SHIPMENT_NUMBER,
                        PT_DELIVERY,
                        PT_UNLOAD_ITEM,
                        PT_UNLOAD_ITEM_CONTAINER,
                        PT_MASSPROD_QUAN,
                        PT_RETURN});
            PT_DELIVERY = ((ZMCT_S_DELIVERY[])(results[0]));
            PT_UNLOAD_ITEM = ((ZMCT_S_UNLOAD_ITEM[])(results[1]));
            PT_UNLOAD_ITEM_CONTAINER = ((ZMCT_S_UNLOAD_ITEM_CONTAINER[])(results[2]));
            PT_MASSPROD_QUAN = ((ZMCT_S_MATNR_MASSPROD_QUAN[])(results[3]));
            PT_RETURN = ((BAPIRET2[])(results[4]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_UNLOAD_DOC", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_UNLOAD_DOC.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_UNLOAD_DOC([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_NUMBER, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERY[] PT_DELIVERY, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_SHIPMENT[] PT_SHIPMENT) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_UNLOAD_DOC", new object[] {
                        PI_NUMBER,
                        PI_SESSIONID,
                        PT_DELIVERY,
                        PT_RETURN,
                        PT_SHIPMENT});
            PT_DELIVERY = ((ZMCT_S_DELIVERY[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
            PT_SHIPMENT = ((ZMCT_S_SHIPMENT[])(results[2]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_LOGIN", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_LOGIN.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("PE_SESSIONID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_LOGIN([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_FORCE, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PASSWORD, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PLANT, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_USERID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_SOAP_USER_AUTH[] PT_AUTH, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_USER[] PT_USER) {
            object[] results = this.Invoke("Z_MCT_SOAP_LOGIN", new object[] {
                        PI_FORCE,
                        PI_PASSWORD,
                        PI_PLANT,
                        PI_USERID,
                        PT_AUTH,
                        PT_RETURN,
                        PT_USER});
            PT_AUTH = ((ZMCT_S_SOAP_USER_AUTH[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
            PT_USER = ((ZMCT_USER[])(results[3]));
            return ((string)(results[0]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_LOGOFF", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_LOGOFF.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_LOGOFF([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_LOGOFF", new object[] {
                        PI_SESSIONID,
                        PT_RETURN});
            PT_RETURN = ((BAPIRET2[])(results[0]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_MAP_CONTAINER", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_MAP_CONTAINER.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_MAP_CONTAINER([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONTAINER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONTAINER_TEMP, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_MAP_CONTAINER", new object[] {
                        PI_SESSIONID,
                        PT_CONTAINER,
                        PT_CONTAINER_TEMP,
                        PT_RETURN});
            PT_CONTAINER = ((ZMCT_S_CONT_IDENTIFICATION[])(results[0]));
            PT_CONTAINER_TEMP = ((ZMCT_S_CONT_IDENTIFICATION[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_MAP_CONT_HISTORY", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_MAP_CONT_HISTORY.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_MAP_CONT_HISTORY([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BARCODE_TEMP, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CONTAINERID, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_MAP_CONT_HISTORY", new object[] {
                        PI_BARCODE_TEMP,
                        PI_CONTAINERID,
                        PI_SESSIONID,
                        PT_RETURN});
            PT_RETURN = ((BAPIRET2[])(results[0]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_SEARCH_CONTAINERS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_SEARCH_CONTAINERS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_SEARCH_CONTAINERS([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CONTAINERNUMB, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CONTAINERTYPE, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MANUFCYLNUMBER, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_SEARCH_RESULT[] PT_SEARCH_RESULT) {
            object[] results = this.Invoke("Z_MCT_SOAP_SEARCH_CONTAINERS", new object[] {
                        PI_CONTAINERNUMB,
                        PI_CONTAINERTYPE,
                        PI_MANUFCYLNUMBER,
                        PI_SESSIONID,
                        PT_RETURN,
                        PT_SEARCH_RESULT});
            PT_RETURN = ((BAPIRET2[])(results[0]));
            PT_SEARCH_RESULT = ((ZMCT_S_SEARCH_RESULT[])(results[1]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_SEARCH_CUSTOMER", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_SEARCH_CUSTOMER.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_SEARCH_CUSTOMER([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SEARCHTERM, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PARVW, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CUSTOMER_CONTACT[] PT_CUSTOMER_CONTACT, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_SEARCH_CUSTOMER", new object[] {
                        PI_SEARCHTERM,
                        PI_PARVW,
                        PI_SESSIONID,
                        PT_CUSTOMER_CONTACT,
                        PT_RETURN});
            PT_CUSTOMER_CONTACT = ((ZMCT_S_CUSTOMER_CONTACT[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_SET_CONTAINERS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_SET_CONTAINERS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_SET_CONTAINERS([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_BUNDLEDATA[] PT_BUNDLEDATA, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_CONTAINDATA[] PT_CONTAINDATA, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_CYLINDDATA[] PT_CYLINDDATA, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_ICEBINDATA[] PT_ICEBINDATA, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_PALLETDATA[] PT_PALLETDATA, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_SET_CONTAINERS", new object[] {
                        PI_SESSIONID,
                        PT_BUNDLEDATA,
                        PT_CONCONTENT_BC,
                        PT_CONTAINDATA,
                        PT_CONT_IDENTIFICATION,
                        PT_CYLINDDATA,
                        PT_ICEBINDATA,
                        PT_PALLETDATA,
                        PT_RETURN});
            PT_BUNDLEDATA = ((ZMCT_BUNDLEDATA[])(results[0]));
            PT_CONCONTENT_BC = ((ZMCT_S_CONCONTENT_BC[])(results[1]));
            PT_CONTAINDATA = ((ZMCT_CONTAINDATA[])(results[2]));
            PT_CONT_IDENTIFICATION = ((ZMCT_S_CONT_IDENTIFICATION[])(results[3]));
            PT_CYLINDDATA = ((ZMCT_CYLINDDATA[])(results[4]));
            PT_ICEBINDATA = ((ZMCT_ICEBINDATA[])(results[5]));
            PT_PALLETDATA = ((ZMCT_PALLETDATA[])(results[6]));
            PT_RETURN = ((BAPIRET2[])(results[7]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_SET_CONTAINER_MSG", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_SET_CONTAINER_MSG.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_SET_CONTAINER_MSG([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_DELETE, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CONT_MSG_SOAP[] PT_CONT_MSG, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_SET_CONTAINER_MSG", new object[] {
                        PI_DELETE,
                        PI_SESSIONID,
                        PT_CONT_MSG,
                        PT_RETURN});
            PT_CONT_MSG = ((ZMCT_S_CONT_MSG_SOAP[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_SET_CSERVICE_HIST", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_SET_CSERVICE_HIST.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_SET_CSERVICE_HIST([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BY_PLANT, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_FLAG, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_VBELN, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONTAINER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_SET_CSERVICE_HIST", new object[] {
                        PI_BY_PLANT,
                        PI_FLAG,
                        PI_SESSIONID,
                        PI_VBELN,
                        PT_CONTAINER,
                        PT_RETURN});
            PT_CONTAINER = ((ZMCT_S_CONT_IDENTIFICATION[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_SET_DELIVERY", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_SET_DELIVERY.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_SET_DELIVERY([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_ACTION, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_RESERVED1, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_RESERVED2, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SHIPMENT_NUMBER, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_UPDATE_R3, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_BARCODE_OFFLINE_LOCK[] PT_BARCODE_OFFLINE_LOCK, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_INFO_RETURN, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CSERVICE_ITEM_CONTAINER[] PT_CSERVICE_ITEM_CONTAINER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERY[] PT_DELIVERY, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERYITEM[] PT_DELIVERYITEM, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERYITEM_CONTAINER[] PT_DELIVERYITEM_CONTAINER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERYITEM_MASSPROD[] PT_DELIVERYITEM_MASSPROD, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERYITEM_CONTAINER[] PT_UNDELIVERED_CONTAINER) {
            object[] results = this.Invoke("Z_MCT_SOAP_SET_DELIVERY", new object[] {
                        PI_ACTION,
                        PI_RESERVED1,
                        PI_RESERVED2,
                        PI_SESSIONID,
                        PI_SHIPMENT_NUMBER,
                        PI_UPDATE_R3,
                        PT_CONCONTENT_BC,
                        PT_BARCODE_OFFLINE_LOCK,
                        PT_INFO_RETURN,
                        PT_CSERVICE_ITEM_CONTAINER,
                        PT_DELIVERY,
                        PT_DELIVERYITEM,
                        PT_DELIVERYITEM_CONTAINER,
                        PT_DELIVERYITEM_MASSPROD,
                        PT_RETURN,
                        PT_UNDELIVERED_CONTAINER});
            PT_CONCONTENT_BC = ((ZMCT_S_CONCONTENT_BC[])(results[0]));
            PT_BARCODE_OFFLINE_LOCK = ((ZMCT_S_BARCODE_OFFLINE_LOCK[])(results[1]));
            PT_INFO_RETURN = ((BAPIRET2[])(results[2]));
            PT_CSERVICE_ITEM_CONTAINER = ((ZMCT_S_CSERVICE_ITEM_CONTAINER[])(results[3]));
            PT_DELIVERY = ((ZMCT_S_DELIVERY[])(results[4]));
            PT_DELIVERYITEM = ((ZMCT_S_DELIVERYITEM[])(results[5]));
            PT_DELIVERYITEM_CONTAINER = ((ZMCT_S_DELIVERYITEM_CONTAINER[])(results[6]));
            PT_DELIVERYITEM_MASSPROD = ((ZMCT_S_DELIVERYITEM_MASSPROD[])(results[7]));
            PT_RETURN = ((BAPIRET2[])(results[8]));
            PT_UNDELIVERED_CONTAINER = ((ZMCT_S_DELIVERYITEM_CONTAINER[])(results[9]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_SET_INVENTORY", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_SET_INVENTORY.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_SET_INVENTORY([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_RESERVED1, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_RESERVED2, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_GJAHR, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_IBLNR, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_LGORT, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_RESERVED3, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_INVENTORYITEM[] PT_INVENTORYITEM, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_INVENTORYITEM_CONTAINER[] PT_INVENTORYITEM_CONTAINER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_SET_INVENTORY", new object[] {
                        PI_RESERVED1,
                        PI_RESERVED2,
                        PI_GJAHR,
                        PI_IBLNR,
                        PI_LGORT,
                        PI_SESSIONID,
                        PI_RESERVED3,
                        PT_INVENTORYITEM,
                        PT_INVENTORYITEM_CONTAINER,
                        PT_RETURN});
            PT_INVENTORYITEM = ((ZMCT_S_INVENTORYITEM[])(results[0]));
            PT_INVENTORYITEM_CONTAINER = ((ZMCT_S_INVENTORYITEM_CONTAINER[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_SET_RFID_TAG", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_SET_RFID_TAG.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_SET_RFID_TAG([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CONTAINERID, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_RFIDTAG, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_SET_RFID_TAG", new object[] {
                        PI_CONTAINERID,
                        PI_RFIDTAG,
                        PI_SESSIONID,
                        PT_RETURN});
            PT_RETURN = ((BAPIRET2[])(results[0]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_SET_SHIPMENT", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_SET_SHIPMENT.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_SET_SHIPMENT([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_ACTION, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_ENDPLANT, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_UPDATE_R3, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_CONT_RETURN, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERY[] PT_DELIVERY, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERYITEM[] PT_DELIVERYITEM, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERYITEM_CONTAINER[] PT_DELIVERYITEM_CONTAINER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERYITEM_MASSPROD[] PT_DELIVERYITEM_MASSPROD, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_INFO_RETURN, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_SHIPMENT[] PT_SHIPMENT, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_SHIPMENT_CONTAINER[] PT_SHIPMENT_CONTAINER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_MATNR_MASSPROD_QUAN[] PT_SHIPMENT_MASSPROD, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERYITEM_CONTAINER[] PT_UNDELIVERED_CONTAINER) {
            object[] results = this.Invoke("Z_MCT_SOAP_SET_SHIPMENT", new object[] {
                        PI_ACTION,
                        PI_ENDPLANT,
                        PI_SESSIONID,
                        PI_UPDATE_R3,
                        PT_CONCONTENT_BC,
                        PT_CONT_RETURN,
                        PT_DELIVERY,
                        PT_DELIVERYITEM,
                        PT_DELIVERYITEM_CONTAINER,
                        PT_DELIVERYITEM_MASSPROD,
                        PT_INFO_RETURN,
                        PT_SHIPMENT,
                        PT_SHIPMENT_CONTAINER,
                        PT_SHIPMENT_MASSPROD,
                        PT_RETURN,
                        PT_UNDELIVERED_CONTAINER});
            PT_CONCONTENT_BC = ((ZMCT_S_CONCONTENT_BC[])(results[0]));
            PT_CONT_RETURN = ((BAPIRET2[])(results[1]));
            PT_DELIVERY = ((ZMCT_S_DELIVERY[])(results[2]));
            PT_DELIVERYITEM = ((ZMCT_S_DELIVERYITEM[])(results[3]));
            PT_DELIVERYITEM_CONTAINER = ((ZMCT_S_DELIVERYITEM_CONTAINER[])(results[4]));
            PT_DELIVERYITEM_MASSPROD = ((ZMCT_S_DELIVERYITEM_MASSPROD[])(results[5]));
            PT_INFO_RETURN = ((BAPIRET2[])(results[6]));
            PT_SHIPMENT = ((ZMCT_S_SHIPMENT[])(results[7]));
            PT_SHIPMENT_CONTAINER = ((ZMCT_S_SHIPMENT_CONTAINER[])(results[8]));
            PT_SHIPMENT_MASSPROD = ((ZMCT_S_MATNR_MASSPROD_QUAN[])(results[9]));
            PT_RETURN = ((BAPIRET2[])(results[10]));
            PT_UNDELIVERED_CONTAINER = ((ZMCT_S_DELIVERYITEM_CONTAINER[])(results[11]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_SET_USER", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_SET_USER.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_SET_USER([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PASSWORD, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_USERID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_SET_USER", new object[] {
                        PI_PASSWORD,
                        PI_SESSIONID,
                        PI_USERID,
                        PT_RETURN});
            PT_RETURN = ((BAPIRET2[])(results[0]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_UNLOCK_ALL", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_UNLOCK_ALL.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_UNLOCK_ALL([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID) {
            this.Invoke("Z_MCT_SOAP_UNLOCK_ALL", new object[] {
                        PI_SESSIONID});
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_UNLOCK_CONTAINERS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_UNLOCK_CONTAINERS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_UNLOCK_CONTAINERS([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONTAINER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_UNLOCK_CONTAINERS", new object[] {
                        PI_SESSIONID,
                        PT_CONTAINER,
                        PT_RETURN});
            PT_CONTAINER = ((ZMCT_S_CONT_IDENTIFICATION[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
    }
}
