using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;


namespace SourceCode.SharePoint.WebServices
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Web.Services.WebServiceBindingAttribute(Name="K2SPUsersGroupsSoap", Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPUsersGroups : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        
        private K2SPSoapHeader k2SPSoapHeaderValueField;
        
        private System.Threading.SendOrPostCallback GetAllUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSiteUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSiteGroupsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMembersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUsersInGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPrincipalsForSiteOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPrincipalsForWebOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPrincipalForSiteOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeletePrincipalOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateSharePointCrossSiteGroupFromXmlOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteSharePointCrossSiteGroupFromXmlOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateSharePointUserOrGroupFromXmlOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveSharePointUserOrGroupFromXmlOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserGroupsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserGroupsFromPipeDelimetedLoginNameInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetContainersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetContainersFromClaimInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGroupContainersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGroupDirectContainersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGroupContainersFromPipeDelimetedLoginNameInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DecodeClaimUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSPUersLoginNameFromPipeDelimetedLoginNameInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSPUserLoginNameFromK2FQNOperationCompleted;
        /// <remarks/>
        public K2SPUsersGroups()
        {
        }
        
        /// <remarks/>
        public K2SPSoapHeader K2SPSoapHeaderValue
        {
            get
            {
                return this.k2SPSoapHeaderValueField;
            }
            set
            {
                this.k2SPSoapHeaderValueField = value;
            }
        }
        
        /// <remarks/>
        public event GetAllUsersCompletedEventHandler GetAllUsersCompleted;
        
        /// <remarks/>
        public event GetSiteUsersCompletedEventHandler1 GetSiteUsersCompleted;
        
        /// <remarks/>
        public event GetListUsersCompletedEventHandler GetListUsersCompleted;
        
        /// <remarks/>
        public event GetUsersCompletedEventHandler GetUsersCompleted;
        
        /// <remarks/>
        public event GetSiteGroupsCompletedEventHandler GetSiteGroupsCompleted;
        
        /// <remarks/>
        public event GetMembersCompletedEventHandler GetMembersCompleted;
        
        /// <remarks/>
        public event GetUsersInGroupCompletedEventHandler GetUsersInGroupCompleted;
        
        /// <remarks/>
        public event GetUserCompletedEventHandler1 GetUserCompleted;
        
        /// <remarks/>
        public event GetPrincipalsForSiteCompletedEventHandler GetPrincipalsForSiteCompleted;
        
        /// <remarks/>
        public event GetPrincipalsForWebCompletedEventHandler GetPrincipalsForWebCompleted;
        
        /// <remarks/>
        public event GetPrincipalForSiteCompletedEventHandler GetPrincipalForSiteCompleted;
        
        /// <remarks/>
        public event DeletePrincipalCompletedEventHandler DeletePrincipalCompleted;
        
        /// <remarks/>
        public event CreateSharePointCrossSiteGroupFromXmlCompletedEventHandler CreateSharePointCrossSiteGroupFromXmlCompleted;
        
        /// <remarks/>
        public event DeleteSharePointCrossSiteGroupFromXmlCompletedEventHandler DeleteSharePointCrossSiteGroupFromXmlCompleted;
        
        /// <remarks/>
        public event CreateSharePointUserOrGroupFromXmlCompletedEventHandler CreateSharePointUserOrGroupFromXmlCompleted;
        
        /// <remarks/>
        public event RemoveSharePointUserOrGroupFromXmlCompletedEventHandler RemoveSharePointUserOrGroupFromXmlCompleted;
        
        /// <remarks/>
        public event GetUserGroupsCompletedEventHandler GetUserGroupsCompleted;
        
        /// <remarks/>
        public event GetUserGroupsFromPipeDelimetedLoginNameInfoCompletedEventHandler GetUserGroupsFromPipeDelimetedLoginNameInfoCompleted;
        
        /// <remarks/>
        public event GetGroupCompletedEventHandler GetGroupCompleted;
        
        /// <remarks/>
        public event GetContainersCompletedEventHandler GetContainersCompleted;
        
        /// <remarks/>
        public event GetContainersFromClaimInfoCompletedEventHandler GetContainersFromClaimInfoCompleted;
        
        /// <remarks/>
        public event GetGroupContainersCompletedEventHandler GetGroupContainersCompleted;
        
        /// <remarks/>
        public event GetGroupDirectContainersCompletedEventHandler GetGroupDirectContainersCompleted;
        
        /// <remarks/>
        public event GetGroupContainersFromPipeDelimetedLoginNameInfoCompletedEventHandler GetGroupContainersFromPipeDelimetedLoginNameInfoCompleted;
        
        /// <remarks/>
        public event DecodeClaimUserCompletedEventHandler DecodeClaimUserCompleted;
        
        /// <remarks/>
        public event GetSPUersLoginNameFromPipeDelimetedLoginNameInfoCompletedEventHandler GetSPUersLoginNameFromPipeDelimetedLoginNameInfoCompleted;
        
        /// <remarks/>
        public event GetSPUserLoginNameFromK2FQNCompletedEventHandler GetSPUserLoginNameFromK2FQNCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetAllUsers", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPUser[] GetAllUsers(bool includeObjects, bool includeCollections)
        {
            object[] results = this.Invoke("GetAllUsers", new object[] {
                        includeObjects,
                        includeCollections});
            return ((K2SPUser[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAllUsers(bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetAllUsers", new object[] {
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPUser[] EndGetAllUsers(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPUser[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAllUsersAsync(bool includeObjects, bool includeCollections)
        {
            this.GetAllUsersAsync(includeObjects, includeCollections, null);
        }
        
        /// <remarks/>
        public void GetAllUsersAsync(bool includeObjects, bool includeCollections, object userState)
        {
            if ((this.GetAllUsersOperationCompleted == null))
            {
                this.GetAllUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllUsersOperationCompleted);
            }
            this.InvokeAsync("GetAllUsers", new object[] {
                        includeObjects,
                        includeCollections}, this.GetAllUsersOperationCompleted, userState);
        }
        
        private void OnGetAllUsersOperationCompleted(object arg)
        {
            if ((this.GetAllUsersCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllUsersCompleted(this, new GetAllUsersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetSiteUsers", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPUser[] GetSiteUsers(bool includeObjects, bool includeCollections)
        {
            object[] results = this.Invoke("GetSiteUsers", new object[] {
                        includeObjects,
                        includeCollections});
            return ((K2SPUser[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSiteUsers(bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetSiteUsers", new object[] {
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPUser[] EndGetSiteUsers(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPUser[])(results[0]));
        }
        
        /// <remarks/>
        public void GetSiteUsersAsync(bool includeObjects, bool includeCollections)
        {
            this.GetSiteUsersAsync(includeObjects, includeCollections, null);
        }
        
        /// <remarks/>
        public void GetSiteUsersAsync(bool includeObjects, bool includeCollections, object userState)
        {
            if ((this.GetSiteUsersOperationCompleted == null))
            {
                this.GetSiteUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSiteUsersOperationCompleted);
            }
            this.InvokeAsync("GetSiteUsers", new object[] {
                        includeObjects,
                        includeCollections}, this.GetSiteUsersOperationCompleted, userState);
        }
        
        private void OnGetSiteUsersOperationCompleted(object arg)
        {
            if ((this.GetSiteUsersCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSiteUsersCompleted(this, new GetSiteUsersCompletedEventArgs1(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListUsers", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPPrincipal[] GetListUsers(string listNameOrTitle, bool includeObjects, bool includeCollections)
        {
            object[] results = this.Invoke("GetListUsers", new object[] {
                        listNameOrTitle,
                        includeObjects,
                        includeCollections});
            return ((K2SPPrincipal[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetListUsers(string listNameOrTitle, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetListUsers", new object[] {
                        listNameOrTitle,
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPPrincipal[] EndGetListUsers(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPPrincipal[])(results[0]));
        }
        
        /// <remarks/>
        public void GetListUsersAsync(string listNameOrTitle, bool includeObjects, bool includeCollections)
        {
            this.GetListUsersAsync(listNameOrTitle, includeObjects, includeCollections, null);
        }
        
        /// <remarks/>
        public void GetListUsersAsync(string listNameOrTitle, bool includeObjects, bool includeCollections, object userState)
        {
            if ((this.GetListUsersOperationCompleted == null))
            {
                this.GetListUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListUsersOperationCompleted);
            }
            this.InvokeAsync("GetListUsers", new object[] {
                        listNameOrTitle,
                        includeObjects,
                        includeCollections}, this.GetListUsersOperationCompleted, userState);
        }
        
        private void OnGetListUsersOperationCompleted(object arg)
        {
            if ((this.GetListUsersCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListUsersCompleted(this, new GetListUsersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetUsers", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPUser[] GetUsers(bool includeObjects, bool includeCollections)
        {
            object[] results = this.Invoke("GetUsers", new object[] {
                        includeObjects,
                        includeCollections});
            return ((K2SPUser[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetUsers(bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetUsers", new object[] {
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPUser[] EndGetUsers(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPUser[])(results[0]));
        }
        
        /// <remarks/>
        public void GetUsersAsync(bool includeObjects, bool includeCollections)
        {
            this.GetUsersAsync(includeObjects, includeCollections, null);
        }
        
        /// <remarks/>
        public void GetUsersAsync(bool includeObjects, bool includeCollections, object userState)
        {
            if ((this.GetUsersOperationCompleted == null))
            {
                this.GetUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUsersOperationCompleted);
            }
            this.InvokeAsync("GetUsers", new object[] {
                        includeObjects,
                        includeCollections}, this.GetUsersOperationCompleted, userState);
        }
        
        private void OnGetUsersOperationCompleted(object arg)
        {
            if ((this.GetUsersCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUsersCompleted(this, new GetUsersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetSiteGroups", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPGroup[] GetSiteGroups(bool includeObjects, bool includeCollections)
        {
            object[] results = this.Invoke("GetSiteGroups", new object[] {
                        includeObjects,
                        includeCollections});
            return ((K2SPGroup[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSiteGroups(bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetSiteGroups", new object[] {
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPGroup[] EndGetSiteGroups(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPGroup[])(results[0]));
        }
        
        /// <remarks/>
        public void GetSiteGroupsAsync(bool includeObjects, bool includeCollections)
        {
            this.GetSiteGroupsAsync(includeObjects, includeCollections, null);
        }
        
        /// <remarks/>
        public void GetSiteGroupsAsync(bool includeObjects, bool includeCollections, object userState)
        {
            if ((this.GetSiteGroupsOperationCompleted == null))
            {
                this.GetSiteGroupsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSiteGroupsOperationCompleted);
            }
            this.InvokeAsync("GetSiteGroups", new object[] {
                        includeObjects,
                        includeCollections}, this.GetSiteGroupsOperationCompleted, userState);
        }
        
        private void OnGetSiteGroupsOperationCompleted(object arg)
        {
            if ((this.GetSiteGroupsCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSiteGroupsCompleted(this, new GetSiteGroupsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetMembers", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetMembers(string identities)
        {
            object[] results = this.Invoke("GetMembers", new object[] {
                        identities});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetMembers(string identities, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetMembers", new object[] {
                        identities}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetMembers(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetMembersAsync(string identities)
        {
            this.GetMembersAsync(identities, null);
        }
        
        /// <remarks/>
        public void GetMembersAsync(string identities, object userState)
        {
            if ((this.GetMembersOperationCompleted == null))
            {
                this.GetMembersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMembersOperationCompleted);
            }
            this.InvokeAsync("GetMembers", new object[] {
                        identities}, this.GetMembersOperationCompleted, userState);
        }
        
        private void OnGetMembersOperationCompleted(object arg)
        {
            if ((this.GetMembersCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMembersCompleted(this, new GetMembersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetUsersInGroup", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPUser[] GetUsersInGroup(string GroupName, bool includeObjects, bool IncludeCollections)
        {
            object[] results = this.Invoke("GetUsersInGroup", new object[] {
                        GroupName,
                        includeObjects,
                        IncludeCollections});
            return ((K2SPUser[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetUsersInGroup(string GroupName, bool includeObjects, bool IncludeCollections, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetUsersInGroup", new object[] {
                        GroupName,
                        includeObjects,
                        IncludeCollections}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPUser[] EndGetUsersInGroup(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPUser[])(results[0]));
        }
        
        /// <remarks/>
        public void GetUsersInGroupAsync(string GroupName, bool includeObjects, bool IncludeCollections)
        {
            this.GetUsersInGroupAsync(GroupName, includeObjects, IncludeCollections, null);
        }
        
        /// <remarks/>
        public void GetUsersInGroupAsync(string GroupName, bool includeObjects, bool IncludeCollections, object userState)
        {
            if ((this.GetUsersInGroupOperationCompleted == null))
            {
                this.GetUsersInGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUsersInGroupOperationCompleted);
            }
            this.InvokeAsync("GetUsersInGroup", new object[] {
                        GroupName,
                        includeObjects,
                        IncludeCollections}, this.GetUsersInGroupOperationCompleted, userState);
        }
        
        private void OnGetUsersInGroupOperationCompleted(object arg)
        {
            if ((this.GetUsersInGroupCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUsersInGroupCompleted(this, new GetUsersInGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetUser", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPUser GetUser(string LoginName, bool includeObjects)
        {
            object[] results = this.Invoke("GetUser", new object[] {
                        LoginName,
                        includeObjects});
            return ((K2SPUser)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetUser(string LoginName, bool includeObjects, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetUser", new object[] {
                        LoginName,
                        includeObjects}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPUser EndGetUser(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPUser)(results[0]));
        }
        
        /// <remarks/>
        public void GetUserAsync(string LoginName, bool includeObjects)
        {
            this.GetUserAsync(LoginName, includeObjects, null);
        }
        
        /// <remarks/>
        public void GetUserAsync(string LoginName, bool includeObjects, object userState)
        {
            if ((this.GetUserOperationCompleted == null))
            {
                this.GetUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserOperationCompleted);
            }
            this.InvokeAsync("GetUser", new object[] {
                        LoginName,
                        includeObjects}, this.GetUserOperationCompleted, userState);
        }
        
        private void OnGetUserOperationCompleted(object arg)
        {
            if ((this.GetUserCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUserCompleted(this, new GetUserCompletedEventArgs1(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetPrincipalsForSite", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPPrincipal[] GetPrincipalsForSite(K2SPPrincipalType filter, bool includeObjects, bool includeCollections)
        {
            object[] results = this.Invoke("GetPrincipalsForSite", new object[] {
                        filter,
                        includeObjects,
                        includeCollections});
            return ((K2SPPrincipal[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetPrincipalsForSite(K2SPPrincipalType filter, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetPrincipalsForSite", new object[] {
                        filter,
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPPrincipal[] EndGetPrincipalsForSite(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPPrincipal[])(results[0]));
        }
        
        /// <remarks/>
        public void GetPrincipalsForSiteAsync(K2SPPrincipalType filter, bool includeObjects, bool includeCollections)
        {
            this.GetPrincipalsForSiteAsync(filter, includeObjects, includeCollections, null);
        }
        
        /// <remarks/>
        public void GetPrincipalsForSiteAsync(K2SPPrincipalType filter, bool includeObjects, bool includeCollections, object userState)
        {
            if ((this.GetPrincipalsForSiteOperationCompleted == null))
            {
                this.GetPrincipalsForSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPrincipalsForSiteOperationCompleted);
            }
            this.InvokeAsync("GetPrincipalsForSite", new object[] {
                        filter,
                        includeObjects,
                        includeCollections}, this.GetPrincipalsForSiteOperationCompleted, userState);
        }
        
        private void OnGetPrincipalsForSiteOperationCompleted(object arg)
        {
            if ((this.GetPrincipalsForSiteCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPrincipalsForSiteCompleted(this, new GetPrincipalsForSiteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetPrincipalsForWeb", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPPrincipal[] GetPrincipalsForWeb(K2SPPrincipalType filter, bool includeObjects, bool includeCollections)
        {
            object[] results = this.Invoke("GetPrincipalsForWeb", new object[] {
                        filter,
                        includeObjects,
                        includeCollections});
            return ((K2SPPrincipal[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetPrincipalsForWeb(K2SPPrincipalType filter, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetPrincipalsForWeb", new object[] {
                        filter,
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPPrincipal[] EndGetPrincipalsForWeb(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPPrincipal[])(results[0]));
        }
        
        /// <remarks/>
        public void GetPrincipalsForWebAsync(K2SPPrincipalType filter, bool includeObjects, bool includeCollections)
        {
            this.GetPrincipalsForWebAsync(filter, includeObjects, includeCollections, null);
        }
        
        /// <remarks/>
        public void GetPrincipalsForWebAsync(K2SPPrincipalType filter, bool includeObjects, bool includeCollections, object userState)
        {
            if ((this.GetPrincipalsForWebOperationCompleted == null))
            {
                this.GetPrincipalsForWebOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPrincipalsForWebOperationCompleted);
            }
            this.InvokeAsync("GetPrincipalsForWeb", new object[] {
                        filter,
                        includeObjects,
                        includeCollections}, this.GetPrincipalsForWebOperationCompleted, userState);
        }
        
        private void OnGetPrincipalsForWebOperationCompleted(object arg)
        {
            if ((this.GetPrincipalsForWebCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPrincipalsForWebCompleted(this, new GetPrincipalsForWebCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetPrincipalForSite", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPPrincipal GetPrincipalForSite(string LoginName)
        {
            object[] results = this.Invoke("GetPrincipalForSite", new object[] {
                        LoginName});
            return ((K2SPPrincipal)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetPrincipalForSite(string LoginName, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetPrincipalForSite", new object[] {
                        LoginName}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPPrincipal EndGetPrincipalForSite(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPPrincipal)(results[0]));
        }
        
        /// <remarks/>
        public void GetPrincipalForSiteAsync(string LoginName)
        {
            this.GetPrincipalForSiteAsync(LoginName, null);
        }
        
        /// <remarks/>
        public void GetPrincipalForSiteAsync(string LoginName, object userState)
        {
            if ((this.GetPrincipalForSiteOperationCompleted == null))
            {
                this.GetPrincipalForSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPrincipalForSiteOperationCompleted);
            }
            this.InvokeAsync("GetPrincipalForSite", new object[] {
                        LoginName}, this.GetPrincipalForSiteOperationCompleted, userState);
        }
        
        private void OnGetPrincipalForSiteOperationCompleted(object arg)
        {
            if ((this.GetPrincipalForSiteCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPrincipalForSiteCompleted(this, new GetPrincipalForSiteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/DeletePrincipal", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeletePrincipal(string loginName)
        {
            this.Invoke("DeletePrincipal", new object[] {
                        loginName});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeletePrincipal(string loginName, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("DeletePrincipal", new object[] {
                        loginName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeletePrincipal(System.IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeletePrincipalAsync(string loginName)
        {
            this.DeletePrincipalAsync(loginName, null);
        }
        
        /// <remarks/>
        public void DeletePrincipalAsync(string loginName, object userState)
        {
            if ((this.DeletePrincipalOperationCompleted == null))
            {
                this.DeletePrincipalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeletePrincipalOperationCompleted);
            }
            this.InvokeAsync("DeletePrincipal", new object[] {
                        loginName}, this.DeletePrincipalOperationCompleted, userState);
        }
        
        private void OnDeletePrincipalOperationCompleted(object arg)
        {
            if ((this.DeletePrincipalCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeletePrincipalCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateSharePointCrossSiteGroupFromXml", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CreateSharePointCrossSiteGroupFromXml(string xml)
        {
            this.Invoke("CreateSharePointCrossSiteGroupFromXml", new object[] {
                        xml});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateSharePointCrossSiteGroupFromXml(string xml, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("CreateSharePointCrossSiteGroupFromXml", new object[] {
                        xml}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCreateSharePointCrossSiteGroupFromXml(System.IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CreateSharePointCrossSiteGroupFromXmlAsync(string xml)
        {
            this.CreateSharePointCrossSiteGroupFromXmlAsync(xml, null);
        }
        
        /// <remarks/>
        public void CreateSharePointCrossSiteGroupFromXmlAsync(string xml, object userState)
        {
            if ((this.CreateSharePointCrossSiteGroupFromXmlOperationCompleted == null))
            {
                this.CreateSharePointCrossSiteGroupFromXmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateSharePointCrossSiteGroupFromXmlOperationCompleted);
            }
            this.InvokeAsync("CreateSharePointCrossSiteGroupFromXml", new object[] {
                        xml}, this.CreateSharePointCrossSiteGroupFromXmlOperationCompleted, userState);
        }
        
        private void OnCreateSharePointCrossSiteGroupFromXmlOperationCompleted(object arg)
        {
            if ((this.CreateSharePointCrossSiteGroupFromXmlCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateSharePointCrossSiteGroupFromXmlCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/DeleteSharePointCrossSiteGroupFromXml", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteSharePointCrossSiteGroupFromXml(string xml)
        {
            this.Invoke("DeleteSharePointCrossSiteGroupFromXml", new object[] {
                        xml});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteSharePointCrossSiteGroupFromXml(string xml, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("DeleteSharePointCrossSiteGroupFromXml", new object[] {
                        xml}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteSharePointCrossSiteGroupFromXml(System.IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteSharePointCrossSiteGroupFromXmlAsync(string xml)
        {
            this.DeleteSharePointCrossSiteGroupFromXmlAsync(xml, null);
        }
        
        /// <remarks/>
        public void DeleteSharePointCrossSiteGroupFromXmlAsync(string xml, object userState)
        {
            if ((this.DeleteSharePointCrossSiteGroupFromXmlOperationCompleted == null))
            {
                this.DeleteSharePointCrossSiteGroupFromXmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteSharePointCrossSiteGroupFromXmlOperationCompleted);
            }
            this.InvokeAsync("DeleteSharePointCrossSiteGroupFromXml", new object[] {
                        xml}, this.DeleteSharePointCrossSiteGroupFromXmlOperationCompleted, userState);
        }
        
        private void OnDeleteSharePointCrossSiteGroupFromXmlOperationCompleted(object arg)
        {
            if ((this.DeleteSharePointCrossSiteGroupFromXmlCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteSharePointCrossSiteGroupFromXmlCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateSharePointUserOrGroupFromXml", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CreateSharePointUserOrGroupFromXml(string xml)
        {
            this.Invoke("CreateSharePointUserOrGroupFromXml", new object[] {
                        xml});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateSharePointUserOrGroupFromXml(string xml, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("CreateSharePointUserOrGroupFromXml", new object[] {
                        xml}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCreateSharePointUserOrGroupFromXml(System.IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CreateSharePointUserOrGroupFromXmlAsync(string xml)
        {
            this.CreateSharePointUserOrGroupFromXmlAsync(xml, null);
        }
        
        /// <remarks/>
        public void CreateSharePointUserOrGroupFromXmlAsync(string xml, object userState)
        {
            if ((this.CreateSharePointUserOrGroupFromXmlOperationCompleted == null))
            {
                this.CreateSharePointUserOrGroupFromXmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateSharePointUserOrGroupFromXmlOperationCompleted);
            }
            this.InvokeAsync("CreateSharePointUserOrGroupFromXml", new object[] {
                        xml}, this.CreateSharePointUserOrGroupFromXmlOperationCompleted, userState);
        }
        
        private void OnCreateSharePointUserOrGroupFromXmlOperationCompleted(object arg)
        {
            if ((this.CreateSharePointUserOrGroupFromXmlCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateSharePointUserOrGroupFromXmlCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/RemoveSharePointUserOrGroupFromXml", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveSharePointUserOrGroupFromXml(string xml)
        {
            this.Invoke("RemoveSharePointUserOrGroupFromXml", new object[] {
                        xml});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveSharePointUserOrGroupFromXml(string xml, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("RemoveSharePointUserOrGroupFromXml", new object[] {
                        xml}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveSharePointUserOrGroupFromXml(System.IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveSharePointUserOrGroupFromXmlAsync(string xml)
        {
            this.RemoveSharePointUserOrGroupFromXmlAsync(xml, null);
        }
        
        /// <remarks/>
        public void RemoveSharePointUserOrGroupFromXmlAsync(string xml, object userState)
        {
            if ((this.RemoveSharePointUserOrGroupFromXmlOperationCompleted == null))
            {
                this.RemoveSharePointUserOrGroupFromXmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveSharePointUserOrGroupFromXmlOperationCompleted);
            }
            this.InvokeAsync("RemoveSharePointUserOrGroupFromXml", new object[] {
                        xml}, this.RemoveSharePointUserOrGroupFromXmlOperationCompleted, userState);
        }
        
        private void OnRemoveSharePointUserOrGroupFromXmlOperationCompleted(object arg)
        {
            if ((this.RemoveSharePointUserOrGroupFromXmlCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveSharePointUserOrGroupFromXmlCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetUserGroups", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPGroup[] GetUserGroups(string LoginName, bool includeObjects, bool includeCollections)
        {
            object[] results = this.Invoke("GetUserGroups", new object[] {
                        LoginName,
                        includeObjects,
                        includeCollections});
            return ((K2SPGroup[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetUserGroups(string LoginName, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetUserGroups", new object[] {
                        LoginName,
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPGroup[] EndGetUserGroups(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPGroup[])(results[0]));
        }
        
        /// <remarks/>
        public void GetUserGroupsAsync(string LoginName, bool includeObjects, bool includeCollections)
        {
            this.GetUserGroupsAsync(LoginName, includeObjects, includeCollections, null);
        }
        
        /// <remarks/>
        public void GetUserGroupsAsync(string LoginName, bool includeObjects, bool includeCollections, object userState)
        {
            if ((this.GetUserGroupsOperationCompleted == null))
            {
                this.GetUserGroupsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserGroupsOperationCompleted);
            }
            this.InvokeAsync("GetUserGroups", new object[] {
                        LoginName,
                        includeObjects,
                        includeCollections}, this.GetUserGroupsOperationCompleted, userState);
        }
        
        private void OnGetUserGroupsOperationCompleted(object arg)
        {
            if ((this.GetUserGroupsCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUserGroupsCompleted(this, new GetUserGroupsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetUserGroupsFromPipeDelimetedLoginNameInfo", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPGroup[] GetUserGroupsFromPipeDelimetedLoginNameInfo(string pipeDelimetedLoginNameInfo, bool includeObjects, bool includeCollections)
        {
            object[] results = this.Invoke("GetUserGroupsFromPipeDelimetedLoginNameInfo", new object[] {
                        pipeDelimetedLoginNameInfo,
                        includeObjects,
                        includeCollections});
            return ((K2SPGroup[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetUserGroupsFromPipeDelimetedLoginNameInfo(string pipeDelimetedLoginNameInfo, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetUserGroupsFromPipeDelimetedLoginNameInfo", new object[] {
                        pipeDelimetedLoginNameInfo,
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPGroup[] EndGetUserGroupsFromPipeDelimetedLoginNameInfo(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPGroup[])(results[0]));
        }
        
        /// <remarks/>
        public void GetUserGroupsFromPipeDelimetedLoginNameInfoAsync(string pipeDelimetedLoginNameInfo, bool includeObjects, bool includeCollections)
        {
            this.GetUserGroupsFromPipeDelimetedLoginNameInfoAsync(pipeDelimetedLoginNameInfo, includeObjects, includeCollections, null);
        }
        
        /// <remarks/>
        public void GetUserGroupsFromPipeDelimetedLoginNameInfoAsync(string pipeDelimetedLoginNameInfo, bool includeObjects, bool includeCollections, object userState)
        {
            if ((this.GetUserGroupsFromPipeDelimetedLoginNameInfoOperationCompleted == null))
            {
                this.GetUserGroupsFromPipeDelimetedLoginNameInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserGroupsFromPipeDelimetedLoginNameInfoOperationCompleted);
            }
            this.InvokeAsync("GetUserGroupsFromPipeDelimetedLoginNameInfo", new object[] {
                        pipeDelimetedLoginNameInfo,
                        includeObjects,
                        includeCollections}, this.GetUserGroupsFromPipeDelimetedLoginNameInfoOperationCompleted, userState);
        }
        
        private void OnGetUserGroupsFromPipeDelimetedLoginNameInfoOperationCompleted(object arg)
        {
            if ((this.GetUserGroupsFromPipeDelimetedLoginNameInfoCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUserGroupsFromPipeDelimetedLoginNameInfoCompleted(this, new GetUserGroupsFromPipeDelimetedLoginNameInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetGroup", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPGroup GetGroup(string GroupName, bool includeObjects, bool includeCollections)
        {
            object[] results = this.Invoke("GetGroup", new object[] {
                        GroupName,
                        includeObjects,
                        includeCollections});
            return ((K2SPGroup)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetGroup(string GroupName, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetGroup", new object[] {
                        GroupName,
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPGroup EndGetGroup(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPGroup)(results[0]));
        }
        
        /// <remarks/>
        public void GetGroupAsync(string GroupName, bool includeObjects, bool includeCollections)
        {
            this.GetGroupAsync(GroupName, includeObjects, includeCollections, null);
        }
        
        /// <remarks/>
        public void GetGroupAsync(string GroupName, bool includeObjects, bool includeCollections, object userState)
        {
            if ((this.GetGroupOperationCompleted == null))
            {
                this.GetGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGroupOperationCompleted);
            }
            this.InvokeAsync("GetGroup", new object[] {
                        GroupName,
                        includeObjects,
                        includeCollections}, this.GetGroupOperationCompleted, userState);
        }
        
        private void OnGetGroupOperationCompleted(object arg)
        {
            if ((this.GetGroupCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetGroupCompleted(this, new GetGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetContainers", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetContainers(string identities)
        {
            object[] results = this.Invoke("GetContainers", new object[] {
                        identities});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetContainers(string identities, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetContainers", new object[] {
                        identities}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetContainers(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetContainersAsync(string identities)
        {
            this.GetContainersAsync(identities, null);
        }
        
        /// <remarks/>
        public void GetContainersAsync(string identities, object userState)
        {
            if ((this.GetContainersOperationCompleted == null))
            {
                this.GetContainersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetContainersOperationCompleted);
            }
            this.InvokeAsync("GetContainers", new object[] {
                        identities}, this.GetContainersOperationCompleted, userState);
        }
        
        private void OnGetContainersOperationCompleted(object arg)
        {
            if ((this.GetContainersCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetContainersCompleted(this, new GetContainersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetContainersFromClaimInfo", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetContainersFromClaimInfo(string identities)
        {
            object[] results = this.Invoke("GetContainersFromClaimInfo", new object[] {
                        identities});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetContainersFromClaimInfo(string identities, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetContainersFromClaimInfo", new object[] {
                        identities}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetContainersFromClaimInfo(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetContainersFromClaimInfoAsync(string identities)
        {
            this.GetContainersFromClaimInfoAsync(identities, null);
        }
        
        /// <remarks/>
        public void GetContainersFromClaimInfoAsync(string identities, object userState)
        {
            if ((this.GetContainersFromClaimInfoOperationCompleted == null))
            {
                this.GetContainersFromClaimInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetContainersFromClaimInfoOperationCompleted);
            }
            this.InvokeAsync("GetContainersFromClaimInfo", new object[] {
                        identities}, this.GetContainersFromClaimInfoOperationCompleted, userState);
        }
        
        private void OnGetContainersFromClaimInfoOperationCompleted(object arg)
        {
            if ((this.GetContainersFromClaimInfoCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetContainersFromClaimInfoCompleted(this, new GetContainersFromClaimInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetGroupContainers", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPGroup[] GetGroupContainers(string LoginName, bool includeObjects, bool includeCollections)
        {
            object[] results = this.Invoke("GetGroupContainers", new object[] {
                        LoginName,
                        includeObjects,
                        includeCollections});
            return ((K2SPGroup[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetGroupContainers(string LoginName, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetGroupContainers", new object[] {
                        LoginName,
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPGroup[] EndGetGroupContainers(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPGroup[])(results[0]));
        }
        
        /// <remarks/>
        public void GetGroupContainersAsync(string LoginName, bool includeObjects, bool includeCollections)
        {
            this.GetGroupContainersAsync(LoginName, includeObjects, includeCollections, null);
        }
        
        /// <remarks/>
        public void GetGroupContainersAsync(string LoginName, bool includeObjects, bool includeCollections, object userState)
        {
            if ((this.GetGroupContainersOperationCompleted == null))
            {
                this.GetGroupContainersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGroupContainersOperationCompleted);
            }
            this.InvokeAsync("GetGroupContainers", new object[] {
                        LoginName,
                        includeObjects,
                        includeCollections}, this.GetGroupContainersOperationCompleted, userState);
        }
        
        private void OnGetGroupContainersOperationCompleted(object arg)
        {
            if ((this.GetGroupContainersCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetGroupContainersCompleted(this, new GetGroupContainersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetGroupDirectContainers", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPGroup[] GetGroupDirectContainers(string LoginName, bool includeObjects, bool includeCollections)
        {
            object[] results = this.Invoke("GetGroupDirectContainers", new object[] {
                        LoginName,
                        includeObjects,
                        includeCollections});
            return ((K2SPGroup[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetGroupDirectContainers(string LoginName, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetGroupDirectContainers", new object[] {
                        LoginName,
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPGroup[] EndGetGroupDirectContainers(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPGroup[])(results[0]));
        }
        
        /// <remarks/>
        public void GetGroupDirectContainersAsync(string LoginName, bool includeObjects, bool includeCollections)
        {
            this.GetGroupDirectContainersAsync(LoginName, includeObjects, includeCollections, null);
        }
        
        /// <remarks/>
        public void GetGroupDirectContainersAsync(string LoginName, bool includeObjects, bool includeCollections, object userState)
        {
            if ((this.GetGroupDirectContainersOperationCompleted == null))
            {
                this.GetGroupDirectContainersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGroupDirectContainersOperationCompleted);
            }
            this.InvokeAsync("GetGroupDirectContainers", new object[] {
                        LoginName,
                        includeObjects,
                        includeCollections}, this.GetGroupDirectContainersOperationCompleted, userState);
        }
        
        private void OnGetGroupDirectContainersOperationCompleted(object arg)
        {
            if ((this.GetGroupDirectContainersCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetGroupDirectContainersCompleted(this, new GetGroupDirectContainersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetGroupContainersFromPipeDelimetedLoginNameInfo", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPGroup[] GetGroupContainersFromPipeDelimetedLoginNameInfo(string pipeDelimetedLoginNameInfo, bool includeObjects, bool includeCollections)
        {
            object[] results = this.Invoke("GetGroupContainersFromPipeDelimetedLoginNameInfo", new object[] {
                        pipeDelimetedLoginNameInfo,
                        includeObjects,
                        includeCollections});
            return ((K2SPGroup[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetGroupContainersFromPipeDelimetedLoginNameInfo(string pipeDelimetedLoginNameInfo, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetGroupContainersFromPipeDelimetedLoginNameInfo", new object[] {
                        pipeDelimetedLoginNameInfo,
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPGroup[] EndGetGroupContainersFromPipeDelimetedLoginNameInfo(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPGroup[])(results[0]));
        }
        
        /// <remarks/>
        public void GetGroupContainersFromPipeDelimetedLoginNameInfoAsync(string pipeDelimetedLoginNameInfo, bool includeObjects, bool includeCollections)
        {
            this.GetGroupContainersFromPipeDelimetedLoginNameInfoAsync(pipeDelimetedLoginNameInfo, includeObjects, includeCollections, null);
        }
        
        /// <remarks/>
        public void GetGroupContainersFromPipeDelimetedLoginNameInfoAsync(string pipeDelimetedLoginNameInfo, bool includeObjects, bool includeCollections, object userState)
        {
            if ((this.GetGroupContainersFromPipeDelimetedLoginNameInfoOperationCompleted == null))
            {
                this.GetGroupContainersFromPipeDelimetedLoginNameInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGroupContainersFromPipeDelimetedLoginNameInfoOperationCompleted);
            }
            this.InvokeAsync("GetGroupContainersFromPipeDelimetedLoginNameInfo", new object[] {
                        pipeDelimetedLoginNameInfo,
                        includeObjects,
                        includeCollections}, this.GetGroupContainersFromPipeDelimetedLoginNameInfoOperationCompleted, userState);
        }
        
        private void OnGetGroupContainersFromPipeDelimetedLoginNameInfoOperationCompleted(object arg)
        {
            if ((this.GetGroupContainersFromPipeDelimetedLoginNameInfoCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetGroupContainersFromPipeDelimetedLoginNameInfoCompleted(this, new GetGroupContainersFromPipeDelimetedLoginNameInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/DecodeClaimUser", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public K2SPClaimInfo DecodeClaimUser(string spClaimsUser)
        {
            object[] results = this.Invoke("DecodeClaimUser", new object[] {
                        spClaimsUser});
            return ((K2SPClaimInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDecodeClaimUser(string spClaimsUser, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("DecodeClaimUser", new object[] {
                        spClaimsUser}, callback, asyncState);
        }
        
        /// <remarks/>
        public K2SPClaimInfo EndDecodeClaimUser(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPClaimInfo)(results[0]));
        }
        
        /// <remarks/>
        public void DecodeClaimUserAsync(string spClaimsUser)
        {
            this.DecodeClaimUserAsync(spClaimsUser, null);
        }
        
        /// <remarks/>
        public void DecodeClaimUserAsync(string spClaimsUser, object userState)
        {
            if ((this.DecodeClaimUserOperationCompleted == null))
            {
                this.DecodeClaimUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDecodeClaimUserOperationCompleted);
            }
            this.InvokeAsync("DecodeClaimUser", new object[] {
                        spClaimsUser}, this.DecodeClaimUserOperationCompleted, userState);
        }
        
        private void OnDecodeClaimUserOperationCompleted(object arg)
        {
            if ((this.DecodeClaimUserCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DecodeClaimUserCompleted(this, new DecodeClaimUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetSPUersLoginNameFromPipeDelimetedLoginNameInfo", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetSPUersLoginNameFromPipeDelimetedLoginNameInfo(string pipeDelimetedLoginNameInfo)
        {
            object[] results = this.Invoke("GetSPUersLoginNameFromPipeDelimetedLoginNameInfo", new object[] {
                        pipeDelimetedLoginNameInfo});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSPUersLoginNameFromPipeDelimetedLoginNameInfo(string pipeDelimetedLoginNameInfo, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetSPUersLoginNameFromPipeDelimetedLoginNameInfo", new object[] {
                        pipeDelimetedLoginNameInfo}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetSPUersLoginNameFromPipeDelimetedLoginNameInfo(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetSPUersLoginNameFromPipeDelimetedLoginNameInfoAsync(string pipeDelimetedLoginNameInfo)
        {
            this.GetSPUersLoginNameFromPipeDelimetedLoginNameInfoAsync(pipeDelimetedLoginNameInfo, null);
        }
        
        /// <remarks/>
        public void GetSPUersLoginNameFromPipeDelimetedLoginNameInfoAsync(string pipeDelimetedLoginNameInfo, object userState)
        {
            if ((this.GetSPUersLoginNameFromPipeDelimetedLoginNameInfoOperationCompleted == null))
            {
                this.GetSPUersLoginNameFromPipeDelimetedLoginNameInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSPUersLoginNameFromPipeDelimetedLoginNameInfoOperationCompleted);
            }
            this.InvokeAsync("GetSPUersLoginNameFromPipeDelimetedLoginNameInfo", new object[] {
                        pipeDelimetedLoginNameInfo}, this.GetSPUersLoginNameFromPipeDelimetedLoginNameInfoOperationCompleted, userState);
        }
        
        private void OnGetSPUersLoginNameFromPipeDelimetedLoginNameInfoOperationCompleted(object arg)
        {
            if ((this.GetSPUersLoginNameFromPipeDelimetedLoginNameInfoCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSPUersLoginNameFromPipeDelimetedLoginNameInfoCompleted(this, new GetSPUersLoginNameFromPipeDelimetedLoginNameInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetSPUserLoginNameFromK2FQN", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetSPUserLoginNameFromK2FQN(string k2FQN)
        {
            object[] results = this.Invoke("GetSPUserLoginNameFromK2FQN", new object[] {
                        k2FQN});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSPUserLoginNameFromK2FQN(string k2FQN, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetSPUserLoginNameFromK2FQN", new object[] {
                        k2FQN}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetSPUserLoginNameFromK2FQN(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetSPUserLoginNameFromK2FQNAsync(string k2FQN)
        {
            this.GetSPUserLoginNameFromK2FQNAsync(k2FQN, null);
        }
        
        /// <remarks/>
        public void GetSPUserLoginNameFromK2FQNAsync(string k2FQN, object userState)
        {
            if ((this.GetSPUserLoginNameFromK2FQNOperationCompleted == null))
            {
                this.GetSPUserLoginNameFromK2FQNOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSPUserLoginNameFromK2FQNOperationCompleted);
            }
            this.InvokeAsync("GetSPUserLoginNameFromK2FQN", new object[] {
                        k2FQN}, this.GetSPUserLoginNameFromK2FQNOperationCompleted, userState);
        }
        
        private void OnGetSPUserLoginNameFromK2FQNOperationCompleted(object arg)
        {
            if ((this.GetSPUserLoginNameFromK2FQNCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSPUserLoginNameFromK2FQNCompleted(this, new GetSPUserLoginNameFromK2FQNCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState)
        {
            base.CancelAsync(userState);
        }
        
        protected override System.Net.WebRequest GetWebRequest(Uri uri)
        {
            System.Net.WebRequest req = null;
            req = base.GetWebRequest(uri);
            req.Headers.Add("X-FORMS_BASED_AUTH_ACCEPTED","f");
            return req;
        }
    }
}
