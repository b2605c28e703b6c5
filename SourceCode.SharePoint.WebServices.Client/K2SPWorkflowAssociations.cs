namespace SourceCode.SharePoint.WebServices {
    using System.Diagnostics;
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="K2SPWorkflowAssociationsSoap", Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPWorkflowAssociations : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private K2SPSoapHeader k2SPSoapHeaderValueField;
        
        private System.Threading.SendOrPostCallback AssociateK2WorkflowWithListOperationCompleted;
        
        private System.Threading.SendOrPostCallback AssociateK2WorkflowWithContentTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback AssociateWorkflowWithListOperationCompleted;
        
        private System.Threading.SendOrPostCallback AssociateWorkflowWithList2OperationCompleted;
        
        private System.Threading.SendOrPostCallback AssociateWorkflowWithContentTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback AssociateWorkflowWithContentType2OperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateWorkflowFeatureWithTaskFormOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateK2WorkflowListOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddOrUpdateK2WorkflowListItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddOrUpdateAspxFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddOrUpdateAspxPageFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckASPXFileOnServerOperationCompleted;
        
        /// <remarks/>
        public K2SPWorkflowAssociations() {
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
        public event AssociateK2WorkflowWithListCompletedEventHandler AssociateK2WorkflowWithListCompleted;
        
        /// <remarks/>
        public event AssociateK2WorkflowWithContentTypeCompletedEventHandler AssociateK2WorkflowWithContentTypeCompleted;
        
        /// <remarks/>
        public event AssociateWorkflowWithListCompletedEventHandler AssociateWorkflowWithListCompleted;
        
        /// <remarks/>
        public event AssociateWorkflowWithList2CompletedEventHandler AssociateWorkflowWithList2Completed;
        
        /// <remarks/>
        public event AssociateWorkflowWithContentTypeCompletedEventHandler AssociateWorkflowWithContentTypeCompleted;
        
        /// <remarks/>
        public event AssociateWorkflowWithContentType2CompletedEventHandler AssociateWorkflowWithContentType2Completed;
        
        /// <remarks/>
        public event UpdateWorkflowFeatureWithTaskFormCompletedEventHandler UpdateWorkflowFeatureWithTaskFormCompleted;
        
        /// <remarks/>
        public event CreateK2WorkflowListCompletedEventHandler CreateK2WorkflowListCompleted;
        
        /// <remarks/>
        public event AddOrUpdateK2WorkflowListItemCompletedEventHandler AddOrUpdateK2WorkflowListItemCompleted;
        
        /// <remarks/>
        public event AddOrUpdateAspxFileCompletedEventHandler AddOrUpdateAspxFileCompleted;
        
        /// <remarks/>
        public event AddOrUpdateAspxPageFileCompletedEventHandler AddOrUpdateAspxPageFileCompleted;
        
        /// <remarks/>
        public event CheckASPXFileOnServerCompletedEventHandler CheckASPXFileOnServerCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AssociateK2WorkflowWithList", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid AssociateK2WorkflowWithList(string WorkflowFullName, string AssociationName, System.Guid FeatureID, string ListID, string TaskListName, string HistoryListName, bool AllowStartManually, bool AllowStartOnChange, bool AllowStartOnMajorCheckIn, bool AllowStartOnCreate, bool RequireManagePermissions, string FormType) {
            object[] results = this.Invoke("AssociateK2WorkflowWithList", new object[] {
                        WorkflowFullName,
                        AssociationName,
                        FeatureID,
                        ListID,
                        TaskListName,
                        HistoryListName,
                        AllowStartManually,
                        AllowStartOnChange,
                        AllowStartOnMajorCheckIn,
                        AllowStartOnCreate,
                        RequireManagePermissions,
                        FormType});
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAssociateK2WorkflowWithList(string WorkflowFullName, string AssociationName, System.Guid FeatureID, string ListID, string TaskListName, string HistoryListName, bool AllowStartManually, bool AllowStartOnChange, bool AllowStartOnMajorCheckIn, bool AllowStartOnCreate, bool RequireManagePermissions, string FormType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AssociateK2WorkflowWithList", new object[] {
                        WorkflowFullName,
                        AssociationName,
                        FeatureID,
                        ListID,
                        TaskListName,
                        HistoryListName,
                        AllowStartManually,
                        AllowStartOnChange,
                        AllowStartOnMajorCheckIn,
                        AllowStartOnCreate,
                        RequireManagePermissions,
                        FormType}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Guid EndAssociateK2WorkflowWithList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public void AssociateK2WorkflowWithListAsync(string WorkflowFullName, string AssociationName, System.Guid FeatureID, string ListID, string TaskListName, string HistoryListName, bool AllowStartManually, bool AllowStartOnChange, bool AllowStartOnMajorCheckIn, bool AllowStartOnCreate, bool RequireManagePermissions, string FormType) {
            this.AssociateK2WorkflowWithListAsync(WorkflowFullName, AssociationName, FeatureID, ListID, TaskListName, HistoryListName, AllowStartManually, AllowStartOnChange, AllowStartOnMajorCheckIn, AllowStartOnCreate, RequireManagePermissions, FormType, null);
        }
        
        /// <remarks/>
        public void AssociateK2WorkflowWithListAsync(string WorkflowFullName, string AssociationName, System.Guid FeatureID, string ListID, string TaskListName, string HistoryListName, bool AllowStartManually, bool AllowStartOnChange, bool AllowStartOnMajorCheckIn, bool AllowStartOnCreate, bool RequireManagePermissions, string FormType, object userState) {
            if ((this.AssociateK2WorkflowWithListOperationCompleted == null)) {
                this.AssociateK2WorkflowWithListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAssociateK2WorkflowWithListOperationCompleted);
            }
            this.InvokeAsync("AssociateK2WorkflowWithList", new object[] {
                        WorkflowFullName,
                        AssociationName,
                        FeatureID,
                        ListID,
                        TaskListName,
                        HistoryListName,
                        AllowStartManually,
                        AllowStartOnChange,
                        AllowStartOnMajorCheckIn,
                        AllowStartOnCreate,
                        RequireManagePermissions,
                        FormType}, this.AssociateK2WorkflowWithListOperationCompleted, userState);
        }
        
        private void OnAssociateK2WorkflowWithListOperationCompleted(object arg) {
            if ((this.AssociateK2WorkflowWithListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AssociateK2WorkflowWithListCompleted(this, new AssociateK2WorkflowWithListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AssociateK2WorkflowWithContentType", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid AssociateK2WorkflowWithContentType(string WorkflowFullName, string ContentTypeName, System.Guid FeatureID, string ContentTypeID, string TaskListName, string HistoryListName, bool AllowStartManually, bool AllowStartOnChange, bool AllowStartOnMajorCheckIn, bool AllowStartOnCreate, bool RequireManagePermissions, bool updateSiteAndListContentTypes, string FormType) {
            object[] results = this.Invoke("AssociateK2WorkflowWithContentType", new object[] {
                        WorkflowFullName,
                        ContentTypeName,
                        FeatureID,
                        ContentTypeID,
                        TaskListName,
                        HistoryListName,
                        AllowStartManually,
                        AllowStartOnChange,
                        AllowStartOnMajorCheckIn,
                        AllowStartOnCreate,
                        RequireManagePermissions,
                        updateSiteAndListContentTypes,
                        FormType});
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAssociateK2WorkflowWithContentType(string WorkflowFullName, string ContentTypeName, System.Guid FeatureID, string ContentTypeID, string TaskListName, string HistoryListName, bool AllowStartManually, bool AllowStartOnChange, bool AllowStartOnMajorCheckIn, bool AllowStartOnCreate, bool RequireManagePermissions, bool updateSiteAndListContentTypes, string FormType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AssociateK2WorkflowWithContentType", new object[] {
                        WorkflowFullName,
                        ContentTypeName,
                        FeatureID,
                        ContentTypeID,
                        TaskListName,
                        HistoryListName,
                        AllowStartManually,
                        AllowStartOnChange,
                        AllowStartOnMajorCheckIn,
                        AllowStartOnCreate,
                        RequireManagePermissions,
                        updateSiteAndListContentTypes,
                        FormType}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Guid EndAssociateK2WorkflowWithContentType(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public void AssociateK2WorkflowWithContentTypeAsync(string WorkflowFullName, string ContentTypeName, System.Guid FeatureID, string ContentTypeID, string TaskListName, string HistoryListName, bool AllowStartManually, bool AllowStartOnChange, bool AllowStartOnMajorCheckIn, bool AllowStartOnCreate, bool RequireManagePermissions, bool updateSiteAndListContentTypes, string FormType) {
            this.AssociateK2WorkflowWithContentTypeAsync(WorkflowFullName, ContentTypeName, FeatureID, ContentTypeID, TaskListName, HistoryListName, AllowStartManually, AllowStartOnChange, AllowStartOnMajorCheckIn, AllowStartOnCreate, RequireManagePermissions, updateSiteAndListContentTypes, FormType, null);
        }
        
        /// <remarks/>
        public void AssociateK2WorkflowWithContentTypeAsync(string WorkflowFullName, string ContentTypeName, System.Guid FeatureID, string ContentTypeID, string TaskListName, string HistoryListName, bool AllowStartManually, bool AllowStartOnChange, bool AllowStartOnMajorCheckIn, bool AllowStartOnCreate, bool RequireManagePermissions, bool updateSiteAndListContentTypes, string FormType, object userState) {
            if ((this.AssociateK2WorkflowWithContentTypeOperationCompleted == null)) {
                this.AssociateK2WorkflowWithContentTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAssociateK2WorkflowWithContentTypeOperationCompleted);
            }
            this.InvokeAsync("AssociateK2WorkflowWithContentType", new object[] {
                        WorkflowFullName,
                        ContentTypeName,
                        FeatureID,
                        ContentTypeID,
                        TaskListName,
                        HistoryListName,
                        AllowStartManually,
                        AllowStartOnChange,
                        AllowStartOnMajorCheckIn,
                        AllowStartOnCreate,
                        RequireManagePermissions,
                        updateSiteAndListContentTypes,
                        FormType}, this.AssociateK2WorkflowWithContentTypeOperationCompleted, userState);
        }
        
        private void OnAssociateK2WorkflowWithContentTypeOperationCompleted(object arg) {
            if ((this.AssociateK2WorkflowWithContentTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AssociateK2WorkflowWithContentTypeCompleted(this, new AssociateK2WorkflowWithContentTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AssociateWorkflowWithList", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid AssociateWorkflowWithList(System.Guid FeatureID, string ListID, string TaskListName, string HistoryListName, string AssociationName, K2SPWorkflowStartOptions StartOptions) {
            object[] results = this.Invoke("AssociateWorkflowWithList", new object[] {
                        FeatureID,
                        ListID,
                        TaskListName,
                        HistoryListName,
                        AssociationName,
                        StartOptions});
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAssociateWorkflowWithList(System.Guid FeatureID, string ListID, string TaskListName, string HistoryListName, string AssociationName, K2SPWorkflowStartOptions StartOptions, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AssociateWorkflowWithList", new object[] {
                        FeatureID,
                        ListID,
                        TaskListName,
                        HistoryListName,
                        AssociationName,
                        StartOptions}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Guid EndAssociateWorkflowWithList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public void AssociateWorkflowWithListAsync(System.Guid FeatureID, string ListID, string TaskListName, string HistoryListName, string AssociationName, K2SPWorkflowStartOptions StartOptions) {
            this.AssociateWorkflowWithListAsync(FeatureID, ListID, TaskListName, HistoryListName, AssociationName, StartOptions, null);
        }
        
        /// <remarks/>
        public void AssociateWorkflowWithListAsync(System.Guid FeatureID, string ListID, string TaskListName, string HistoryListName, string AssociationName, K2SPWorkflowStartOptions StartOptions, object userState) {
            if ((this.AssociateWorkflowWithListOperationCompleted == null)) {
                this.AssociateWorkflowWithListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAssociateWorkflowWithListOperationCompleted);
            }
            this.InvokeAsync("AssociateWorkflowWithList", new object[] {
                        FeatureID,
                        ListID,
                        TaskListName,
                        HistoryListName,
                        AssociationName,
                        StartOptions}, this.AssociateWorkflowWithListOperationCompleted, userState);
        }
        
        private void OnAssociateWorkflowWithListOperationCompleted(object arg) {
            if ((this.AssociateWorkflowWithListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AssociateWorkflowWithListCompleted(this, new AssociateWorkflowWithListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AssociateWorkflowWithList2", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid AssociateWorkflowWithList2(System.Guid FeatureID, string ListID, string TaskListName, string HistoryListName, string AssociationName, bool AllowStartManually, bool AllowStartOnChange, bool AllowStartOnMajorCheckIn, bool AllowStartOnCreate, bool RequireManagePermissions) {
            object[] results = this.Invoke("AssociateWorkflowWithList2", new object[] {
                        FeatureID,
                        ListID,
                        TaskListName,
                        HistoryListName,
                        AssociationName,
                        AllowStartManually,
                        AllowStartOnChange,
                        AllowStartOnMajorCheckIn,
                        AllowStartOnCreate,
                        RequireManagePermissions});
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAssociateWorkflowWithList2(System.Guid FeatureID, string ListID, string TaskListName, string HistoryListName, string AssociationName, bool AllowStartManually, bool AllowStartOnChange, bool AllowStartOnMajorCheckIn, bool AllowStartOnCreate, bool RequireManagePermissions, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AssociateWorkflowWithList2", new object[] {
                        FeatureID,
                        ListID,
                        TaskListName,
                        HistoryListName,
                        AssociationName,
                        AllowStartManually,
                        AllowStartOnChange,
                        AllowStartOnMajorCheckIn,
                        AllowStartOnCreate,
                        RequireManagePermissions}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Guid EndAssociateWorkflowWithList2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public void AssociateWorkflowWithList2Async(System.Guid FeatureID, string ListID, string TaskListName, string HistoryListName, string AssociationName, bool AllowStartManually, bool AllowStartOnChange, bool AllowStartOnMajorCheckIn, bool AllowStartOnCreate, bool RequireManagePermissions) {
            this.AssociateWorkflowWithList2Async(FeatureID, ListID, TaskListName, HistoryListName, AssociationName, AllowStartManually, AllowStartOnChange, AllowStartOnMajorCheckIn, AllowStartOnCreate, RequireManagePermissions, null);
        }
        
        /// <remarks/>
        public void AssociateWorkflowWithList2Async(System.Guid FeatureID, string ListID, string TaskListName, string HistoryListName, string AssociationName, bool AllowStartManually, bool AllowStartOnChange, bool AllowStartOnMajorCheckIn, bool AllowStartOnCreate, bool RequireManagePermissions, object userState) {
            if ((this.AssociateWorkflowWithList2OperationCompleted == null)) {
                this.AssociateWorkflowWithList2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnAssociateWorkflowWithList2OperationCompleted);
            }
            this.InvokeAsync("AssociateWorkflowWithList2", new object[] {
                        FeatureID,
                        ListID,
                        TaskListName,
                        HistoryListName,
                        AssociationName,
                        AllowStartManually,
                        AllowStartOnChange,
                        AllowStartOnMajorCheckIn,
                        AllowStartOnCreate,
                        RequireManagePermissions}, this.AssociateWorkflowWithList2OperationCompleted, userState);
        }
        
        private void OnAssociateWorkflowWithList2OperationCompleted(object arg) {
            if ((this.AssociateWorkflowWithList2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AssociateWorkflowWithList2Completed(this, new AssociateWorkflowWithList2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AssociateWorkflowWithContentType", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid AssociateWorkflowWithContentType(System.Guid FeatureID, string ContentTypeName, string TaskListName, string HistoryListName, string AssociationName, K2SPWorkflowStartOptions StartOptions, bool updateSiteAndListContentTypes) {
            object[] results = this.Invoke("AssociateWorkflowWithContentType", new object[] {
                        FeatureID,
                        ContentTypeName,
                        TaskListName,
                        HistoryListName,
                        AssociationName,
                        StartOptions,
                        updateSiteAndListContentTypes});
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAssociateWorkflowWithContentType(System.Guid FeatureID, string ContentTypeName, string TaskListName, string HistoryListName, string AssociationName, K2SPWorkflowStartOptions StartOptions, bool updateSiteAndListContentTypes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AssociateWorkflowWithContentType", new object[] {
                        FeatureID,
                        ContentTypeName,
                        TaskListName,
                        HistoryListName,
                        AssociationName,
                        StartOptions,
                        updateSiteAndListContentTypes}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Guid EndAssociateWorkflowWithContentType(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public void AssociateWorkflowWithContentTypeAsync(System.Guid FeatureID, string ContentTypeName, string TaskListName, string HistoryListName, string AssociationName, K2SPWorkflowStartOptions StartOptions, bool updateSiteAndListContentTypes) {
            this.AssociateWorkflowWithContentTypeAsync(FeatureID, ContentTypeName, TaskListName, HistoryListName, AssociationName, StartOptions, updateSiteAndListContentTypes, null);
        }
        
        /// <remarks/>
        public void AssociateWorkflowWithContentTypeAsync(System.Guid FeatureID, string ContentTypeName, string TaskListName, string HistoryListName, string AssociationName, K2SPWorkflowStartOptions StartOptions, bool updateSiteAndListContentTypes, object userState) {
            if ((this.AssociateWorkflowWithContentTypeOperationCompleted == null)) {
                this.AssociateWorkflowWithContentTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAssociateWorkflowWithContentTypeOperationCompleted);
            }
            this.InvokeAsync("AssociateWorkflowWithContentType", new object[] {
                        FeatureID,
                        ContentTypeName,
                        TaskListName,
                        HistoryListName,
                        AssociationName,
                        StartOptions,
                        updateSiteAndListContentTypes}, this.AssociateWorkflowWithContentTypeOperationCompleted, userState);
        }
        
        private void OnAssociateWorkflowWithContentTypeOperationCompleted(object arg) {
            if ((this.AssociateWorkflowWithContentTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AssociateWorkflowWithContentTypeCompleted(this, new AssociateWorkflowWithContentTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AssociateWorkflowWithContentType2", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid AssociateWorkflowWithContentType2(System.Guid FeatureID, string ContentTypeName, string TaskListName, string HistoryListName, string AssociationName, bool AllowStartManually, bool AllowStartOnChange, bool AllowStartOnMajorCheckIn, bool AllowStartOnCreate, bool RequireManagePermissions, bool updateSiteAndListContentTypes) {
            object[] results = this.Invoke("AssociateWorkflowWithContentType2", new object[] {
                        FeatureID,
                        ContentTypeName,
                        TaskListName,
                        HistoryListName,
                        AssociationName,
                        AllowStartManually,
                        AllowStartOnChange,
                        AllowStartOnMajorCheckIn,
                        AllowStartOnCreate,
                        RequireManagePermissions,
                        updateSiteAndListContentTypes});
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAssociateWorkflowWithContentType2(System.Guid FeatureID, string ContentTypeName, string TaskListName, string HistoryListName, string AssociationName, bool AllowStartManually, bool AllowStartOnChange, bool AllowStartOnMajorCheckIn, bool AllowStartOnCreate, bool RequireManagePermissions, bool updateSiteAndListContentTypes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AssociateWorkflowWithContentType2", new object[] {
                        FeatureID,
                        ContentTypeName,
                        TaskListName,
                        HistoryListName,
                        AssociationName,
                        AllowStartManually,
                        AllowStartOnChange,
                        AllowStartOnMajorCheckIn,
                        AllowStartOnCreate,
                        RequireManagePermissions,
                        updateSiteAndListContentTypes}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Guid EndAssociateWorkflowWithContentType2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public void AssociateWorkflowWithContentType2Async(System.Guid FeatureID, string ContentTypeName, string TaskListName, string HistoryListName, string AssociationName, bool AllowStartManually, bool AllowStartOnChange, bool AllowStartOnMajorCheckIn, bool AllowStartOnCreate, bool RequireManagePermissions, bool updateSiteAndListContentTypes) {
            this.AssociateWorkflowWithContentType2Async(FeatureID, ContentTypeName, TaskListName, HistoryListName, AssociationName, AllowStartManually, AllowStartOnChange, AllowStartOnMajorCheckIn, AllowStartOnCreate, RequireManagePermissions, updateSiteAndListContentTypes, null);
        }
        
        /// <remarks/>
        public void AssociateWorkflowWithContentType2Async(System.Guid FeatureID, string ContentTypeName, string TaskListName, string HistoryListName, string AssociationName, bool AllowStartManually, bool AllowStartOnChange, bool AllowStartOnMajorCheckIn, bool AllowStartOnCreate, bool RequireManagePermissions, bool updateSiteAndListContentTypes, object userState) {
            if ((this.AssociateWorkflowWithContentType2OperationCompleted == null)) {
                this.AssociateWorkflowWithContentType2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnAssociateWorkflowWithContentType2OperationCompleted);
            }
            this.InvokeAsync("AssociateWorkflowWithContentType2", new object[] {
                        FeatureID,
                        ContentTypeName,
                        TaskListName,
                        HistoryListName,
                        AssociationName,
                        AllowStartManually,
                        AllowStartOnChange,
                        AllowStartOnMajorCheckIn,
                        AllowStartOnCreate,
                        RequireManagePermissions,
                        updateSiteAndListContentTypes}, this.AssociateWorkflowWithContentType2OperationCompleted, userState);
        }
        
        private void OnAssociateWorkflowWithContentType2OperationCompleted(object arg) {
            if ((this.AssociateWorkflowWithContentType2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AssociateWorkflowWithContentType2Completed(this, new AssociateWorkflowWithContentType2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/UpdateWorkflowFeatureWithTaskForm", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateWorkflowFeatureWithTaskForm(System.Guid FeatureID, int TaskType, string TaskFormURN) {
            this.Invoke("UpdateWorkflowFeatureWithTaskForm", new object[] {
                        FeatureID,
                        TaskType,
                        TaskFormURN});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateWorkflowFeatureWithTaskForm(System.Guid FeatureID, int TaskType, string TaskFormURN, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateWorkflowFeatureWithTaskForm", new object[] {
                        FeatureID,
                        TaskType,
                        TaskFormURN}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateWorkflowFeatureWithTaskForm(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateWorkflowFeatureWithTaskFormAsync(System.Guid FeatureID, int TaskType, string TaskFormURN) {
            this.UpdateWorkflowFeatureWithTaskFormAsync(FeatureID, TaskType, TaskFormURN, null);
        }
        
        /// <remarks/>
        public void UpdateWorkflowFeatureWithTaskFormAsync(System.Guid FeatureID, int TaskType, string TaskFormURN, object userState) {
            if ((this.UpdateWorkflowFeatureWithTaskFormOperationCompleted == null)) {
                this.UpdateWorkflowFeatureWithTaskFormOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateWorkflowFeatureWithTaskFormOperationCompleted);
            }
            this.InvokeAsync("UpdateWorkflowFeatureWithTaskForm", new object[] {
                        FeatureID,
                        TaskType,
                        TaskFormURN}, this.UpdateWorkflowFeatureWithTaskFormOperationCompleted, userState);
        }
        
        private void OnUpdateWorkflowFeatureWithTaskFormOperationCompleted(object arg) {
            if ((this.UpdateWorkflowFeatureWithTaskFormCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateWorkflowFeatureWithTaskFormCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateK2WorkflowList", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CreateK2WorkflowList() {
            this.Invoke("CreateK2WorkflowList", new object[0]);
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateK2WorkflowList(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateK2WorkflowList", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCreateK2WorkflowList(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CreateK2WorkflowListAsync() {
            this.CreateK2WorkflowListAsync(null);
        }
        
        /// <remarks/>
        public void CreateK2WorkflowListAsync(object userState) {
            if ((this.CreateK2WorkflowListOperationCompleted == null)) {
                this.CreateK2WorkflowListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateK2WorkflowListOperationCompleted);
            }
            this.InvokeAsync("CreateK2WorkflowList", new object[0], this.CreateK2WorkflowListOperationCompleted, userState);
        }
        
        private void OnCreateK2WorkflowListOperationCompleted(object arg) {
            if ((this.CreateK2WorkflowListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateK2WorkflowListCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AddOrUpdateK2WorkflowListItem", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddOrUpdateK2WorkflowListItem(string workflowName, string k2ServerName, string k2ManagementServerName, string listTitle, string sharePointIntegrationServiceSiteURL, string folio, string events, string associations, string metadatadetail, string formstechnology, bool setUserPermissionsOnStart) {
            this.Invoke("AddOrUpdateK2WorkflowListItem", new object[] {
                        workflowName,
                        k2ServerName,
                        k2ManagementServerName,
                        listTitle,
                        sharePointIntegrationServiceSiteURL,
                        folio,
                        events,
                        associations,
                        metadatadetail,
                        formstechnology,
                        setUserPermissionsOnStart});
        }

        /// <remarks/>
        public System.IAsyncResult BeginAddOrUpdateK2WorkflowListItem(string workflowName, string k2ServerName, string k2ManagementServerName, string listTitle, string sharePointIntegrationServiceSiteURL, string folio, string events, string associations, string metadatadetail, string formstechnology, bool setUserPermissionsOnStart, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddOrUpdateK2WorkflowListItem", new object[] {
                        workflowName,
                        k2ServerName,
                        k2ManagementServerName,
                        listTitle,
                        sharePointIntegrationServiceSiteURL,
                        folio,
                        events,
                        associations,
                        metadatadetail,
                        formstechnology,
                        setUserPermissionsOnStart}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAddOrUpdateK2WorkflowListItem(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AddOrUpdateK2WorkflowListItemAsync(string workflowName, string k2ServerName, string k2ManagementServerName, string listTitle, string sharePointIntegrationServiceSiteURL, string folio, string events, string associations, string metadatadetail, string formstechnology, bool setUserPermissionsOnStart) {
            this.AddOrUpdateK2WorkflowListItemAsync(workflowName, k2ServerName, k2ManagementServerName, listTitle, sharePointIntegrationServiceSiteURL, folio, events, associations, metadatadetail, formstechnology, setUserPermissionsOnStart, null);
        }
        
        /// <remarks/>
        public void AddOrUpdateK2WorkflowListItemAsync(string workflowName, string k2ServerName, string k2ManagementServerName, string listTitle, string sharePointIntegrationServiceSiteURL, string folio, string events, string associations, string metadatadetail, string formstechnology, bool setUserPermissionsOnStart, object userState) {
            if ((this.AddOrUpdateK2WorkflowListItemOperationCompleted == null)) {
                this.AddOrUpdateK2WorkflowListItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddOrUpdateK2WorkflowListItemOperationCompleted);
            }
            this.InvokeAsync("AddOrUpdateK2WorkflowListItem", new object[] {
                        workflowName,
                        k2ServerName,
                        k2ManagementServerName,
                        listTitle,
                        sharePointIntegrationServiceSiteURL,
                        folio,
                        events,
                        associations,
                        metadatadetail,
                        formstechnology,
                        setUserPermissionsOnStart}, this.AddOrUpdateK2WorkflowListItemOperationCompleted, userState);
        }
        
        private void OnAddOrUpdateK2WorkflowListItemOperationCompleted(object arg) {
            if ((this.AddOrUpdateK2WorkflowListItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddOrUpdateK2WorkflowListItemCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AddOrUpdateAspxFile", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddOrUpdateAspxFile(string AspxFileName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] AspxFileBuffer, string AssemblyFileName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] AssemblyFileBuffer) {
            this.Invoke("AddOrUpdateAspxFile", new object[] {
                        AspxFileName,
                        AspxFileBuffer,
                        AssemblyFileName,
                        AssemblyFileBuffer});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddOrUpdateAspxFile(string AspxFileName, byte[] AspxFileBuffer, string AssemblyFileName, byte[] AssemblyFileBuffer, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddOrUpdateAspxFile", new object[] {
                        AspxFileName,
                        AspxFileBuffer,
                        AssemblyFileName,
                        AssemblyFileBuffer}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAddOrUpdateAspxFile(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AddOrUpdateAspxFileAsync(string AspxFileName, byte[] AspxFileBuffer, string AssemblyFileName, byte[] AssemblyFileBuffer) {
            this.AddOrUpdateAspxFileAsync(AspxFileName, AspxFileBuffer, AssemblyFileName, AssemblyFileBuffer, null);
        }
        
        /// <remarks/>
        public void AddOrUpdateAspxFileAsync(string AspxFileName, byte[] AspxFileBuffer, string AssemblyFileName, byte[] AssemblyFileBuffer, object userState) {
            if ((this.AddOrUpdateAspxFileOperationCompleted == null)) {
                this.AddOrUpdateAspxFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddOrUpdateAspxFileOperationCompleted);
            }
            this.InvokeAsync("AddOrUpdateAspxFile", new object[] {
                        AspxFileName,
                        AspxFileBuffer,
                        AssemblyFileName,
                        AssemblyFileBuffer}, this.AddOrUpdateAspxFileOperationCompleted, userState);
        }
        
        private void OnAddOrUpdateAspxFileOperationCompleted(object arg) {
            if ((this.AddOrUpdateAspxFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddOrUpdateAspxFileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AddOrUpdateAspxPageFile", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AddOrUpdateAspxPageFile(string AspxFileName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] AspxFileBuffer, string AssemblyFileName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] AssemblyFileBuffer) {
            object[] results = this.Invoke("AddOrUpdateAspxPageFile", new object[] {
                        AspxFileName,
                        AspxFileBuffer,
                        AssemblyFileName,
                        AssemblyFileBuffer});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddOrUpdateAspxPageFile(string AspxFileName, byte[] AspxFileBuffer, string AssemblyFileName, byte[] AssemblyFileBuffer, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddOrUpdateAspxPageFile", new object[] {
                        AspxFileName,
                        AspxFileBuffer,
                        AssemblyFileName,
                        AssemblyFileBuffer}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndAddOrUpdateAspxPageFile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void AddOrUpdateAspxPageFileAsync(string AspxFileName, byte[] AspxFileBuffer, string AssemblyFileName, byte[] AssemblyFileBuffer) {
            this.AddOrUpdateAspxPageFileAsync(AspxFileName, AspxFileBuffer, AssemblyFileName, AssemblyFileBuffer, null);
        }
        
        /// <remarks/>
        public void AddOrUpdateAspxPageFileAsync(string AspxFileName, byte[] AspxFileBuffer, string AssemblyFileName, byte[] AssemblyFileBuffer, object userState) {
            if ((this.AddOrUpdateAspxPageFileOperationCompleted == null)) {
                this.AddOrUpdateAspxPageFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddOrUpdateAspxPageFileOperationCompleted);
            }
            this.InvokeAsync("AddOrUpdateAspxPageFile", new object[] {
                        AspxFileName,
                        AspxFileBuffer,
                        AssemblyFileName,
                        AssemblyFileBuffer}, this.AddOrUpdateAspxPageFileOperationCompleted, userState);
        }
        
        private void OnAddOrUpdateAspxPageFileOperationCompleted(object arg) {
            if ((this.AddOrUpdateAspxPageFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddOrUpdateAspxPageFileCompleted(this, new AddOrUpdateAspxPageFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CheckASPXFileOnServer", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckASPXFileOnServer(string PageName) {
            object[] results = this.Invoke("CheckASPXFileOnServer", new object[] {
                        PageName});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckASPXFileOnServer(string PageName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckASPXFileOnServer", new object[] {
                        PageName}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndCheckASPXFileOnServer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void CheckASPXFileOnServerAsync(string PageName) {
            this.CheckASPXFileOnServerAsync(PageName, null);
        }
        
        /// <remarks/>
        public void CheckASPXFileOnServerAsync(string PageName, object userState) {
            if ((this.CheckASPXFileOnServerOperationCompleted == null)) {
                this.CheckASPXFileOnServerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckASPXFileOnServerOperationCompleted);
            }
            this.InvokeAsync("CheckASPXFileOnServer", new object[] {
                        PageName}, this.CheckASPXFileOnServerOperationCompleted, userState);
        }
        
        private void OnCheckASPXFileOnServerOperationCompleted(object arg) {
            if ((this.CheckASPXFileOnServerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckASPXFileOnServerCompleted(this, new CheckASPXFileOnServerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }

        /// <remarks/>
        protected override System.Net.WebRequest GetWebRequest(System.Uri uri)
        {
            System.Net.WebRequest request = null;
            
            //Call the base implementation.
            request = base.GetWebRequest(uri);
            //Tell SharePoint that forms-based authentication is not accepted.
            request.Headers.Add("X-FORMS_BASED_AUTH_ACCEPTED", "f");

            return request;
        }
    }
}
#pragma warning restore 1591
