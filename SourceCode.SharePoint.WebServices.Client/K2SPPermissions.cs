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
    [System.Web.Services.WebServiceBindingAttribute(Name="K2SPPermissionsSoap", Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPPermissions : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private K2SPSoapHeader k2SPSoapHeaderValueField;

        private System.Threading.SendOrPostCallback GetPermissionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetPermissionForUsersForListItemsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetListItemPermissionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetListPermissionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetSitePermissionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RevokeAllUsersListItemPermissionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RevokeListItemPermissionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RevokeListPermissionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RevokeSitePermissionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResetListItemRoleInheritanceOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResetListRoleInheritanceOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetSiteWidePermissionsFromXmlOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResetRoleInheritanceFromXmlOperationCompleted;

        /// <remarks/>
        public K2SPPermissions() {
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
        public event GetPermissionsCompletedEventHandler GetPermissionsCompleted;
        
        /// <remarks/>
        public event SetPermissionForUsersForListItemsCompletedEventHandler SetPermissionForUsersForListItemsCompleted;
        
        /// <remarks/>
        public event SetListItemPermissionsCompletedEventHandler SetListItemPermissionsCompleted;
        
        /// <remarks/>
        public event SetListPermissionsCompletedEventHandler SetListPermissionsCompleted;
        
        /// <remarks/>
        public event SetSitePermissionsCompletedEventHandler SetSitePermissionsCompleted;
        
        /// <remarks/>
        public event RevokeAllUsersListItemPermissionsCompletedEventHandler RevokeAllUsersListItemPermissionsCompleted;
        
        /// <remarks/>
        public event RevokeListItemPermissionsCompletedEventHandler RevokeListItemPermissionsCompleted;
        
        /// <remarks/>
        public event RevokeListPermissionsCompletedEventHandler RevokeListPermissionsCompleted;
        
        /// <remarks/>
        public event RevokeSitePermissionsCompletedEventHandler RevokeSitePermissionsCompleted;
        
        /// <remarks/>
        public event ResetListItemRoleInheritanceCompletedEventHandler ResetListItemRoleInheritanceCompleted;
        
        /// <remarks/>
        public event ResetListRoleInheritanceCompletedEventHandler ResetListRoleInheritanceCompleted;
        
        /// <remarks/>
        public event SetSiteWidePermissionsFromXmlCompletedEventHandler SetSiteWidePermissionsFromXmlCompleted;
        
        /// <remarks/>
        public event ResetRoleInheritanceFromXmlCompletedEventHandler ResetRoleInheritanceFromXmlCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetPermissions", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPPermission[] GetPermissions(K2SPObjectType SPObjectType, System.Guid ListID, System.Guid ListItemID) {
            object[] results = this.Invoke("GetPermissions", new object[] {
                        SPObjectType,
                        ListID,
                        ListItemID});
            return ((K2SPPermission[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetPermissions(K2SPObjectType SPObjectType, System.Guid ListID, System.Guid ListItemID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPermissions", new object[] {
                        SPObjectType,
                        ListID,
                        ListItemID}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPPermission[] EndGetPermissions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPPermission[])(results[0]));
        }

        /// <remarks/>
        public void GetPermissionsAsync(K2SPObjectType SPObjectType, System.Guid ListID, System.Guid ListItemID) {
            this.GetPermissionsAsync(SPObjectType, ListID, ListItemID, null);
        }
        
        /// <remarks/>
        public void GetPermissionsAsync(K2SPObjectType SPObjectType, System.Guid ListID, System.Guid ListItemID, object userState) {
            if ((this.GetPermissionsOperationCompleted == null)) {
                this.GetPermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPermissionsOperationCompleted);
            }
            this.InvokeAsync("GetPermissions", new object[] {
                        SPObjectType,
                        ListID,
                        ListItemID}, this.GetPermissionsOperationCompleted, userState);
        }
        
        private void OnGetPermissionsOperationCompleted(object arg) {
            if ((this.GetPermissionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPermissionsCompleted(this, new GetPermissionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/SetPermissionForUsersForListItems", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void SetPermissionForUsersForListItems(System.Guid ListId, System.Guid ListItemId, string[] UsersLoginName, int RoleDefinition, bool CopyRoleAssignments) {
            this.Invoke("SetPermissionForUsersForListItems", new object[] {
                        ListId,
                        ListItemId,
                        UsersLoginName,
                        RoleDefinition,
                        CopyRoleAssignments});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetPermissionForUsersForListItems(System.Guid ListId, System.Guid ListItemId, string[] UsersLoginName, int RoleDefinition, bool CopyRoleAssignments, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetPermissionForUsersForListItems", new object[] {
                        ListId,
                        ListItemId,
                        UsersLoginName,
                        RoleDefinition,
                        CopyRoleAssignments}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetPermissionForUsersForListItems(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void SetPermissionForUsersForListItemsAsync(System.Guid ListId, System.Guid ListItemId, string[] UsersLoginName, int RoleDefinition, bool CopyRoleAssignments) {
            this.SetPermissionForUsersForListItemsAsync(ListId, ListItemId, UsersLoginName, RoleDefinition, CopyRoleAssignments, null);
        }
        
        /// <remarks/>
        public void SetPermissionForUsersForListItemsAsync(System.Guid ListId, System.Guid ListItemId, string[] UsersLoginName, int RoleDefinition, bool CopyRoleAssignments, object userState) {
            if ((this.SetPermissionForUsersForListItemsOperationCompleted == null)) {
                this.SetPermissionForUsersForListItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetPermissionForUsersForListItemsOperationCompleted);
            }
            this.InvokeAsync("SetPermissionForUsersForListItems", new object[] {
                        ListId,
                        ListItemId,
                        UsersLoginName,
                        RoleDefinition,
                        CopyRoleAssignments}, this.SetPermissionForUsersForListItemsOperationCompleted, userState);
        }
        
        private void OnSetPermissionForUsersForListItemsOperationCompleted(object arg) {
            if ((this.SetPermissionForUsersForListItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetPermissionForUsersForListItemsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/SetListItemPermissions", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void SetListItemPermissions(K2SPListItem[] K2SPListItems, K2SPPrincipal Principal, K2SPRoleDefinition[] RoleDefinitions, bool CopyRoleAssignments) {
            this.Invoke("SetListItemPermissions", new object[] {
                        K2SPListItems,
                        Principal,
                        RoleDefinitions,
                        CopyRoleAssignments});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetListItemPermissions(K2SPListItem[] K2SPListItems, K2SPPrincipal Principal, K2SPRoleDefinition[] RoleDefinitions, bool CopyRoleAssignments, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetListItemPermissions", new object[] {
                        K2SPListItems,
                        Principal,
                        RoleDefinitions,
                        CopyRoleAssignments}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetListItemPermissions(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void SetListItemPermissionsAsync(K2SPListItem[] K2SPListItems, K2SPPrincipal Principal, K2SPRoleDefinition[] RoleDefinitions, bool CopyRoleAssignments) {
            this.SetListItemPermissionsAsync(K2SPListItems, Principal, RoleDefinitions, CopyRoleAssignments, null);
        }
        
        /// <remarks/>
        public void SetListItemPermissionsAsync(K2SPListItem[] K2SPListItems, K2SPPrincipal Principal, K2SPRoleDefinition[] RoleDefinitions, bool CopyRoleAssignments, object userState) {
            if ((this.SetListItemPermissionsOperationCompleted == null)) {
                this.SetListItemPermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetListItemPermissionsOperationCompleted);
            }
            this.InvokeAsync("SetListItemPermissions", new object[] {
                        K2SPListItems,
                        Principal,
                        RoleDefinitions,
                        CopyRoleAssignments}, this.SetListItemPermissionsOperationCompleted, userState);
        }
        
        private void OnSetListItemPermissionsOperationCompleted(object arg) {
            if ((this.SetListItemPermissionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetListItemPermissionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/SetListPermissions", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void SetListPermissions(System.Guid ListID, K2SPPrincipal Principal, K2SPRoleDefinition[] RoleDefinitions, bool CopyRoleAssignments) {
            this.Invoke("SetListPermissions", new object[] {
                        ListID,
                        Principal,
                        RoleDefinitions,
                        CopyRoleAssignments});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetListPermissions(System.Guid ListID, K2SPPrincipal Principal, K2SPRoleDefinition[] RoleDefinitions, bool CopyRoleAssignments, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetListPermissions", new object[] {
                        ListID,
                        Principal,
                        RoleDefinitions,
                        CopyRoleAssignments}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetListPermissions(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void SetListPermissionsAsync(System.Guid ListID, K2SPPrincipal Principal, K2SPRoleDefinition[] RoleDefinitions, bool CopyRoleAssignments) {
            this.SetListPermissionsAsync(ListID, Principal, RoleDefinitions, CopyRoleAssignments, null);
        }
        
        /// <remarks/>
        public void SetListPermissionsAsync(System.Guid ListID, K2SPPrincipal Principal, K2SPRoleDefinition[] RoleDefinitions, bool CopyRoleAssignments, object userState) {
            if ((this.SetListPermissionsOperationCompleted == null)) {
                this.SetListPermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetListPermissionsOperationCompleted);
            }
            this.InvokeAsync("SetListPermissions", new object[] {
                        ListID,
                        Principal,
                        RoleDefinitions,
                        CopyRoleAssignments}, this.SetListPermissionsOperationCompleted, userState);
        }
        
        private void OnSetListPermissionsOperationCompleted(object arg) {
            if ((this.SetListPermissionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetListPermissionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/SetSitePermissions", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetSitePermissions(System.Guid WebID, K2SPPrincipal Principal, K2SPRoleDefinition[] RoleDefinitions) {
            this.Invoke("SetSitePermissions", new object[] {
                        WebID,
                        Principal,
                        RoleDefinitions});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetSitePermissions(System.Guid WebID, K2SPPrincipal Principal, K2SPRoleDefinition[] RoleDefinitions, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetSitePermissions", new object[] {
                        WebID,
                        Principal,
                        RoleDefinitions}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetSitePermissions(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void SetSitePermissionsAsync(System.Guid WebID, K2SPPrincipal Principal, K2SPRoleDefinition[] RoleDefinitions) {
            this.SetSitePermissionsAsync(WebID, Principal, RoleDefinitions, null);
        }
        
        /// <remarks/>
        public void SetSitePermissionsAsync(System.Guid WebID, K2SPPrincipal Principal, K2SPRoleDefinition[] RoleDefinitions, object userState) {
            if ((this.SetSitePermissionsOperationCompleted == null)) {
                this.SetSitePermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetSitePermissionsOperationCompleted);
            }
            this.InvokeAsync("SetSitePermissions", new object[] {
                        WebID,
                        Principal,
                        RoleDefinitions}, this.SetSitePermissionsOperationCompleted, userState);
        }
        
        private void OnSetSitePermissionsOperationCompleted(object arg) {
            if ((this.SetSitePermissionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetSitePermissionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/RevokeAllUsersListItemPermissions", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void RevokeAllUsersListItemPermissions(K2SPListItem[] K2ListItems) {
            this.Invoke("RevokeAllUsersListItemPermissions", new object[] {
                        K2ListItems});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRevokeAllUsersListItemPermissions(K2SPListItem[] K2ListItems, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RevokeAllUsersListItemPermissions", new object[] {
                        K2ListItems}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRevokeAllUsersListItemPermissions(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void RevokeAllUsersListItemPermissionsAsync(K2SPListItem[] K2ListItems) {
            this.RevokeAllUsersListItemPermissionsAsync(K2ListItems, null);
        }
        
        /// <remarks/>
        public void RevokeAllUsersListItemPermissionsAsync(K2SPListItem[] K2ListItems, object userState) {
            if ((this.RevokeAllUsersListItemPermissionsOperationCompleted == null)) {
                this.RevokeAllUsersListItemPermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRevokeAllUsersListItemPermissionsOperationCompleted);
            }
            this.InvokeAsync("RevokeAllUsersListItemPermissions", new object[] {
                        K2ListItems}, this.RevokeAllUsersListItemPermissionsOperationCompleted, userState);
        }
        
        private void OnRevokeAllUsersListItemPermissionsOperationCompleted(object arg) {
            if ((this.RevokeAllUsersListItemPermissionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RevokeAllUsersListItemPermissionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/RevokeListItemPermissions", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void RevokeListItemPermissions(K2SPListItem[] K2ListItems, K2SPPrincipal Principal, K2SPRoleDefinition[] RoleDefinitions, bool CopyRoleAssignments) {
            this.Invoke("RevokeListItemPermissions", new object[] {
                        K2ListItems,
                        Principal,
                        RoleDefinitions,
                        CopyRoleAssignments});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRevokeListItemPermissions(K2SPListItem[] K2ListItems, K2SPPrincipal Principal, K2SPRoleDefinition[] RoleDefinitions, bool CopyRoleAssignments, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RevokeListItemPermissions", new object[] {
                        K2ListItems,
                        Principal,
                        RoleDefinitions,
                        CopyRoleAssignments}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRevokeListItemPermissions(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void RevokeListItemPermissionsAsync(K2SPListItem[] K2ListItems, K2SPPrincipal Principal, K2SPRoleDefinition[] RoleDefinitions, bool CopyRoleAssignments) {
            this.RevokeListItemPermissionsAsync(K2ListItems, Principal, RoleDefinitions, CopyRoleAssignments, null);
        }
        
        /// <remarks/>
        public void RevokeListItemPermissionsAsync(K2SPListItem[] K2ListItems, K2SPPrincipal Principal, K2SPRoleDefinition[] RoleDefinitions, bool CopyRoleAssignments, object userState) {
            if ((this.RevokeListItemPermissionsOperationCompleted == null)) {
                this.RevokeListItemPermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRevokeListItemPermissionsOperationCompleted);
            }
            this.InvokeAsync("RevokeListItemPermissions", new object[] {
                        K2ListItems,
                        Principal,
                        RoleDefinitions,
                        CopyRoleAssignments}, this.RevokeListItemPermissionsOperationCompleted, userState);
        }
        
        private void OnRevokeListItemPermissionsOperationCompleted(object arg) {
            if ((this.RevokeListItemPermissionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RevokeListItemPermissionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/RevokeListPermissions", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void RevokeListPermissions(System.Guid ListID, K2SPPrincipal Principal, K2SPRoleDefinition[] RoleDefinitions) {
            this.Invoke("RevokeListPermissions", new object[] {
                        ListID,
                        Principal,
                        RoleDefinitions});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRevokeListPermissions(System.Guid ListID, K2SPPrincipal Principal, K2SPRoleDefinition[] RoleDefinitions, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RevokeListPermissions", new object[] {
                        ListID,
                        Principal,
                        RoleDefinitions}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRevokeListPermissions(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void RevokeListPermissionsAsync(System.Guid ListID, K2SPPrincipal Principal, K2SPRoleDefinition[] RoleDefinitions) {
            this.RevokeListPermissionsAsync(ListID, Principal, RoleDefinitions, null);
        }
        
        /// <remarks/>
        public void RevokeListPermissionsAsync(System.Guid ListID, K2SPPrincipal Principal, K2SPRoleDefinition[] RoleDefinitions, object userState) {
            if ((this.RevokeListPermissionsOperationCompleted == null)) {
                this.RevokeListPermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRevokeListPermissionsOperationCompleted);
            }
            this.InvokeAsync("RevokeListPermissions", new object[] {
                        ListID,
                        Principal,
                        RoleDefinitions}, this.RevokeListPermissionsOperationCompleted, userState);
        }
        
        private void OnRevokeListPermissionsOperationCompleted(object arg) {
            if ((this.RevokeListPermissionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RevokeListPermissionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/RevokeSitePermissions", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RevokeSitePermissions(System.Guid WebID, K2SPPrincipal Principal, K2SPRoleDefinition[] RoleDefinitions) {
            this.Invoke("RevokeSitePermissions", new object[] {
                        WebID,
                        Principal,
                        RoleDefinitions});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRevokeSitePermissions(System.Guid WebID, K2SPPrincipal Principal, K2SPRoleDefinition[] RoleDefinitions, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RevokeSitePermissions", new object[] {
                        WebID,
                        Principal,
                        RoleDefinitions}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRevokeSitePermissions(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void RevokeSitePermissionsAsync(System.Guid WebID, K2SPPrincipal Principal, K2SPRoleDefinition[] RoleDefinitions) {
            this.RevokeSitePermissionsAsync(WebID, Principal, RoleDefinitions, null);
        }
        
        /// <remarks/>
        public void RevokeSitePermissionsAsync(System.Guid WebID, K2SPPrincipal Principal, K2SPRoleDefinition[] RoleDefinitions, object userState) {
            if ((this.RevokeSitePermissionsOperationCompleted == null)) {
                this.RevokeSitePermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRevokeSitePermissionsOperationCompleted);
            }
            this.InvokeAsync("RevokeSitePermissions", new object[] {
                        WebID,
                        Principal,
                        RoleDefinitions}, this.RevokeSitePermissionsOperationCompleted, userState);
        }
        
        private void OnRevokeSitePermissionsOperationCompleted(object arg) {
            if ((this.RevokeSitePermissionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RevokeSitePermissionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/ResetListItemRoleInheritance", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ResetListItemRoleInheritance(K2SPListItem[] K2ListItems) {
            this.Invoke("ResetListItemRoleInheritance", new object[] {
                        K2ListItems});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResetListItemRoleInheritance(K2SPListItem[] K2ListItems, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResetListItemRoleInheritance", new object[] {
                        K2ListItems}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndResetListItemRoleInheritance(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void ResetListItemRoleInheritanceAsync(K2SPListItem[] K2ListItems) {
            this.ResetListItemRoleInheritanceAsync(K2ListItems, null);
        }
        
        /// <remarks/>
        public void ResetListItemRoleInheritanceAsync(K2SPListItem[] K2ListItems, object userState) {
            if ((this.ResetListItemRoleInheritanceOperationCompleted == null)) {
                this.ResetListItemRoleInheritanceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetListItemRoleInheritanceOperationCompleted);
            }
            this.InvokeAsync("ResetListItemRoleInheritance", new object[] {
                        K2ListItems}, this.ResetListItemRoleInheritanceOperationCompleted, userState);
        }
        
        private void OnResetListItemRoleInheritanceOperationCompleted(object arg) {
            if ((this.ResetListItemRoleInheritanceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResetListItemRoleInheritanceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/ResetListRoleInheritance", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ResetListRoleInheritance(System.Guid ListID) {
            this.Invoke("ResetListRoleInheritance", new object[] {
                        ListID});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResetListRoleInheritance(System.Guid ListID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResetListRoleInheritance", new object[] {
                        ListID}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndResetListRoleInheritance(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void ResetListRoleInheritanceAsync(System.Guid ListID) {
            this.ResetListRoleInheritanceAsync(ListID, null);
        }
        
        /// <remarks/>
        public void ResetListRoleInheritanceAsync(System.Guid ListID, object userState) {
            if ((this.ResetListRoleInheritanceOperationCompleted == null)) {
                this.ResetListRoleInheritanceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetListRoleInheritanceOperationCompleted);
            }
            this.InvokeAsync("ResetListRoleInheritance", new object[] {
                        ListID}, this.ResetListRoleInheritanceOperationCompleted, userState);
        }
        
        private void OnResetListRoleInheritanceOperationCompleted(object arg) {
            if ((this.ResetListRoleInheritanceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResetListRoleInheritanceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/SetSiteWidePermissionsFromXml", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetSiteWidePermissionsFromXml(string xml) {
            this.Invoke("SetSiteWidePermissionsFromXml", new object[] {
                        xml});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetSiteWidePermissionsFromXml(string xml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetSiteWidePermissionsFromXml", new object[] {
                        xml}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetSiteWidePermissionsFromXml(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void SetSiteWidePermissionsFromXmlAsync(string xml) {
            this.SetSiteWidePermissionsFromXmlAsync(xml, null);
        }
        
        /// <remarks/>
        public void SetSiteWidePermissionsFromXmlAsync(string xml, object userState) {
            if ((this.SetSiteWidePermissionsFromXmlOperationCompleted == null)) {
                this.SetSiteWidePermissionsFromXmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetSiteWidePermissionsFromXmlOperationCompleted);
            }
            this.InvokeAsync("SetSiteWidePermissionsFromXml", new object[] {
                        xml}, this.SetSiteWidePermissionsFromXmlOperationCompleted, userState);
        }
        
        private void OnSetSiteWidePermissionsFromXmlOperationCompleted(object arg) {
            if ((this.SetSiteWidePermissionsFromXmlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetSiteWidePermissionsFromXmlCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/ResetRoleInheritanceFromXml", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ResetRoleInheritanceFromXml(string xml) {
            this.Invoke("ResetRoleInheritanceFromXml", new object[] {
                        xml});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResetRoleInheritanceFromXml(string xml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResetRoleInheritanceFromXml", new object[] {
                        xml}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndResetRoleInheritanceFromXml(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void ResetRoleInheritanceFromXmlAsync(string xml) {
            this.ResetRoleInheritanceFromXmlAsync(xml, null);
        }
        
        /// <remarks/>
        public void ResetRoleInheritanceFromXmlAsync(string xml, object userState) {
            if ((this.ResetRoleInheritanceFromXmlOperationCompleted == null)) {
                this.ResetRoleInheritanceFromXmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetRoleInheritanceFromXmlOperationCompleted);
            }
            this.InvokeAsync("ResetRoleInheritanceFromXml", new object[] {
                        xml}, this.ResetRoleInheritanceFromXmlOperationCompleted, userState);
        }
        
        private void OnResetRoleInheritanceFromXmlOperationCompleted(object arg) {
            if ((this.ResetRoleInheritanceFromXmlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResetRoleInheritanceFromXmlCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        protected override System.Net.WebRequest GetWebRequest(System.Uri uri) {
            System.Net.WebRequest result = null;
            result = base.GetWebRequest(uri);
            result.Headers.Add("X-FORMS_BASED_AUTH_ACCEPTED", "f");
            return result;
        }
    }
}
