namespace SourceCode.SharePoint.WebServices {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name = "K2SPContentTypesSoap", Namespace = "SourceCode.SharePoint.WebServices")]
    public class K2SPContentTypes : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private K2SPSoapHeader k2SPSoapHeaderValueField;
        
        private System.Threading.SendOrPostCallback ContentTypeExistOperationCompleted;
        
        private System.Threading.SendOrPostCallback ContentTypeExistsInListOperationCompleted;
        
        private System.Threading.SendOrPostCallback ContentTypeFieldExistOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetContentTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetContentType2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetContentTypesForListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetContentTypesForListByTitle2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetContentTypesForListByTitleOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDocumentSetContentTypesForListByTitleOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetContentTypesForWebOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetContentTypesForWeb2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetContentTypeFieldsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListContentTypeFieldsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteContentTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteContentTypeUsingIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetContentTypesForSiteCollectionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddOrUpdateWorkflowTaskContentTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInfoPathFormTemplatePathOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddInfoPathFormTemplateOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddIPContentTypeOperationCompleted;
        
        /// <remarks/>
        public K2SPContentTypes() {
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
        public event ContentTypeExistCompletedEventHandler ContentTypeExistCompleted;
        
        /// <remarks/>
        public event ContentTypeExistsInListCompletedEventHandler ContentTypeExistsInListCompleted;
        
        /// <remarks/>
        public event ContentTypeFieldExistCompletedEventHandler ContentTypeFieldExistCompleted;
        
        /// <remarks/>
        public event GetContentTypeCompletedEventHandler GetContentTypeCompleted;
        
        /// <remarks/>
        public event GetContentType2CompletedEventHandler GetContentType2Completed;
        
        /// <remarks/>
        public event GetContentTypesForListCompletedEventHandler GetContentTypesForListCompleted;
        
        /// <remarks/>
        public event GetContentTypesForListByTitle2CompletedEventHandler GetContentTypesForListByTitle2Completed;
        
        /// <remarks/>
        public event GetContentTypesForListByTitleCompletedEventHandler GetContentTypesForListByTitleCompleted;
        
        /// <remarks/>
        public event GetDocumentSetContentTypesForListByTitleCompletedEventHandler GetDocumentSetContentTypesForListByTitleCompleted;
        
        /// <remarks/>
        public event GetContentTypesForWebCompletedEventHandler GetContentTypesForWebCompleted;
        
        /// <remarks/>
        public event GetContentTypesForWeb2CompletedEventHandler GetContentTypesForWeb2Completed;
        
        /// <remarks/>
        public event GetContentTypeFieldsCompletedEventHandler GetContentTypeFieldsCompleted;
        
        /// <remarks/>
        public event GetListContentTypeFieldsCompletedEventHandler1 GetListContentTypeFieldsCompleted;
        
        /// <remarks/>
        public event DeleteContentTypeCompletedEventHandler DeleteContentTypeCompleted;
        
        /// <remarks/>
        public event DeleteContentTypeUsingIdCompletedEventHandler DeleteContentTypeUsingIdCompleted;
        
        /// <remarks/>
        public event GetContentTypesForSiteCollectionCompletedEventHandler GetContentTypesForSiteCollectionCompleted;
        
        /// <remarks/>
        public event AddOrUpdateWorkflowTaskContentTypeCompletedEventHandler AddOrUpdateWorkflowTaskContentTypeCompleted;
        
        /// <remarks/>
        public event GetInfoPathFormTemplatePathCompletedEventHandler GetInfoPathFormTemplatePathCompleted;
        
        /// <remarks/>
        public event AddInfoPathFormTemplateCompletedEventHandler AddInfoPathFormTemplateCompleted;
        
        /// <remarks/>
        public event AddIPContentTypeCompletedEventHandler AddIPContentTypeCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/ContentTypeExist", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ContentTypeExist(string contentTypeName) {
            object[] results = this.Invoke("ContentTypeExist", new object[] {
                        contentTypeName});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginContentTypeExist(string contentTypeName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ContentTypeExist", new object[] {
                        contentTypeName}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndContentTypeExist(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void ContentTypeExistAsync(string contentTypeName) {
            this.ContentTypeExistAsync(contentTypeName, null);
        }
        
        /// <remarks/>
        public void ContentTypeExistAsync(string contentTypeName, object userState) {
            if ((this.ContentTypeExistOperationCompleted == null)) {
                this.ContentTypeExistOperationCompleted = new System.Threading.SendOrPostCallback(this.OnContentTypeExistOperationCompleted);
            }
            this.InvokeAsync("ContentTypeExist", new object[] {
                        contentTypeName}, this.ContentTypeExistOperationCompleted, userState);
        }
        
        private void OnContentTypeExistOperationCompleted(object arg) {
            if ((this.ContentTypeExistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ContentTypeExistCompleted(this, new ContentTypeExistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/ContentTypeExistsInList", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ContentTypeExistsInList(string listName, string contentTypeName) {
            object[] results = this.Invoke("ContentTypeExistsInList", new object[] {
                        listName,
                        contentTypeName});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginContentTypeExistsInList(string listName, string contentTypeName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ContentTypeExistsInList", new object[] {
                        listName,
                        contentTypeName}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndContentTypeExistsInList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void ContentTypeExistsInListAsync(string listName, string contentTypeName) {
            this.ContentTypeExistsInListAsync(listName, contentTypeName, null);
        }
        
        /// <remarks/>
        public void ContentTypeExistsInListAsync(string listName, string contentTypeName, object userState) {
            if ((this.ContentTypeExistsInListOperationCompleted == null)) {
                this.ContentTypeExistsInListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnContentTypeExistsInListOperationCompleted);
            }
            this.InvokeAsync("ContentTypeExistsInList", new object[] {
                        listName,
                        contentTypeName}, this.ContentTypeExistsInListOperationCompleted, userState);
        }
        
        private void OnContentTypeExistsInListOperationCompleted(object arg) {
            if ((this.ContentTypeExistsInListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ContentTypeExistsInListCompleted(this, new ContentTypeExistsInListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/ContentTypeFieldExist", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ContentTypeFieldExist(string contentTypeName, string fieldName, string listName) {
            object[] results = this.Invoke("ContentTypeFieldExist", new object[] {
                        contentTypeName,
                        fieldName,
                        listName});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginContentTypeFieldExist(string contentTypeName, string fieldName, string listName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ContentTypeFieldExist", new object[] {
                        contentTypeName,
                        fieldName,
                        listName}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndContentTypeFieldExist(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void ContentTypeFieldExistAsync(string contentTypeName, string fieldName, string listName) {
            this.ContentTypeFieldExistAsync(contentTypeName, fieldName, listName, null);
        }
        
        /// <remarks/>
        public void ContentTypeFieldExistAsync(string contentTypeName, string fieldName, string listName, object userState) {
            if ((this.ContentTypeFieldExistOperationCompleted == null)) {
                this.ContentTypeFieldExistOperationCompleted = new System.Threading.SendOrPostCallback(this.OnContentTypeFieldExistOperationCompleted);
            }
            this.InvokeAsync("ContentTypeFieldExist", new object[] {
                        contentTypeName,
                        fieldName,
                        listName}, this.ContentTypeFieldExistOperationCompleted, userState);
        }
        
        private void OnContentTypeFieldExistOperationCompleted(object arg) {
            if ((this.ContentTypeFieldExistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ContentTypeFieldExistCompleted(this, new ContentTypeFieldExistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetContentType", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPContentType GetContentType(string contentTypeName, bool includeObjects, bool includeCollections) {
            object[] results = this.Invoke("GetContentType", new object[] {
                        contentTypeName,
                        includeObjects,
                        includeCollections});
            return ((K2SPContentType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetContentType(string contentTypeName, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetContentType", new object[] {
                        contentTypeName,
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPContentType EndGetContentType(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPContentType)(results[0]));
        }
        
        /// <remarks/>
        public void GetContentTypeAsync(string contentTypeName, bool includeObjects, bool includeCollections) {
            this.GetContentTypeAsync(contentTypeName, includeObjects, includeCollections, null);
        }
        
        /// <remarks/>
        public void GetContentTypeAsync(string contentTypeName, bool includeObjects, bool includeCollections, object userState) {
            if ((this.GetContentTypeOperationCompleted == null)) {
                this.GetContentTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetContentTypeOperationCompleted);
            }
            this.InvokeAsync("GetContentType", new object[] {
                        contentTypeName,
                        includeObjects,
                        includeCollections}, this.GetContentTypeOperationCompleted, userState);
        }
        
        private void OnGetContentTypeOperationCompleted(object arg) {
            if ((this.GetContentTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetContentTypeCompleted(this, new GetContentTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetContentType2", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPContentType GetContentType2(string contentTypeName, bool includeObjects, bool includeCollections, bool includeLongOperations) {
            object[] results = this.Invoke("GetContentType2", new object[] {
                        contentTypeName,
                        includeObjects,
                        includeCollections,
                        includeLongOperations});
            return ((K2SPContentType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetContentType2(string contentTypeName, bool includeObjects, bool includeCollections, bool includeLongOperations, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetContentType2", new object[] {
                        contentTypeName,
                        includeObjects,
                        includeCollections,
                        includeLongOperations}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPContentType EndGetContentType2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPContentType)(results[0]));
        }
        
        /// <remarks/>
        public void GetContentType2Async(string contentTypeName, bool includeObjects, bool includeCollections, bool includeLongOperations) {
            this.GetContentType2Async(contentTypeName, includeObjects, includeCollections, includeLongOperations, null);
        }
        
        /// <remarks/>
        public void GetContentType2Async(string contentTypeName, bool includeObjects, bool includeCollections, bool includeLongOperations, object userState) {
            if ((this.GetContentType2OperationCompleted == null)) {
                this.GetContentType2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetContentType2OperationCompleted);
            }
            this.InvokeAsync("GetContentType2", new object[] {
                        contentTypeName,
                        includeObjects,
                        includeCollections,
                        includeLongOperations}, this.GetContentType2OperationCompleted, userState);
        }
        
        private void OnGetContentType2OperationCompleted(object arg) {
            if ((this.GetContentType2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetContentType2Completed(this, new GetContentType2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetContentTypesForList", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPContentType[] GetContentTypesForList(System.Guid ListId, bool includeObjects, bool includeCollections) {
            object[] results = this.Invoke("GetContentTypesForList", new object[] {
                        ListId,
                        includeObjects,
                        includeCollections});
            return ((K2SPContentType[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetContentTypesForList(System.Guid ListId, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetContentTypesForList", new object[] {
                        ListId,
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPContentType[] EndGetContentTypesForList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPContentType[])(results[0]));
        }
        
        /// <remarks/>
        public void GetContentTypesForListAsync(System.Guid ListId, bool includeObjects, bool includeCollections) {
            this.GetContentTypesForListAsync(ListId, includeObjects, includeCollections, null);
        }
        
        /// <remarks/>
        public void GetContentTypesForListAsync(System.Guid ListId, bool includeObjects, bool includeCollections, object userState) {
            if ((this.GetContentTypesForListOperationCompleted == null)) {
                this.GetContentTypesForListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetContentTypesForListOperationCompleted);
            }
            this.InvokeAsync("GetContentTypesForList", new object[] {
                        ListId,
                        includeObjects,
                        includeCollections}, this.GetContentTypesForListOperationCompleted, userState);
        }
        
        private void OnGetContentTypesForListOperationCompleted(object arg) {
            if ((this.GetContentTypesForListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetContentTypesForListCompleted(this, new GetContentTypesForListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetContentTypesForListByTitle2", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPContentType[] GetContentTypesForListByTitle2(string ListTitle, bool includeObjects, bool includeCollections, bool includeLongOperations) {
            object[] results = this.Invoke("GetContentTypesForListByTitle2", new object[] {
                        ListTitle,
                        includeObjects,
                        includeCollections,
                        includeLongOperations});
            return ((K2SPContentType[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetContentTypesForListByTitle2(string ListTitle, bool includeObjects, bool includeCollections, bool includeLongOperations, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetContentTypesForListByTitle2", new object[] {
                        ListTitle,
                        includeObjects,
                        includeCollections,
                        includeLongOperations}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPContentType[] EndGetContentTypesForListByTitle2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPContentType[])(results[0]));
        }
        
        /// <remarks/>
        public void GetContentTypesForListByTitle2Async(string ListTitle, bool includeObjects, bool includeCollections, bool includeLongOperations) {
            this.GetContentTypesForListByTitle2Async(ListTitle, includeObjects, includeCollections, includeLongOperations, null);
        }
        
        /// <remarks/>
        public void GetContentTypesForListByTitle2Async(string ListTitle, bool includeObjects, bool includeCollections, bool includeLongOperations, object userState) {
            if ((this.GetContentTypesForListByTitle2OperationCompleted == null)) {
                this.GetContentTypesForListByTitle2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetContentTypesForListByTitle2OperationCompleted);
            }
            this.InvokeAsync("GetContentTypesForListByTitle2", new object[] {
                        ListTitle,
                        includeObjects,
                        includeCollections,
                        includeLongOperations}, this.GetContentTypesForListByTitle2OperationCompleted, userState);
        }
        
        private void OnGetContentTypesForListByTitle2OperationCompleted(object arg) {
            if ((this.GetContentTypesForListByTitle2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetContentTypesForListByTitle2Completed(this, new GetContentTypesForListByTitle2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetContentTypesForListByTitle", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPContentType[] GetContentTypesForListByTitle(string listTitle, bool includeObjects, bool includeCollections) {
            object[] results = this.Invoke("GetContentTypesForListByTitle", new object[] {
                        listTitle,
                        includeObjects,
                        includeCollections});
            return ((K2SPContentType[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetContentTypesForListByTitle(string listTitle, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetContentTypesForListByTitle", new object[] {
                        listTitle,
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPContentType[] EndGetContentTypesForListByTitle(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPContentType[])(results[0]));
        }
        
        /// <remarks/>
        public void GetContentTypesForListByTitleAsync(string listTitle, bool includeObjects, bool includeCollections) {
            this.GetContentTypesForListByTitleAsync(listTitle, includeObjects, includeCollections, null);
        }
        
        /// <remarks/>
        public void GetContentTypesForListByTitleAsync(string listTitle, bool includeObjects, bool includeCollections, object userState) {
            if ((this.GetContentTypesForListByTitleOperationCompleted == null)) {
                this.GetContentTypesForListByTitleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetContentTypesForListByTitleOperationCompleted);
            }
            this.InvokeAsync("GetContentTypesForListByTitle", new object[] {
                        listTitle,
                        includeObjects,
                        includeCollections}, this.GetContentTypesForListByTitleOperationCompleted, userState);
        }
        
        private void OnGetContentTypesForListByTitleOperationCompleted(object arg) {
            if ((this.GetContentTypesForListByTitleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetContentTypesForListByTitleCompleted(this, new GetContentTypesForListByTitleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetDocumentSetContentTypesForListByTitle", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPContentType[] GetDocumentSetContentTypesForListByTitle(string ListTitle, bool includeObjects, bool includeCollections) {
            object[] results = this.Invoke("GetDocumentSetContentTypesForListByTitle", new object[] {
                        ListTitle,
                        includeObjects,
                        includeCollections});
            return ((K2SPContentType[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDocumentSetContentTypesForListByTitle(string ListTitle, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDocumentSetContentTypesForListByTitle", new object[] {
                        ListTitle,
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPContentType[] EndGetDocumentSetContentTypesForListByTitle(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPContentType[])(results[0]));
        }
        
        /// <remarks/>
        public void GetDocumentSetContentTypesForListByTitleAsync(string ListTitle, bool includeObjects, bool includeCollections) {
            this.GetDocumentSetContentTypesForListByTitleAsync(ListTitle, includeObjects, includeCollections, null);
        }
        
        /// <remarks/>
        public void GetDocumentSetContentTypesForListByTitleAsync(string ListTitle, bool includeObjects, bool includeCollections, object userState) {
            if ((this.GetDocumentSetContentTypesForListByTitleOperationCompleted == null)) {
                this.GetDocumentSetContentTypesForListByTitleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDocumentSetContentTypesForListByTitleOperationCompleted);
            }
            this.InvokeAsync("GetDocumentSetContentTypesForListByTitle", new object[] {
                        ListTitle,
                        includeObjects,
                        includeCollections}, this.GetDocumentSetContentTypesForListByTitleOperationCompleted, userState);
        }
        
        private void OnGetDocumentSetContentTypesForListByTitleOperationCompleted(object arg) {
            if ((this.GetDocumentSetContentTypesForListByTitleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDocumentSetContentTypesForListByTitleCompleted(this, new GetDocumentSetContentTypesForListByTitleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetContentTypesForWeb", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPContentType[] GetContentTypesForWeb(bool IncludeRootWebContentTypes, bool includeHidden, bool includeObjects, bool includeCollections) {
            object[] results = this.Invoke("GetContentTypesForWeb", new object[] {
                        IncludeRootWebContentTypes,
                        includeHidden,
                        includeObjects,
                        includeCollections});
            return ((K2SPContentType[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetContentTypesForWeb(bool IncludeRootWebContentTypes, bool includeHidden, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetContentTypesForWeb", new object[] {
                        IncludeRootWebContentTypes,
                        includeHidden,
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPContentType[] EndGetContentTypesForWeb(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPContentType[])(results[0]));
        }
        
        /// <remarks/>
        public void GetContentTypesForWebAsync(bool IncludeRootWebContentTypes, bool includeHidden, bool includeObjects, bool includeCollections) {
            this.GetContentTypesForWebAsync(IncludeRootWebContentTypes, includeHidden, includeObjects, includeCollections, null);
        }
        
        /// <remarks/>
        public void GetContentTypesForWebAsync(bool IncludeRootWebContentTypes, bool includeHidden, bool includeObjects, bool includeCollections, object userState) {
            if ((this.GetContentTypesForWebOperationCompleted == null)) {
                this.GetContentTypesForWebOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetContentTypesForWebOperationCompleted);
            }
            this.InvokeAsync("GetContentTypesForWeb", new object[] {
                        IncludeRootWebContentTypes,
                        includeHidden,
                        includeObjects,
                        includeCollections}, this.GetContentTypesForWebOperationCompleted, userState);
        }
        
        private void OnGetContentTypesForWebOperationCompleted(object arg) {
            if ((this.GetContentTypesForWebCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetContentTypesForWebCompleted(this, new GetContentTypesForWebCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetContentTypesForWeb2", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPContentType[] GetContentTypesForWeb2(bool includeRootWebContentTypes, bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations) {
            object[] results = this.Invoke("GetContentTypesForWeb2", new object[] {
                        includeRootWebContentTypes,
                        includeHidden,
                        includeObjects,
                        includeCollections,
                        includeLongOperations});
            return ((K2SPContentType[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetContentTypesForWeb2(bool includeRootWebContentTypes, bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetContentTypesForWeb2", new object[] {
                        includeRootWebContentTypes,
                        includeHidden,
                        includeObjects,
                        includeCollections,
                        includeLongOperations}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPContentType[] EndGetContentTypesForWeb2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPContentType[])(results[0]));
        }
        
        /// <remarks/>
        public void GetContentTypesForWeb2Async(bool includeRootWebContentTypes, bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations) {
            this.GetContentTypesForWeb2Async(includeRootWebContentTypes, includeHidden, includeObjects, includeCollections, includeLongOperations, null);
        }
        
        /// <remarks/>
        public void GetContentTypesForWeb2Async(bool includeRootWebContentTypes, bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations, object userState) {
            if ((this.GetContentTypesForWeb2OperationCompleted == null)) {
                this.GetContentTypesForWeb2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetContentTypesForWeb2OperationCompleted);
            }
            this.InvokeAsync("GetContentTypesForWeb2", new object[] {
                        includeRootWebContentTypes,
                        includeHidden,
                        includeObjects,
                        includeCollections,
                        includeLongOperations}, this.GetContentTypesForWeb2OperationCompleted, userState);
        }
        
        private void OnGetContentTypesForWeb2OperationCompleted(object arg) {
            if ((this.GetContentTypesForWeb2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetContentTypesForWeb2Completed(this, new GetContentTypesForWeb2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetContentTypeFields", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPField[] GetContentTypeFields(string contentTypeName, bool includeObjects, bool includeCollections) {
            object[] results = this.Invoke("GetContentTypeFields", new object[] {
                        contentTypeName,
                        includeObjects,
                        includeCollections});
            return ((K2SPField[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetContentTypeFields(string contentTypeName, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetContentTypeFields", new object[] {
                        contentTypeName,
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPField[] EndGetContentTypeFields(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPField[])(results[0]));
        }
        
        /// <remarks/>
        public void GetContentTypeFieldsAsync(string contentTypeName, bool includeObjects, bool includeCollections) {
            this.GetContentTypeFieldsAsync(contentTypeName, includeObjects, includeCollections, null);
        }
        
        /// <remarks/>
        public void GetContentTypeFieldsAsync(string contentTypeName, bool includeObjects, bool includeCollections, object userState) {
            if ((this.GetContentTypeFieldsOperationCompleted == null)) {
                this.GetContentTypeFieldsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetContentTypeFieldsOperationCompleted);
            }
            this.InvokeAsync("GetContentTypeFields", new object[] {
                        contentTypeName,
                        includeObjects,
                        includeCollections}, this.GetContentTypeFieldsOperationCompleted, userState);
        }
        
        private void OnGetContentTypeFieldsOperationCompleted(object arg) {
            if ((this.GetContentTypeFieldsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetContentTypeFieldsCompleted(this, new GetContentTypeFieldsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListContentTypeFields", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPField[] GetListContentTypeFields(string listName, string contentTypeName) {
            object[] results = this.Invoke("GetListContentTypeFields", new object[] {
                        listName,
                        contentTypeName});
            return ((K2SPField[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetListContentTypeFields(string listName, string contentTypeName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListContentTypeFields", new object[] {
                        listName,
                        contentTypeName}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPField[] EndGetListContentTypeFields(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPField[])(results[0]));
        }
        
        /// <remarks/>
        public void GetListContentTypeFieldsAsync(string listName, string contentTypeName) {
            this.GetListContentTypeFieldsAsync(listName, contentTypeName, null);
        }
        
        /// <remarks/>
        public void GetListContentTypeFieldsAsync(string listName, string contentTypeName, object userState) {
            if ((this.GetListContentTypeFieldsOperationCompleted == null)) {
                this.GetListContentTypeFieldsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListContentTypeFieldsOperationCompleted);
            }
            this.InvokeAsync("GetListContentTypeFields", new object[] {
                        listName,
                        contentTypeName}, this.GetListContentTypeFieldsOperationCompleted, userState);
        }
        
        private void OnGetListContentTypeFieldsOperationCompleted(object arg) {
            if ((this.GetListContentTypeFieldsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListContentTypeFieldsCompleted(this, new GetListContentTypeFieldsCompletedEventArgs1(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/DeleteContentType", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteContentType(string contentTypeName) {
            this.Invoke("DeleteContentType", new object[] {
                        contentTypeName});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteContentType(string contentTypeName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteContentType", new object[] {
                        contentTypeName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteContentType(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteContentTypeAsync(string contentTypeName) {
            this.DeleteContentTypeAsync(contentTypeName, null);
        }
        
        /// <remarks/>
        public void DeleteContentTypeAsync(string contentTypeName, object userState) {
            if ((this.DeleteContentTypeOperationCompleted == null)) {
                this.DeleteContentTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteContentTypeOperationCompleted);
            }
            this.InvokeAsync("DeleteContentType", new object[] {
                        contentTypeName}, this.DeleteContentTypeOperationCompleted, userState);
        }
        
        private void OnDeleteContentTypeOperationCompleted(object arg) {
            if ((this.DeleteContentTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteContentTypeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/DeleteContentTypeUsingId", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteContentTypeUsingId(SPContentTypeId spContentTypeId) {
            this.Invoke("DeleteContentTypeUsingId", new object[] {
                        spContentTypeId});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteContentTypeUsingId(SPContentTypeId spContentTypeId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteContentTypeUsingId", new object[] {
                        spContentTypeId}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteContentTypeUsingId(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteContentTypeUsingIdAsync(SPContentTypeId spContentTypeId) {
            this.DeleteContentTypeUsingIdAsync(spContentTypeId, null);
        }
        
        /// <remarks/>
        public void DeleteContentTypeUsingIdAsync(SPContentTypeId spContentTypeId, object userState) {
            if ((this.DeleteContentTypeUsingIdOperationCompleted == null)) {
                this.DeleteContentTypeUsingIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteContentTypeUsingIdOperationCompleted);
            }
            this.InvokeAsync("DeleteContentTypeUsingId", new object[] {
                        spContentTypeId}, this.DeleteContentTypeUsingIdOperationCompleted, userState);
        }
        
        private void OnDeleteContentTypeUsingIdOperationCompleted(object arg) {
            if ((this.DeleteContentTypeUsingIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteContentTypeUsingIdCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetContentTypesForSiteCollection", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPContentType[] GetContentTypesForSiteCollection(bool includeObjects, bool includeCollections) {
            object[] results = this.Invoke("GetContentTypesForSiteCollection", new object[] {
                        includeObjects,
                        includeCollections});
            return ((K2SPContentType[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetContentTypesForSiteCollection(bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetContentTypesForSiteCollection", new object[] {
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPContentType[] EndGetContentTypesForSiteCollection(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPContentType[])(results[0]));
        }
        
        /// <remarks/>
        public void GetContentTypesForSiteCollectionAsync(bool includeObjects, bool includeCollections) {
            this.GetContentTypesForSiteCollectionAsync(includeObjects, includeCollections, null);
        }
        
        /// <remarks/>
        public void GetContentTypesForSiteCollectionAsync(bool includeObjects, bool includeCollections, object userState) {
            if ((this.GetContentTypesForSiteCollectionOperationCompleted == null)) {
                this.GetContentTypesForSiteCollectionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetContentTypesForSiteCollectionOperationCompleted);
            }
            this.InvokeAsync("GetContentTypesForSiteCollection", new object[] {
                        includeObjects,
                        includeCollections}, this.GetContentTypesForSiteCollectionOperationCompleted, userState);
        }
        
        private void OnGetContentTypesForSiteCollectionOperationCompleted(object arg) {
            if ((this.GetContentTypesForSiteCollectionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetContentTypesForSiteCollectionCompleted(this, new GetContentTypesForSiteCollectionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AddOrUpdateWorkflowTaskContentType", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddOrUpdateWorkflowTaskContentType(string ProjectName, string TaskFileName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] TaskFileBuffer, string AssemblyFileName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] AssemblyFileBuffer) {
            object[] results = this.Invoke("AddOrUpdateWorkflowTaskContentType", new object[] {
                        ProjectName,
                        TaskFileName,
                        TaskFileBuffer,
                        AssemblyFileName,
                        AssemblyFileBuffer});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddOrUpdateWorkflowTaskContentType(string ProjectName, string TaskFileName, byte[] TaskFileBuffer, string AssemblyFileName, byte[] AssemblyFileBuffer, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddOrUpdateWorkflowTaskContentType", new object[] {
                        ProjectName,
                        TaskFileName,
                        TaskFileBuffer,
                        AssemblyFileName,
                        AssemblyFileBuffer}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndAddOrUpdateWorkflowTaskContentType(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AddOrUpdateWorkflowTaskContentTypeAsync(string ProjectName, string TaskFileName, byte[] TaskFileBuffer, string AssemblyFileName, byte[] AssemblyFileBuffer) {
            this.AddOrUpdateWorkflowTaskContentTypeAsync(ProjectName, TaskFileName, TaskFileBuffer, AssemblyFileName, AssemblyFileBuffer, null);
        }
        
        /// <remarks/>
        public void AddOrUpdateWorkflowTaskContentTypeAsync(string ProjectName, string TaskFileName, byte[] TaskFileBuffer, string AssemblyFileName, byte[] AssemblyFileBuffer, object userState) {
            if ((this.AddOrUpdateWorkflowTaskContentTypeOperationCompleted == null)) {
                this.AddOrUpdateWorkflowTaskContentTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddOrUpdateWorkflowTaskContentTypeOperationCompleted);
            }
            this.InvokeAsync("AddOrUpdateWorkflowTaskContentType", new object[] {
                        ProjectName,
                        TaskFileName,
                        TaskFileBuffer,
                        AssemblyFileName,
                        AssemblyFileBuffer}, this.AddOrUpdateWorkflowTaskContentTypeOperationCompleted, userState);
        }
        
        private void OnAddOrUpdateWorkflowTaskContentTypeOperationCompleted(object arg) {
            if ((this.AddOrUpdateWorkflowTaskContentTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddOrUpdateWorkflowTaskContentTypeCompleted(this, new AddOrUpdateWorkflowTaskContentTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetInfoPathFormTemplatePath", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetInfoPathFormTemplatePath(string fileName) {
            object[] results = this.Invoke("GetInfoPathFormTemplatePath", new object[] {
                        fileName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetInfoPathFormTemplatePath(string fileName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetInfoPathFormTemplatePath", new object[] {
                        fileName}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetInfoPathFormTemplatePath(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetInfoPathFormTemplatePathAsync(string fileName) {
            this.GetInfoPathFormTemplatePathAsync(fileName, null);
        }
        
        /// <remarks/>
        public void GetInfoPathFormTemplatePathAsync(string fileName, object userState) {
            if ((this.GetInfoPathFormTemplatePathOperationCompleted == null)) {
                this.GetInfoPathFormTemplatePathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInfoPathFormTemplatePathOperationCompleted);
            }
            this.InvokeAsync("GetInfoPathFormTemplatePath", new object[] {
                        fileName}, this.GetInfoPathFormTemplatePathOperationCompleted, userState);
        }
        
        private void OnGetInfoPathFormTemplatePathOperationCompleted(object arg) {
            if ((this.GetInfoPathFormTemplatePathCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetInfoPathFormTemplatePathCompleted(this, new GetInfoPathFormTemplatePathCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AddInfoPathFormTemplate", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddInfoPathFormTemplate(string fileName, string formTemplateName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] fileContent) {
            object[] results = this.Invoke("AddInfoPathFormTemplate", new object[] {
                        fileName,
                        formTemplateName,
                        fileContent});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddInfoPathFormTemplate(string fileName, string formTemplateName, byte[] fileContent, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddInfoPathFormTemplate", new object[] {
                        fileName,
                        formTemplateName,
                        fileContent}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndAddInfoPathFormTemplate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AddInfoPathFormTemplateAsync(string fileName, string formTemplateName, byte[] fileContent) {
            this.AddInfoPathFormTemplateAsync(fileName, formTemplateName, fileContent, null);
        }
        
        /// <remarks/>
        public void AddInfoPathFormTemplateAsync(string fileName, string formTemplateName, byte[] fileContent, object userState) {
            if ((this.AddInfoPathFormTemplateOperationCompleted == null)) {
                this.AddInfoPathFormTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddInfoPathFormTemplateOperationCompleted);
            }
            this.InvokeAsync("AddInfoPathFormTemplate", new object[] {
                        fileName,
                        formTemplateName,
                        fileContent}, this.AddInfoPathFormTemplateOperationCompleted, userState);
        }
        
        private void OnAddInfoPathFormTemplateOperationCompleted(object arg) {
            if ((this.AddInfoPathFormTemplateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddInfoPathFormTemplateCompleted(this, new AddInfoPathFormTemplateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AddIPContentType", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddIPContentType(string path, string contentTypeName) {
            object[] results = this.Invoke("AddIPContentType", new object[] {
                        path,
                        contentTypeName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddIPContentType(string path, string contentTypeName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddIPContentType", new object[] {
                        path,
                        contentTypeName}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndAddIPContentType(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AddIPContentTypeAsync(string path, string contentTypeName) {
            this.AddIPContentTypeAsync(path, contentTypeName, null);
        }
        
        /// <remarks/>
        public void AddIPContentTypeAsync(string path, string contentTypeName, object userState) {
            if ((this.AddIPContentTypeOperationCompleted == null)) {
                this.AddIPContentTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddIPContentTypeOperationCompleted);
            }
            this.InvokeAsync("AddIPContentType", new object[] {
                        path,
                        contentTypeName}, this.AddIPContentTypeOperationCompleted, userState);
        }
        
        private void OnAddIPContentTypeOperationCompleted(object arg) {
            if ((this.AddIPContentTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddIPContentTypeCompleted(this, new AddIPContentTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }

        ///<summary>
        ///Allow for the use of FBA when accessing the web service.
        ///</summary>
        protected override System.Net.WebRequest GetWebRequest(Uri uri)
        {
            System.Net.WebRequest webRequest = null;
            webRequest = base.GetWebRequest(uri);
            webRequest.Headers.Add("X-FORMS_BASED_AUTH_ACCEPTED", "f");
            return webRequest;
        }
    }
}
