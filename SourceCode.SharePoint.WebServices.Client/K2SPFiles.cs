namespace SourceCode.SharePoint.WebServices {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="K2SPFilesSoap", Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPFiles : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private K2SPSoapHeader k2SPSoapHeaderValueField;
        
        public K2SPFiles() {
        }
        
        public K2SPSoapHeader K2SPSoapHeaderValue {
            get {
                return this.k2SPSoapHeaderValueField;
            }
            set {
                this.k2SPSoapHeaderValueField = value;
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetDocLibFiles", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPFile[] GetDocLibFiles(string listNameOrTitle, string folderUrl) {
            object[] results = this.Invoke("GetDocLibFiles", new object[] {
                        listNameOrTitle,
                        folderUrl});
            return ((K2SPFile[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetDocLibFilesFromFolderURL", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPFile[] GetDocLibFilesFromFolderURL(string rootFolderUrl) {
            object[] results = this.Invoke("GetDocLibFilesFromFolderURL", new object[] {
                        rootFolderUrl});
            return ((K2SPFile[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetDocument", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetDocument(string libraryName, string folderName, string documentName) {
            object[] results = this.Invoke("GetDocument", new object[] {
                        libraryName,
                        folderName,
                        documentName});
            return ((byte[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetFile", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetFile(string fileUrl) {
            object[] results = this.Invoke("GetFile", new object[] {
                        fileUrl});
            return ((byte[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/UploadDocument", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UploadDocument(string libraryName, string folderPath, string fileName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] fileBuffer, bool overwrite, string checkInComment) {
            object[] results = this.Invoke("UploadDocument", new object[] {
                        libraryName,
                        folderPath,
                        fileName,
                        fileBuffer,
                        overwrite,
                        checkInComment});
            return ((bool)(results[0]));
        }
        
        protected override System.Net.WebRequest GetWebRequest(System.Uri uri)
        {
            System.Net.WebRequest request = null;

            request = base.GetWebRequest(uri);

            request.Headers.Add("X-FORMS_BASED_AUTH_ACCEPTED", "f");

            return request;
        }
    }
}
