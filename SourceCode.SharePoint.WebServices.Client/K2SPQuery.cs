namespace SourceCode.SharePoint.WebServices {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="K2SPQuerySoap", Namespace="SourceCode.SharePoint.WebServices")]
    public partial class K2SPQuery : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private K2SPSoapHeader k2SPSoapHeaderValueField;
        
        private System.Threading.SendOrPostCallback GetSiteDataUsingBaseTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSiteDataUsingListTemplateTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSiteDataUsingListNamesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSiteDataUsingListNameAndFolderOperationCompleted;
        
        /// <remarks/>
        public K2SPQuery() {
        }
        
        /// <remarks/>
        public K2SPSoapHeader K2SPSoapHeaderValue {
            get {
                return this.k2SPSoapHeaderValueField;
            }
            set {
                this.k2SPSoapHeaderValueField = value;
            }
        }
        
        /// <remarks/>
        public event GetSiteDataUsingBaseTypeCompletedEventHandler GetSiteDataUsingBaseTypeCompleted;
        
        /// <remarks/>
        public event GetSiteDataUsingListTemplateTypeCompletedEventHandler GetSiteDataUsingListTemplateTypeCompleted;
        
        /// <remarks/>
        public event GetSiteDataUsingListNamesCompletedEventHandler GetSiteDataUsingListNamesCompleted;
        
        /// <remarks/>
        public event GetSiteDataUsingListNameAndFolderCompletedEventHandler GetSiteDataUsingListNameAndFolderCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetSiteDataUsingBaseType", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KeyValueCollection[] GetSiteDataUsingBaseType(SiteDataQueryScope scope, K2SPBaseType baseType, string processFieldType, string camlQuery, uint rowLimit, string viewFields) {
            object[] results = this.Invoke("GetSiteDataUsingBaseType", new object[] {
                        scope,
                        baseType,
                        processFieldType,
                        camlQuery,
                        rowLimit,
                        viewFields});
            return ((KeyValueCollection[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSiteDataUsingBaseType(SiteDataQueryScope scope, K2SPBaseType baseType, string processFieldType, string camlQuery, uint rowLimit, string viewFields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSiteDataUsingBaseType", new object[] {
                        scope,
                        baseType,
                        processFieldType,
                        camlQuery,
                        rowLimit,
                        viewFields}, callback, asyncState);
        }
        
        /// <remarks/>
        public KeyValueCollection[] EndGetSiteDataUsingBaseType(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((KeyValueCollection[])(results[0]));
        }
        
        /// <remarks/>
        public void GetSiteDataUsingBaseTypeAsync(SiteDataQueryScope scope, K2SPBaseType baseType, string processFieldType, string camlQuery, uint rowLimit, string viewFields) {
            this.GetSiteDataUsingBaseTypeAsync(scope, baseType, processFieldType, camlQuery, rowLimit, viewFields, null);
        }
        
        /// <remarks/>
        public void GetSiteDataUsingBaseTypeAsync(SiteDataQueryScope scope, K2SPBaseType baseType, string processFieldType, string camlQuery, uint rowLimit, string viewFields, object userState) {
            if ((this.GetSiteDataUsingBaseTypeOperationCompleted == null)) {
                this.GetSiteDataUsingBaseTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSiteDataUsingBaseTypeOperationCompleted);
            }
            this.InvokeAsync("GetSiteDataUsingBaseType", new object[] {
                        scope,
                        baseType,
                        processFieldType,
                        camlQuery,
                        rowLimit,
                        viewFields}, this.GetSiteDataUsingBaseTypeOperationCompleted, userState);
        }
        
        private void OnGetSiteDataUsingBaseTypeOperationCompleted(object arg) {
            if ((this.GetSiteDataUsingBaseTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSiteDataUsingBaseTypeCompleted(this, new GetSiteDataUsingBaseTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetSiteDataUsingListTemplateType", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KeyValueCollection[] GetSiteDataUsingListTemplateType(SiteDataQueryScope scope, K2SPListTemplateType listTemplateType, string processFieldType, string camlQuery, uint rowLimit, string viewFields) {
            object[] results = this.Invoke("GetSiteDataUsingListTemplateType", new object[] {
                        scope,
                        listTemplateType,
                        processFieldType,
                        camlQuery,
                        rowLimit,
                        viewFields});
            return ((KeyValueCollection[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSiteDataUsingListTemplateType(SiteDataQueryScope scope, K2SPListTemplateType listTemplateType, string processFieldType, string camlQuery, uint rowLimit, string viewFields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSiteDataUsingListTemplateType", new object[] {
                        scope,
                        listTemplateType,
                        processFieldType,
                        camlQuery,
                        rowLimit,
                        viewFields}, callback, asyncState);
        }
        
        /// <remarks/>
        public KeyValueCollection[] EndGetSiteDataUsingListTemplateType(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((KeyValueCollection[])(results[0]));
        }
        
        /// <remarks/>
        public void GetSiteDataUsingListTemplateTypeAsync(SiteDataQueryScope scope, K2SPListTemplateType listTemplateType, string processFieldType, string camlQuery, uint rowLimit, string viewFields) {
            this.GetSiteDataUsingListTemplateTypeAsync(scope, listTemplateType, processFieldType, camlQuery, rowLimit, viewFields, null);
        }
        
        /// <remarks/>
        public void GetSiteDataUsingListTemplateTypeAsync(SiteDataQueryScope scope, K2SPListTemplateType listTemplateType, string processFieldType, string camlQuery, uint rowLimit, string viewFields, object userState) {
            if ((this.GetSiteDataUsingListTemplateTypeOperationCompleted == null)) {
                this.GetSiteDataUsingListTemplateTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSiteDataUsingListTemplateTypeOperationCompleted);
            }
            this.InvokeAsync("GetSiteDataUsingListTemplateType", new object[] {
                        scope,
                        listTemplateType,
                        processFieldType,
                        camlQuery,
                        rowLimit,
                        viewFields}, this.GetSiteDataUsingListTemplateTypeOperationCompleted, userState);
        }
        
        private void OnGetSiteDataUsingListTemplateTypeOperationCompleted(object arg) {
            if ((this.GetSiteDataUsingListTemplateTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSiteDataUsingListTemplateTypeCompleted(this, new GetSiteDataUsingListTemplateTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetSiteDataUsingListNames", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KeyValueCollection[] GetSiteDataUsingListNames(SiteDataQueryScope scope, string[] ListNames, string processFieldType, string camlQuery, uint rowLimit, string viewFields) {
            object[] results = this.Invoke("GetSiteDataUsingListNames", new object[] {
                        scope,
                        ListNames,
                        processFieldType,
                        camlQuery,
                        rowLimit,
                        viewFields});
            return ((KeyValueCollection[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSiteDataUsingListNames(SiteDataQueryScope scope, string[] ListNames, string processFieldType, string camlQuery, uint rowLimit, string viewFields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSiteDataUsingListNames", new object[] {
                        scope,
                        ListNames,
                        processFieldType,
                        camlQuery,
                        rowLimit,
                        viewFields}, callback, asyncState);
        }
        
        /// <remarks/>
        public KeyValueCollection[] EndGetSiteDataUsingListNames(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((KeyValueCollection[])(results[0]));
        }
        
        /// <remarks/>
        public void GetSiteDataUsingListNamesAsync(SiteDataQueryScope scope, string[] ListNames, string processFieldType, string camlQuery, uint rowLimit, string viewFields) {
            this.GetSiteDataUsingListNamesAsync(scope, ListNames, processFieldType, camlQuery, rowLimit, viewFields, null);
        }
        
        /// <remarks/>
        public void GetSiteDataUsingListNamesAsync(SiteDataQueryScope scope, string[] ListNames, string processFieldType, string camlQuery, uint rowLimit, string viewFields, object userState) {
            if ((this.GetSiteDataUsingListNamesOperationCompleted == null)) {
                this.GetSiteDataUsingListNamesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSiteDataUsingListNamesOperationCompleted);
            }
            this.InvokeAsync("GetSiteDataUsingListNames", new object[] {
                        scope,
                        ListNames,
                        processFieldType,
                        camlQuery,
                        rowLimit,
                        viewFields}, this.GetSiteDataUsingListNamesOperationCompleted, userState);
        }
        
        private void OnGetSiteDataUsingListNamesOperationCompleted(object arg) {
            if ((this.GetSiteDataUsingListNamesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSiteDataUsingListNamesCompleted(this, new GetSiteDataUsingListNamesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetSiteDataUsingListNameAndFolder", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KeyValueCollection[] GetSiteDataUsingListNameAndFolder(string ListName, string folder, string processFieldType, string camlQuery, uint rowLimit, string viewFields) {
            object[] results = this.Invoke("GetSiteDataUsingListNameAndFolder", new object[] {
                        ListName,
                        folder,
                        processFieldType,
                        camlQuery,
                        rowLimit,
                        viewFields});
            return ((KeyValueCollection[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSiteDataUsingListNameAndFolder(string ListName, string folder, string processFieldType, string camlQuery, uint rowLimit, string viewFields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSiteDataUsingListNameAndFolder", new object[] {
                        ListName,
                        folder,
                        processFieldType,
                        camlQuery,
                        rowLimit,
                        viewFields}, callback, asyncState);
        }
        
        /// <remarks/>
        public KeyValueCollection[] EndGetSiteDataUsingListNameAndFolder(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((KeyValueCollection[])(results[0]));
        }
        
        /// <remarks/>
        public void GetSiteDataUsingListNameAndFolderAsync(string ListName, string folder, string processFieldType, string camlQuery, uint rowLimit, string viewFields) {
            this.GetSiteDataUsingListNameAndFolderAsync(ListName, folder, processFieldType, camlQuery, rowLimit, viewFields, null);
        }
        
        /// <remarks/>
        public void GetSiteDataUsingListNameAndFolderAsync(string ListName, string folder, string processFieldType, string camlQuery, uint rowLimit, string viewFields, object userState) {
            if ((this.GetSiteDataUsingListNameAndFolderOperationCompleted == null)) {
                this.GetSiteDataUsingListNameAndFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSiteDataUsingListNameAndFolderOperationCompleted);
            }
            this.InvokeAsync("GetSiteDataUsingListNameAndFolder", new object[] {
                        ListName,
                        folder,
                        processFieldType,
                        camlQuery,
                        rowLimit,
                        viewFields}, this.GetSiteDataUsingListNameAndFolderOperationCompleted, userState);
        }
        
        private void OnGetSiteDataUsingListNameAndFolderOperationCompleted(object arg) {
            if ((this.GetSiteDataUsingListNameAndFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSiteDataUsingListNameAndFolderCompleted(this, new GetSiteDataUsingListNameAndFolderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }

        /// <summary>
        /// Gets a System.Net.WebRequest object for the specified URI.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns>A WebRequest object for the specified resource. The URI request object.</returns>
        protected override System.Net.WebRequest GetWebRequest(Uri uri)
        {
            System.Net.WebRequest request = null;

            request = base.GetWebRequest(uri);
            request.Headers.Add("X-FORMS_BASED_AUTH_ACCEPTED", "f");

            return request;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public partial class KeyValueCollection {
        
        private KeyValuePair[] keyValuePairsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public KeyValuePair[] KeyValuePairs {
            get {
                return this.keyValuePairsField;
            }
            set {
                this.keyValuePairsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetSiteDataUsingBaseTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetSiteDataUsingBaseTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public KeyValueCollection[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((KeyValueCollection[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetSiteDataUsingListTemplateTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetSiteDataUsingListTemplateTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public KeyValueCollection[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((KeyValueCollection[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetSiteDataUsingListNamesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetSiteDataUsingListNamesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public KeyValueCollection[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((KeyValueCollection[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetSiteDataUsingListNameAndFolderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetSiteDataUsingListNameAndFolderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public KeyValueCollection[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((KeyValueCollection[])(this.results[0]));
            }
        }
    }
}
