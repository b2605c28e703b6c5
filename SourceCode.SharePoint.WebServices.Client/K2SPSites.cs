namespace SourceCode.SharePoint.WebServices {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="K2SPSitesSoap", Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPSites : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private System.Threading.SendOrPostCallback GetSPVersionOperationCompleted;
        private System.Threading.SendOrPostCallback IsClaimsSiteOperationCompleted;
        private System.Threading.SendOrPostCallback GetServerURLOperationCompleted;
        private K2SPSoapHeader k2SPSoapHeaderValueField;
        private System.Threading.SendOrPostCallback GetPortalSitesOperationCompleted;
        private System.Threading.SendOrPostCallback GetWebTemplatesOperationCompleted;
        private System.Threading.SendOrPostCallback GetSiteContextOperationCompleted;
        private System.Threading.SendOrPostCallback AdministrationWebApplicationSiteURLOperationCompleted;
        private System.Threading.SendOrPostCallback ResolveSiteFromFolderUrlOperationCompleted;
        
        public K2SPSites() {
        }               

        public K2SPSoapHeader K2SPSoapHeaderValue {
            get {
                return this.k2SPSoapHeaderValueField;
            }
            set {
                this.k2SPSoapHeaderValueField = value;
            }
        }        
        
        private GetSPVersionCompletedEventHandler getSPVersionCompletedHandler;
        
        private IsClaimsSiteCompletedEventHandler isClaimsSiteCompletedHandler;
        
        private GetServerURLCompletedEventHandler getServerURLCompletedHandler;
        
        private GetPortalSitesCompletedEventHandler getPortalSitesCompletedHandler;
        
        private GetWebTemplatesCompletedEventHandler getWebTemplatesCompletedHandler;
        
        private GetSiteContextCompletedEventHandler getSiteContextCompletedHandler;
        
        private AdministrationWebApplicationSiteURLCompletedEventHandler administrationWebApplicationSiteURLCompletedHandler;
        
        private ResolveSiteFromFolderUrlCompletedEventHandler resolveSiteFromFolderUrlCompletedHandler;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetSPVersion", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetSPVersion() {
            object[] results = this.Invoke("GetSPVersion", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetSPVersion(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSPVersion", new object[0], callback, asyncState);
        }
        
        public string EndGetSPVersion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
                
        public event GetSPVersionCompletedEventHandler GetSPVersionCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getSPVersionCompletedHandler = ((GetSPVersionCompletedEventHandler)(System.Delegate.Combine(this.getSPVersionCompletedHandler, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getSPVersionCompletedHandler = ((GetSPVersionCompletedEventHandler)(System.Delegate.Remove(this.getSPVersionCompletedHandler, value)));
            }
        }
        
        public void GetSPVersionAsync() {
            this.GetSPVersionAsync(null);
        }
        
        public void GetSPVersionAsync(object userState) {
            if ((this.GetSPVersionOperationCompleted == null)) {
                this.GetSPVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSPVersionOperationCompleted);
            }
            this.InvokeAsync("GetSPVersion", new object[0], this.GetSPVersionOperationCompleted, userState);
        }
        
        private void OnGetSPVersionOperationCompleted(object arg) {
            if ((this.getSPVersionCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSPVersionCompletedHandler(this, new GetSPVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/IsClaimsSite", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsClaimsSite() {
            object[] results = this.Invoke("IsClaimsSite", new object[0]);
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginIsClaimsSite(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("IsClaimsSite", new object[0], callback, asyncState);
        }
        
        public bool EndIsClaimsSite(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public event IsClaimsSiteCompletedEventHandler IsClaimsSiteCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.isClaimsSiteCompletedHandler = ((IsClaimsSiteCompletedEventHandler)(System.Delegate.Combine(this.isClaimsSiteCompletedHandler, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.isClaimsSiteCompletedHandler = ((IsClaimsSiteCompletedEventHandler)(System.Delegate.Remove(this.isClaimsSiteCompletedHandler, value)));
            }
        }
        
        public void IsClaimsSiteAsync() {
            this.IsClaimsSiteAsync(null);
        }
        
        public void IsClaimsSiteAsync(object userState) {
            if ((this.IsClaimsSiteOperationCompleted == null)) {
                this.IsClaimsSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsClaimsSiteOperationCompleted);
            }
            this.InvokeAsync("IsClaimsSite", new object[0], this.IsClaimsSiteOperationCompleted, userState);
        }
        
        private void OnIsClaimsSiteOperationCompleted(object arg) {
            if ((this.isClaimsSiteCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.isClaimsSiteCompletedHandler(this, new IsClaimsSiteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetServerURL", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetServerURL() {
            object[] results = this.Invoke("GetServerURL", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetServerURL(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetServerURL", new object[0], callback, asyncState);
        }
        
        public string EndGetServerURL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public event GetServerURLCompletedEventHandler GetServerURLCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getServerURLCompletedHandler = ((GetServerURLCompletedEventHandler)(System.Delegate.Combine(this.getServerURLCompletedHandler, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getServerURLCompletedHandler = ((GetServerURLCompletedEventHandler)(System.Delegate.Remove(this.getServerURLCompletedHandler, value)));
            }
        }
        
        public void GetServerURLAsync() {
            this.GetServerURLAsync(null);
        }
        
        public void GetServerURLAsync(object userState) {
            if ((this.GetServerURLOperationCompleted == null)) {
                this.GetServerURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServerURLOperationCompleted);
            }
            this.InvokeAsync("GetServerURL", new object[0], this.GetServerURLOperationCompleted, userState);
        }
        
        private void OnGetServerURLOperationCompleted(object arg) {
            if ((this.getServerURLCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getServerURLCompletedHandler(this, new GetServerURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetPortalSites", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPSite[] GetPortalSites() {
            object[] results = this.Invoke("GetPortalSites", new object[0]);
            return ((K2SPSite[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetPortalSites(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPortalSites", new object[0], callback, asyncState);
        }
        
        public K2SPSite[] EndGetPortalSites(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPSite[])(results[0]));
        }
        
        public event GetPortalSitesCompletedEventHandler GetPortalSitesCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getPortalSitesCompletedHandler = ((GetPortalSitesCompletedEventHandler)(System.Delegate.Combine(this.getPortalSitesCompletedHandler, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getPortalSitesCompletedHandler = ((GetPortalSitesCompletedEventHandler)(System.Delegate.Remove(this.getPortalSitesCompletedHandler, value)));
            }
        }
        
        public void GetPortalSitesAsync() {
            this.GetPortalSitesAsync(null);
        }
        
        public void GetPortalSitesAsync(object userState) {
            if ((this.GetPortalSitesOperationCompleted == null)) {
                this.GetPortalSitesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPortalSitesOperationCompleted);
            }
            this.InvokeAsync("GetPortalSites", new object[0], this.GetPortalSitesOperationCompleted, userState);
        }
        
        private void OnGetPortalSitesOperationCompleted(object arg) {
            if ((this.getPortalSitesCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getPortalSitesCompletedHandler(this, new GetPortalSitesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetWebTemplates", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPWebTemplate[] GetWebTemplates() {
            object[] results = this.Invoke("GetWebTemplates", new object[0]);
            return ((K2SPWebTemplate[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetWebTemplates(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetWebTemplates", new object[0], callback, asyncState);
        }
        
        public K2SPWebTemplate[] EndGetWebTemplates(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPWebTemplate[])(results[0]));
        }
        
        public event GetWebTemplatesCompletedEventHandler GetWebTemplatesCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getWebTemplatesCompletedHandler = ((GetWebTemplatesCompletedEventHandler)(System.Delegate.Combine(this.getWebTemplatesCompletedHandler, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getWebTemplatesCompletedHandler = ((GetWebTemplatesCompletedEventHandler)(System.Delegate.Remove(this.getWebTemplatesCompletedHandler, value)));
            }
        }
        
        public void GetWebTemplatesAsync() {
            this.GetWebTemplatesAsync(null);
        }
        
        public void GetWebTemplatesAsync(object userState) {
            if ((this.GetWebTemplatesOperationCompleted == null)) {
                this.GetWebTemplatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWebTemplatesOperationCompleted);
            }
            this.InvokeAsync("GetWebTemplates", new object[0], this.GetWebTemplatesOperationCompleted, userState);
        }
        
        private void OnGetWebTemplatesOperationCompleted(object arg) {
            if ((this.getWebTemplatesCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getWebTemplatesCompletedHandler(this, new GetWebTemplatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetSiteContext", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPSite GetSiteContext() {
            object[] results = this.Invoke("GetSiteContext", new object[0]);
            return ((K2SPSite)(results[0]));
        }
        
        public System.IAsyncResult BeginGetSiteContext(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSiteContext", new object[0], callback, asyncState);
        }
        
        public K2SPSite EndGetSiteContext(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPSite)(results[0]));
        }
        
        public event GetSiteContextCompletedEventHandler GetSiteContextCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getSiteContextCompletedHandler = ((GetSiteContextCompletedEventHandler)(System.Delegate.Combine(this.getSiteContextCompletedHandler, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getSiteContextCompletedHandler = ((GetSiteContextCompletedEventHandler)(System.Delegate.Remove(this.getSiteContextCompletedHandler, value)));
            }
        }
        
        public void GetSiteContextAsync() {
            this.GetSiteContextAsync(null);
        }
        
        public void GetSiteContextAsync(object userState) {
            if ((this.GetSiteContextOperationCompleted == null)) {
                this.GetSiteContextOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSiteContextOperationCompleted);
            }
            this.InvokeAsync("GetSiteContext", new object[0], this.GetSiteContextOperationCompleted, userState);
        }
        
        private void OnGetSiteContextOperationCompleted(object arg) {
            if ((this.getSiteContextCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSiteContextCompletedHandler(this, new GetSiteContextCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AdministrationWebApplicationSiteURL", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AdministrationWebApplicationSiteURL() {
            object[] results = this.Invoke("AdministrationWebApplicationSiteURL", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginAdministrationWebApplicationSiteURL(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AdministrationWebApplicationSiteURL", new object[0], callback, asyncState);
        }
        
        public string EndAdministrationWebApplicationSiteURL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        public event AdministrationWebApplicationSiteURLCompletedEventHandler AdministrationWebApplicationSiteURLCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.administrationWebApplicationSiteURLCompletedHandler = ((AdministrationWebApplicationSiteURLCompletedEventHandler)(System.Delegate.Combine(this.administrationWebApplicationSiteURLCompletedHandler, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.administrationWebApplicationSiteURLCompletedHandler = ((AdministrationWebApplicationSiteURLCompletedEventHandler)(System.Delegate.Remove(this.administrationWebApplicationSiteURLCompletedHandler, value)));
            }
        }
        
        public void AdministrationWebApplicationSiteURLAsync() {
            this.AdministrationWebApplicationSiteURLAsync(null);
        }
        
        public void AdministrationWebApplicationSiteURLAsync(object userState) {
            if ((this.AdministrationWebApplicationSiteURLOperationCompleted == null)) {
                this.AdministrationWebApplicationSiteURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAdministrationWebApplicationSiteURLOperationCompleted);
            }
            this.InvokeAsync("AdministrationWebApplicationSiteURL", new object[0], this.AdministrationWebApplicationSiteURLOperationCompleted, userState);
        }
        
        private void OnAdministrationWebApplicationSiteURLOperationCompleted(object arg) {
            if ((this.administrationWebApplicationSiteURLCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.administrationWebApplicationSiteURLCompletedHandler(this, new AdministrationWebApplicationSiteURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/ResolveSiteFromFolderUrl", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public string ResolveSiteFromFolderUrl() {
            object[] results = this.Invoke("ResolveSiteFromFolderUrl", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginResolveSiteFromFolderUrl(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResolveSiteFromFolderUrl", new object[0], callback, asyncState);
        }
        
        public string EndResolveSiteFromFolderUrl(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public event ResolveSiteFromFolderUrlCompletedEventHandler ResolveSiteFromFolderUrlCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.resolveSiteFromFolderUrlCompletedHandler = ((ResolveSiteFromFolderUrlCompletedEventHandler)(System.Delegate.Combine(this.resolveSiteFromFolderUrlCompletedHandler, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.resolveSiteFromFolderUrlCompletedHandler = ((ResolveSiteFromFolderUrlCompletedEventHandler)(System.Delegate.Remove(this.resolveSiteFromFolderUrlCompletedHandler, value)));
            }
        }
        
        public void ResolveSiteFromFolderUrlAsync() {
            this.ResolveSiteFromFolderUrlAsync(null);
        }
        
        public void ResolveSiteFromFolderUrlAsync(object userState) {
            if ((this.ResolveSiteFromFolderUrlOperationCompleted == null)) {
                this.ResolveSiteFromFolderUrlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResolveSiteFromFolderUrlOperationCompleted);
            }
            this.InvokeAsync("ResolveSiteFromFolderUrl", new object[0], this.ResolveSiteFromFolderUrlOperationCompleted, userState);
        }
        
        private void OnResolveSiteFromFolderUrlOperationCompleted(object arg) {
            if ((this.resolveSiteFromFolderUrlCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.resolveSiteFromFolderUrlCompletedHandler(this, new ResolveSiteFromFolderUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    [System.Serializable()]
    public class K2SPWebTemplate {
        private string descriptionField;

        private string displayCategoryField;

        private string filterCategoriesField;

        private int idField;

        private string imageURLField;

        private bool isCustomTemplateField;

        private bool isHiddenField;

        private uint lCIDField;

        private string nameField;

        private string provisionAssemblyField;

        private string provisionClassField;

        private string provisionDataField;

        private string titleField;
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public string DisplayCategory {
            get {
                return this.displayCategoryField;
            }
            set {
                this.displayCategoryField = value;
            }
        }
        
        public string FilterCategories {
            get {
                return this.filterCategoriesField;
            }
            set {
                this.filterCategoriesField = value;
            }
        }
        
        public int ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string ImageURL {
            get {
                return this.imageURLField;
            }
            set {
                this.imageURLField = value;
            }
        }
        
        public bool IsCustomTemplate {
            get {
                return this.isCustomTemplateField;
            }
            set {
                this.isCustomTemplateField = value;
            }
        }
        
        public bool IsHidden {
            get {
                return this.isHiddenField;
            }
            set {
                this.isHiddenField = value;
            }
        }
        
        public uint LCID {
            get {
                return this.lCIDField;
            }
            set {
                this.lCIDField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string ProvisionAssembly {
            get {
                return this.provisionAssemblyField;
            }
            set {
                this.provisionAssemblyField = value;
            }
        }
        
        public string ProvisionClass {
            get {
                return this.provisionClassField;
            }
            set {
                this.provisionClassField = value;
            }
        }
        
        public string ProvisionData {
            get {
                return this.provisionDataField;
            }
            set {
                this.provisionDataField = value;
            }
        }
        
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetPortalSitesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal GetPortalSitesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public K2SPSite[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((K2SPSite[])(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetWebTemplatesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal GetWebTemplatesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public K2SPWebTemplate[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((K2SPWebTemplate[])(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetSiteContextCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal GetSiteContextCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public K2SPSite Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((K2SPSite)(this.results[0]));
            }
        }
    }
}
