namespace SourceCode.SharePoint.WebServices {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="K2SPWorkflowsSoap", Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPWorkflows : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private K2SPSoapHeader k2SPSoapHeaderValueField;
        
        private System.Threading.SendOrPostCallback StartWorkflowOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetTaskPermissionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RedirectWorklistTaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ModifyWorkflowOperationCompleted;
        
        private System.Threading.SendOrPostCallback ModifyWorkflowAndGetTaskIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback ScheduleModifyWorkflowOperationCompleted;
        
        private System.Threading.SendOrPostCallback AlterSPTaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback SheduleAlterSPTaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback SPWorkflowTaskCleanupOperationCompleted;
        
        private System.Threading.SendOrPostCallback ScheduleTaskCleanupOperationCompleted;
        
        private System.Threading.SendOrPostCallback TaskCleanupOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetParticipantPermissionOperationCompleted;
        
        /// <remarks/>
        public K2SPWorkflows() {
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
        public event StartWorkflowCompletedEventHandler StartWorkflowCompleted;
        
        /// <remarks/>
        public event SetTaskPermissionsCompletedEventHandler SetTaskPermissionsCompleted;
        
        /// <remarks/>
        public event RedirectWorklistTaskCompletedEventHandler RedirectWorklistTaskCompleted;
        
        /// <remarks/>
        public event ModifyWorkflowCompletedEventHandler ModifyWorkflowCompleted;
        
        /// <remarks/>
        public event ModifyWorkflowAndGetTaskIDCompletedEventHandler ModifyWorkflowAndGetTaskIDCompleted;
        
        /// <remarks/>
        public event ScheduleModifyWorkflowCompletedEventHandler ScheduleModifyWorkflowCompleted;
        
        /// <remarks/>
        public event AlterSPTaskCompletedEventHandler AlterSPTaskCompleted;
        
        /// <remarks/>
        public event SheduleAlterSPTaskCompletedEventHandler SheduleAlterSPTaskCompleted;
        
        /// <remarks/>
        public event SPWorkflowTaskCleanupCompletedEventHandler SPWorkflowTaskCleanupCompleted;
        
        /// <remarks/>
        public event ScheduleTaskCleanupCompletedEventHandler ScheduleTaskCleanupCompleted;
        
        /// <remarks/>
        public event TaskCleanupCompletedEventHandler TaskCleanupCompleted;
        
        /// <remarks/>
        public event SetParticipantPermissionCompletedEventHandler SetParticipantPermissionCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/StartWorkflow", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void StartWorkflow(System.Guid ListID, System.Guid ListItemID, string EventData) {
            this.Invoke("StartWorkflow", new object[] {
                        ListID,
                        ListItemID,
                        EventData});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginStartWorkflow(System.Guid ListID, System.Guid ListItemID, string EventData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("StartWorkflow", new object[] {
                        ListID,
                        ListItemID,
                        EventData}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndStartWorkflow(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void StartWorkflowAsync(System.Guid ListID, System.Guid ListItemID, string EventData) {
            this.StartWorkflowAsync(ListID, ListItemID, EventData, null);
        }
        
        /// <remarks/>
        public void StartWorkflowAsync(System.Guid ListID, System.Guid ListItemID, string EventData, object userState) {
            if ((this.StartWorkflowOperationCompleted == null)) {
                this.StartWorkflowOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStartWorkflowOperationCompleted);
            }
            this.InvokeAsync("StartWorkflow", new object[] {
                        ListID,
                        ListItemID,
                        EventData}, this.StartWorkflowOperationCompleted, userState);
        }
        
        private void OnStartWorkflowOperationCompleted(object arg) {
            if ((this.StartWorkflowCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StartWorkflowCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/SetTaskPermissions", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetTaskPermissions(System.Guid ListId, System.Guid ListItemId, System.Guid TaskListId, System.Guid WorkflowInstanceId, string ContextData, string SPIntegrationData) {
            this.Invoke("SetTaskPermissions", new object[] {
                        ListId,
                        ListItemId,
                        TaskListId,
                        WorkflowInstanceId,
                        ContextData,
                        SPIntegrationData});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetTaskPermissions(System.Guid ListId, System.Guid ListItemId, System.Guid TaskListId, System.Guid WorkflowInstanceId, string ContextData, string SPIntegrationData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetTaskPermissions", new object[] {
                        ListId,
                        ListItemId,
                        TaskListId,
                        WorkflowInstanceId,
                        ContextData,
                        SPIntegrationData}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetTaskPermissions(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SetTaskPermissionsAsync(System.Guid ListId, System.Guid ListItemId, System.Guid TaskListId, System.Guid WorkflowInstanceId, string ContextData, string SPIntegrationData) {
            this.SetTaskPermissionsAsync(ListId, ListItemId, TaskListId, WorkflowInstanceId, ContextData, SPIntegrationData, null);
        }
        
        /// <remarks/>
        public void SetTaskPermissionsAsync(System.Guid ListId, System.Guid ListItemId, System.Guid TaskListId, System.Guid WorkflowInstanceId, string ContextData, string SPIntegrationData, object userState) {
            if ((this.SetTaskPermissionsOperationCompleted == null)) {
                this.SetTaskPermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetTaskPermissionsOperationCompleted);
            }
            this.InvokeAsync("SetTaskPermissions", new object[] {
                        ListId,
                        ListItemId,
                        TaskListId,
                        WorkflowInstanceId,
                        ContextData,
                        SPIntegrationData}, this.SetTaskPermissionsOperationCompleted, userState);
        }
        
        private void OnSetTaskPermissionsOperationCompleted(object arg) {
            if ((this.SetTaskPermissionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetTaskPermissionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/RedirectWorklistTask", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RedirectWorklistTask(string WorkflowGuid, string ListGuid, string Tasklistid, string ItemuniqueGuid, string SerialNo, string Destinations, string RedirectDetails) {
            this.Invoke("RedirectWorklistTask", new object[] {
                        WorkflowGuid,
                        ListGuid,
                        Tasklistid,
                        ItemuniqueGuid,
                        SerialNo,
                        Destinations,
                        RedirectDetails});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRedirectWorklistTask(string WorkflowGuid, string ListGuid, string Tasklistid, string ItemuniqueGuid, string SerialNo, string Destinations, string RedirectDetails, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RedirectWorklistTask", new object[] {
                        WorkflowGuid,
                        ListGuid,
                        Tasklistid,
                        ItemuniqueGuid,
                        SerialNo,
                        Destinations,
                        RedirectDetails}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRedirectWorklistTask(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RedirectWorklistTaskAsync(string WorkflowGuid, string ListGuid, string Tasklistid, string ItemuniqueGuid, string SerialNo, string Destinations, string RedirectDetails) {
            this.RedirectWorklistTaskAsync(WorkflowGuid, ListGuid, Tasklistid, ItemuniqueGuid, SerialNo, Destinations, RedirectDetails, null);
        }
        
        /// <remarks/>
        public void RedirectWorklistTaskAsync(string WorkflowGuid, string ListGuid, string Tasklistid, string ItemuniqueGuid, string SerialNo, string Destinations, string RedirectDetails, object userState) {
            if ((this.RedirectWorklistTaskOperationCompleted == null)) {
                this.RedirectWorklistTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRedirectWorklistTaskOperationCompleted);
            }
            this.InvokeAsync("RedirectWorklistTask", new object[] {
                        WorkflowGuid,
                        ListGuid,
                        Tasklistid,
                        ItemuniqueGuid,
                        SerialNo,
                        Destinations,
                        RedirectDetails}, this.RedirectWorklistTaskOperationCompleted, userState);
        }
        
        private void OnRedirectWorklistTaskOperationCompleted(object arg) {
            if ((this.RedirectWorklistTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RedirectWorklistTaskCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/ModifyWorkflow", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ModifyWorkflow(System.Guid ListId, System.Guid ListItemId, System.Guid WorkflowInstanceId, System.Guid ModificationId, string ContextData) {
            this.Invoke("ModifyWorkflow", new object[] {
                        ListId,
                        ListItemId,
                        WorkflowInstanceId,
                        ModificationId,
                        ContextData});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginModifyWorkflow(System.Guid ListId, System.Guid ListItemId, System.Guid WorkflowInstanceId, System.Guid ModificationId, string ContextData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ModifyWorkflow", new object[] {
                        ListId,
                        ListItemId,
                        WorkflowInstanceId,
                        ModificationId,
                        ContextData}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndModifyWorkflow(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ModifyWorkflowAsync(System.Guid ListId, System.Guid ListItemId, System.Guid WorkflowInstanceId, System.Guid ModificationId, string ContextData) {
            this.ModifyWorkflowAsync(ListId, ListItemId, WorkflowInstanceId, ModificationId, ContextData, null);
        }
        
        /// <remarks/>
        public void ModifyWorkflowAsync(System.Guid ListId, System.Guid ListItemId, System.Guid WorkflowInstanceId, System.Guid ModificationId, string ContextData, object userState) {
            if ((this.ModifyWorkflowOperationCompleted == null)) {
                this.ModifyWorkflowOperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifyWorkflowOperationCompleted);
            }
            this.InvokeAsync("ModifyWorkflow", new object[] {
                        ListId,
                        ListItemId,
                        WorkflowInstanceId,
                        ModificationId,
                        ContextData}, this.ModifyWorkflowOperationCompleted, userState);
        }
        
        private void OnModifyWorkflowOperationCompleted(object arg) {
            if ((this.ModifyWorkflowCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ModifyWorkflowCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/ModifyWorkflowAndGetTaskID", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ModifyWorkflowAndGetTaskID(System.Guid ListId, System.Guid ListItemId, System.Guid WorkflowInstanceId, System.Guid ModificationId, string ContextData, string MetaData) {
            object[] results = this.Invoke("ModifyWorkflowAndGetTaskID", new object[] {
                        ListId,
                        ListItemId,
                        WorkflowInstanceId,
                        ModificationId,
                        ContextData,
                        MetaData});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginModifyWorkflowAndGetTaskID(System.Guid ListId, System.Guid ListItemId, System.Guid WorkflowInstanceId, System.Guid ModificationId, string ContextData, string MetaData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ModifyWorkflowAndGetTaskID", new object[] {
                        ListId,
                        ListItemId,
                        WorkflowInstanceId,
                        ModificationId,
                        ContextData,
                        MetaData}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndModifyWorkflowAndGetTaskID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ModifyWorkflowAndGetTaskIDAsync(System.Guid ListId, System.Guid ListItemId, System.Guid WorkflowInstanceId, System.Guid ModificationId, string ContextData, string MetaData) {
            this.ModifyWorkflowAndGetTaskIDAsync(ListId, ListItemId, WorkflowInstanceId, ModificationId, ContextData, MetaData, null);
        }
        
        /// <remarks/>
        public void ModifyWorkflowAndGetTaskIDAsync(System.Guid ListId, System.Guid ListItemId, System.Guid WorkflowInstanceId, System.Guid ModificationId, string ContextData, string MetaData, object userState) {
            if ((this.ModifyWorkflowAndGetTaskIDOperationCompleted == null)) {
                this.ModifyWorkflowAndGetTaskIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifyWorkflowAndGetTaskIDOperationCompleted);
            }
            this.InvokeAsync("ModifyWorkflowAndGetTaskID", new object[] {
                        ListId,
                        ListItemId,
                        WorkflowInstanceId,
                        ModificationId,
                        ContextData,
                        MetaData}, this.ModifyWorkflowAndGetTaskIDOperationCompleted, userState);
        }
        
        private void OnModifyWorkflowAndGetTaskIDOperationCompleted(object arg) {
            if ((this.ModifyWorkflowAndGetTaskIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ModifyWorkflowAndGetTaskIDCompleted(this, new ModifyWorkflowAndGetTaskIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/ScheduleModifyWorkflow", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ScheduleModifyWorkflow(System.Guid ListId, System.Guid ListItemId, System.Guid WorkflowInstanceId, System.Guid ModificationId, string ContextData) {
            object[] results = this.Invoke("ScheduleModifyWorkflow", new object[] {
                        ListId,
                        ListItemId,
                        WorkflowInstanceId,
                        ModificationId,
                        ContextData});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginScheduleModifyWorkflow(System.Guid ListId, System.Guid ListItemId, System.Guid WorkflowInstanceId, System.Guid ModificationId, string ContextData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ScheduleModifyWorkflow", new object[] {
                        ListId,
                        ListItemId,
                        WorkflowInstanceId,
                        ModificationId,
                        ContextData}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndScheduleModifyWorkflow(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ScheduleModifyWorkflowAsync(System.Guid ListId, System.Guid ListItemId, System.Guid WorkflowInstanceId, System.Guid ModificationId, string ContextData) {
            this.ScheduleModifyWorkflowAsync(ListId, ListItemId, WorkflowInstanceId, ModificationId, ContextData, null);
        }
        
        /// <remarks/>
        public void ScheduleModifyWorkflowAsync(System.Guid ListId, System.Guid ListItemId, System.Guid WorkflowInstanceId, System.Guid ModificationId, string ContextData, object userState) {
            if ((this.ScheduleModifyWorkflowOperationCompleted == null)) {
                this.ScheduleModifyWorkflowOperationCompleted = new System.Threading.SendOrPostCallback(this.OnScheduleModifyWorkflowOperationCompleted);
            }
            this.InvokeAsync("ScheduleModifyWorkflow", new object[] {
                        ListId,
                        ListItemId,
                        WorkflowInstanceId,
                        ModificationId,
                        ContextData}, this.ScheduleModifyWorkflowOperationCompleted, userState);
        }
        
        private void OnScheduleModifyWorkflowOperationCompleted(object arg) {
            if ((this.ScheduleModifyWorkflowCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ScheduleModifyWorkflowCompleted(this, new ScheduleModifyWorkflowCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/AlterSPTask", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AlterSPTask(System.Guid ListId, System.Guid ListItemId, System.Guid WorkflowInstanceId, System.Guid ModificationId, string ContextData) {
            object[] results = this.Invoke("AlterSPTask", new object[] {
                        ListId,
                        ListItemId,
                        WorkflowInstanceId,
                        ModificationId,
                        ContextData});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAlterSPTask(System.Guid ListId, System.Guid ListItemId, System.Guid WorkflowInstanceId, System.Guid ModificationId, string ContextData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AlterSPTask", new object[] {
                        ListId,
                        ListItemId,
                        WorkflowInstanceId,
                        ModificationId,
                        ContextData}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndAlterSPTask(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void AlterSPTaskAsync(System.Guid ListId, System.Guid ListItemId, System.Guid WorkflowInstanceId, System.Guid ModificationId, string ContextData) {
            this.AlterSPTaskAsync(ListId, ListItemId, WorkflowInstanceId, ModificationId, ContextData, null);
        }
        
        /// <remarks/>
        public void AlterSPTaskAsync(System.Guid ListId, System.Guid ListItemId, System.Guid WorkflowInstanceId, System.Guid ModificationId, string ContextData, object userState) {
            if ((this.AlterSPTaskOperationCompleted == null)) {
                this.AlterSPTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAlterSPTaskOperationCompleted);
            }
            this.InvokeAsync("AlterSPTask", new object[] {
                        ListId,
                        ListItemId,
                        WorkflowInstanceId,
                        ModificationId,
                        ContextData}, this.AlterSPTaskOperationCompleted, userState);
        }
        
        private void OnAlterSPTaskOperationCompleted(object arg) {
            if ((this.AlterSPTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AlterSPTaskCompleted(this, new AlterSPTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/SheduleAlterSPTask", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SheduleAlterSPTask(System.Guid ListId, System.Guid ListItemId, System.Guid WorkflowInstanceId, System.Guid ModificationId, string ContextData) {
            object[] results = this.Invoke("SheduleAlterSPTask", new object[] {
                        ListId,
                        ListItemId,
                        WorkflowInstanceId,
                        ModificationId,
                        ContextData});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSheduleAlterSPTask(System.Guid ListId, System.Guid ListItemId, System.Guid WorkflowInstanceId, System.Guid ModificationId, string ContextData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SheduleAlterSPTask", new object[] {
                        ListId,
                        ListItemId,
                        WorkflowInstanceId,
                        ModificationId,
                        ContextData}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndSheduleAlterSPTask(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SheduleAlterSPTaskAsync(System.Guid ListId, System.Guid ListItemId, System.Guid WorkflowInstanceId, System.Guid ModificationId, string ContextData) {
            this.SheduleAlterSPTaskAsync(ListId, ListItemId, WorkflowInstanceId, ModificationId, ContextData, null);
        }
        
        /// <remarks/>
        public void SheduleAlterSPTaskAsync(System.Guid ListId, System.Guid ListItemId, System.Guid WorkflowInstanceId, System.Guid ModificationId, string ContextData, object userState) {
            if ((this.SheduleAlterSPTaskOperationCompleted == null)) {
                this.SheduleAlterSPTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSheduleAlterSPTaskOperationCompleted);
            }
            this.InvokeAsync("SheduleAlterSPTask", new object[] {
                        ListId,
                        ListItemId,
                        WorkflowInstanceId,
                        ModificationId,
                        ContextData}, this.SheduleAlterSPTaskOperationCompleted, userState);
        }
        
        private void OnSheduleAlterSPTaskOperationCompleted(object arg) {
            if ((this.SheduleAlterSPTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SheduleAlterSPTaskCompleted(this, new SheduleAlterSPTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/SPWorkflowTaskCleanup", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SPWorkflowTaskCleanup(string ActivityEventDetail, string K2IntegrationData) {
            this.Invoke("SPWorkflowTaskCleanup", new object[] {
                        ActivityEventDetail,
                        K2IntegrationData});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSPWorkflowTaskCleanup(string ActivityEventDetail, string K2IntegrationData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SPWorkflowTaskCleanup", new object[] {
                        ActivityEventDetail,
                        K2IntegrationData}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSPWorkflowTaskCleanup(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SPWorkflowTaskCleanupAsync(string ActivityEventDetail, string K2IntegrationData) {
            this.SPWorkflowTaskCleanupAsync(ActivityEventDetail, K2IntegrationData, null);
        }
        
        /// <remarks/>
        public void SPWorkflowTaskCleanupAsync(string ActivityEventDetail, string K2IntegrationData, object userState) {
            if ((this.SPWorkflowTaskCleanupOperationCompleted == null)) {
                this.SPWorkflowTaskCleanupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSPWorkflowTaskCleanupOperationCompleted);
            }
            this.InvokeAsync("SPWorkflowTaskCleanup", new object[] {
                        ActivityEventDetail,
                        K2IntegrationData}, this.SPWorkflowTaskCleanupOperationCompleted, userState);
        }
        
        private void OnSPWorkflowTaskCleanupOperationCompleted(object arg) {
            if ((this.SPWorkflowTaskCleanupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SPWorkflowTaskCleanupCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/ScheduleTaskCleanup", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ScheduleTaskCleanup(string contextData) {
            this.Invoke("ScheduleTaskCleanup", new object[] {
                        contextData});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginScheduleTaskCleanup(string contextData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ScheduleTaskCleanup", new object[] {
                        contextData}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndScheduleTaskCleanup(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ScheduleTaskCleanupAsync(string contextData) {
            this.ScheduleTaskCleanupAsync(contextData, null);
        }
        
        /// <remarks/>
        public void ScheduleTaskCleanupAsync(string contextData, object userState) {
            if ((this.ScheduleTaskCleanupOperationCompleted == null)) {
                this.ScheduleTaskCleanupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnScheduleTaskCleanupOperationCompleted);
            }
            this.InvokeAsync("ScheduleTaskCleanup", new object[] {
                        contextData}, this.ScheduleTaskCleanupOperationCompleted, userState);
        }
        
        private void OnScheduleTaskCleanupOperationCompleted(object arg) {
            if ((this.ScheduleTaskCleanupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ScheduleTaskCleanupCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/TaskCleanup", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void TaskCleanup(string contextData) {
            this.Invoke("TaskCleanup", new object[] {
                        contextData});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTaskCleanup(string contextData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TaskCleanup", new object[] {
                        contextData}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndTaskCleanup(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void TaskCleanupAsync(string contextData) {
            this.TaskCleanupAsync(contextData, null);
        }
        
        /// <remarks/>
        public void TaskCleanupAsync(string contextData, object userState) {
            if ((this.TaskCleanupOperationCompleted == null)) {
                this.TaskCleanupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTaskCleanupOperationCompleted);
            }
            this.InvokeAsync("TaskCleanup", new object[] {
                        contextData}, this.TaskCleanupOperationCompleted, userState);
        }
        
        private void OnTaskCleanupOperationCompleted(object arg) {
            if ((this.TaskCleanupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TaskCleanupCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/SetParticipantPermission", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetParticipantPermission(System.Guid ListId, System.Guid ListItemId, string LoginName, int RoleDefinitionId) {
            this.Invoke("SetParticipantPermission", new object[] {
                        ListId,
                        ListItemId,
                        LoginName,
                        RoleDefinitionId});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetParticipantPermission(System.Guid ListId, System.Guid ListItemId, string LoginName, int RoleDefinitionId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetParticipantPermission", new object[] {
                        ListId,
                        ListItemId,
                        LoginName,
                        RoleDefinitionId}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetParticipantPermission(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SetParticipantPermissionAsync(System.Guid ListId, System.Guid ListItemId, string LoginName, int RoleDefinitionId) {
            this.SetParticipantPermissionAsync(ListId, ListItemId, LoginName, RoleDefinitionId, null);
        }
        
        /// <remarks/>
        public void SetParticipantPermissionAsync(System.Guid ListId, System.Guid ListItemId, string LoginName, int RoleDefinitionId, object userState) {
            if ((this.SetParticipantPermissionOperationCompleted == null)) {
                this.SetParticipantPermissionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetParticipantPermissionOperationCompleted);
            }
            this.InvokeAsync("SetParticipantPermission", new object[] {
                        ListId,
                        ListItemId,
                        LoginName,
                        RoleDefinitionId}, this.SetParticipantPermissionOperationCompleted, userState);
        }
        
        private void OnSetParticipantPermissionOperationCompleted(object arg) {
            if ((this.SetParticipantPermissionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetParticipantPermissionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        protected override System.Net.WebRequest GetWebRequest(Uri uri) {
            var request = default(System.Net.WebRequest);

            request = base.GetWebRequest(uri);
            request.Headers.Add("X-FORMS_BASED_AUTH_ACCEPTED", "f");

            return request;
        }
    }
}
