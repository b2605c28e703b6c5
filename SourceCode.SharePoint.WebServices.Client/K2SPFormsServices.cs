namespace SourceCode.SharePoint.WebServices {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="K2SPFormsServicesSoap", Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPFormsServices : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private K2SPSoapHeader k2SPSoapHeaderValueField;
        private System.Threading.SendOrPostCallback GetFormTemplatesOperationCompleted;
        private System.Threading.SendOrPostCallback UploadTemplateOperationCompleted;
        private System.Threading.SendOrPostCallback RegisterFormTemplateOperationCompleted;
        private System.Threading.SendOrPostCallback ActivateFormTemplateOperationCompleted;
        private System.Threading.SendOrPostCallback VerifyFormTemplateOperationCompleted;
        private System.Threading.SendOrPostCallback GetTempFolderOperationCompleted;
        private System.Threading.SendOrPostCallback GetRootWebUrlOperationCompleted;
        private System.Threading.SendOrPostCallback GetCentralAdministrationUrlOperationCompleted;
        private System.Threading.SendOrPostCallback AddFormTemplateToFormServerOperationCompleted;
        private System.Threading.SendOrPostCallback AddInfoPathWsDataConnectionFilesOperationCompleted;
        private System.Threading.SendOrPostCallback FormsServiceExistsOperationCompleted;
        private System.Threading.SendOrPostCallback HasFormsServicesOperationCompleted;
        private System.Threading.SendOrPostCallback FormTemplateExistsOperationCompleted;
        private System.Threading.SendOrPostCallback GetWorkflowEnabledFormTemplatesOperationCompleted;
        private System.Threading.SendOrPostCallback GetAllFormTemplatesOperationCompleted;
        private System.Threading.SendOrPostCallback UploadTemporaryFormXmlOperationCompleted;
        private System.Threading.SendOrPostCallback BrowserEnableInfoPathFormTemplateOperationCompleted;

        public K2SPFormsServices() {
        }

        public K2SPSoapHeader K2SPSoapHeaderValue {
            get {
                return this.k2SPSoapHeaderValueField;
            }
            set {
                this.k2SPSoapHeaderValueField = value;
            }
        }
        
        public event GetFormTemplatesCompletedEventHandler GetFormTemplatesCompleted;
        
        public event UploadTemplateCompletedEventHandler UploadTemplateCompleted;
        
        public event RegisterFormTemplateCompletedEventHandler RegisterFormTemplateCompleted;
        
        public event ActivateFormTemplateCompletedEventHandler ActivateFormTemplateCompleted;
        
        public event VerifyFormTemplateCompletedEventHandler VerifyFormTemplateCompleted;
        
        public event GetTempFolderCompletedEventHandler GetTempFolderCompleted;
        
        public event GetRootWebUrlCompletedEventHandler GetRootWebUrlCompleted;
        
        public event GetCentralAdministrationUrlCompletedEventHandler GetCentralAdministrationUrlCompleted;
        
        public event AddFormTemplateToFormServerCompletedEventHandler AddFormTemplateToFormServerCompleted;
        
        public event AddInfoPathWsDataConnectionFilesCompletedEventHandler AddInfoPathWsDataConnectionFilesCompleted;
        
        public event FormsServiceExistsCompletedEventHandler FormsServiceExistsCompleted;
        
        public event HasFormsServicesCompletedEventHandler HasFormsServicesCompleted;
        
        public event FormTemplateExistsCompletedEventHandler FormTemplateExistsCompleted;
        
        public event GetWorkflowEnabledFormTemplatesCompletedEventHandler GetWorkflowEnabledFormTemplatesCompleted;
        
        public event GetAllFormTemplatesCompletedEventHandler GetAllFormTemplatesCompleted;
        
        public event UploadTemporaryFormXmlCompletedEventHandler UploadTemporaryFormXmlCompleted;
        
        public event BrowserEnableInfoPathFormTemplateCompletedEventHandler BrowserEnableInfoPathFormTemplateCompleted;
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetFormTemplates", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPFormTemplate[] GetFormTemplates() {
            object[] results = this.Invoke("GetFormTemplates", new object[0]);
            return ((K2SPFormTemplate[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetFormTemplates(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFormTemplates", new object[0], callback, asyncState);
        }
        
        public K2SPFormTemplate[] EndGetFormTemplates(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPFormTemplate[])(results[0]));
        }
        
        public void GetFormTemplatesAsync() {
            this.GetFormTemplatesAsync(null);
        }
        
        public void GetFormTemplatesAsync(object userState) {
            if ((this.GetFormTemplatesOperationCompleted == null)) {
                this.GetFormTemplatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFormTemplatesOperationCompleted);
            }
            this.InvokeAsync("GetFormTemplates", new object[0], this.GetFormTemplatesOperationCompleted, userState);
        }
        
        private void OnGetFormTemplatesOperationCompleted(object arg) {
            if ((this.GetFormTemplatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFormTemplatesCompleted(this, new GetFormTemplatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/UploadTemplate", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UploadTemplate(string fileName, string formUrn, string base64FormTemplate) {
            this.Invoke("UploadTemplate", new object[] {
                        fileName,
                        formUrn,
                        base64FormTemplate});
        }
        
        public System.IAsyncResult BeginUploadTemplate(string fileName, string formUrn, string base64FormTemplate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UploadTemplate", new object[] {
                        fileName,
                        formUrn,
                        base64FormTemplate}, callback, asyncState);
        }
        
        public void EndUploadTemplate(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UploadTemplateAsync(string fileName, string formUrn, string base64FormTemplate) {
            this.UploadTemplateAsync(fileName, formUrn, base64FormTemplate, null);
        }
        
        public void UploadTemplateAsync(string fileName, string formUrn, string base64FormTemplate, object userState) {
            if ((this.UploadTemplateOperationCompleted == null)) {
                this.UploadTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadTemplateOperationCompleted);
            }
            this.InvokeAsync("UploadTemplate", new object[] {
                        fileName,
                        formUrn,
                        base64FormTemplate}, this.UploadTemplateOperationCompleted, userState);
        }
        
        private void OnUploadTemplateOperationCompleted(object arg) {
            if ((this.UploadTemplateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadTemplateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/RegisterFormTemplate", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RegisterFormTemplate(string fileName, string base64FormTemplate, System.Guid featureId, bool createFormContentTypeTemplate) {
            this.Invoke("RegisterFormTemplate", new object[] {
                        fileName,
                        base64FormTemplate,
                        featureId,
                        createFormContentTypeTemplate});
        }
        
        public System.IAsyncResult BeginRegisterFormTemplate(string fileName, string base64FormTemplate, System.Guid featureId, bool createFormContentTypeTemplate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterFormTemplate", new object[] {
                        fileName,
                        base64FormTemplate,
                        featureId,
                        createFormContentTypeTemplate}, callback, asyncState);
        }
        
        public void EndRegisterFormTemplate(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RegisterFormTemplateAsync(string fileName, string base64FormTemplate, System.Guid featureId, bool createFormContentTypeTemplate) {
            this.RegisterFormTemplateAsync(fileName, base64FormTemplate, featureId, createFormContentTypeTemplate, null);
        }
        
        public void RegisterFormTemplateAsync(string fileName, string base64FormTemplate, System.Guid featureId, bool createFormContentTypeTemplate, object userState) {
            if ((this.RegisterFormTemplateOperationCompleted == null)) {
                this.RegisterFormTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterFormTemplateOperationCompleted);
            }
            this.InvokeAsync("RegisterFormTemplate", new object[] {
                        fileName,
                        base64FormTemplate,
                        featureId,
                        createFormContentTypeTemplate}, this.RegisterFormTemplateOperationCompleted, userState);
        }
        
        private void OnRegisterFormTemplateOperationCompleted(object arg) {
            if ((this.RegisterFormTemplateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterFormTemplateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/ActivateFormTemplate", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ActivateFormTemplate(string formUrn, string siteUrl) {
            this.Invoke("ActivateFormTemplate", new object[] {
                        formUrn,
                        siteUrl});
        }
        
        public System.IAsyncResult BeginActivateFormTemplate(string formUrn, string siteUrl, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ActivateFormTemplate", new object[] {
                        formUrn,
                        siteUrl}, callback, asyncState);
        }
        
        public void EndActivateFormTemplate(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ActivateFormTemplateAsync(string formUrn, string siteUrl) {
            this.ActivateFormTemplateAsync(formUrn, siteUrl, null);
        }
        
        public void ActivateFormTemplateAsync(string formUrn, string siteUrl, object userState) {
            if ((this.ActivateFormTemplateOperationCompleted == null)) {
                this.ActivateFormTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActivateFormTemplateOperationCompleted);
            }
            this.InvokeAsync("ActivateFormTemplate", new object[] {
                        formUrn,
                        siteUrl}, this.ActivateFormTemplateOperationCompleted, userState);
        }
        
        private void OnActivateFormTemplateOperationCompleted(object arg) {
            if ((this.ActivateFormTemplateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ActivateFormTemplateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/VerifyFormTemplate", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPConverterMessage[] VerifyFormTemplate(string fileName, string base64FormTemplate) {
            object[] results = this.Invoke("VerifyFormTemplate", new object[] {
                        fileName,
                        base64FormTemplate});
            return ((K2SPConverterMessage[])(results[0]));
        }
        
        public System.IAsyncResult BeginVerifyFormTemplate(string fileName, string base64FormTemplate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("VerifyFormTemplate", new object[] {
                        fileName,
                        base64FormTemplate}, callback, asyncState);
        }
        
        public K2SPConverterMessage[] EndVerifyFormTemplate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPConverterMessage[])(results[0]));
        }
        
        public void VerifyFormTemplateAsync(string fileName, string base64FormTemplate) {
            this.VerifyFormTemplateAsync(fileName, base64FormTemplate, null);
        }
        
        public void VerifyFormTemplateAsync(string fileName, string base64FormTemplate, object userState) {
            if ((this.VerifyFormTemplateOperationCompleted == null)) {
                this.VerifyFormTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVerifyFormTemplateOperationCompleted);
            }
            this.InvokeAsync("VerifyFormTemplate", new object[] {
                        fileName,
                        base64FormTemplate}, this.VerifyFormTemplateOperationCompleted, userState);
        }
        
        private void OnVerifyFormTemplateOperationCompleted(object arg) {
            if ((this.VerifyFormTemplateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.VerifyFormTemplateCompleted(this, new VerifyFormTemplateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetTempFolder", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTempFolder() {
            object[] results = this.Invoke("GetTempFolder", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetTempFolder(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTempFolder", new object[0], callback, asyncState);
        }
        
        public string EndGetTempFolder(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetTempFolderAsync() {
            this.GetTempFolderAsync(null);
        }
        
        public void GetTempFolderAsync(object userState) {
            if ((this.GetTempFolderOperationCompleted == null)) {
                this.GetTempFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTempFolderOperationCompleted);
            }
            this.InvokeAsync("GetTempFolder", new object[0], this.GetTempFolderOperationCompleted, userState);
        }
        
        private void OnGetTempFolderOperationCompleted(object arg) {
            if ((this.GetTempFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTempFolderCompleted(this, new GetTempFolderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetRootWebUrl", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetRootWebUrl() {
            object[] results = this.Invoke("GetRootWebUrl", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetRootWebUrl(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetRootWebUrl", new object[0], callback, asyncState);
        }
        
        public string EndGetRootWebUrl(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetRootWebUrlAsync() {
            this.GetRootWebUrlAsync(null);
        }
        
        public void GetRootWebUrlAsync(object userState) {
            if ((this.GetRootWebUrlOperationCompleted == null)) {
                this.GetRootWebUrlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRootWebUrlOperationCompleted);
            }
            this.InvokeAsync("GetRootWebUrl", new object[0], this.GetRootWebUrlOperationCompleted, userState);
        }
        
        private void OnGetRootWebUrlOperationCompleted(object arg) {
            if ((this.GetRootWebUrlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRootWebUrlCompleted(this, new GetRootWebUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetCentralAdministrationUrl", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCentralAdministrationUrl() {
            object[] results = this.Invoke("GetCentralAdministrationUrl", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetCentralAdministrationUrl(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCentralAdministrationUrl", new object[0], callback, asyncState);
        }
        
        public string EndGetCentralAdministrationUrl(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetCentralAdministrationUrlAsync() {
            this.GetCentralAdministrationUrlAsync(null);
        }
        
        public void GetCentralAdministrationUrlAsync(object userState) {
            if ((this.GetCentralAdministrationUrlOperationCompleted == null)) {
                this.GetCentralAdministrationUrlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCentralAdministrationUrlOperationCompleted);
            }
            this.InvokeAsync("GetCentralAdministrationUrl", new object[0], this.GetCentralAdministrationUrlOperationCompleted, userState);
        }
        
        private void OnGetCentralAdministrationUrlOperationCompleted(object arg) {
            if ((this.GetCentralAdministrationUrlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCentralAdministrationUrlCompleted(this, new GetCentralAdministrationUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AddFormTemplateToFormServer", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode AddFormTemplateToFormServer(string fileName, string formTemplateUrn, string base64FormTemplateFile, string siteUrl, System.Xml.XmlNode exceptionDetail) {
            object[] results = this.Invoke("AddFormTemplateToFormServer", new object[] {
                        fileName,
                        formTemplateUrn,
                        base64FormTemplateFile,
                        siteUrl,
                        exceptionDetail});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginAddFormTemplateToFormServer(string fileName, string formTemplateUrn, string base64FormTemplateFile, string siteUrl, System.Xml.XmlNode exceptionDetail, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddFormTemplateToFormServer", new object[] {
                        fileName,
                        formTemplateUrn,
                        base64FormTemplateFile,
                        siteUrl,
                        exceptionDetail}, callback, asyncState);
        }
        
        public System.Xml.XmlNode EndAddFormTemplateToFormServer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void AddFormTemplateToFormServerAsync(string fileName, string formTemplateUrn, string base64FormTemplateFile, string siteUrl, System.Xml.XmlNode exceptionDetail) {
            this.AddFormTemplateToFormServerAsync(fileName, formTemplateUrn, base64FormTemplateFile, siteUrl, exceptionDetail, null);
        }
        
        public void AddFormTemplateToFormServerAsync(string fileName, string formTemplateUrn, string base64FormTemplateFile, string siteUrl, System.Xml.XmlNode exceptionDetail, object userState) {
            if ((this.AddFormTemplateToFormServerOperationCompleted == null)) {
                this.AddFormTemplateToFormServerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddFormTemplateToFormServerOperationCompleted);
            }
            this.InvokeAsync("AddFormTemplateToFormServer", new object[] {
                        fileName,
                        formTemplateUrn,
                        base64FormTemplateFile,
                        siteUrl,
                        exceptionDetail}, this.AddFormTemplateToFormServerOperationCompleted, userState);
        }
        
        private void OnAddFormTemplateToFormServerOperationCompleted(object arg) {
            if ((this.AddFormTemplateToFormServerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddFormTemplateToFormServerCompleted(this, new AddFormTemplateToFormServerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AddInfoPathWsDataConnectionFiles", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddInfoPathWsDataConnectionFiles(string ipWebServiceUrl) {
            object[] results = this.Invoke("AddInfoPathWsDataConnectionFiles", new object[] {
                        ipWebServiceUrl});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginAddInfoPathWsDataConnectionFiles(string ipWebServiceUrl, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddInfoPathWsDataConnectionFiles", new object[] {
                        ipWebServiceUrl}, callback, asyncState);
        }
        
        public string EndAddInfoPathWsDataConnectionFiles(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void AddInfoPathWsDataConnectionFilesAsync(string ipWebServiceUrl) {
            this.AddInfoPathWsDataConnectionFilesAsync(ipWebServiceUrl, null);
        }
        
        public void AddInfoPathWsDataConnectionFilesAsync(string ipWebServiceUrl, object userState) {
            if ((this.AddInfoPathWsDataConnectionFilesOperationCompleted == null)) {
                this.AddInfoPathWsDataConnectionFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddInfoPathWsDataConnectionFilesOperationCompleted);
            }
            this.InvokeAsync("AddInfoPathWsDataConnectionFiles", new object[] {
                        ipWebServiceUrl}, this.AddInfoPathWsDataConnectionFilesOperationCompleted, userState);
        }
        
        private void OnAddInfoPathWsDataConnectionFilesOperationCompleted(object arg) {
            if ((this.AddInfoPathWsDataConnectionFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddInfoPathWsDataConnectionFilesCompleted(this, new AddInfoPathWsDataConnectionFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/FormsServiceExists", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool FormsServiceExists() {
            object[] results = this.Invoke("FormsServiceExists", new object[0]);
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginFormsServiceExists(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FormsServiceExists", new object[0], callback, asyncState);
        }
        
        public bool EndFormsServiceExists(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void FormsServiceExistsAsync() {
            this.FormsServiceExistsAsync(null);
        }
        
        public void FormsServiceExistsAsync(object userState) {
            if ((this.FormsServiceExistsOperationCompleted == null)) {
                this.FormsServiceExistsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFormsServiceExistsOperationCompleted);
            }
            this.InvokeAsync("FormsServiceExists", new object[0], this.FormsServiceExistsOperationCompleted, userState);
        }
        
        private void OnFormsServiceExistsOperationCompleted(object arg) {
            if ((this.FormsServiceExistsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FormsServiceExistsCompleted(this, new FormsServiceExistsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/HasFormsServices", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool HasFormsServices() {
            object[] results = this.Invoke("HasFormsServices", new object[0]);
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginHasFormsServices(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HasFormsServices", new object[0], callback, asyncState);
        }
        
        public bool EndHasFormsServices(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void HasFormsServicesAsync() {
            this.HasFormsServicesAsync(null);
        }
        
        public void HasFormsServicesAsync(object userState) {
            if ((this.HasFormsServicesOperationCompleted == null)) {
                this.HasFormsServicesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHasFormsServicesOperationCompleted);
            }
            this.InvokeAsync("HasFormsServices", new object[0], this.HasFormsServicesOperationCompleted, userState);
        }
        
        private void OnHasFormsServicesOperationCompleted(object arg) {
            if ((this.HasFormsServicesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HasFormsServicesCompleted(this, new HasFormsServicesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/FormTemplateExists", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool FormTemplateExists(string URN, bool WorkflowEnabled) {
            object[] results = this.Invoke("FormTemplateExists", new object[] {
                        URN,
                        WorkflowEnabled});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginFormTemplateExists(string URN, bool WorkflowEnabled, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FormTemplateExists", new object[] {
                        URN,
                        WorkflowEnabled}, callback, asyncState);
        }
        
        public bool EndFormTemplateExists(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void FormTemplateExistsAsync(string URN, bool WorkflowEnabled) {
            this.FormTemplateExistsAsync(URN, WorkflowEnabled, null);
        }
        
        public void FormTemplateExistsAsync(string URN, bool WorkflowEnabled, object userState) {
            if ((this.FormTemplateExistsOperationCompleted == null)) {
                this.FormTemplateExistsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFormTemplateExistsOperationCompleted);
            }
            this.InvokeAsync("FormTemplateExists", new object[] {
                        URN,
                        WorkflowEnabled}, this.FormTemplateExistsOperationCompleted, userState);
        }
        
        private void OnFormTemplateExistsOperationCompleted(object arg) {
            if ((this.FormTemplateExistsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FormTemplateExistsCompleted(this, new FormTemplateExistsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetWorkflowEnabledFormTemplates", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPFormTemplate[] GetWorkflowEnabledFormTemplates() {
            object[] results = this.Invoke("GetWorkflowEnabledFormTemplates", new object[0]);
            return ((K2SPFormTemplate[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetWorkflowEnabledFormTemplates(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetWorkflowEnabledFormTemplates", new object[0], callback, asyncState);
        }
        
        public K2SPFormTemplate[] EndGetWorkflowEnabledFormTemplates(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPFormTemplate[])(results[0]));
        }
        
        public void GetWorkflowEnabledFormTemplatesAsync() {
            this.GetWorkflowEnabledFormTemplatesAsync(null);
        }
        
        public void GetWorkflowEnabledFormTemplatesAsync(object userState) {
            if ((this.GetWorkflowEnabledFormTemplatesOperationCompleted == null)) {
                this.GetWorkflowEnabledFormTemplatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWorkflowEnabledFormTemplatesOperationCompleted);
            }
            this.InvokeAsync("GetWorkflowEnabledFormTemplates", new object[0], this.GetWorkflowEnabledFormTemplatesOperationCompleted, userState);
        }
        
        private void OnGetWorkflowEnabledFormTemplatesOperationCompleted(object arg) {
            if ((this.GetWorkflowEnabledFormTemplatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetWorkflowEnabledFormTemplatesCompleted(this, new GetWorkflowEnabledFormTemplatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetAllFormTemplates", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPFormTemplate[] GetAllFormTemplates(bool includeWorkflowEnabledTemplates) {
            object[] results = this.Invoke("GetAllFormTemplates", new object[] {
                        includeWorkflowEnabledTemplates});
            return ((K2SPFormTemplate[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllFormTemplates(bool includeWorkflowEnabledTemplates, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllFormTemplates", new object[] {
                        includeWorkflowEnabledTemplates}, callback, asyncState);
        }
        
        public K2SPFormTemplate[] EndGetAllFormTemplates(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPFormTemplate[])(results[0]));
        }
        
        public void GetAllFormTemplatesAsync(bool includeWorkflowEnabledTemplates) {
            this.GetAllFormTemplatesAsync(includeWorkflowEnabledTemplates, null);
        }
        
        public void GetAllFormTemplatesAsync(bool includeWorkflowEnabledTemplates, object userState) {
            if ((this.GetAllFormTemplatesOperationCompleted == null)) {
                this.GetAllFormTemplatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllFormTemplatesOperationCompleted);
            }
            this.InvokeAsync("GetAllFormTemplates", new object[] {
                        includeWorkflowEnabledTemplates}, this.GetAllFormTemplatesOperationCompleted, userState);
        }
        
        private void OnGetAllFormTemplatesOperationCompleted(object arg) {
            if ((this.GetAllFormTemplatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllFormTemplatesCompleted(this, new GetAllFormTemplatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/UploadTemporaryFormXml", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UploadTemporaryFormXml(string listNameOrTitle, string folderUrl, string fileName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] oByte, bool overWrite, string xmlMetadataFields) {
            this.Invoke("UploadTemporaryFormXml", new object[] {
                        listNameOrTitle,
                        folderUrl,
                        fileName,
                        oByte,
                        overWrite,
                        xmlMetadataFields});
        }
        
        public System.IAsyncResult BeginUploadTemporaryFormXml(string listNameOrTitle, string folderUrl, string fileName, byte[] oByte, bool overWrite, string xmlMetadataFields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UploadTemporaryFormXml", new object[] {
                        listNameOrTitle,
                        folderUrl,
                        fileName,
                        oByte,
                        overWrite,
                        xmlMetadataFields}, callback, asyncState);
        }
        
        public void EndUploadTemporaryFormXml(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UploadTemporaryFormXmlAsync(string listNameOrTitle, string folderUrl, string fileName, byte[] oByte, bool overWrite, string xmlMetadataFields) {
            this.UploadTemporaryFormXmlAsync(listNameOrTitle, folderUrl, fileName, oByte, overWrite, xmlMetadataFields, null);
        }
        
        public void UploadTemporaryFormXmlAsync(string listNameOrTitle, string folderUrl, string fileName, byte[] oByte, bool overWrite, string xmlMetadataFields, object userState) {
            if ((this.UploadTemporaryFormXmlOperationCompleted == null)) {
                this.UploadTemporaryFormXmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadTemporaryFormXmlOperationCompleted);
            }
            this.InvokeAsync("UploadTemporaryFormXml", new object[] {
                        listNameOrTitle,
                        folderUrl,
                        fileName,
                        oByte,
                        overWrite,
                        xmlMetadataFields}, this.UploadTemporaryFormXmlOperationCompleted, userState);
        }
        
        private void OnUploadTemporaryFormXmlOperationCompleted(object arg) {
            if ((this.UploadTemporaryFormXmlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadTemporaryFormXmlCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/BrowserEnableInfoPathFormTemplate", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void BrowserEnableInfoPathFormTemplate(string fullFileUrl) {
            this.Invoke("BrowserEnableInfoPathFormTemplate", new object[] {
                        fullFileUrl});
        }
        
        public System.IAsyncResult BeginBrowserEnableInfoPathFormTemplate(string fullFileUrl, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BrowserEnableInfoPathFormTemplate", new object[] {
                        fullFileUrl}, callback, asyncState);
        }
        
        public void EndBrowserEnableInfoPathFormTemplate(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void BrowserEnableInfoPathFormTemplateAsync(string fullFileUrl) {
            this.BrowserEnableInfoPathFormTemplateAsync(fullFileUrl, null);
        }
        
        public void BrowserEnableInfoPathFormTemplateAsync(string fullFileUrl, object userState) {
            if ((this.BrowserEnableInfoPathFormTemplateOperationCompleted == null)) {
                this.BrowserEnableInfoPathFormTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBrowserEnableInfoPathFormTemplateOperationCompleted);
            }
            this.InvokeAsync("BrowserEnableInfoPathFormTemplate", new object[] {
                        fullFileUrl}, this.BrowserEnableInfoPathFormTemplateOperationCompleted, userState);
        }
        
        private void OnBrowserEnableInfoPathFormTemplateOperationCompleted(object arg) {
            if ((this.BrowserEnableInfoPathFormTemplateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BrowserEnableInfoPathFormTemplateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }

        protected override System.Net.WebRequest GetWebRequest(System.Uri uri)
        {
            System.Net.WebRequest wr = null;
            wr = base.GetWebRequest(uri);
            wr.Headers.Add("X-FORMS_BASED_AUTH_ACCEPTED", "f");
            return wr;
        }
    }
}
