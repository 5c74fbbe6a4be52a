/*
 * Each public method makes one remote function call as a document-literal SOAP request through the
 * base class's Invoke, then copies the reply back into the caller's variables. Plain string or
 * structure arguments are only sent. Ref arrays are sent and then replaced by the arrays in the
 * reply. Out decimals and return values are only read from the reply. The class keeps no state of
 * its own, so every call needs its own PI_SESSIONID, and reply values are picked from the results
 * array purely by position.
 */
namespace Vallalor.Babel.SapWas {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Xml;
    
    
    public partial class RfcService : Vallalor.Babel.Session.Http.SapHttpClientProtocol {
        /// <summary>
        /// The attribute wraps the request body in an element named after the method, in the
        /// urn:sap-com:document:sap:rfc:functions namespace, with each argument as an unqualified
        /// child. The reply is read from the element whose name adds ".Response". Each array goes
        /// out as a parent element with one unqualified "item" child per entry; because IsNullable
        /// is false, a null entry gets no element at all rather than a nil item.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_PARAMETERS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_PARAMETERS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_PARAMETERS([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_PARAMETER_CLIENT[] PT_PARAMETER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_PARAM_IDENTIFICATION[] PT_PARAM_IDENTIFICATION, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            // The arguments are listed in declaration order and are matched to the declared
            // parameters by position, so reordering either side would pair values with the wrong
            // elements. The ref arrays are included so that their current contents travel with the
            // request.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_PARAMETERS", new object[] {
                        PI_SESSIONID,
                        PT_PARAMETER,
                        PT_PARAM_IDENTIFICATION,
                        PT_RETURN});
            // With no return value, the reply array starts at the first ref parameter: results[0],
            // [1] and [2] are PT_PARAMETER, PT_PARAM_IDENTIFICATION and PT_RETURN. Each assignment
            // replaces the caller's array rather than filling it. A null slot passes through the
            // array cast, so the caller's variable would become null.
            PT_PARAMETER = ((ZMCT_S_PARAMETER_CLIENT[])(results[0]));
            PT_PARAM_IDENTIFICATION = ((ZMCT_S_PARAM_IDENTIFICATION[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
        }
        
        /// <summary>
        /// PI_READ_STORELOC is declared as a string, not a boolean, so whatever text the caller
        /// passes is sent unchanged.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_PLANT", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_PLANT.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_PLANT([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PLANT, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_READ_STORELOC, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_PLANTDATA[] PT_PLANTDATA, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_STORAGE_LOCATION[] PT_STORAGEDATA) {
            // Three scalar inputs come first, then the three tables, six values in all, in
            // parameter order.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_PLANT", new object[] {
                        PI_PLANT,
                        PI_READ_STORELOC,
                        PI_SESSIONID,
                        PT_PLANTDATA,
                        PT_RETURN,
                        PT_STORAGEDATA});
            // Only the three ref arrays come back, so slot 0 is PT_PLANTDATA. The three string
            // inputs have no slot in the reply.
            PT_PLANTDATA = ((ZMCT_S_PLANTDATA[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
            PT_STORAGEDATA = ((ZMCT_S_STORAGE_LOCATION[])(results[2]));
        }
        
        /// <summary>
        /// This call has a return value, bound to the PE_CURRENCY element of the reply, plus three
        /// out decimals. The return value takes slot 0 and moves every other slot up by one.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_PRICING", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_PRICING.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("PE_CURRENCY", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_GET_PRICING([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ZMCT_S_DELIVERY PI_DELIVERYDATA, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERYITEM[] PT_DELIVERYITEM, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERYITEM_CONTAINER[] PT_DELIVERYITEM_CONTAINER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERYITEM_MASSPROD[] PT_DELIVERYITEM_MASSPROD, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out decimal PE_GROSSPR, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out decimal PE_NETPR, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out decimal PE_TAX) {
            // The out decimals are absent here because out parameters carry nothing into the call.
            // Only the two inputs and the four ref arrays are sent, six values in all.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_PRICING", new object[] {
                        PI_DELIVERYDATA,
                        PI_SESSIONID,
                        PT_DELIVERYITEM,
                        PT_DELIVERYITEM_CONTAINER,
                        PT_DELIVERYITEM_MASSPROD,
                        PT_RETURN});
            // Slots 1 to 4 hold the ref arrays in declaration order and slots 5 to 7 hold the out
            // decimals, eight slots in total. For example, results[6] is PE_NETPR, the second out
            // parameter.
            PT_DELIVERYITEM = ((ZMCT_S_DELIVERYITEM[])(results[1]));
            PT_DELIVERYITEM_CONTAINER = ((ZMCT_S_DELIVERYITEM_CONTAINER[])(results[2]));
            PT_DELIVERYITEM_MASSPROD = ((ZMCT_S_DELIVERYITEM_MASSPROD[])(results[3]));
            PT_RETURN = ((BAPIRET2[])(results[4]));
            // The decimal casts unbox, so each of these slots must hold a boxed decimal, or the
            // cast throws. The casts run in order, so an exception here leaves the remaining out
            // values unassigned and ends the method without a return.
            PE_GROSSPR = ((decimal)(results[5]));
            PE_NETPR = ((decimal)(results[6]));
            PE_TAX = ((decimal)(results[7]));
            // The return value is read last although it sits in slot 0, so every ref and out
            // parameter is assigned before the method returns.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// PE_BBDAT comes back as a plain string, so any parsing into a date is left to the caller.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_PROCESS_ORDER", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_PROCESS_ORDER.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("PE_BBDAT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_GET_PROCESS_ORDER([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BUDAT, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_FILLSTATION, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_LGORT, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MATNR, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PROCESS_ORDER, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_PROCESS_ORDER[] PT_PROCESS_ORDER, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            // Six scalar inputs precede the two ref arrays, matching the parameter order.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_PROCESS_ORDER", new object[] {
                        PI_BUDAT,
                        PI_FILLSTATION,
                        PI_LGORT,
                        PI_MATNR,
                        PI_PROCESS_ORDER,
                        PI_SESSIONID,
                        PT_PROCESS_ORDER,
                        PT_RETURN});
            // The string return value occupies slot 0. PT_PROCESS_ORDER and PT_RETURN are
            // therefore at slots 1 and 2, even though they are the seventh and eighth parameters.
            PT_PROCESS_ORDER = ((ZMCT_S_PROCESS_ORDER[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
            return ((string)(results[0]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_PRODUCTS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_PRODUCTS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_PRODUCTS([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_COMPANYCODE, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CONTAINERTYPE, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_DATE, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_MATNR_FULL_EMPTY[] PT_EMPTYPRODUCTS, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_LANGUAGES[] PT_LANGUAGES, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_MATNR[] PT_MATNR, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_PRODUCT[] PT_PRODUCT, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_PRODUCTDESCRIPTION[] PT_PRODUCTDESCRIPTION, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            // Four scalar inputs and six ref arrays, ten values in the request, in parameter
            // order.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_PRODUCTS", new object[] {
                        PI_COMPANYCODE,
                        PI_CONTAINERTYPE,
                        PI_DATE,
                        PI_SESSIONID,
                        PT_EMPTYPRODUCTS,
                        PT_LANGUAGES,
                        PT_MATNR,
                        PT_PRODUCT,
                        PT_PRODUCTDESCRIPTION,
                        PT_RETURN});
            // With no return value, the six ref arrays fill slots 0 through 5 in parameter order.
            // The four scalar inputs get no slot. Each cast must match the declared element type
            // of its parameter.
            PT_EMPTYPRODUCTS = ((ZMCT_S_MATNR_FULL_EMPTY[])(results[0]));
            PT_LANGUAGES = ((ZMCT_S_LANGUAGES[])(results[1]));
            PT_MATNR = ((ZMCT_S_MATNR[])(results[2]));
            PT_PRODUCT = ((ZMCT_S_PRODUCT[])(results[3]));
            PT_PRODUCTDESCRIPTION = ((ZMCT_S_PRODUCTDESCRIPTION[])(results[4]));
            PT_RETURN = ((BAPIRET2[])(results[5]));
        }

        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_PRODUCT_GROUPS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_PRODUCT_GROUPS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_PRODUCT_GROUPS([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_COMPANYCODE, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_PRODUCT_GROUP[] PT_PRODUCT_GROUP, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            // Two scalar inputs and two ref arrays are sent.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_PRODUCT_GROUPS", new object[] {
                        PI_COMPANYCODE,
                        PI_SESSIONID,
                        PT_PRODUCT_GROUP,
                        PT_RETURN});
            // The two ref arrays come back in slots 0 and 1, in the order they were declared.
            PT_PRODUCT_GROUP = ((ZMCT_S_PRODUCT_GROUP[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_PRODUCT_UNITS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_PRODUCT_UNITS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_PRODUCT_UNITS([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MATNR, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_UNIT[] PT_UNIT) {
            // PT_RETURN is declared before PT_UNIT here, so it is sent third and read back from
            // slot 0. PT_RETURN has no fixed position; its slot follows the parameter list of each
            // method.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_PRODUCT_UNITS", new object[] {
                        PI_MATNR,
                        PI_SESSIONID,
                        PT_RETURN,
                        PT_UNIT});
            // With no return value, slot 0 is PT_RETURN and slot 1 is PT_UNIT.
            PT_RETURN = ((BAPIRET2[])(results[0]));
            PT_UNIT = ((ZMCT_S_UNIT[])(results[1]));
        }
        
        /// <summary>
        /// The return value is a whole ZMCT_S_PO_HEADER structure, read from the PE_HEADER element
        /// of the reply.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_PURCHASE_ORDER", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_PURCHASE_ORDER.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("PE_HEADER", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ZMCT_S_PO_HEADER Z_MCT_SOAP_GET_PURCHASE_ORDER([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PO_NUMBER, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_PO_ITEM[] PT_ITEM, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_PURCHASE_ORDER", new object[] {
                        PI_PO_NUMBER,
                        PI_SESSIONID,
                        PT_ITEM,
                        PT_RETURN});
            // Slot 0 holds the header, so PT_ITEM and PT_RETURN are at slots 1 and 2. A null
            // header slot passes through the cast and is returned as null.
            PT_ITEM = ((ZMCT_S_PO_ITEM[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
            return ((ZMCT_S_PO_HEADER)(results[0]));
        }
        
        [SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_RETURN_EXT", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_RETURN_EXT.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_RETURN_EXT([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BARCODE, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_RETURN_EXT[] PT_RETURN_EXT) {
            // PT_RETURN is declared before PT_RETURN_EXT, so it is sent third and comes back
            // first.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_RETURN_EXT", new object[] {
                        PI_BARCODE,
                        PI_SESSIONID,
                        PT_RETURN,
                        PT_RETURN_EXT});
            // With no return value, slot 0 is PT_RETURN and slot 1 is PT_RETURN_EXT. Both replace
            // the caller's arrays.
            PT_RETURN = ((BAPIRET2[])(results[0]));
            PT_RETURN_EXT = ((ZMCT_RETURN_EXT[])(results[1]));
        }
    }
}
