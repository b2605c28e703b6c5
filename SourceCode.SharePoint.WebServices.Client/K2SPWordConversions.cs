namespace SourceCode.SharePoint.WebServices {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="K2SPWordConversionsSoap", Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPWordConversions : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private System.Threading.SendOrPostCallback ConvertDocumentOperationCompleted;
        private System.Threading.SendOrPostCallback ConvertDocument2OperationCompleted;
        private System.Threading.SendOrPostCallback ConvertDocumentInFolderOperationCompleted;
        private System.Threading.SendOrPostCallback ConvertDocumentsOperationCompleted;
        
        public K2SPWordConversions() {
        }
        
        public event ConvertDocumentCompletedEventHandler ConvertDocumentCompleted;
        
        public event ConvertDocument2CompletedEventHandler ConvertDocument2Completed;
        
        public event ConvertDocumentInFolderCompletedEventHandler ConvertDocumentInFolderCompleted;
        
        public event ConvertDocumentsCompletedEventHandler ConvertDocumentsCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/ConvertDocument", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ConvertDocument(string sourceFileUrl, string destinationFileUrl, bool updateFields, string saveAsType) {
            this.Invoke("ConvertDocument", new object[] {
                        sourceFileUrl,
                        destinationFileUrl,
                        updateFields,
                        saveAsType});
        }
        
        public System.IAsyncResult BeginConvertDocument(string sourceFileUrl, string destinationFileUrl, bool updateFields, string saveAsType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConvertDocument", new object[] {
                        sourceFileUrl,
                        destinationFileUrl,
                        updateFields,
                        saveAsType}, callback, asyncState);
        }
        
        public void EndConvertDocument(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ConvertDocumentAsync(string sourceFileUrl, string destinationFileUrl, bool updateFields, string saveAsType) {
            this.ConvertDocumentAsync(sourceFileUrl, destinationFileUrl, updateFields, saveAsType, null);
        }
        
        public void ConvertDocumentAsync(string sourceFileUrl, string destinationFileUrl, bool updateFields, string saveAsType, object userState) {
            if ((this.ConvertDocumentOperationCompleted == null)) {
                this.ConvertDocumentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConvertDocumentOperationCompleted);
            }
            this.InvokeAsync("ConvertDocument", new object[] {
                        sourceFileUrl,
                        destinationFileUrl,
                        updateFields,
                        saveAsType}, this.ConvertDocumentOperationCompleted, userState);
        }
        
        private void OnConvertDocumentOperationCompleted(object arg) {
            if ((this.ConvertDocumentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ConvertDocumentCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/ConvertDocument2", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ConvertDocument2(string sourceSiteUrl, string sourceLibrary, string sourceFolder, string sourceFileName, string destinationSiteUrl, string destinationLibrary, string destinationFolder, string destinationFileName, bool updateFields, string saveAsType) {
            this.Invoke("ConvertDocument2", new object[] {
                        sourceSiteUrl,
                        sourceLibrary,
                        sourceFolder,
                        sourceFileName,
                        destinationSiteUrl,
                        destinationLibrary,
                        destinationFolder,
                        destinationFileName,
                        updateFields,
                        saveAsType});
        }
        
        public System.IAsyncResult BeginConvertDocument2(string sourceSiteUrl, string sourceLibrary, string sourceFolder, string sourceFileName, string destinationSiteUrl, string destinationLibrary, string destinationFolder, string destinationFileName, bool updateFields, string saveAsType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConvertDocument2", new object[] {
                        sourceSiteUrl,
                        sourceLibrary,
                        sourceFolder,
                        sourceFileName,
                        destinationSiteUrl,
                        destinationLibrary,
                        destinationFolder,
                        destinationFileName,
                        updateFields,
                        saveAsType}, callback, asyncState);
        }
        
        public void EndConvertDocument2(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ConvertDocument2Async(string sourceSiteUrl, string sourceLibrary, string sourceFolder, string sourceFileName, string destinationSiteUrl, string destinationLibrary, string destinationFolder, string destinationFileName, bool updateFields, string saveAsType) {
            this.ConvertDocument2Async(sourceSiteUrl, sourceLibrary, sourceFolder, sourceFileName, destinationSiteUrl, destinationLibrary, destinationFolder, destinationFileName, updateFields, saveAsType, null);
        }
        
        public void ConvertDocument2Async(string sourceSiteUrl, string sourceLibrary, string sourceFolder, string sourceFileName, string destinationSiteUrl, string destinationLibrary, string destinationFolder, string destinationFileName, bool updateFields, string saveAsType, object userState) {
            if ((this.ConvertDocument2OperationCompleted == null)) {
                this.ConvertDocument2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnConvertDocument2OperationCompleted);
            }
            this.InvokeAsync("ConvertDocument2", new object[] {
                        sourceSiteUrl,
                        sourceLibrary,
                        sourceFolder,
                        sourceFileName,
                        destinationSiteUrl,
                        destinationLibrary,
                        destinationFolder,
                        destinationFileName,
                        updateFields,
                        saveAsType}, this.ConvertDocument2OperationCompleted, userState);
        }
        
        private void OnConvertDocument2OperationCompleted(object arg) {
            if ((this.ConvertDocument2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ConvertDocument2Completed(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/ConvertDocumentInFolder", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ConvertDocumentInFolder(string sourceFolderUrl, string destinationFolderUrl, bool updateFields, string saveAsType) {
            this.Invoke("ConvertDocumentInFolder", new object[] {
                        sourceFolderUrl,
                        destinationFolderUrl,
                        updateFields,
                        saveAsType});
        }
        
        public System.IAsyncResult BeginConvertDocumentInFolder(string sourceFolderUrl, string destinationFolderUrl, bool updateFields, string saveAsType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConvertDocumentInFolder", new object[] {
                        sourceFolderUrl,
                        destinationFolderUrl,
                        updateFields,
                        saveAsType}, callback, asyncState);
        }
        
        public void EndConvertDocumentInFolder(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ConvertDocumentInFolderAsync(string sourceFolderUrl, string destinationFolderUrl, bool updateFields, string saveAsType) {
            this.ConvertDocumentInFolderAsync(sourceFolderUrl, destinationFolderUrl, updateFields, saveAsType, null);
        }
        
        public void ConvertDocumentInFolderAsync(string sourceFolderUrl, string destinationFolderUrl, bool updateFields, string saveAsType, object userState) {
            if ((this.ConvertDocumentInFolderOperationCompleted == null)) {
                this.ConvertDocumentInFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConvertDocumentInFolderOperationCompleted);
            }
            this.InvokeAsync("ConvertDocumentInFolder", new object[] {
                        sourceFolderUrl,
                        destinationFolderUrl,
                        updateFields,
                        saveAsType}, this.ConvertDocumentInFolderOperationCompleted, userState);
        }
        
        private void OnConvertDocumentInFolderOperationCompleted(object arg) {
            if ((this.ConvertDocumentInFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ConvertDocumentInFolderCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/ConvertDocuments", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ConvertDocuments([System.Xml.Serialization.XmlArrayItemAttribute(NestingLevel=1)] [System.Xml.Serialization.XmlArrayItemAttribute("ArrayOfString")] string[][] sourceDestinationUrls, bool updateFields, string saveAsType) {
            this.Invoke("ConvertDocuments", new object[] {
                        sourceDestinationUrls,
                        updateFields,
                        saveAsType});
        }
        
        public System.IAsyncResult BeginConvertDocuments(string[][] sourceDestinationUrls, bool updateFields, string saveAsType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConvertDocuments", new object[] {
                        sourceDestinationUrls,
                        updateFields,
                        saveAsType}, callback, asyncState);
        }
        
        public void EndConvertDocuments(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ConvertDocumentsAsync(string[][] sourceDestinationUrls, bool updateFields, string saveAsType) {
            this.ConvertDocumentsAsync(sourceDestinationUrls, updateFields, saveAsType, null);
        }
        
        public void ConvertDocumentsAsync(string[][] sourceDestinationUrls, bool updateFields, string saveAsType, object userState) {
            if ((this.ConvertDocumentsOperationCompleted == null)) {
                this.ConvertDocumentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConvertDocumentsOperationCompleted);
            }
            this.InvokeAsync("ConvertDocuments", new object[] {
                        sourceDestinationUrls,
                        updateFields,
                        saveAsType}, this.ConvertDocumentsOperationCompleted, userState);
        }
        
        private void OnConvertDocumentsOperationCompleted(object arg) {
            if ((this.ConvertDocumentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ConvertDocumentsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }

        protected override System.Net.WebRequest GetWebRequest(Uri uri) {
            System.Net.WebRequest webRequest = null;
            webRequest = base.GetWebRequest(uri);
            webRequest.Headers.Add("X-FORMS_BASED_AUTH_ACCEPTED", "f");
            return webRequest;
        }
    }
}
