namespace SourceCode.SharePoint.WebServices {
    using System;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Diagnostics;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="K2SPListItemsSoap", Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPListItems : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private K2SPSoapHeader k2SPSoapHeaderValueField;
        
        private System.Threading.SendOrPostCallback CreateItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateItemWithContentTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateListItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateListItemWithContentTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateListItemUsingInternalNamesOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateListItemUsingInternalNamesWithContentTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateItemUsingInternalNamesOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateItemUsingInternalNamesWithContentTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateListItemUsingListIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateListItemUsingListIdWithContentTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateListItemFromXmlOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateListItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateListItemWithContentTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateItemWithContentTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateListItemUsingInternalNamesOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateListItemUsingInternalNamesWithContentTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateItemUsingInternalNamesOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateItemUsingInternalNamesWithContentTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateListItemFromXmlOperationCompleted;
        
        private System.Threading.SendOrPostCallback CopyListItemFromXmlOperationCompleted;
        
        private System.Threading.SendOrPostCallback BatchCopyListItemFromXmlOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteListItemFromXmlOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteListItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListItemFromListNameListItemIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListItemFromListNameListItemNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListItemFromListNameListItemUniqueIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListItemsFromNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListItemsFromIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListItemFromListIdItemIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListItemFromListNameItemIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListItemDetailsFromIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListItemDetailsFromListNameItemIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetItemDetailsFromListNameItemIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListItemsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListItemsByQueryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListItemsFromListNameByQueryOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddAttachmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddAttachmentFromListNameOperationCompleted;

        public K2SPListItems() {
        }
        
        public K2SPSoapHeader K2SPSoapHeaderValue {
            get {
                return this.k2SPSoapHeaderValueField;
            }
            set {
                this.k2SPSoapHeaderValueField = value;
            }
        }

        public event CreateItemCompletedEventHandler CreateItemCompleted;
        
        public event CreateItemWithContentTypeCompletedEventHandler CreateItemWithContentTypeCompleted;
        
        public event CreateListItemCompletedEventHandler CreateListItemCompleted;
        
        public event CreateListItemWithContentTypeCompletedEventHandler CreateListItemWithContentTypeCompleted;
        
        public event CreateListItemUsingInternalNamesCompletedEventHandler CreateListItemUsingInternalNamesCompleted;
        
        public event CreateListItemUsingInternalNamesWithContentTypeCompletedEventHandler CreateListItemUsingInternalNamesWithContentTypeCompleted;
        
        public event CreateItemUsingInternalNamesCompletedEventHandler CreateItemUsingInternalNamesCompleted;
        
        public event CreateItemUsingInternalNamesWithContentTypeCompletedEventHandler CreateItemUsingInternalNamesWithContentTypeCompleted;
        
        public event CreateListItemUsingListIdCompletedEventHandler CreateListItemUsingListIdCompleted;
        
        public event CreateListItemUsingListIdWithContentTypeCompletedEventHandler CreateListItemUsingListIdWithContentTypeCompleted;
        
        public event CreateListItemFromXmlCompletedEventHandler CreateListItemFromXmlCompleted;
        
        public event UpdateListItemCompletedEventHandler UpdateListItemCompleted;
        
        public event UpdateListItemWithContentTypeCompletedEventHandler UpdateListItemWithContentTypeCompleted;
        
        public event UpdateItemCompletedEventHandler UpdateItemCompleted;
        
        public event UpdateItemWithContentTypeCompletedEventHandler UpdateItemWithContentTypeCompleted;
        
        public event UpdateListItemUsingInternalNamesCompletedEventHandler UpdateListItemUsingInternalNamesCompleted;
        
        public event UpdateListItemUsingInternalNamesWithContentTypeCompletedEventHandler UpdateListItemUsingInternalNamesWithContentTypeCompleted;
        
        public event UpdateItemUsingInternalNamesCompletedEventHandler UpdateItemUsingInternalNamesCompleted;
        
        public event UpdateItemUsingInternalNamesWithContentTypeCompletedEventHandler UpdateItemUsingInternalNamesWithContentTypeCompleted;
        
        public event UpdateListItemFromXmlCompletedEventHandler UpdateListItemFromXmlCompleted;
        
        public event CopyListItemFromXmlCompletedEventHandler CopyListItemFromXmlCompleted;
        
        public event BatchCopyListItemFromXmlCompletedEventHandler BatchCopyListItemFromXmlCompleted;
        
        public event DeleteListItemFromXmlCompletedEventHandler DeleteListItemFromXmlCompleted;
        
        public event DeleteListItemCompletedEventHandler DeleteListItemCompleted;
        
        public event DeleteItemCompletedEventHandler DeleteItemCompleted;
        
        public event GetListItemCompletedEventHandler GetListItemCompleted;
        
        public event GetListItemFromListNameListItemIdCompletedEventHandler GetListItemFromListNameListItemIdCompleted;
        
        public event GetListItemFromListNameListItemNameCompletedEventHandler GetListItemFromListNameListItemNameCompleted;
        
        public event GetListItemFromListNameListItemUniqueIdCompletedEventHandler GetListItemFromListNameListItemUniqueIdCompleted;
        
        public event GetListItemsFromNameCompletedEventHandler GetListItemsFromNameCompleted;
        
        public event GetListItemsFromIDCompletedEventHandler GetListItemsFromIDCompleted;
        
        public event GetListItemFromListIdItemIdCompletedEventHandler GetListItemFromListIdItemIdCompleted;
        
        public event GetListItemFromListNameItemIdCompletedEventHandler GetListItemFromListNameItemIdCompleted;
        
        public event GetListItemDetailsFromIDCompletedEventHandler GetListItemDetailsFromIDCompleted;
        
        public event GetListItemDetailsFromListNameItemIdCompletedEventHandler GetListItemDetailsFromListNameItemIdCompleted;
        
        public event GetItemDetailsFromListNameItemIdCompletedEventHandler GetItemDetailsFromListNameItemIdCompleted;
        
        public event GetListItemsCompletedEventHandler GetListItemsCompleted;
        
        public event GetListItemsByQueryCompletedEventHandler GetListItemsByQueryCompleted;
        
        public event GetListItemsFromListNameByQueryCompletedEventHandler GetListItemsFromListNameByQueryCompleted;
        
        public event AddAttachmentCompletedEventHandler AddAttachmentCompleted;
        
