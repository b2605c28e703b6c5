namespace SourceCode.SharePoint.WebServices {
	using System.Diagnostics;
	using System.Xml.Serialization;
	using System;
	using System.Web.Services.Protocols;
	using System.Web.Services;
	using System.ComponentModel;


	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name="K2SPWebsSoap", Namespace="SourceCode.SharePoint.WebServices")]
	public class K2SPWebs : System.Web.Services.Protocols.SoapHttpClientProtocol {
		
		private System.Threading.SendOrPostCallback CreateWorkSpaceOperationCompleted;
		
		private System.Threading.SendOrPostCallback SetWsTemplateOperationCompleted;
		
		private System.Threading.SendOrPostCallback DeleteWorkSpaceOperationCompleted;
		
		private System.Threading.SendOrPostCallback GetSiteFolderTreeOperationCompleted;
		
		private System.Threading.SendOrPostCallback GetSiteTemplatesOperationCompleted;

		private K2SPSoapHeader k2SPSoapHeaderValueField;

		private System.Threading.SendOrPostCallback ExistsOperationCompleted;

		private System.Threading.SendOrPostCallback GetWebOperationCompleted;

		private System.Threading.SendOrPostCallback GetParentWebOperationCompleted;

		private System.Threading.SendOrPostCallback GetSubWebsOperationCompleted;

		private System.Threading.SendOrPostCallback CreateWebOperationCompleted;

		private System.Threading.SendOrPostCallback EditWebSettingsOperationCompleted;

		private System.Threading.SendOrPostCallback DeleteWebOperationCompleted;

		private System.Threading.SendOrPostCallback GetWebPartCatalogListOperationCompleted;

		private System.Threading.SendOrPostCallback GetWebPartCatalogList2OperationCompleted;

		private System.Threading.SendOrPostCallback GetWebPartCatalogOperationCompleted;

		private System.Threading.SendOrPostCallback DoesUserHavePermissionsOperationCompleted;

		/// <remarks/>
		public K2SPWebs() {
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
		public event CreateWorkSpaceCompletedEventHandler CreateWorkSpaceCompleted;
		
		/// <remarks/>
		public event SetWsTemplateCompletedEventHandler SetWsTemplateCompleted;
		
		/// <remarks/>
		public event DeleteWorkSpaceCompletedEventHandler DeleteWorkSpaceCompleted;
		
		/// <remarks/>
		public event GetSiteFolderTreeCompletedEventHandler GetSiteFolderTreeCompleted;
		
		/// <remarks/>
		public event GetSiteTemplatesCompletedEventHandler GetSiteTemplatesCompleted;

		/// <remarks/>
		public event ExistsCompletedEventHandler1 ExistsCompleted;

		/// <remarks/>
		public event GetWebCompletedEventHandler GetWebCompleted;

		/// <remarks/>
		public event GetParentWebCompletedEventHandler GetParentWebCompleted;

		/// <remarks/>
		public event GetSubWebsCompletedEventHandler GetSubWebsCompleted;

		/// <remarks/>
		public event CreateWebCompletedEventHandler CreateWebCompleted;

		/// <remarks/>
		public event EditWebSettingsCompletedEventHandler EditWebSettingsCompleted;

		/// <remarks/>
		public event DeleteWebCompletedEventHandler DeleteWebCompleted;

		/// <remarks/>
		public event GetWebPartCatalogListCompletedEventHandler GetWebPartCatalogListCompleted;

		/// <remarks/>
		public event GetWebPartCatalogList2CompletedEventHandler GetWebPartCatalogList2Completed;

		/// <remarks/>
		public event GetWebPartCatalogCompletedEventHandler GetWebPartCatalogCompleted;

		/// <remarks/>
		public event DoesUserHavePermissionsCompletedEventHandler1 DoesUserHavePermissionsCompleted;
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateWorkSpace", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public string CreateWorkSpace(string WSUrl, string WSTitle, string WSDescription, string WebTemplate, bool bUniquePersmissions, bool bConvertIfThere, bool useNavigationInheritance) {
			object[] results = this.Invoke("CreateWorkSpace", new object[] {
						WSUrl,
						WSTitle,
						WSDescription,
						WebTemplate,
						bUniquePersmissions,
						bConvertIfThere,
						useNavigationInheritance});
			return ((string)(results[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginCreateWorkSpace(string WSUrl, string WSTitle, string WSDescription, string WebTemplate, bool bUniquePersmissions, bool bConvertIfThere, bool useNavigationInheritance, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("CreateWorkSpace", new object[] {
						WSUrl,
						WSTitle,
						WSDescription,
						WebTemplate,
						bUniquePersmissions,
						bConvertIfThere,
						useNavigationInheritance}, callback, asyncState);
		}
		
		/// <remarks/>
		public string EndCreateWorkSpace(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((string)(results[0]));
		}
		
		/// <remarks/>
		public void CreateWorkSpaceAsync(string WSUrl, string WSTitle, string WSDescription, string WebTemplate, bool bUniquePersmissions, bool bConvertIfThere, bool useNavigationInheritance) {
			this.CreateWorkSpaceAsync(WSUrl, WSTitle, WSDescription, WebTemplate, bUniquePersmissions, bConvertIfThere, useNavigationInheritance, null);
		}
		
		/// <remarks/>
		public void CreateWorkSpaceAsync(string WSUrl, string WSTitle, string WSDescription, string WebTemplate, bool bUniquePersmissions, bool bConvertIfThere, bool useNavigationInheritance, object userState) {
			if ((this.CreateWorkSpaceOperationCompleted == null)) {
				this.CreateWorkSpaceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateWorkSpaceOperationCompleted);
			}
			this.InvokeAsync("CreateWorkSpace", new object[] {
						WSUrl,
						WSTitle,
						WSDescription,
						WebTemplate,
						bUniquePersmissions,
						bConvertIfThere,
						useNavigationInheritance}, this.CreateWorkSpaceOperationCompleted, userState);
		}
		
		private void OnCreateWorkSpaceOperationCompleted(object arg) {
			if ((this.CreateWorkSpaceCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.CreateWorkSpaceCompleted(this, new CreateWorkSpaceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/SetWsTemplate", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public bool SetWsTemplate(string WorkSpaceUrl, string TemplateName) {
			object[] results = this.Invoke("SetWsTemplate", new object[] {
						WorkSpaceUrl,
						TemplateName});
			return ((bool)(results[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginSetWsTemplate(string WorkSpaceUrl, string TemplateName, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("SetWsTemplate", new object[] {
						WorkSpaceUrl,
						TemplateName}, callback, asyncState);
		}
		
		/// <remarks/>
		public bool EndSetWsTemplate(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((bool)(results[0]));
		}
		
		/// <remarks/>
		public void SetWsTemplateAsync(string WorkSpaceUrl, string TemplateName) {
			this.SetWsTemplateAsync(WorkSpaceUrl, TemplateName, null);
		}
		
		/// <remarks/>
		public void SetWsTemplateAsync(string WorkSpaceUrl, string TemplateName, object userState) {
			if ((this.SetWsTemplateOperationCompleted == null)) {
				this.SetWsTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetWsTemplateOperationCompleted);
			}
			this.InvokeAsync("SetWsTemplate", new object[] {
						WorkSpaceUrl,
						TemplateName}, this.SetWsTemplateOperationCompleted, userState);
		}
		
		private void OnSetWsTemplateOperationCompleted(object arg) {
			if ((this.SetWsTemplateCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.SetWsTemplateCompleted(this, new SetWsTemplateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/DeleteWorkSpace", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public bool DeleteWorkSpace(string WorkSpaceRelativeURL) {
			object[] results = this.Invoke("DeleteWorkSpace", new object[] {
						WorkSpaceRelativeURL});
			return ((bool)(results[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginDeleteWorkSpace(string WorkSpaceRelativeURL, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("DeleteWorkSpace", new object[] {
						WorkSpaceRelativeURL}, callback, asyncState);
		}
		
		/// <remarks/>
		public bool EndDeleteWorkSpace(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((bool)(results[0]));
		}
		
		/// <remarks/>
		public void DeleteWorkSpaceAsync(string WorkSpaceRelativeURL) {
			this.DeleteWorkSpaceAsync(WorkSpaceRelativeURL, null);
		}
		
		/// <remarks/>
		public void DeleteWorkSpaceAsync(string WorkSpaceRelativeURL, object userState) {
			if ((this.DeleteWorkSpaceOperationCompleted == null)) {
				this.DeleteWorkSpaceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteWorkSpaceOperationCompleted);
			}
			this.InvokeAsync("DeleteWorkSpace", new object[] {
						WorkSpaceRelativeURL}, this.DeleteWorkSpaceOperationCompleted, userState);
		}
		
		private void OnDeleteWorkSpaceOperationCompleted(object arg) {
			if ((this.DeleteWorkSpaceCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.DeleteWorkSpaceCompleted(this, new DeleteWorkSpaceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetSiteFolderTree", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public string GetSiteFolderTree() {
			object[] results = this.Invoke("GetSiteFolderTree", new object[0]);
			return ((string)(results[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginGetSiteFolderTree(System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("GetSiteFolderTree", new object[0], callback, asyncState);
		}
		
		/// <remarks/>
		public string EndGetSiteFolderTree(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((string)(results[0]));
		}
		
		/// <remarks/>
		public void GetSiteFolderTreeAsync() {
			this.GetSiteFolderTreeAsync(null);
		}
		
		/// <remarks/>
		public void GetSiteFolderTreeAsync(object userState) {
			if ((this.GetSiteFolderTreeOperationCompleted == null)) {
				this.GetSiteFolderTreeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSiteFolderTreeOperationCompleted);
			}
			this.InvokeAsync("GetSiteFolderTree", new object[0], this.GetSiteFolderTreeOperationCompleted, userState);
		}
		
		private void OnGetSiteFolderTreeOperationCompleted(object arg) {
			if ((this.GetSiteFolderTreeCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetSiteFolderTreeCompleted(this, new GetSiteFolderTreeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetSiteTemplates", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public string GetSiteTemplates() {
			object[] results = this.Invoke("GetSiteTemplates", new object[0]);
			return ((string)(results[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginGetSiteTemplates(System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("GetSiteTemplates", new object[0], callback, asyncState);
		}
		
		/// <remarks/>
		public string EndGetSiteTemplates(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((string)(results[0]));
		}
		
		/// <remarks/>
		public void GetSiteTemplatesAsync() {
			this.GetSiteTemplatesAsync(null);
		}
		
		/// <remarks/>
		public void GetSiteTemplatesAsync(object userState) {
			if ((this.GetSiteTemplatesOperationCompleted == null)) {
				this.GetSiteTemplatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSiteTemplatesOperationCompleted);
			}
			this.InvokeAsync("GetSiteTemplates", new object[0], this.GetSiteTemplatesOperationCompleted, userState);
		}
		
		private void OnGetSiteTemplatesOperationCompleted(object arg) {
			if ((this.GetSiteTemplatesCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetSiteTemplatesCompleted(this, new GetSiteTemplatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/Exists", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
		public bool Exists() {
			object[] results = this.Invoke("Exists", new object[0]);
			return ((bool)(results[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginExists(System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("Exists", new object[0], callback, asyncState);
		}
		
		/// <remarks/>
		public bool EndExists(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((bool)(results[0]));
		}
		
		/// <remarks/>
		public void ExistsAsync() {
			this.ExistsAsync(null);
		}
		
		/// <remarks/>
		public void ExistsAsync(object userState) {
			if ((this.ExistsOperationCompleted == null)) {
				this.ExistsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExistsOperationCompleted);
			}
			this.InvokeAsync("Exists", new object[0], this.ExistsOperationCompleted, userState);
		}
		
		private void OnExistsOperationCompleted(object arg) {
			if ((this.ExistsCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.ExistsCompleted(this, new ExistsCompletedEventArgs1(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetWeb", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
		public K2SPWeb GetWeb() {
			object[] results = this.Invoke("GetWeb", new object[0]);
			return ((K2SPWeb)(results[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginGetWeb(System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("GetWeb", new object[0], callback, asyncState);
		}
		
		/// <remarks/>
		public K2SPWeb EndGetWeb(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((K2SPWeb)(results[0]));
		}
		
		/// <remarks/>
		public void GetWebAsync() {
			this.GetWebAsync(null);
		}
		
		/// <remarks/>
		public void GetWebAsync(object userState) {
			if ((this.GetWebOperationCompleted == null)) {
				this.GetWebOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWebOperationCompleted);
			}
			this.InvokeAsync("GetWeb", new object[0], this.GetWebOperationCompleted, userState);
		}
		
		private void OnGetWebOperationCompleted(object arg) {
			if ((this.GetWebCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetWebCompleted(this, new GetWebCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetParentWeb", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public K2SPWeb GetParentWeb() {
			object[] results = this.Invoke("GetParentWeb", new object[0]);
			return ((K2SPWeb)(results[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginGetParentWeb(System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("GetParentWeb", new object[0], callback, asyncState);
		}
		
		/// <remarks/>
		public K2SPWeb EndGetParentWeb(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((K2SPWeb)(results[0]));
		}
		
		/// <remarks/>
		public void GetParentWebAsync() {
			this.GetParentWebAsync(null);
		}
		
		/// <remarks/>
		public void GetParentWebAsync(object userState) {
			if ((this.GetParentWebOperationCompleted == null)) {
				this.GetParentWebOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetParentWebOperationCompleted);
			}
			this.InvokeAsync("GetParentWeb", new object[0], this.GetParentWebOperationCompleted, userState);
		}
		
		private void OnGetParentWebOperationCompleted(object arg) {
			if ((this.GetParentWebCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetParentWebCompleted(this, new GetParentWebCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetSubWebs", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
		public K2SPWeb[] GetSubWebs(bool includeObjects, bool includeCollections) {
			object[] results = this.Invoke("GetSubWebs", new object[] {
						includeObjects,
						includeCollections});
			return ((K2SPWeb[])(results[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginGetSubWebs(bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("GetSubWebs", new object[] {
						includeObjects,
						includeCollections}, callback, asyncState);
		}
		
		/// <remarks/>
		public K2SPWeb[] EndGetSubWebs(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((K2SPWeb[])(results[0]));
		}
		
		/// <remarks/>
		public void GetSubWebsAsync(bool includeObjects, bool includeCollections) {
			this.GetSubWebsAsync(includeObjects, includeCollections, null);
		}
		
		/// <remarks/>
		public void GetSubWebsAsync(bool includeObjects, bool includeCollections, object userState) {
			if ((this.GetSubWebsOperationCompleted == null)) {
				this.GetSubWebsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSubWebsOperationCompleted);
			}
			this.InvokeAsync("GetSubWebs", new object[] {
						includeObjects,
						includeCollections}, this.GetSubWebsOperationCompleted, userState);
		}
		
		private void OnGetSubWebsOperationCompleted(object arg) {
			if ((this.GetSubWebsCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetSubWebsCompleted(this, new GetSubWebsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateWeb", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
		public void CreateWeb(string webURL, string title, string description, string webTemplate, bool useUniquePermissions, bool useNavigationInheritance) {
			this.Invoke("CreateWeb", new object[] {
						webURL,
						title,
						description,
						webTemplate,
						useUniquePermissions,
						useNavigationInheritance});
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginCreateWeb(string webURL, string title, string description, string webTemplate, bool useUniquePermissions, bool useNavigationInheritance, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("CreateWeb", new object[] {
						webURL,
						title,
						description,
						webTemplate,
						useUniquePermissions,
						useNavigationInheritance}, callback, asyncState);
		}
		
		/// <remarks/>
		public void EndCreateWeb(System.IAsyncResult asyncResult) {
			this.EndInvoke(asyncResult);
		}
		
		/// <remarks/>
		public void CreateWebAsync(string webURL, string title, string description, string webTemplate, bool useUniquePermissions, bool useNavigationInheritance) {
			this.CreateWebAsync(webURL, title, description, webTemplate, useUniquePermissions, useNavigationInheritance, null);
		}
		
		/// <remarks/>
		public void CreateWebAsync(string webURL, string title, string description, string webTemplate, bool useUniquePermissions, bool useNavigationInheritance, object userState) {
			if ((this.CreateWebOperationCompleted == null)) {
				this.CreateWebOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateWebOperationCompleted);
			}
			this.InvokeAsync("CreateWeb", new object[] {
						webURL,
						title,
						description,
						webTemplate,
						useUniquePermissions,
						useNavigationInheritance}, this.CreateWebOperationCompleted, userState);
		}
		
		private void OnCreateWebOperationCompleted(object arg) {
			if ((this.CreateWebCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.CreateWebCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/EditWebSettings", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
		public void EditWebSettings(string currentRelativeURL, string serverRelativeURL, string title, string description, string webTempate, bool breakRoleInheritance, bool useNavigationInheritance) {
			this.Invoke("EditWebSettings", new object[] {
						currentRelativeURL,
						serverRelativeURL,
						title,
						description,
						webTempate,
						breakRoleInheritance,
						useNavigationInheritance});
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginEditWebSettings(string currentRelativeURL, string serverRelativeURL, string title, string description, string webTempate, bool breakRoleInheritance, bool useNavigationInheritance, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("EditWebSettings", new object[] {
						currentRelativeURL,
						serverRelativeURL,
						title,
						description,
						webTempate,
						breakRoleInheritance,
						useNavigationInheritance}, callback, asyncState);
		}
		
		/// <remarks/>
		public void EndEditWebSettings(System.IAsyncResult asyncResult) {
			this.EndInvoke(asyncResult);
		}
		
		/// <remarks/>
		public void EditWebSettingsAsync(string currentRelativeURL, string serverRelativeURL, string title, string description, string webTempate, bool breakRoleInheritance, bool useNavigationInheritance) {
			this.EditWebSettingsAsync(currentRelativeURL, serverRelativeURL, title, description, webTempate, breakRoleInheritance, useNavigationInheritance, null);
		}
		
		/// <remarks/>
		public void EditWebSettingsAsync(string currentRelativeURL, string serverRelativeURL, string title, string description, string webTempate, bool breakRoleInheritance, bool useNavigationInheritance, object userState) {
			if ((this.EditWebSettingsOperationCompleted == null)) {
				this.EditWebSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEditWebSettingsOperationCompleted);
			}
			this.InvokeAsync("EditWebSettings", new object[] {
						currentRelativeURL,
						serverRelativeURL,
						title,
						description,
						webTempate,
						breakRoleInheritance,
						useNavigationInheritance}, this.EditWebSettingsOperationCompleted, userState);
		}
		
		private void OnEditWebSettingsOperationCompleted(object arg) {
			if ((this.EditWebSettingsCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.EditWebSettingsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/DeleteWeb", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
		public void DeleteWeb(string relativeWebURL) {
			this.Invoke("DeleteWeb", new object[] {
						relativeWebURL});
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginDeleteWeb(string relativeWebURL, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("DeleteWeb", new object[] {
						relativeWebURL}, callback, asyncState);
		}
		
		/// <remarks/>
		public void EndDeleteWeb(System.IAsyncResult asyncResult) {
			this.EndInvoke(asyncResult);
		}
		
		/// <remarks/>
		public void DeleteWebAsync(string relativeWebURL) {
			this.DeleteWebAsync(relativeWebURL, null);
		}
		
		/// <remarks/>
		public void DeleteWebAsync(string relativeWebURL, object userState) {
			if ((this.DeleteWebOperationCompleted == null)) {
				this.DeleteWebOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteWebOperationCompleted);
			}
			this.InvokeAsync("DeleteWeb", new object[] {
						relativeWebURL}, this.DeleteWebOperationCompleted, userState);
		}
		
		private void OnDeleteWebOperationCompleted(object arg) {
			if ((this.DeleteWebCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.DeleteWebCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetWebPartCatalogList", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
		public K2SPList GetWebPartCatalogList() {
			object[] results = this.Invoke("GetWebPartCatalogList", new object[0]);
			return ((K2SPList)(results[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginGetWebPartCatalogList(System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("GetWebPartCatalogList", new object[0], callback, asyncState);
		}
		
		/// <remarks/>
		public K2SPList EndGetWebPartCatalogList(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((K2SPList)(results[0]));
		}
		
		/// <remarks/>
		public void GetWebPartCatalogListAsync() {
			this.GetWebPartCatalogListAsync(null);
		}
		
		/// <remarks/>
		public void GetWebPartCatalogListAsync(object userState) {
			if ((this.GetWebPartCatalogListOperationCompleted == null)) {
				this.GetWebPartCatalogListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWebPartCatalogListOperationCompleted);
			}
			this.InvokeAsync("GetWebPartCatalogList", new object[0], this.GetWebPartCatalogListOperationCompleted, userState);
		}
		
		private void OnGetWebPartCatalogListOperationCompleted(object arg) {
			if ((this.GetWebPartCatalogListCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetWebPartCatalogListCompleted(this, new GetWebPartCatalogListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetWebPartCatalogList2", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
		public K2SPList GetWebPartCatalogList2(bool includeObjects, bool includeCollections, bool includeLongOperations) {
			object[] results = this.Invoke("GetWebPartCatalogList2", new object[] {
						includeObjects,
						includeCollections,
						includeLongOperations});
			return ((K2SPList)(results[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginGetWebPartCatalogList2(bool includeObjects, bool includeCollections, bool includeLongOperations, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("GetWebPartCatalogList2", new object[] {
						includeObjects,
						includeCollections,
						includeLongOperations}, callback, asyncState);
		}
		
		/// <remarks/>
		public K2SPList EndGetWebPartCatalogList2(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((K2SPList)(results[0]));
		}
		
		/// <remarks/>
		public void GetWebPartCatalogList2Async(bool includeObjects, bool includeCollections, bool includeLongOperations) {
			this.GetWebPartCatalogList2Async(includeObjects, includeCollections, includeLongOperations, null);
		}
		
		/// <remarks/>
		public void GetWebPartCatalogList2Async(bool includeObjects, bool includeCollections, bool includeLongOperations, object userState) {
			if ((this.GetWebPartCatalogList2OperationCompleted == null)) {
				this.GetWebPartCatalogList2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWebPartCatalogList2OperationCompleted);
			}
			this.InvokeAsync("GetWebPartCatalogList2", new object[] {
						includeObjects,
						includeCollections,
						includeLongOperations}, this.GetWebPartCatalogList2OperationCompleted, userState);
		}
		
		private void OnGetWebPartCatalogList2OperationCompleted(object arg) {
			if ((this.GetWebPartCatalogList2Completed != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetWebPartCatalogList2Completed(this, new GetWebPartCatalogList2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetWebPartCatalog", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public K2SPListItem[] GetWebPartCatalog() {
			object[] results = this.Invoke("GetWebPartCatalog", new object[0]);
			return ((K2SPListItem[])(results[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginGetWebPartCatalog(System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("GetWebPartCatalog", new object[0], callback, asyncState);
		}
		
		/// <remarks/>
		public K2SPListItem[] EndGetWebPartCatalog(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((K2SPListItem[])(results[0]));
		}
		
		/// <remarks/>
		public void GetWebPartCatalogAsync() {
			this.GetWebPartCatalogAsync(null);
		}
		
		/// <remarks/>
		public void GetWebPartCatalogAsync(object userState) {
			if ((this.GetWebPartCatalogOperationCompleted == null)) {
				this.GetWebPartCatalogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWebPartCatalogOperationCompleted);
			}
			this.InvokeAsync("GetWebPartCatalog", new object[0], this.GetWebPartCatalogOperationCompleted, userState);
		}
		
		private void OnGetWebPartCatalogOperationCompleted(object arg) {
			if ((this.GetWebPartCatalogCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetWebPartCatalogCompleted(this, new GetWebPartCatalogCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/DoesUserHavePermissions", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
		public bool DoesUserHavePermissions(SPBasePermissions permissions, string login) {
			object[] results = this.Invoke("DoesUserHavePermissions", new object[] {
						permissions,
						login});
			return ((bool)(results[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginDoesUserHavePermissions(SPBasePermissions permissions, string login, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("DoesUserHavePermissions", new object[] {
						permissions,
						login}, callback, asyncState);
		}
		
		/// <remarks/>
		public bool EndDoesUserHavePermissions(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((bool)(results[0]));
		}
		
		/// <remarks/>
		public void DoesUserHavePermissionsAsync(SPBasePermissions permissions, string login) {
			this.DoesUserHavePermissionsAsync(permissions, login, null);
		}
		
		/// <remarks/>
		public void DoesUserHavePermissionsAsync(SPBasePermissions permissions, string login, object userState) {
			if ((this.DoesUserHavePermissionsOperationCompleted == null)) {
				this.DoesUserHavePermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoesUserHavePermissionsOperationCompleted);
			}
			this.InvokeAsync("DoesUserHavePermissions", new object[] {
						permissions,
						login}, this.DoesUserHavePermissionsOperationCompleted, userState);
		}
		
		private void OnDoesUserHavePermissionsOperationCompleted(object arg) {
			if ((this.DoesUserHavePermissionsCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.DoesUserHavePermissionsCompleted(this, new DoesUserHavePermissionsCompletedEventArgs1(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		public new void CancelAsync(object userState) {
			base.CancelAsync(userState);
		}

		/// <summary>
		/// Returns a <see cref="T:System.Net.WebRequest"/> object for the specified resource.
		/// </summary>
		/// <returns>
		/// A new <see cref="T:System.Net.WebRequest"/> object for the specified resource.
		/// </returns>
		/// <param name="uri">A <see cref="T:System.Uri"/> that identifies a network resource. </param>
		protected override System.Net.WebRequest GetWebRequest(Uri uri) {
			System.Net.WebRequest req = null;
			req = base.GetWebRequest(uri);
			req.Headers.Add("X-FORMS_BASED_AUTH_ACCEPTED", "f");

			return req;
		}
    }
}
