namespace SourceCode.SharePoint.WebServices {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="K2SPEventsSoap", Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPEvents : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private K2SPSoapHeader k2SPSoapHeaderValueField;
        
        private System.Threading.SendOrPostCallback AddEventsToListOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddEventsToContentTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateEventsListOperationCompleted;
        
        public K2SPEvents() {
        }
        
        public K2SPSoapHeader K2SPSoapHeaderValue {
            get {
                return this.k2SPSoapHeaderValueField;
            }
            set {
                this.k2SPSoapHeaderValueField = value;
            }
        }
        
        public event AddEventsToListCompletedEventHandler AddEventsToListCompleted;
        
        public event AddEventsToContentTypeCompletedEventHandler AddEventsToContentTypeCompleted;
        
        public event CreateEventsListCompletedEventHandler CreateEventsListCompleted;
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AddEventsToList", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddEventsToList(string workflowName, string listTite, K2SPObjectType sourceType, K2SPEventReceiverType[] events) {
            this.Invoke("AddEventsToList", new object[] {
                        workflowName,
                        listTite,
                        sourceType,
                        events});
        }
        
        public System.IAsyncResult BeginAddEventsToList(string workflowName, string listTite, K2SPObjectType sourceType, K2SPEventReceiverType[] events, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddEventsToList", new object[] {
                        workflowName,
                        listTite,
                        sourceType,
                        events}, callback, asyncState);
        }
        
        public void EndAddEventsToList(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void AddEventsToListAsync(string workflowName, string listTite, K2SPObjectType sourceType, K2SPEventReceiverType[] events) {
            this.AddEventsToListAsync(workflowName, listTite, sourceType, events, null);
        }
        
        public void AddEventsToListAsync(string workflowName, string listTite, K2SPObjectType sourceType, K2SPEventReceiverType[] events, object userState) {
            if ((this.AddEventsToListOperationCompleted == null)) {
                this.AddEventsToListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddEventsToListOperationCompleted);
            }
            this.InvokeAsync("AddEventsToList", new object[] {
                        workflowName,
                        listTite,
                        sourceType,
                        events}, this.AddEventsToListOperationCompleted, userState);
        }
        
        private void OnAddEventsToListOperationCompleted(object arg) {
            if ((this.AddEventsToListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddEventsToListCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AddEventsToContentType", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddEventsToContentType(string workflowName, string contentTypeName, K2SPObjectType sourceType, K2SPEventReceiverType[] events) {
            this.Invoke("AddEventsToContentType", new object[] {
                        workflowName,
                        contentTypeName,
                        sourceType,
                        events});
        }
        
        public System.IAsyncResult BeginAddEventsToContentType(string workflowName, string contentTypeName, K2SPObjectType sourceType, K2SPEventReceiverType[] events, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddEventsToContentType", new object[] {
                        workflowName,
                        contentTypeName,
                        sourceType,
                        events}, callback, asyncState);
        }
        
        public void EndAddEventsToContentType(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void AddEventsToContentTypeAsync(string workflowName, string contentTypeName, K2SPObjectType sourceType, K2SPEventReceiverType[] events) {
            this.AddEventsToContentTypeAsync(workflowName, contentTypeName, sourceType, events, null);
        }
        
        public void AddEventsToContentTypeAsync(string workflowName, string contentTypeName, K2SPObjectType sourceType, K2SPEventReceiverType[] events, object userState) {
            if ((this.AddEventsToContentTypeOperationCompleted == null)) {
                this.AddEventsToContentTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddEventsToContentTypeOperationCompleted);
            }
            this.InvokeAsync("AddEventsToContentType", new object[] {
                        workflowName,
                        contentTypeName,
                        sourceType,
                        events}, this.AddEventsToContentTypeOperationCompleted, userState);
        }
        
        private void OnAddEventsToContentTypeOperationCompleted(object arg) {
            if ((this.AddEventsToContentTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddEventsToContentTypeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateEventsList", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CreateEventsList() {
            this.Invoke("CreateEventsList", new object[0]);
        }
        
        public System.IAsyncResult BeginCreateEventsList(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateEventsList", new object[0], callback, asyncState);
        }
        
        public void EndCreateEventsList(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void CreateEventsListAsync() {
            this.CreateEventsListAsync(null);
        }
        
        public void CreateEventsListAsync(object userState) {
            if ((this.CreateEventsListOperationCompleted == null)) {
                this.CreateEventsListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateEventsListOperationCompleted);
            }
            this.InvokeAsync("CreateEventsList", new object[0], this.CreateEventsListOperationCompleted, userState);
        }
        
        private void OnCreateEventsListOperationCompleted(object arg) {
            if ((this.CreateEventsListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateEventsListCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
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