        public event AddAttachmentFromListNameCompletedEventHandler AddAttachmentFromListNameCompleted;
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateItem", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public object CreateItem(string listName, string folderURL, K2SPField[] fields) {
            object[] results = this.Invoke("CreateItem", new object[] {
                        listName,
                        folderURL,
                        fields});
            return ((object)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateItem(string listName, string folderURL, K2SPField[] fields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateItem", new object[] {
                        listName,
                        folderURL,
                        fields}, callback, asyncState);
        }
        
        public object EndCreateItem(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((object)(results[0]));
        }
        
        public void CreateItemAsync(string listName, string folderURL, K2SPField[] fields) {
            this.CreateItemAsync(listName, folderURL, fields, null);
        }
        
        public void CreateItemAsync(string listName, string folderURL, K2SPField[] fields, object userState) {
            if ((this.CreateItemOperationCompleted == null)) {
                this.CreateItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateItemOperationCompleted);
            }
            this.InvokeAsync("CreateItem", new object[] {
                        listName,
                        folderURL,
                        fields}, this.CreateItemOperationCompleted, userState);
        }
        
        private void OnCreateItemOperationCompleted(object arg) {
            if ((this.CreateItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateItemCompleted(this, new CreateItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateItemWithContentType", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public object CreateItemWithContentType(string listName, string folderURL, string contentType, K2SPField[] fields) {
            object[] results = this.Invoke("CreateItemWithContentType", new object[] {
                        listName,
                        folderURL,
                        contentType,
                        fields});
            return ((object)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateItemWithContentType(string listName, string folderURL, string contentType, K2SPField[] fields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateItemWithContentType", new object[] {
                        listName,
                        folderURL,
                        contentType,
                        fields}, callback, asyncState);
        }
        
        public object EndCreateItemWithContentType(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((object)(results[0]));
        }
        
        public void CreateItemWithContentTypeAsync(string listName, string folderURL, string contentType, K2SPField[] fields) {
            this.CreateItemWithContentTypeAsync(listName, folderURL, contentType, fields, null);
        }
        
        public void CreateItemWithContentTypeAsync(string listName, string folderURL, string contentType, K2SPField[] fields, object userState) {
            if ((this.CreateItemWithContentTypeOperationCompleted == null)) {
                this.CreateItemWithContentTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateItemWithContentTypeOperationCompleted);
            }
            this.InvokeAsync("CreateItemWithContentType", new object[] {
                        listName,
                        folderURL,
                        contentType,
                        fields}, this.CreateItemWithContentTypeOperationCompleted, userState);
        }
        
        private void OnCreateItemWithContentTypeOperationCompleted(object arg) {
            if ((this.CreateItemWithContentTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateItemWithContentTypeCompleted(this, new CreateItemWithContentTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateListItem", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CreateListItem(string listName, string folderURL, K2SPField[] fields) {
            object[] results = this.Invoke("CreateListItem", new object[] {
                        listName,
                        folderURL,
                        fields});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateListItem(string listName, string folderURL, K2SPField[] fields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateListItem", new object[] {
                        listName,
                        folderURL,
                        fields}, callback, asyncState);
        }
        
        public int EndCreateListItem(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void CreateListItemAsync(string listName, string folderURL, K2SPField[] fields) {
            this.CreateListItemAsync(listName, folderURL, fields, null);
        }
        
        public void CreateListItemAsync(string listName, string folderURL, K2SPField[] fields, object userState) {
            if ((this.CreateListItemOperationCompleted == null)) {
                this.CreateListItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateListItemOperationCompleted);
            }
            this.InvokeAsync("CreateListItem", new object[] {
                        listName,
                        folderURL,
                        fields}, this.CreateListItemOperationCompleted, userState);
        }
        
        private void OnCreateListItemOperationCompleted(object arg) {
            if ((this.CreateListItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateListItemCompleted(this, new CreateListItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateListItemWithContentType", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CreateListItemWithContentType(string listName, string folderURL, string contentType, K2SPField[] fields) {
            object[] results = this.Invoke("CreateListItemWithContentType", new object[] {
                        listName,
                        folderURL,
                        contentType,
                        fields});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateListItemWithContentType(string listName, string folderURL, string contentType, K2SPField[] fields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateListItemWithContentType", new object[] {
                        listName,
                        folderURL,
                        contentType,
                        fields}, callback, asyncState);
        }
        
        public int EndCreateListItemWithContentType(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void CreateListItemWithContentTypeAsync(string listName, string folderURL, string contentType, K2SPField[] fields) {
            this.CreateListItemWithContentTypeAsync(listName, folderURL, contentType, fields, null);
        }
        
        public void CreateListItemWithContentTypeAsync(string listName, string folderURL, string contentType, K2SPField[] fields, object userState) {
            if ((this.CreateListItemWithContentTypeOperationCompleted == null)) {
                this.CreateListItemWithContentTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateListItemWithContentTypeOperationCompleted);
            }
            this.InvokeAsync("CreateListItemWithContentType", new object[] {
                        listName,
                        folderURL,
                        contentType,
                        fields}, this.CreateListItemWithContentTypeOperationCompleted, userState);
        }
        
        private void OnCreateListItemWithContentTypeOperationCompleted(object arg) {
            if ((this.CreateListItemWithContentTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateListItemWithContentTypeCompleted(this, new CreateListItemWithContentTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateListItemUsingInternalNames", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CreateListItemUsingInternalNames(string listName, string folderURL, K2SPField[] fields) {
            object[] results = this.Invoke("CreateListItemUsingInternalNames", new object[] {
                        listName,
                        folderURL,
                        fields});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateListItemUsingInternalNames(string listName, string folderURL, K2SPField[] fields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateListItemUsingInternalNames", new object[] {
                        listName,
                        folderURL,
                        fields}, callback, asyncState);
        }
        
        public int EndCreateListItemUsingInternalNames(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void CreateListItemUsingInternalNamesAsync(string listName, string folderURL, K2SPField[] fields) {
            this.CreateListItemUsingInternalNamesAsync(listName, folderURL, fields, null);
        }
        
        public void CreateListItemUsingInternalNamesAsync(string listName, string folderURL, K2SPField[] fields, object userState) {
            if ((this.CreateListItemUsingInternalNamesOperationCompleted == null)) {
                this.CreateListItemUsingInternalNamesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateListItemUsingInternalNamesOperationCompleted);
            }
            this.InvokeAsync("CreateListItemUsingInternalNames", new object[] {
                        listName,
                        folderURL,
                        fields}, this.CreateListItemUsingInternalNamesOperationCompleted, userState);
        }
        
        private void OnCreateListItemUsingInternalNamesOperationCompleted(object arg) {
            if ((this.CreateListItemUsingInternalNamesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateListItemUsingInternalNamesCompleted(this, new CreateListItemUsingInternalNamesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateListItemUsingInternalNamesWithContentType" +
            "", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CreateListItemUsingInternalNamesWithContentType(string listName, string folderURL, string contentType, K2SPField[] fields) {
            object[] results = this.Invoke("CreateListItemUsingInternalNamesWithContentType", new object[] {
                        listName,
                        folderURL,
                        contentType,
                        fields});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateListItemUsingInternalNamesWithContentType(string listName, string folderURL, string contentType, K2SPField[] fields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateListItemUsingInternalNamesWithContentType", new object[] {
                        listName,
                        folderURL,
                        contentType,
                        fields}, callback, asyncState);
        }
        
        public int EndCreateListItemUsingInternalNamesWithContentType(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void CreateListItemUsingInternalNamesWithContentTypeAsync(string listName, string folderURL, string contentType, K2SPField[] fields) {
            this.CreateListItemUsingInternalNamesWithContentTypeAsync(listName, folderURL, contentType, fields, null);
        }
        
        public void CreateListItemUsingInternalNamesWithContentTypeAsync(string listName, string folderURL, string contentType, K2SPField[] fields, object userState) {
            if ((this.CreateListItemUsingInternalNamesWithContentTypeOperationCompleted == null)) {
                this.CreateListItemUsingInternalNamesWithContentTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateListItemUsingInternalNamesWithContentTypeOperationCompleted);
            }
            this.InvokeAsync("CreateListItemUsingInternalNamesWithContentType", new object[] {
                        listName,
                        folderURL,
                        contentType,
                        fields}, this.CreateListItemUsingInternalNamesWithContentTypeOperationCompleted, userState);
        }
        
        private void OnCreateListItemUsingInternalNamesWithContentTypeOperationCompleted(object arg) {
            if ((this.CreateListItemUsingInternalNamesWithContentTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateListItemUsingInternalNamesWithContentTypeCompleted(this, new CreateListItemUsingInternalNamesWithContentTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateItemUsingInternalNames", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public object CreateItemUsingInternalNames(string listName, string folderURL, K2SPField[] fields) {
            object[] results = this.Invoke("CreateItemUsingInternalNames", new object[] {
                        listName,
                        folderURL,
                        fields});
            return ((object)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateItemUsingInternalNames(string listName, string folderURL, K2SPField[] fields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateItemUsingInternalNames", new object[] {
                        listName,
                        folderURL,
                        fields}, callback, asyncState);
        }
        
        public object EndCreateItemUsingInternalNames(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((object)(results[0]));
        }
        
        public void CreateItemUsingInternalNamesAsync(string listName, string folderURL, K2SPField[] fields) {
            this.CreateItemUsingInternalNamesAsync(listName, folderURL, fields, null);
        }
        
        public void CreateItemUsingInternalNamesAsync(string listName, string folderURL, K2SPField[] fields, object userState) {
            if ((this.CreateItemUsingInternalNamesOperationCompleted == null)) {
                this.CreateItemUsingInternalNamesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateItemUsingInternalNamesOperationCompleted);
            }
            this.InvokeAsync("CreateItemUsingInternalNames", new object[] {
                        listName,
                        folderURL,
                        fields}, this.CreateItemUsingInternalNamesOperationCompleted, userState);
        }
        
        private void OnCreateItemUsingInternalNamesOperationCompleted(object arg) {
            if ((this.CreateItemUsingInternalNamesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateItemUsingInternalNamesCompleted(this, new CreateItemUsingInternalNamesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateItemUsingInternalNamesWithContentType", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public object CreateItemUsingInternalNamesWithContentType(string listName, string folderURL, string contentType, K2SPField[] fields) {
            object[] results = this.Invoke("CreateItemUsingInternalNamesWithContentType", new object[] {
                        listName,
                        folderURL,
                        contentType,
                        fields});
            return ((object)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateItemUsingInternalNamesWithContentType(string listName, string folderURL, string contentType, K2SPField[] fields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateItemUsingInternalNamesWithContentType", new object[] {
                        listName,
                        folderURL,
                        contentType,
                        fields}, callback, asyncState);
        }
        
        public object EndCreateItemUsingInternalNamesWithContentType(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((object)(results[0]));
        }
        
        public void CreateItemUsingInternalNamesWithContentTypeAsync(string listName, string folderURL, string contentType, K2SPField[] fields) {
            this.CreateItemUsingInternalNamesWithContentTypeAsync(listName, folderURL, contentType, fields, null);
        }
        
        public void CreateItemUsingInternalNamesWithContentTypeAsync(string listName, string folderURL, string contentType, K2SPField[] fields, object userState) {
            if ((this.CreateItemUsingInternalNamesWithContentTypeOperationCompleted == null)) {
                this.CreateItemUsingInternalNamesWithContentTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateItemUsingInternalNamesWithContentTypeOperationCompleted);
            }
            this.InvokeAsync("CreateItemUsingInternalNamesWithContentType", new object[] {
                        listName,
                        folderURL,
                        contentType,
                        fields}, this.CreateItemUsingInternalNamesWithContentTypeOperationCompleted, userState);
        }
        
        private void OnCreateItemUsingInternalNamesWithContentTypeOperationCompleted(object arg) {
            if ((this.CreateItemUsingInternalNamesWithContentTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateItemUsingInternalNamesWithContentTypeCompleted(this, new CreateItemUsingInternalNamesWithContentTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateListItemUsingListId", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CreateListItemUsingListId(System.Guid listId, K2SPField[] fields) {
            object[] results = this.Invoke("CreateListItemUsingListId", new object[] {
                        listId,
                        fields});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateListItemUsingListId(System.Guid listId, K2SPField[] fields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateListItemUsingListId", new object[] {
                        listId,
                        fields}, callback, asyncState);
        }
        
        public int EndCreateListItemUsingListId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void CreateListItemUsingListIdAsync(System.Guid listId, K2SPField[] fields) {
            this.CreateListItemUsingListIdAsync(listId, fields, null);
        }
        
        public void CreateListItemUsingListIdAsync(System.Guid listId, K2SPField[] fields, object userState) {
            if ((this.CreateListItemUsingListIdOperationCompleted == null)) {
                this.CreateListItemUsingListIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateListItemUsingListIdOperationCompleted);
            }
            this.InvokeAsync("CreateListItemUsingListId", new object[] {
                        listId,
                        fields}, this.CreateListItemUsingListIdOperationCompleted, userState);
        }
        
        private void OnCreateListItemUsingListIdOperationCompleted(object arg) {
            if ((this.CreateListItemUsingListIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateListItemUsingListIdCompleted(this, new CreateListItemUsingListIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateListItemUsingListIdWithContentType", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CreateListItemUsingListIdWithContentType(System.Guid listId, string contentType, K2SPField[] fields) {
            object[] results = this.Invoke("CreateListItemUsingListIdWithContentType", new object[] {
                        listId,
                        contentType,
                        fields});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateListItemUsingListIdWithContentType(System.Guid listId, string contentType, K2SPField[] fields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateListItemUsingListIdWithContentType", new object[] {
                        listId,
                        contentType,
                        fields}, callback, asyncState);
        }
        
        public int EndCreateListItemUsingListIdWithContentType(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void CreateListItemUsingListIdWithContentTypeAsync(System.Guid listId, string contentType, K2SPField[] fields) {
            this.CreateListItemUsingListIdWithContentTypeAsync(listId, contentType, fields, null);
        }
        
        public void CreateListItemUsingListIdWithContentTypeAsync(System.Guid listId, string contentType, K2SPField[] fields, object userState) {
            if ((this.CreateListItemUsingListIdWithContentTypeOperationCompleted == null)) {
                this.CreateListItemUsingListIdWithContentTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateListItemUsingListIdWithContentTypeOperationCompleted);
            }
            this.InvokeAsync("CreateListItemUsingListIdWithContentType", new object[] {
                        listId,
                        contentType,
                        fields}, this.CreateListItemUsingListIdWithContentTypeOperationCompleted, userState);
        }
        
        private void OnCreateListItemUsingListIdWithContentTypeOperationCompleted(object arg) {
            if ((this.CreateListItemUsingListIdWithContentTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateListItemUsingListIdWithContentTypeCompleted(this, new CreateListItemUsingListIdWithContentTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateListItemFromXml", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CreateListItemFromXml(System.Xml.XmlNode items) {
            object[] results = this.Invoke("CreateListItemFromXml", new object[] {
                        items});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateListItemFromXml(System.Xml.XmlNode items, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateListItemFromXml", new object[] {
                        items}, callback, asyncState);
        }
        
        public string EndCreateListItemFromXml(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void CreateListItemFromXmlAsync(System.Xml.XmlNode items) {
            this.CreateListItemFromXmlAsync(items, null);
        }
        
        public void CreateListItemFromXmlAsync(System.Xml.XmlNode items, object userState) {
            if ((this.CreateListItemFromXmlOperationCompleted == null)) {
                this.CreateListItemFromXmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateListItemFromXmlOperationCompleted);
            }
            this.InvokeAsync("CreateListItemFromXml", new object[] {
                        items}, this.CreateListItemFromXmlOperationCompleted, userState);
        }
        
        private void OnCreateListItemFromXmlOperationCompleted(object arg) {
            if ((this.CreateListItemFromXmlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateListItemFromXmlCompleted(this, new CreateListItemFromXmlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/UpdateListItem", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateListItem(string listName, int listItemId, K2SPField[] fields) {
            this.Invoke("UpdateListItem", new object[] {
                        listName,
                        listItemId,
                        fields});
        }
        
        public System.IAsyncResult BeginUpdateListItem(string listName, int listItemId, K2SPField[] fields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateListItem", new object[] {
                        listName,
                        listItemId,
                        fields}, callback, asyncState);
        }
        
        public void EndUpdateListItem(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateListItemAsync(string listName, int listItemId, K2SPField[] fields) {
            this.UpdateListItemAsync(listName, listItemId, fields, null);
        }
        
        public void UpdateListItemAsync(string listName, int listItemId, K2SPField[] fields, object userState) {
            if ((this.UpdateListItemOperationCompleted == null)) {
                this.UpdateListItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateListItemOperationCompleted);
            }
            this.InvokeAsync("UpdateListItem", new object[] {
                        listName,
                        listItemId,
                        fields}, this.UpdateListItemOperationCompleted, userState);
        }
        
        private void OnUpdateListItemOperationCompleted(object arg) {
            if ((this.UpdateListItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateListItemCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/UpdateListItemWithContentType", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateListItemWithContentType(string listName, int listItemId, string contentType, K2SPField[] fields) {
            this.Invoke("UpdateListItemWithContentType", new object[] {
                        listName,
                        listItemId,
                        contentType,
                        fields});
        }
        
        public System.IAsyncResult BeginUpdateListItemWithContentType(string listName, int listItemId, string contentType, K2SPField[] fields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateListItemWithContentType", new object[] {
                        listName,
                        listItemId,
                        contentType,
                        fields}, callback, asyncState);
        }
        
        public void EndUpdateListItemWithContentType(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateListItemWithContentTypeAsync(string listName, int listItemId, string contentType, K2SPField[] fields) {
            this.UpdateListItemWithContentTypeAsync(listName, listItemId, contentType, fields, null);
        }
        
        public void UpdateListItemWithContentTypeAsync(string listName, int listItemId, string contentType, K2SPField[] fields, object userState) {
            if ((this.UpdateListItemWithContentTypeOperationCompleted == null)) {
                this.UpdateListItemWithContentTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateListItemWithContentTypeOperationCompleted);
            }
            this.InvokeAsync("UpdateListItemWithContentType", new object[] {
                        listName,
                        listItemId,
                        contentType,
                        fields}, this.UpdateListItemWithContentTypeOperationCompleted, userState);
        }
        
        private void OnUpdateListItemWithContentTypeOperationCompleted(object arg) {
            if ((this.UpdateListItemWithContentTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateListItemWithContentTypeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/UpdateItem", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateItem(string listName, object listItemId, K2SPField[] fields) {
            this.Invoke("UpdateItem", new object[] {
                        listName,
                        listItemId,
                        fields});
        }
        
        public System.IAsyncResult BeginUpdateItem(string listName, object listItemId, K2SPField[] fields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateItem", new object[] {
                        listName,
                        listItemId,
                        fields}, callback, asyncState);
        }
        
        public void EndUpdateItem(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateItemAsync(string listName, object listItemId, K2SPField[] fields) {
            this.UpdateItemAsync(listName, listItemId, fields, null);
        }
        
        public void UpdateItemAsync(string listName, object listItemId, K2SPField[] fields, object userState) {
            if ((this.UpdateItemOperationCompleted == null)) {
                this.UpdateItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateItemOperationCompleted);
            }
            this.InvokeAsync("UpdateItem", new object[] {
                        listName,
                        listItemId,
                        fields}, this.UpdateItemOperationCompleted, userState);
        }
        
        private void OnUpdateItemOperationCompleted(object arg) {
            if ((this.UpdateItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateItemCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/UpdateItemWithContentType", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateItemWithContentType(string listName, object listItemId, string contentType, K2SPField[] fields) {
            this.Invoke("UpdateItemWithContentType", new object[] {
                        listName,
                        listItemId,
                        contentType,
                        fields});
        }
        
        public System.IAsyncResult BeginUpdateItemWithContentType(string listName, object listItemId, string contentType, K2SPField[] fields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateItemWithContentType", new object[] {
                        listName,
                        listItemId,
                        contentType,
                        fields}, callback, asyncState);
        }
        
        public void EndUpdateItemWithContentType(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateItemWithContentTypeAsync(string listName, object listItemId, string contentType, K2SPField[] fields) {
            this.UpdateItemWithContentTypeAsync(listName, listItemId, contentType, fields, null);
        }
        
        public void UpdateItemWithContentTypeAsync(string listName, object listItemId, string contentType, K2SPField[] fields, object userState) {
            if ((this.UpdateItemWithContentTypeOperationCompleted == null)) {
                this.UpdateItemWithContentTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateItemWithContentTypeOperationCompleted);
            }
            this.InvokeAsync("UpdateItemWithContentType", new object[] {
                        listName,
                        listItemId,
                        contentType,
                        fields}, this.UpdateItemWithContentTypeOperationCompleted, userState);
        }
        
        private void OnUpdateItemWithContentTypeOperationCompleted(object arg) {
            if ((this.UpdateItemWithContentTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateItemWithContentTypeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/UpdateListItemUsingInternalNames", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateListItemUsingInternalNames(string listName, int listItemId, K2SPField[] fields) {
            this.Invoke("UpdateListItemUsingInternalNames", new object[] {
                        listName,
                        listItemId,
                        fields});
        }
        
        public System.IAsyncResult BeginUpdateListItemUsingInternalNames(string listName, int listItemId, K2SPField[] fields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateListItemUsingInternalNames", new object[] {
                        listName,
                        listItemId,
                        fields}, callback, asyncState);
        }
        
        public void EndUpdateListItemUsingInternalNames(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateListItemUsingInternalNamesAsync(string listName, int listItemId, K2SPField[] fields) {
            this.UpdateListItemUsingInternalNamesAsync(listName, listItemId, fields, null);
        }
        
        public void UpdateListItemUsingInternalNamesAsync(string listName, int listItemId, K2SPField[] fields, object userState) {
            if ((this.UpdateListItemUsingInternalNamesOperationCompleted == null)) {
                this.UpdateListItemUsingInternalNamesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateListItemUsingInternalNamesOperationCompleted);
            }
            this.InvokeAsync("UpdateListItemUsingInternalNames", new object[] {
                        listName,
                        listItemId,
                        fields}, this.UpdateListItemUsingInternalNamesOperationCompleted, userState);
        }
        
        private void OnUpdateListItemUsingInternalNamesOperationCompleted(object arg) {
            if ((this.UpdateListItemUsingInternalNamesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateListItemUsingInternalNamesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/UpdateListItemUsingInternalNamesWithContentTy" +
            "pe", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateListItemUsingInternalNamesWithContentType(string listName, int listItemId, string contentType, K2SPField[] fields) {
            this.Invoke("UpdateListItemUsingInternalNamesWithContentType", new object[] {
                        listName,
                        listItemId,
                        contentType,
                        fields});
        }
        
        public System.IAsyncResult BeginUpdateListItemUsingInternalNamesWithContentType(string listName, int listItemId, string contentType, K2SPField[] fields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateListItemUsingInternalNamesWithContentType", new object[] {
                        listName,
                        listItemId,
                        contentType,
                        fields}, callback, asyncState);
        }
        
        public void EndUpdateListItemUsingInternalNamesWithContentType(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateListItemUsingInternalNamesWithContentTypeAsync(string listName, int listItemId, string contentType, K2SPField[] fields) {
            this.UpdateListItemUsingInternalNamesWithContentTypeAsync(listName, listItemId, contentType, fields, null);
        }
        
        public void UpdateListItemUsingInternalNamesWithContentTypeAsync(string listName, int listItemId, string contentType, K2SPField[] fields, object userState) {
            if ((this.UpdateListItemUsingInternalNamesWithContentTypeOperationCompleted == null)) {
                this.UpdateListItemUsingInternalNamesWithContentTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateListItemUsingInternalNamesWithContentTypeOperationCompleted);
            }
            this.InvokeAsync("UpdateListItemUsingInternalNamesWithContentType", new object[] {
                        listName,
                        listItemId,
                        contentType,
                        fields}, this.UpdateListItemUsingInternalNamesWithContentTypeOperationCompleted, userState);
        }
        
        private void OnUpdateListItemUsingInternalNamesWithContentTypeOperationCompleted(object arg) {
            if ((this.UpdateListItemUsingInternalNamesWithContentTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateListItemUsingInternalNamesWithContentTypeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/UpdateItemUsingInternalNames", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateItemUsingInternalNames(string listName, object listItemId, K2SPField[] fields) {
            this.Invoke("UpdateItemUsingInternalNames", new object[] {
                        listName,
                        listItemId,
                        fields});
        }
        
        public System.IAsyncResult BeginUpdateItemUsingInternalNames(string listName, object listItemId, K2SPField[] fields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateItemUsingInternalNames", new object[] {
                        listName,
                        listItemId,
                        fields}, callback, asyncState);
        }
        
        public void EndUpdateItemUsingInternalNames(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateItemUsingInternalNamesAsync(string listName, object listItemId, K2SPField[] fields) {
            this.UpdateItemUsingInternalNamesAsync(listName, listItemId, fields, null);
        }
        
        public void UpdateItemUsingInternalNamesAsync(string listName, object listItemId, K2SPField[] fields, object userState) {
            if ((this.UpdateItemUsingInternalNamesOperationCompleted == null)) {
                this.UpdateItemUsingInternalNamesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateItemUsingInternalNamesOperationCompleted);
            }
            this.InvokeAsync("UpdateItemUsingInternalNames", new object[] {
                        listName,
                        listItemId,
                        fields}, this.UpdateItemUsingInternalNamesOperationCompleted, userState);
        }
        
        private void OnUpdateItemUsingInternalNamesOperationCompleted(object arg) {
            if ((this.UpdateItemUsingInternalNamesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateItemUsingInternalNamesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/UpdateItemUsingInternalNamesWithContentType", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateItemUsingInternalNamesWithContentType(string listName, object listItemId, string contentType, K2SPField[] fields) {
            this.Invoke("UpdateItemUsingInternalNamesWithContentType", new object[] {
                        listName,
                        listItemId,
                        contentType,
                        fields});
        }
        
        public System.IAsyncResult BeginUpdateItemUsingInternalNamesWithContentType(string listName, object listItemId, string contentType, K2SPField[] fields, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateItemUsingInternalNamesWithContentType", new object[] {
                        listName,
                        listItemId,
                        contentType,
                        fields}, callback, asyncState);
        }
        
        public void EndUpdateItemUsingInternalNamesWithContentType(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateItemUsingInternalNamesWithContentTypeAsync(string listName, object listItemId, string contentType, K2SPField[] fields) {
            this.UpdateItemUsingInternalNamesWithContentTypeAsync(listName, listItemId, contentType, fields, null);
        }
        
        public void UpdateItemUsingInternalNamesWithContentTypeAsync(string listName, object listItemId, string contentType, K2SPField[] fields, object userState) {
            if ((this.UpdateItemUsingInternalNamesWithContentTypeOperationCompleted == null)) {
                this.UpdateItemUsingInternalNamesWithContentTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateItemUsingInternalNamesWithContentTypeOperationCompleted);
            }
            this.InvokeAsync("UpdateItemUsingInternalNamesWithContentType", new object[] {
                        listName,
                        listItemId,
                        contentType,
                        fields}, this.UpdateItemUsingInternalNamesWithContentTypeOperationCompleted, userState);
        }
        
        private void OnUpdateItemUsingInternalNamesWithContentTypeOperationCompleted(object arg) {
            if ((this.UpdateItemUsingInternalNamesWithContentTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateItemUsingInternalNamesWithContentTypeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/UpdateListItemFromXml", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void UpdateListItemFromXml(System.Xml.XmlNode items) {
            this.Invoke("UpdateListItemFromXml", new object[] {
                        items});
        }
        
        public System.IAsyncResult BeginUpdateListItemFromXml(System.Xml.XmlNode items, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateListItemFromXml", new object[] {
                        items}, callback, asyncState);
        }
        
        public void EndUpdateListItemFromXml(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateListItemFromXmlAsync(System.Xml.XmlNode items) {
            this.UpdateListItemFromXmlAsync(items, null);
        }
        
        public void UpdateListItemFromXmlAsync(System.Xml.XmlNode items, object userState) {
            if ((this.UpdateListItemFromXmlOperationCompleted == null)) {
                this.UpdateListItemFromXmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateListItemFromXmlOperationCompleted);
            }
            this.InvokeAsync("UpdateListItemFromXml", new object[] {
                        items}, this.UpdateListItemFromXmlOperationCompleted, userState);
        }
        
        private void OnUpdateListItemFromXmlOperationCompleted(object arg) {
            if ((this.UpdateListItemFromXmlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateListItemFromXmlCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CopyListItemFromXml", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CopyListItemFromXml(System.Xml.XmlNode items) {
            object[] results = this.Invoke("CopyListItemFromXml", new object[] {
                        items});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginCopyListItemFromXml(System.Xml.XmlNode items, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CopyListItemFromXml", new object[] {
                        items}, callback, asyncState);
        }
        
        public string EndCopyListItemFromXml(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void CopyListItemFromXmlAsync(System.Xml.XmlNode items) {
            this.CopyListItemFromXmlAsync(items, null);
        }
        
        public void CopyListItemFromXmlAsync(System.Xml.XmlNode items, object userState) {
            if ((this.CopyListItemFromXmlOperationCompleted == null)) {
                this.CopyListItemFromXmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCopyListItemFromXmlOperationCompleted);
            }
            this.InvokeAsync("CopyListItemFromXml", new object[] {
                        items}, this.CopyListItemFromXmlOperationCompleted, userState);
        }
        
        private void OnCopyListItemFromXmlOperationCompleted(object arg) {
            if ((this.CopyListItemFromXmlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CopyListItemFromXmlCompleted(this, new CopyListItemFromXmlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/BatchCopyListItemFromXml", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string BatchCopyListItemFromXml(System.Xml.XmlNode items) {
            object[] results = this.Invoke("BatchCopyListItemFromXml", new object[] {
                        items});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginBatchCopyListItemFromXml(System.Xml.XmlNode items, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BatchCopyListItemFromXml", new object[] {
                        items}, callback, asyncState);
        }
        
        public string EndBatchCopyListItemFromXml(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void BatchCopyListItemFromXmlAsync(System.Xml.XmlNode items) {
            this.BatchCopyListItemFromXmlAsync(items, null);
        }
        
        public void BatchCopyListItemFromXmlAsync(System.Xml.XmlNode items, object userState) {
            if ((this.BatchCopyListItemFromXmlOperationCompleted == null)) {
                this.BatchCopyListItemFromXmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBatchCopyListItemFromXmlOperationCompleted);
            }
            this.InvokeAsync("BatchCopyListItemFromXml", new object[] {
                        items}, this.BatchCopyListItemFromXmlOperationCompleted, userState);
        }
        
        private void OnBatchCopyListItemFromXmlOperationCompleted(object arg) {
            if ((this.BatchCopyListItemFromXmlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BatchCopyListItemFromXmlCompleted(this, new BatchCopyListItemFromXmlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/DeleteListItemFromXml", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteListItemFromXml(System.Xml.XmlNode items) {
            object[] results = this.Invoke("DeleteListItemFromXml", new object[] {
                        items});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginDeleteListItemFromXml(System.Xml.XmlNode items, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteListItemFromXml", new object[] {
                        items}, callback, asyncState);
        }
        
        public string EndDeleteListItemFromXml(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void DeleteListItemFromXmlAsync(System.Xml.XmlNode items) {
            this.DeleteListItemFromXmlAsync(items, null);
        }
        
        public void DeleteListItemFromXmlAsync(System.Xml.XmlNode items, object userState) {
            if ((this.DeleteListItemFromXmlOperationCompleted == null)) {
                this.DeleteListItemFromXmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteListItemFromXmlOperationCompleted);
            }
            this.InvokeAsync("DeleteListItemFromXml", new object[] {
                        items}, this.DeleteListItemFromXmlOperationCompleted, userState);
        }
        
        private void OnDeleteListItemFromXmlOperationCompleted(object arg) {
            if ((this.DeleteListItemFromXmlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteListItemFromXmlCompleted(this, new DeleteListItemFromXmlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/DeleteListItem", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteListItem(string listName, int listItemId) {
            this.Invoke("DeleteListItem", new object[] {
                        listName,
                        listItemId});
        }
        
        public System.IAsyncResult BeginDeleteListItem(string listName, int listItemId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteListItem", new object[] {
                        listName,
                        listItemId}, callback, asyncState);
        }
        
        public void EndDeleteListItem(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DeleteListItemAsync(string listName, int listItemId) {
            this.DeleteListItemAsync(listName, listItemId, null);
        }
        
        public void DeleteListItemAsync(string listName, int listItemId, object userState) {
            if ((this.DeleteListItemOperationCompleted == null)) {
                this.DeleteListItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteListItemOperationCompleted);
            }
            this.InvokeAsync("DeleteListItem", new object[] {
                        listName,
                        listItemId}, this.DeleteListItemOperationCompleted, userState);
        }
        
        private void OnDeleteListItemOperationCompleted(object arg) {
            if ((this.DeleteListItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteListItemCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/DeleteItem", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteItem(string listName, object listItemId) {
            this.Invoke("DeleteItem", new object[] {
                        listName,
                        listItemId});
        }
        
        public System.IAsyncResult BeginDeleteItem(string listName, object listItemId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteItem", new object[] {
                        listName,
                        listItemId}, callback, asyncState);
        }
        
        public void EndDeleteItem(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DeleteItemAsync(string listName, object listItemId) {
            this.DeleteItemAsync(listName, listItemId, null);
        }
        
        public void DeleteItemAsync(string listName, object listItemId, object userState) {
            if ((this.DeleteItemOperationCompleted == null)) {
                this.DeleteItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteItemOperationCompleted);
            }
            this.InvokeAsync("DeleteItem", new object[] {
                        listName,
                        listItemId}, this.DeleteItemOperationCompleted, userState);
        }
        
        private void OnDeleteItemOperationCompleted(object arg) {
            if ((this.DeleteItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteItemCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListItem", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPListItem GetListItem(K2SPListItem k2SPListItem) {
            object[] results = this.Invoke("GetListItem", new object[] {
                        k2SPListItem});
            return ((K2SPListItem)(results[0]));
        }
        
        public System.IAsyncResult BeginGetListItem(K2SPListItem k2SPListItem, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListItem", new object[] {
                        k2SPListItem}, callback, asyncState);
        }
        
        public K2SPListItem EndGetListItem(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPListItem)(results[0]));
        }
        
        public void GetListItemAsync(K2SPListItem k2SPListItem) {
            this.GetListItemAsync(k2SPListItem, null);
        }
        
        public void GetListItemAsync(K2SPListItem k2SPListItem, object userState) {
            if ((this.GetListItemOperationCompleted == null)) {
                this.GetListItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListItemOperationCompleted);
            }
            this.InvokeAsync("GetListItem", new object[] {
                        k2SPListItem}, this.GetListItemOperationCompleted, userState);
        }
        
        private void OnGetListItemOperationCompleted(object arg) {
            if ((this.GetListItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListItemCompleted(this, new GetListItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListItemFromListNameListItemId", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPListItem GetListItemFromListNameListItemId(string listName, int listItemId, ChildObjectTypes objType) {
            object[] results = this.Invoke("GetListItemFromListNameListItemId", new object[] {
                        listName,
                        listItemId,
                        objType});
            return ((K2SPListItem)(results[0]));
        }
        
        public System.IAsyncResult BeginGetListItemFromListNameListItemId(string listName, int listItemId, ChildObjectTypes objType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListItemFromListNameListItemId", new object[] {
                        listName,
                        listItemId,
                        objType}, callback, asyncState);
        }
        
        public K2SPListItem EndGetListItemFromListNameListItemId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPListItem)(results[0]));
        }
        
        public void GetListItemFromListNameListItemIdAsync(string listName, int listItemId, ChildObjectTypes objType) {
            this.GetListItemFromListNameListItemIdAsync(listName, listItemId, objType, null);
        }
        
        public void GetListItemFromListNameListItemIdAsync(string listName, int listItemId, ChildObjectTypes objType, object userState) {
            if ((this.GetListItemFromListNameListItemIdOperationCompleted == null)) {
                this.GetListItemFromListNameListItemIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListItemFromListNameListItemIdOperationCompleted);
            }
            this.InvokeAsync("GetListItemFromListNameListItemId", new object[] {
                        listName,
                        listItemId,
                        objType}, this.GetListItemFromListNameListItemIdOperationCompleted, userState);
        }
        
        private void OnGetListItemFromListNameListItemIdOperationCompleted(object arg) {
            if ((this.GetListItemFromListNameListItemIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListItemFromListNameListItemIdCompleted(this, new GetListItemFromListNameListItemIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListItemFromListNameListItemName", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPListItem GetListItemFromListNameListItemName(string listName, string listItemName, ChildObjectTypes objType) {
            object[] results = this.Invoke("GetListItemFromListNameListItemName", new object[] {
                        listName,
                        listItemName,
                        objType});
            return ((K2SPListItem)(results[0]));
        }
        
        public System.IAsyncResult BeginGetListItemFromListNameListItemName(string listName, string listItemName, ChildObjectTypes objType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListItemFromListNameListItemName", new object[] {
                        listName,
                        listItemName,
                        objType}, callback, asyncState);
        }
        
        public K2SPListItem EndGetListItemFromListNameListItemName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPListItem)(results[0]));
        }
        
        public void GetListItemFromListNameListItemNameAsync(string listName, string listItemName, ChildObjectTypes objType) {
            this.GetListItemFromListNameListItemNameAsync(listName, listItemName, objType, null);
        }
        
        public void GetListItemFromListNameListItemNameAsync(string listName, string listItemName, ChildObjectTypes objType, object userState) {
            if ((this.GetListItemFromListNameListItemNameOperationCompleted == null)) {
                this.GetListItemFromListNameListItemNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListItemFromListNameListItemNameOperationCompleted);
            }
            this.InvokeAsync("GetListItemFromListNameListItemName", new object[] {
                        listName,
                        listItemName,
                        objType}, this.GetListItemFromListNameListItemNameOperationCompleted, userState);
        }
        
        private void OnGetListItemFromListNameListItemNameOperationCompleted(object arg) {
            if ((this.GetListItemFromListNameListItemNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListItemFromListNameListItemNameCompleted(this, new GetListItemFromListNameListItemNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListItemFromListNameListItemUniqueId", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPListItem GetListItemFromListNameListItemUniqueId(string listName, System.Guid listItemUniqueId, ChildObjectTypes objType) {
            object[] results = this.Invoke("GetListItemFromListNameListItemUniqueId", new object[] {
                        listName,
                        listItemUniqueId,
                        objType});
            return ((K2SPListItem)(results[0]));
        }
        
        public System.IAsyncResult BeginGetListItemFromListNameListItemUniqueId(string listName, System.Guid listItemUniqueId, ChildObjectTypes objType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListItemFromListNameListItemUniqueId", new object[] {
                        listName,
                        listItemUniqueId,
                        objType}, callback, asyncState);
        }
        
        public K2SPListItem EndGetListItemFromListNameListItemUniqueId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPListItem)(results[0]));
        }
        
        public void GetListItemFromListNameListItemUniqueIdAsync(string listName, System.Guid listItemUniqueId, ChildObjectTypes objType) {
            this.GetListItemFromListNameListItemUniqueIdAsync(listName, listItemUniqueId, objType, null);
        }
        
        public void GetListItemFromListNameListItemUniqueIdAsync(string listName, System.Guid listItemUniqueId, ChildObjectTypes objType, object userState) {
            if ((this.GetListItemFromListNameListItemUniqueIdOperationCompleted == null)) {
                this.GetListItemFromListNameListItemUniqueIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListItemFromListNameListItemUniqueIdOperationCompleted);
            }
            this.InvokeAsync("GetListItemFromListNameListItemUniqueId", new object[] {
                        listName,
                        listItemUniqueId,
                        objType}, this.GetListItemFromListNameListItemUniqueIdOperationCompleted, userState);
        }
        
        private void OnGetListItemFromListNameListItemUniqueIdOperationCompleted(object arg) {
            if ((this.GetListItemFromListNameListItemUniqueIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListItemFromListNameListItemUniqueIdCompleted(this, new GetListItemFromListNameListItemUniqueIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListItemsFromName", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPListItem[] GetListItemsFromName(string listName) {
            object[] results = this.Invoke("GetListItemsFromName", new object[] {
                        listName});
            return ((K2SPListItem[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListItemsFromName(string listName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListItemsFromName", new object[] {
                        listName}, callback, asyncState);
        }
        
        public K2SPListItem[] EndGetListItemsFromName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPListItem[])(results[0]));
        }
        
        public void GetListItemsFromNameAsync(string listName) {
            this.GetListItemsFromNameAsync(listName, null);
        }
        
        public void GetListItemsFromNameAsync(string listName, object userState) {
            if ((this.GetListItemsFromNameOperationCompleted == null)) {
                this.GetListItemsFromNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListItemsFromNameOperationCompleted);
            }
            this.InvokeAsync("GetListItemsFromName", new object[] {
                        listName}, this.GetListItemsFromNameOperationCompleted, userState);
        }
        
        private void OnGetListItemsFromNameOperationCompleted(object arg) {
            if ((this.GetListItemsFromNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListItemsFromNameCompleted(this, new GetListItemsFromNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListItemsFromID", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPListItem[] GetListItemsFromID(System.Guid listId) {
            object[] results = this.Invoke("GetListItemsFromID", new object[] {
                        listId});
            return ((K2SPListItem[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListItemsFromID(System.Guid listId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListItemsFromID", new object[] {
                        listId}, callback, asyncState);
        }
        
        public K2SPListItem[] EndGetListItemsFromID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPListItem[])(results[0]));
        }
        
        public void GetListItemsFromIDAsync(System.Guid listId) {
            this.GetListItemsFromIDAsync(listId, null);
        }
        
        public void GetListItemsFromIDAsync(System.Guid listId, object userState) {
            if ((this.GetListItemsFromIDOperationCompleted == null)) {
                this.GetListItemsFromIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListItemsFromIDOperationCompleted);
            }
            this.InvokeAsync("GetListItemsFromID", new object[] {
                        listId}, this.GetListItemsFromIDOperationCompleted, userState);
        }
        
        private void OnGetListItemsFromIDOperationCompleted(object arg) {
            if ((this.GetListItemsFromIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListItemsFromIDCompleted(this, new GetListItemsFromIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListItemFromListIdItemId", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPListItem GetListItemFromListIdItemId(System.Guid listId, System.Guid listItemId) {
            object[] results = this.Invoke("GetListItemFromListIdItemId", new object[] {
                        listId,
                        listItemId});
            return ((K2SPListItem)(results[0]));
        }
        
        public System.IAsyncResult BeginGetListItemFromListIdItemId(System.Guid listId, System.Guid listItemId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListItemFromListIdItemId", new object[] {
                        listId,
                        listItemId}, callback, asyncState);
        }
        
        public K2SPListItem EndGetListItemFromListIdItemId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPListItem)(results[0]));
        }
        
        public void GetListItemFromListIdItemIdAsync(System.Guid listId, System.Guid listItemId) {
            this.GetListItemFromListIdItemIdAsync(listId, listItemId, null);
        }
        
        public void GetListItemFromListIdItemIdAsync(System.Guid listId, System.Guid listItemId, object userState) {
            if ((this.GetListItemFromListIdItemIdOperationCompleted == null)) {
                this.GetListItemFromListIdItemIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListItemFromListIdItemIdOperationCompleted);
            }
            this.InvokeAsync("GetListItemFromListIdItemId", new object[] {
                        listId,
                        listItemId}, this.GetListItemFromListIdItemIdOperationCompleted, userState);
        }
        
        private void OnGetListItemFromListIdItemIdOperationCompleted(object arg) {
            if ((this.GetListItemFromListIdItemIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListItemFromListIdItemIdCompleted(this, new GetListItemFromListIdItemIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListItemFromListNameItemId", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPListItem GetListItemFromListNameItemId(string listName, System.Guid listItemId) {
            object[] results = this.Invoke("GetListItemFromListNameItemId", new object[] {
                        listName,
                        listItemId});
            return ((K2SPListItem)(results[0]));
        }
        
        public System.IAsyncResult BeginGetListItemFromListNameItemId(string listName, System.Guid listItemId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListItemFromListNameItemId", new object[] {
                        listName,
                        listItemId}, callback, asyncState);
        }
        
        public K2SPListItem EndGetListItemFromListNameItemId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPListItem)(results[0]));
        }
        
        public void GetListItemFromListNameItemIdAsync(string listName, System.Guid listItemId) {
            this.GetListItemFromListNameItemIdAsync(listName, listItemId, null);
        }
        
        public void GetListItemFromListNameItemIdAsync(string listName, System.Guid listItemId, object userState) {
            if ((this.GetListItemFromListNameItemIdOperationCompleted == null)) {
                this.GetListItemFromListNameItemIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListItemFromListNameItemIdOperationCompleted);
            }
            this.InvokeAsync("GetListItemFromListNameItemId", new object[] {
                        listName,
                        listItemId}, this.GetListItemFromListNameItemIdOperationCompleted, userState);
        }
        
        private void OnGetListItemFromListNameItemIdOperationCompleted(object arg) {
            if ((this.GetListItemFromListNameItemIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListItemFromListNameItemIdCompleted(this, new GetListItemFromListNameItemIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListItemDetailsFromID", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPField[] GetListItemDetailsFromID(System.Guid listId, int itemId, bool includeReadOnly) {
            object[] results = this.Invoke("GetListItemDetailsFromID", new object[] {
                        listId,
                        itemId,
                        includeReadOnly});
            return ((K2SPField[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListItemDetailsFromID(System.Guid listId, int itemId, bool includeReadOnly, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListItemDetailsFromID", new object[] {
                        listId,
                        itemId,
                        includeReadOnly}, callback, asyncState);
        }
        
        public K2SPField[] EndGetListItemDetailsFromID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPField[])(results[0]));
        }
        
        public void GetListItemDetailsFromIDAsync(System.Guid listId, int itemId, bool includeReadOnly) {
            this.GetListItemDetailsFromIDAsync(listId, itemId, includeReadOnly, null);
        }
        
        public void GetListItemDetailsFromIDAsync(System.Guid listId, int itemId, bool includeReadOnly, object userState) {
            if ((this.GetListItemDetailsFromIDOperationCompleted == null)) {
                this.GetListItemDetailsFromIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListItemDetailsFromIDOperationCompleted);
            }
            this.InvokeAsync("GetListItemDetailsFromID", new object[] {
                        listId,
                        itemId,
                        includeReadOnly}, this.GetListItemDetailsFromIDOperationCompleted, userState);
        }
        
        private void OnGetListItemDetailsFromIDOperationCompleted(object arg) {
            if ((this.GetListItemDetailsFromIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListItemDetailsFromIDCompleted(this, new GetListItemDetailsFromIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListItemDetailsFromListNameItemId", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPField[] GetListItemDetailsFromListNameItemId(string listName, int itemId, bool includeReadOnly) {
            object[] results = this.Invoke("GetListItemDetailsFromListNameItemId", new object[] {
                        listName,
                        itemId,
                        includeReadOnly});
            return ((K2SPField[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListItemDetailsFromListNameItemId(string listName, int itemId, bool includeReadOnly, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListItemDetailsFromListNameItemId", new object[] {
                        listName,
                        itemId,
                        includeReadOnly}, callback, asyncState);
        }
        
        public K2SPField[] EndGetListItemDetailsFromListNameItemId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPField[])(results[0]));
        }
        
        public void GetListItemDetailsFromListNameItemIdAsync(string listName, int itemId, bool includeReadOnly) {
            this.GetListItemDetailsFromListNameItemIdAsync(listName, itemId, includeReadOnly, null);
        }
        
        public void GetListItemDetailsFromListNameItemIdAsync(string listName, int itemId, bool includeReadOnly, object userState) {
            if ((this.GetListItemDetailsFromListNameItemIdOperationCompleted == null)) {
                this.GetListItemDetailsFromListNameItemIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListItemDetailsFromListNameItemIdOperationCompleted);
            }
            this.InvokeAsync("GetListItemDetailsFromListNameItemId", new object[] {
                        listName,
                        itemId,
                        includeReadOnly}, this.GetListItemDetailsFromListNameItemIdOperationCompleted, userState);
        }
        
        private void OnGetListItemDetailsFromListNameItemIdOperationCompleted(object arg) {
            if ((this.GetListItemDetailsFromListNameItemIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListItemDetailsFromListNameItemIdCompleted(this, new GetListItemDetailsFromListNameItemIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetItemDetailsFromListNameItemId", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPField[] GetItemDetailsFromListNameItemId(string listName, object itemId, bool includeReadOnly) {
            object[] results = this.Invoke("GetItemDetailsFromListNameItemId", new object[] {
                        listName,
                        itemId,
                        includeReadOnly});
            return ((K2SPField[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetItemDetailsFromListNameItemId(string listName, object itemId, bool includeReadOnly, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetItemDetailsFromListNameItemId", new object[] {
                        listName,
                        itemId,
                        includeReadOnly}, callback, asyncState);
        }
        
        public K2SPField[] EndGetItemDetailsFromListNameItemId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPField[])(results[0]));
        }
        
        public void GetItemDetailsFromListNameItemIdAsync(string listName, object itemId, bool includeReadOnly) {
            this.GetItemDetailsFromListNameItemIdAsync(listName, itemId, includeReadOnly, null);
        }
        
        public void GetItemDetailsFromListNameItemIdAsync(string listName, object itemId, bool includeReadOnly, object userState) {
            if ((this.GetItemDetailsFromListNameItemIdOperationCompleted == null)) {
                this.GetItemDetailsFromListNameItemIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetItemDetailsFromListNameItemIdOperationCompleted);
            }
            this.InvokeAsync("GetItemDetailsFromListNameItemId", new object[] {
                        listName,
                        itemId,
                        includeReadOnly}, this.GetItemDetailsFromListNameItemIdOperationCompleted, userState);
        }
        
        private void OnGetItemDetailsFromListNameItemIdOperationCompleted(object arg) {
            if ((this.GetItemDetailsFromListNameItemIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetItemDetailsFromListNameItemIdCompleted(this, new GetItemDetailsFromListNameItemIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListItems", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPListItem[] GetListItems(System.Guid listID) {
            object[] results = this.Invoke("GetListItems", new object[] {
                        listID});
            return ((K2SPListItem[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListItems(System.Guid listID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListItems", new object[] {
                        listID}, callback, asyncState);
        }
        
        public K2SPListItem[] EndGetListItems(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPListItem[])(results[0]));
        }
        
        public void GetListItemsAsync(System.Guid listID) {
            this.GetListItemsAsync(listID, null);
        }
        
        public void GetListItemsAsync(System.Guid listID, object userState) {
            if ((this.GetListItemsOperationCompleted == null)) {
                this.GetListItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListItemsOperationCompleted);
            }
            this.InvokeAsync("GetListItems", new object[] {
                        listID}, this.GetListItemsOperationCompleted, userState);
        }
        
        private void OnGetListItemsOperationCompleted(object arg) {
            if ((this.GetListItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListItemsCompleted(this, new GetListItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListItemsByQuery", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPListItem[] GetListItemsByQuery(System.Guid listName, string query) {
            object[] results = this.Invoke("GetListItemsByQuery", new object[] {
                        listName,
                        query});
            return ((K2SPListItem[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListItemsByQuery(System.Guid listName, string query, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListItemsByQuery", new object[] {
                        listName,
                        query}, callback, asyncState);
        }
        
        public K2SPListItem[] EndGetListItemsByQuery(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPListItem[])(results[0]));
        }
        
        public void GetListItemsByQueryAsync(System.Guid listName, string query) {
            this.GetListItemsByQueryAsync(listName, query, null);
        }
        
        public void GetListItemsByQueryAsync(System.Guid listName, string query, object userState) {
            if ((this.GetListItemsByQueryOperationCompleted == null)) {
                this.GetListItemsByQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListItemsByQueryOperationCompleted);
            }
            this.InvokeAsync("GetListItemsByQuery", new object[] {
                        listName,
                        query}, this.GetListItemsByQueryOperationCompleted, userState);
        }
        
        private void OnGetListItemsByQueryOperationCompleted(object arg) {
            if ((this.GetListItemsByQueryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListItemsByQueryCompleted(this, new GetListItemsByQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListItemsFromListNameByQuery", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPListItem[] GetListItemsFromListNameByQuery(string listName, string query) {
            object[] results = this.Invoke("GetListItemsFromListNameByQuery", new object[] {
                        listName,
                        query});
            return ((K2SPListItem[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListItemsFromListNameByQuery(string listName, string query, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListItemsFromListNameByQuery", new object[] {
                        listName,
                        query}, callback, asyncState);
        }
        
        public K2SPListItem[] EndGetListItemsFromListNameByQuery(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPListItem[])(results[0]));
        }
        
        public void GetListItemsFromListNameByQueryAsync(string listName, string query) {
            this.GetListItemsFromListNameByQueryAsync(listName, query, null);
        }
        
        public void GetListItemsFromListNameByQueryAsync(string listName, string query, object userState) {
            if ((this.GetListItemsFromListNameByQueryOperationCompleted == null)) {
                this.GetListItemsFromListNameByQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListItemsFromListNameByQueryOperationCompleted);
            }
            this.InvokeAsync("GetListItemsFromListNameByQuery", new object[] {
                        listName,
                        query}, this.GetListItemsFromListNameByQueryOperationCompleted, userState);
        }
        
        private void OnGetListItemsFromListNameByQueryOperationCompleted(object arg) {
            if ((this.GetListItemsFromListNameByQueryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListItemsFromListNameByQueryCompleted(this, new GetListItemsFromListNameByQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AddAttachment", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddAttachment(System.Guid listId, int listItemId, string fileName, string base64Binary) {
            this.Invoke("AddAttachment", new object[] {
                        listId,
                        listItemId,
                        fileName,
                        base64Binary});
        }
        
        public System.IAsyncResult BeginAddAttachment(System.Guid listId, int listItemId, string fileName, string base64Binary, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddAttachment", new object[] {
                        listId,
                        listItemId,
                        fileName,
                        base64Binary}, callback, asyncState);
        }
        
        public void EndAddAttachment(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void AddAttachmentAsync(System.Guid listId, int listItemId, string fileName, string base64Binary) {
            this.AddAttachmentAsync(listId, listItemId, fileName, base64Binary, null);
        }
        
        public void AddAttachmentAsync(System.Guid listId, int listItemId, string fileName, string base64Binary, object userState) {
            if ((this.AddAttachmentOperationCompleted == null)) {
                this.AddAttachmentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddAttachmentOperationCompleted);
            }
            this.InvokeAsync("AddAttachment", new object[] {
                        listId,
                        listItemId,
                        fileName,
                        base64Binary}, this.AddAttachmentOperationCompleted, userState);
        }

        private void OnAddAttachmentOperationCompleted(object arg)
        {
            if ((this.AddAttachmentCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddAttachmentCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AddAttachmentFromListName", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddAttachmentFromListName(string listName, int listItemId, string fileName, string base64Binary) {
            this.Invoke("AddAttachmentFromListName", new object[] {
                        listName,
                        listItemId,
                        fileName,
                        base64Binary});
        }
        
        public System.IAsyncResult BeginAddAttachmentFromListName(string listName, int listItemId, string fileName, string base64Binary, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddAttachmentFromListName", new object[] {
                        listName,
                        listItemId,
                        fileName,
                        base64Binary}, callback, asyncState);
        }
        
        public void EndAddAttachmentFromListName(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void AddAttachmentFromListNameAsync(string listName, int listItemId, string fileName, string base64Binary) {
            this.AddAttachmentFromListNameAsync(listName, listItemId, fileName, base64Binary, null);
        }
        
        public void AddAttachmentFromListNameAsync(string listName, int listItemId, string fileName, string base64Binary, object userState) {
            if ((this.AddAttachmentFromListNameOperationCompleted == null)) {
                this.AddAttachmentFromListNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddAttachmentFromListNameOperationCompleted);
            }
            this.InvokeAsync("AddAttachmentFromListName", new object[] {
                        listName,
                        listItemId,
                        fileName,
                        base64Binary}, this.AddAttachmentFromListNameOperationCompleted, userState);
        }

        private void OnAddAttachmentFromListNameOperationCompleted(object arg)
        {
            if ((this.AddAttachmentFromListNameCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddAttachmentFromListNameCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }

        protected override System.Net.WebRequest GetWebRequest(Uri uri)
        {
            System.Net.WebRequest request = null;
            request = base.GetWebRequest(uri);
            request.Headers.Add("X-FORMS_BASED_AUTH_ACCEPTED", "f");
            return request;
        }
    }
}
