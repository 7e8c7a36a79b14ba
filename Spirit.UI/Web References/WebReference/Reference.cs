// Web reference proxy for the school server's FileUpload.asmx (SOAP 1.1), in the form the
// web-reference generator writes, holding only the UploadFile call that ServiceClient makes.
// The address is set by the caller through Url.

#pragma warning disable 1591

namespace Spirit.UI.WebReference {
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="FileUploadSoap", Namespace="http://tempuri.org/")]
    public partial class FileUpload : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public FileUpload() {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadFile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UploadFile([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] f, string fileName) {
            object[] results = this.Invoke("UploadFile", new object[] {
                        f,
                        fileName});
            return ((bool)(results[0]));
        }
    }
}
