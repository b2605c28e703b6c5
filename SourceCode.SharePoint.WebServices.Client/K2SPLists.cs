namespace SourceCode.SharePoint.WebServices {
    #pragma warning disable 1591
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="K2SPListsSoap", Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPLists : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private K2SPSoapHeader k2SPSoapHeaderValueField;
        
        private System.Threading.SendOrPostCallback GetListDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListDetail2OperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateListOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateFeatureListOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateStandardListOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateAdvancedListOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateAdvancedSPListOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateSPListOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateListOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteListOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteListFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListExistOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListAndFolderExistOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListContentTypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetContentTypesForListNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteContentTypeFromListOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteContentTypeFromListUsingIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListContentTypeFieldsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetContentTypeFieldsFromListNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListTemplatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSiteListsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetListPropertiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListFieldsByContentTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListFieldsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateListFieldOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateListFieldWithXmlOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCatalogOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCatalog2OperationCompleted;
        
        private System.Threading.SendOrPostCallback RenameListFieldOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMyListsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllListsForWebOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllListsForWebConfigurableOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllListsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllLists2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListsOfTypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListsOfTypes2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListsOfBaseTypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListsExcludeTemplateTypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListsExcludeTemplateTypes2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllListsExcludeTemplateTypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListFoldersByGuidOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListFoldersByNameOrTitleOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListSubFoldersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListSubFolders2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListSubFoldersExcludeDocumentSetsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListSubFoldersExcludeDocumentSets2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSubFoldersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllFoldersOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateExternalListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetExternalListIdentifierOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExternalContentTypeExistsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExternalListSupportsMethodOperationCompleted;
        
        public K2SPLists() {
        }
        
        public K2SPSoapHeader K2SPSoapHeaderValue {
            get {
                return this.k2SPSoapHeaderValueField;
            }
            set {
                this.k2SPSoapHeaderValueField = value;
            }
        }
        
        public event GetListDetailCompletedEventHandler GetListDetailCompleted;
        
        public event GetListDetail2CompletedEventHandler GetListDetail2Completed;
        
        public event CreateListCompletedEventHandler CreateListCompleted;
        
        public event CreateFeatureListCompletedEventHandler CreateFeatureListCompleted;
        
        public event CreateStandardListCompletedEventHandler CreateStandardListCompleted;
        
        public event CreateAdvancedListCompletedEventHandler CreateAdvancedListCompleted;
        
        public event CreateAdvancedSPListCompletedEventHandler CreateAdvancedSPListCompleted;
        
        public event UpdateSPListCompletedEventHandler UpdateSPListCompleted;
        
        public event UpdateListCompletedEventHandler UpdateListCompleted;
        
        public event DeleteListCompletedEventHandler DeleteListCompleted;
        
        public event DeleteListFolderCompletedEventHandler DeleteListFolderCompleted;
        
        public event DeleteFolderCompletedEventHandler DeleteFolderCompleted;
        
        public event ListExistCompletedEventHandler ListExistCompleted;
        
        public event ListAndFolderExistCompletedEventHandler ListAndFolderExistCompleted;
        
        public event GetListContentTypesCompletedEventHandler GetListContentTypesCompleted;
        
        public event GetContentTypesForListNameCompletedEventHandler GetContentTypesForListNameCompleted;
        
        public event DeleteContentTypeFromListCompletedEventHandler DeleteContentTypeFromListCompleted;
        
        public event DeleteContentTypeFromListUsingIdCompletedEventHandler DeleteContentTypeFromListUsingIdCompleted;
        
        public event GetListContentTypeFieldsCompletedEventHandler GetListContentTypeFieldsCompleted;
        
        public event GetContentTypeFieldsFromListNameCompletedEventHandler GetContentTypeFieldsFromListNameCompleted;
        
        public event GetListTemplatesCompletedEventHandler GetListTemplatesCompleted;
        
        public event GetSiteListsCompletedEventHandler GetSiteListsCompleted;
        
        public event SetListPropertiesCompletedEventHandler SetListPropertiesCompleted;
        
        public event GetListFieldsByContentTypeCompletedEventHandler GetListFieldsByContentTypeCompleted;
        
        public event GetListFieldsCompletedEventHandler GetListFieldsCompleted;
        
        public event CreateListFieldCompletedEventHandler CreateListFieldCompleted;
        
        public event CreateListFieldWithXmlCompletedEventHandler CreateListFieldWithXmlCompleted;
        
        public event GetCatalogCompletedEventHandler GetCatalogCompleted;
        
        public event GetCatalog2CompletedEventHandler GetCatalog2Completed;
        
        public event RenameListFieldCompletedEventHandler RenameListFieldCompleted;
        
        public event GetListsCompletedEventHandler GetListsCompleted;
        
        public event GetMyListsCompletedEventHandler GetMyListsCompleted;
        
        public event GetAllListsForWebCompletedEventHandler GetAllListsForWebCompleted;

        public event GetAllListsForWebConfigurableCompletedEventHandler GetAllListsForWebConfigurableCompleted;

        public event GetAllListsCompletedEventHandler GetAllListsCompleted;
        
        public event GetAllLists2CompletedEventHandler GetAllLists2Completed;
        
        public event GetListsOfTypesCompletedEventHandler GetListsOfTypesCompleted;
        
        public event GetListsOfTypes2CompletedEventHandler GetListsOfTypes2Completed;
        
        public event GetListsOfBaseTypesCompletedEventHandler GetListsOfBaseTypesCompleted;
        
        public event GetListsExcludeTemplateTypesCompletedEventHandler GetListsExcludeTemplateTypesCompleted;
        
        public event GetListsExcludeTemplateTypes2CompletedEventHandler GetListsExcludeTemplateTypes2Completed;
        
        public event GetAllListsExcludeTemplateTypesCompletedEventHandler GetAllListsExcludeTemplateTypesCompleted;
        
        public event GetListFoldersByGuidCompletedEventHandler GetListFoldersByGuidCompleted;
        
        public event GetListFoldersByNameOrTitleCompletedEventHandler GetListFoldersByNameOrTitleCompleted;
        
        public event GetListSubFoldersCompletedEventHandler GetListSubFoldersCompleted;
        
        public event GetListSubFolders2CompletedEventHandler GetListSubFolders2Completed;
        
        public event GetListSubFoldersExcludeDocumentSetsCompletedEventHandler GetListSubFoldersExcludeDocumentSetsCompleted;
        
        public event GetListSubFoldersExcludeDocumentSets2CompletedEventHandler GetListSubFoldersExcludeDocumentSets2Completed;
        
        public event GetSubFoldersCompletedEventHandler GetSubFoldersCompleted;
        
        public event GetAllFoldersCompletedEventHandler GetAllFoldersCompleted;
        
        public event CreateExternalListCompletedEventHandler CreateExternalListCompleted;
        
        public event GetExternalListIdentifierCompletedEventHandler GetExternalListIdentifierCompleted;
        
        public event ExternalContentTypeExistsCompletedEventHandler ExternalContentTypeExistsCompleted;
        
        public event ExternalListSupportsMethodCompletedEventHandler ExternalListSupportsMethodCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListDetail", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPList GetListDetail(string listName, bool includeObjects, bool includeCollections) {
            object[] results = this.Invoke("GetListDetail", new object[] {
                        listName,
                        includeObjects,
                        includeCollections});
            return ((K2SPList)(results[0]));
        }
        
        public System.IAsyncResult BeginGetListDetail(string listName, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListDetail", new object[] {
                        listName,
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        public K2SPList EndGetListDetail(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPList)(results[0]));
        }
        
        public void GetListDetailAsync(string listName, bool includeObjects, bool includeCollections) {
            this.GetListDetailAsync(listName, includeObjects, includeCollections, null);
        }
        
        public void GetListDetailAsync(string listName, bool includeObjects, bool includeCollections, object userState) {
            if ((this.GetListDetailOperationCompleted == null)) {
                this.GetListDetailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListDetailOperationCompleted);
            }
            this.InvokeAsync("GetListDetail", new object[] {
                        listName,
                        includeObjects,
                        includeCollections}, this.GetListDetailOperationCompleted, userState);
        }
        
        private void OnGetListDetailOperationCompleted(object arg) {
            if ((this.GetListDetailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListDetailCompleted(this, new GetListDetailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListDetail2", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPList GetListDetail2(string listName, bool includeObjects, bool includeCollections, bool includeLongOperations) {
            object[] results = this.Invoke("GetListDetail2", new object[] {
                        listName,
                        includeObjects,
                        includeCollections,
                        includeLongOperations});
            return ((K2SPList)(results[0]));
        }
        
        public System.IAsyncResult BeginGetListDetail2(string listName, bool includeObjects, bool includeCollections, bool includeLongOperations, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListDetail2", new object[] {
                        listName,
                        includeObjects,
                        includeCollections,
                        includeLongOperations}, callback, asyncState);
        }
        
        public K2SPList EndGetListDetail2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPList)(results[0]));
        }
        
        public void GetListDetail2Async(string listName, bool includeObjects, bool includeCollections, bool includeLongOperations) {
            this.GetListDetail2Async(listName, includeObjects, includeCollections, includeLongOperations, null);
        }
        
        public void GetListDetail2Async(string listName, bool includeObjects, bool includeCollections, bool includeLongOperations, object userState) {
            if ((this.GetListDetail2OperationCompleted == null)) {
                this.GetListDetail2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListDetail2OperationCompleted);
            }
            this.InvokeAsync("GetListDetail2", new object[] {
                        listName,
                        includeObjects,
                        includeCollections,
                        includeLongOperations}, this.GetListDetail2OperationCompleted, userState);
        }
        
        private void OnGetListDetail2OperationCompleted(object arg) {
            if ((this.GetListDetail2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListDetail2Completed(this, new GetListDetail2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateList", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public System.Guid CreateList(string listTitle, string description, SPListTemplateType listType, bool onQuickLaunchMenu, bool isHidden) {
            object[] results = this.Invoke("CreateList", new object[] {
                        listTitle,
                        description,
                        listType,
                        onQuickLaunchMenu,
                        isHidden});
            return ((System.Guid)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateList(string listTitle, string description, SPListTemplateType listType, bool onQuickLaunchMenu, bool isHidden, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateList", new object[] {
                        listTitle,
                        description,
                        listType,
                        onQuickLaunchMenu,
                        isHidden}, callback, asyncState);
        }
        
        public System.Guid EndCreateList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        public void CreateListAsync(string listTitle, string description, SPListTemplateType listType, bool onQuickLaunchMenu, bool isHidden) {
            this.CreateListAsync(listTitle, description, listType, onQuickLaunchMenu, isHidden, null);
        }
        
        public void CreateListAsync(string listTitle, string description, SPListTemplateType listType, bool onQuickLaunchMenu, bool isHidden, object userState) {
            if ((this.CreateListOperationCompleted == null)) {
                this.CreateListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateListOperationCompleted);
            }
            this.InvokeAsync("CreateList", new object[] {
                        listTitle,
                        description,
                        listType,
                        onQuickLaunchMenu,
                        isHidden}, this.CreateListOperationCompleted, userState);
        }
        
        private void OnCreateListOperationCompleted(object arg) {
            if ((this.CreateListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateListCompleted(this, new CreateListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateFeatureList", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public System.Guid CreateFeatureList(string listTitle, string description, K2SPListTemplateType listType, bool onQuickLaunchMenu, bool isHidden) {
            object[] results = this.Invoke("CreateFeatureList", new object[] {
                        listTitle,
                        description,
                        listType,
                        onQuickLaunchMenu,
                        isHidden});
            return ((System.Guid)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateFeatureList(string listTitle, string description, K2SPListTemplateType listType, bool onQuickLaunchMenu, bool isHidden, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateFeatureList", new object[] {
                        listTitle,
                        description,
                        listType,
                        onQuickLaunchMenu,
                        isHidden}, callback, asyncState);
        }
        
        public System.Guid EndCreateFeatureList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        public void CreateFeatureListAsync(string listTitle, string description, K2SPListTemplateType listType, bool onQuickLaunchMenu, bool isHidden) {
            this.CreateFeatureListAsync(listTitle, description, listType, onQuickLaunchMenu, isHidden, null);
        }
        
        public void CreateFeatureListAsync(string listTitle, string description, K2SPListTemplateType listType, bool onQuickLaunchMenu, bool isHidden, object userState) {
            if ((this.CreateFeatureListOperationCompleted == null)) {
                this.CreateFeatureListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateFeatureListOperationCompleted);
            }
            this.InvokeAsync("CreateFeatureList", new object[] {
                        listTitle,
                        description,
                        listType,
                        onQuickLaunchMenu,
                        isHidden}, this.CreateFeatureListOperationCompleted, userState);
        }
        
        private void OnCreateFeatureListOperationCompleted(object arg) {
            if ((this.CreateFeatureListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateFeatureListCompleted(this, new CreateFeatureListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateStandardList", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public System.Guid CreateStandardList(string listTitle, string description, string templateInternalName, bool onQuickLaunchMenu, bool isHidden) {
            object[] results = this.Invoke("CreateStandardList", new object[] {
                        listTitle,
                        description,
                        templateInternalName,
                        onQuickLaunchMenu,
                        isHidden});
            return ((System.Guid)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateStandardList(string listTitle, string description, string templateInternalName, bool onQuickLaunchMenu, bool isHidden, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateStandardList", new object[] {
                        listTitle,
                        description,
                        templateInternalName,
                        onQuickLaunchMenu,
                        isHidden}, callback, asyncState);
        }
        
        public System.Guid EndCreateStandardList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        public void CreateStandardListAsync(string listTitle, string description, string templateInternalName, bool onQuickLaunchMenu, bool isHidden) {
            this.CreateStandardListAsync(listTitle, description, templateInternalName, onQuickLaunchMenu, isHidden, null);
        }
        
        public void CreateStandardListAsync(string listTitle, string description, string templateInternalName, bool onQuickLaunchMenu, bool isHidden, object userState) {
            if ((this.CreateStandardListOperationCompleted == null)) {
                this.CreateStandardListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateStandardListOperationCompleted);
            }
            this.InvokeAsync("CreateStandardList", new object[] {
                        listTitle,
                        description,
                        templateInternalName,
                        onQuickLaunchMenu,
                        isHidden}, this.CreateStandardListOperationCompleted, userState);
        }
        
        private void OnCreateStandardListOperationCompleted(object arg) {
            if ((this.CreateStandardListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateStandardListCompleted(this, new CreateStandardListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateAdvancedList", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public System.Guid CreateAdvancedList(string listTitle, string description, string listTemplateInternalname, bool onQuickLaunch, bool enableVersioning, string docTemplateName) {
            object[] results = this.Invoke("CreateAdvancedList", new object[] {
                        listTitle,
                        description,
                        listTemplateInternalname,
                        onQuickLaunch,
                        enableVersioning,
                        docTemplateName});
            return ((System.Guid)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateAdvancedList(string listTitle, string description, string listTemplateInternalname, bool onQuickLaunch, bool enableVersioning, string docTemplateName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateAdvancedList", new object[] {
                        listTitle,
                        description,
                        listTemplateInternalname,
                        onQuickLaunch,
                        enableVersioning,
                        docTemplateName}, callback, asyncState);
        }
        
        public System.Guid EndCreateAdvancedList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        public void CreateAdvancedListAsync(string listTitle, string description, string listTemplateInternalname, bool onQuickLaunch, bool enableVersioning, string docTemplateName) {
            this.CreateAdvancedListAsync(listTitle, description, listTemplateInternalname, onQuickLaunch, enableVersioning, docTemplateName, null);
        }
        
        public void CreateAdvancedListAsync(string listTitle, string description, string listTemplateInternalname, bool onQuickLaunch, bool enableVersioning, string docTemplateName, object userState) {
            if ((this.CreateAdvancedListOperationCompleted == null)) {
                this.CreateAdvancedListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateAdvancedListOperationCompleted);
            }
            this.InvokeAsync("CreateAdvancedList", new object[] {
                        listTitle,
                        description,
                        listTemplateInternalname,
                        onQuickLaunch,
                        enableVersioning,
                        docTemplateName}, this.CreateAdvancedListOperationCompleted, userState);
        }
        
        private void OnCreateAdvancedListOperationCompleted(object arg) {
            if ((this.CreateAdvancedListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateAdvancedListCompleted(this, new CreateAdvancedListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateAdvancedSPList", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public System.Guid CreateAdvancedSPList(string listTitle, string description, string listTemplateInternalname, bool onQuickLaunch, bool enableVersioning, bool enableTemplateVersioning, string docTemplateName) {
            object[] results = this.Invoke("CreateAdvancedSPList", new object[] {
                        listTitle,
                        description,
                        listTemplateInternalname,
                        onQuickLaunch,
                        enableVersioning,
                        enableTemplateVersioning,
                        docTemplateName});
            return ((System.Guid)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateAdvancedSPList(string listTitle, string description, string listTemplateInternalname, bool onQuickLaunch, bool enableVersioning, bool enableTemplateVersioning, string docTemplateName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateAdvancedSPList", new object[] {
                        listTitle,
                        description,
                        listTemplateInternalname,
                        onQuickLaunch,
                        enableVersioning,
                        enableTemplateVersioning,
                        docTemplateName}, callback, asyncState);
        }
        
        public System.Guid EndCreateAdvancedSPList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        public void CreateAdvancedSPListAsync(string listTitle, string description, string listTemplateInternalname, bool onQuickLaunch, bool enableVersioning, bool enableTemplateVersioning, string docTemplateName) {
            this.CreateAdvancedSPListAsync(listTitle, description, listTemplateInternalname, onQuickLaunch, enableVersioning, enableTemplateVersioning, docTemplateName, null);
        }
        
        public void CreateAdvancedSPListAsync(string listTitle, string description, string listTemplateInternalname, bool onQuickLaunch, bool enableVersioning, bool enableTemplateVersioning, string docTemplateName, object userState) {
            if ((this.CreateAdvancedSPListOperationCompleted == null)) {
                this.CreateAdvancedSPListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateAdvancedSPListOperationCompleted);
            }
            this.InvokeAsync("CreateAdvancedSPList", new object[] {
                        listTitle,
                        description,
                        listTemplateInternalname,
                        onQuickLaunch,
                        enableVersioning,
                        enableTemplateVersioning,
                        docTemplateName}, this.CreateAdvancedSPListOperationCompleted, userState);
        }
        
        private void OnCreateAdvancedSPListOperationCompleted(object arg) {
            if ((this.CreateAdvancedSPListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateAdvancedSPListCompleted(this, new CreateAdvancedSPListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/UpdateSPList", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void UpdateSPList(string listTitle, string listNewTitle, string description, bool onQuickLaunchMenu, bool enableVersioning, bool enableTamplateVersioning) {
            this.Invoke("UpdateSPList", new object[] {
                        listTitle,
                        listNewTitle,
                        description,
                        onQuickLaunchMenu,
                        enableVersioning,
                        enableTamplateVersioning});
        }
        
        public System.IAsyncResult BeginUpdateSPList(string listTitle, string listNewTitle, string description, bool onQuickLaunchMenu, bool enableVersioning, bool enableTamplateVersioning, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateSPList", new object[] {
                        listTitle,
                        listNewTitle,
                        description,
                        onQuickLaunchMenu,
                        enableVersioning,
                        enableTamplateVersioning}, callback, asyncState);
        }
        
        public void EndUpdateSPList(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateSPListAsync(string listTitle, string listNewTitle, string description, bool onQuickLaunchMenu, bool enableVersioning, bool enableTamplateVersioning) {
            this.UpdateSPListAsync(listTitle, listNewTitle, description, onQuickLaunchMenu, enableVersioning, enableTamplateVersioning, null);
        }
        
        public void UpdateSPListAsync(string listTitle, string listNewTitle, string description, bool onQuickLaunchMenu, bool enableVersioning, bool enableTamplateVersioning, object userState) {
            if ((this.UpdateSPListOperationCompleted == null)) {
                this.UpdateSPListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSPListOperationCompleted);
            }
            this.InvokeAsync("UpdateSPList", new object[] {
                        listTitle,
                        listNewTitle,
                        description,
                        onQuickLaunchMenu,
                        enableVersioning,
                        enableTamplateVersioning}, this.UpdateSPListOperationCompleted, userState);
        }
        
        private void OnUpdateSPListOperationCompleted(object arg) {
            if ((this.UpdateSPListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateSPListCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/UpdateList", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void UpdateList(string listTitle, string listNewTitle, string description, bool onQuickLaunchMenu, bool enableVersioning) {
            this.Invoke("UpdateList", new object[] {
                        listTitle,
                        listNewTitle,
                        description,
                        onQuickLaunchMenu,
                        enableVersioning});
        }
        
        public System.IAsyncResult BeginUpdateList(string listTitle, string listNewTitle, string description, bool onQuickLaunchMenu, bool enableVersioning, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateList", new object[] {
                        listTitle,
                        listNewTitle,
                        description,
                        onQuickLaunchMenu,
                        enableVersioning}, callback, asyncState);
        }
        
        public void EndUpdateList(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateListAsync(string listTitle, string listNewTitle, string description, bool onQuickLaunchMenu, bool enableVersioning) {
            this.UpdateListAsync(listTitle, listNewTitle, description, onQuickLaunchMenu, enableVersioning, null);
        }
        
        public void UpdateListAsync(string listTitle, string listNewTitle, string description, bool onQuickLaunchMenu, bool enableVersioning, object userState) {
            if ((this.UpdateListOperationCompleted == null)) {
                this.UpdateListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateListOperationCompleted);
            }
            this.InvokeAsync("UpdateList", new object[] {
                        listTitle,
                        listNewTitle,
                        description,
                        onQuickLaunchMenu,
                        enableVersioning}, this.UpdateListOperationCompleted, userState);
        }
        
        private void OnUpdateListOperationCompleted(object arg) {
            if ((this.UpdateListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateListCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/DeleteList", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void DeleteList(string listNameOrTitle) {
            this.Invoke("DeleteList", new object[] {
                        listNameOrTitle});
        }
        
        public System.IAsyncResult BeginDeleteList(string listNameOrTitle, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteList", new object[] {
                        listNameOrTitle}, callback, asyncState);
        }
        
        public void EndDeleteList(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DeleteListAsync(string listNameOrTitle) {
            this.DeleteListAsync(listNameOrTitle, null);
        }
        
        public void DeleteListAsync(string listNameOrTitle, object userState) {
            if ((this.DeleteListOperationCompleted == null)) {
                this.DeleteListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteListOperationCompleted);
            }
            this.InvokeAsync("DeleteList", new object[] {
                        listNameOrTitle}, this.DeleteListOperationCompleted, userState);
        }
        
        private void OnDeleteListOperationCompleted(object arg) {
            if ((this.DeleteListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteListCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/DeleteListFolder", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void DeleteListFolder(string listTitle, string folderURL) {
            this.Invoke("DeleteListFolder", new object[] {
                        listTitle,
                        folderURL});
        }
        
        public System.IAsyncResult BeginDeleteListFolder(string listTitle, string folderURL, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteListFolder", new object[] {
                        listTitle,
                        folderURL}, callback, asyncState);
        }
        
        public void EndDeleteListFolder(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DeleteListFolderAsync(string listTitle, string folderURL) {
            this.DeleteListFolderAsync(listTitle, folderURL, null);
        }
        
        public void DeleteListFolderAsync(string listTitle, string folderURL, object userState) {
            if ((this.DeleteListFolderOperationCompleted == null)) {
                this.DeleteListFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteListFolderOperationCompleted);
            }
            this.InvokeAsync("DeleteListFolder", new object[] {
                        listTitle,
                        folderURL}, this.DeleteListFolderOperationCompleted, userState);
        }
        
        private void OnDeleteListFolderOperationCompleted(object arg) {
            if ((this.DeleteListFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteListFolderCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/DeleteFolder", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void DeleteFolder(string folderURL) {
            this.Invoke("DeleteFolder", new object[] {
                        folderURL});
        }
        
        public System.IAsyncResult BeginDeleteFolder(string folderURL, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteFolder", new object[] {
                        folderURL}, callback, asyncState);
        }
        
        public void EndDeleteFolder(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DeleteFolderAsync(string folderURL) {
            this.DeleteFolderAsync(folderURL, null);
        }
        
        public void DeleteFolderAsync(string folderURL, object userState) {
            if ((this.DeleteFolderOperationCompleted == null)) {
                this.DeleteFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteFolderOperationCompleted);
            }
            this.InvokeAsync("DeleteFolder", new object[] {
                        folderURL}, this.DeleteFolderOperationCompleted, userState);
        }
        
        private void OnDeleteFolderOperationCompleted(object arg) {
            if ((this.DeleteFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteFolderCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/ListExist", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public bool ListExist(string listName) {
            object[] results = this.Invoke("ListExist", new object[] {
                        listName});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginListExist(string listName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListExist", new object[] {
                        listName}, callback, asyncState);
        }
        
        public bool EndListExist(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void ListExistAsync(string listName) {
            this.ListExistAsync(listName, null);
        }
        
        public void ListExistAsync(string listName, object userState) {
            if ((this.ListExistOperationCompleted == null)) {
                this.ListExistOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListExistOperationCompleted);
            }
            this.InvokeAsync("ListExist", new object[] {
                        listName}, this.ListExistOperationCompleted, userState);
        }
        
        private void OnListExistOperationCompleted(object arg) {
            if ((this.ListExistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListExistCompleted(this, new ListExistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/ListAndFolderExist", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public bool ListAndFolderExist(string listNameOrTitle, string relativeFolderURL) {
            object[] results = this.Invoke("ListAndFolderExist", new object[] {
                        listNameOrTitle,
                        relativeFolderURL});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginListAndFolderExist(string listNameOrTitle, string relativeFolderURL, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListAndFolderExist", new object[] {
                        listNameOrTitle,
                        relativeFolderURL}, callback, asyncState);
        }
        
        public bool EndListAndFolderExist(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void ListAndFolderExistAsync(string listNameOrTitle, string relativeFolderURL) {
            this.ListAndFolderExistAsync(listNameOrTitle, relativeFolderURL, null);
        }
        
        public void ListAndFolderExistAsync(string listNameOrTitle, string relativeFolderURL, object userState) {
            if ((this.ListAndFolderExistOperationCompleted == null)) {
                this.ListAndFolderExistOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListAndFolderExistOperationCompleted);
            }
            this.InvokeAsync("ListAndFolderExist", new object[] {
                        listNameOrTitle,
                        relativeFolderURL}, this.ListAndFolderExistOperationCompleted, userState);
        }
        
        private void OnListAndFolderExistOperationCompleted(object arg) {
            if ((this.ListAndFolderExistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListAndFolderExistCompleted(this, new ListAndFolderExistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListContentTypes", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPContentType[] GetListContentTypes(System.Guid listID, bool includeObjects, bool includeCollections) {
            object[] results = this.Invoke("GetListContentTypes", new object[] {
                        listID,
                        includeObjects,
                        includeCollections});
            return ((K2SPContentType[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListContentTypes(System.Guid listID, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListContentTypes", new object[] {
                        listID,
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        public K2SPContentType[] EndGetListContentTypes(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPContentType[])(results[0]));
        }
        
        public void GetListContentTypesAsync(System.Guid listID, bool includeObjects, bool includeCollections) {
            this.GetListContentTypesAsync(listID, includeObjects, includeCollections, null);
        }
        
        public void GetListContentTypesAsync(System.Guid listID, bool includeObjects, bool includeCollections, object userState) {
            if ((this.GetListContentTypesOperationCompleted == null)) {
                this.GetListContentTypesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListContentTypesOperationCompleted);
            }
            this.InvokeAsync("GetListContentTypes", new object[] {
                        listID,
                        includeObjects,
                        includeCollections}, this.GetListContentTypesOperationCompleted, userState);
        }
        
        private void OnGetListContentTypesOperationCompleted(object arg) {
            if ((this.GetListContentTypesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListContentTypesCompleted(this, new GetListContentTypesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetContentTypesForListName", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPContentType[] GetContentTypesForListName(string listName, bool includeObjects, bool includeCollections) {
            object[] results = this.Invoke("GetContentTypesForListName", new object[] {
                        listName,
                        includeObjects,
                        includeCollections});
            return ((K2SPContentType[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetContentTypesForListName(string listName, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetContentTypesForListName", new object[] {
                        listName,
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        public K2SPContentType[] EndGetContentTypesForListName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPContentType[])(results[0]));
        }
        
        public void GetContentTypesForListNameAsync(string listName, bool includeObjects, bool includeCollections) {
            this.GetContentTypesForListNameAsync(listName, includeObjects, includeCollections, null);
        }
        
        public void GetContentTypesForListNameAsync(string listName, bool includeObjects, bool includeCollections, object userState) {
            if ((this.GetContentTypesForListNameOperationCompleted == null)) {
                this.GetContentTypesForListNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetContentTypesForListNameOperationCompleted);
            }
            this.InvokeAsync("GetContentTypesForListName", new object[] {
                        listName,
                        includeObjects,
                        includeCollections}, this.GetContentTypesForListNameOperationCompleted, userState);
        }
        
        private void OnGetContentTypesForListNameOperationCompleted(object arg) {
            if ((this.GetContentTypesForListNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetContentTypesForListNameCompleted(this, new GetContentTypesForListNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/DeleteContentTypeFromList", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void DeleteContentTypeFromList(string listTitle, string contentTypeName) {
            this.Invoke("DeleteContentTypeFromList", new object[] {
                        listTitle,
                        contentTypeName});
        }
        
        public System.IAsyncResult BeginDeleteContentTypeFromList(string listTitle, string contentTypeName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteContentTypeFromList", new object[] {
                        listTitle,
                        contentTypeName}, callback, asyncState);
        }
        
        public void EndDeleteContentTypeFromList(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DeleteContentTypeFromListAsync(string listTitle, string contentTypeName) {
            this.DeleteContentTypeFromListAsync(listTitle, contentTypeName, null);
        }
        
        public void DeleteContentTypeFromListAsync(string listTitle, string contentTypeName, object userState) {
            if ((this.DeleteContentTypeFromListOperationCompleted == null)) {
                this.DeleteContentTypeFromListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteContentTypeFromListOperationCompleted);
            }
            this.InvokeAsync("DeleteContentTypeFromList", new object[] {
                        listTitle,
                        contentTypeName}, this.DeleteContentTypeFromListOperationCompleted, userState);
        }
        
        private void OnDeleteContentTypeFromListOperationCompleted(object arg) {
            if ((this.DeleteContentTypeFromListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteContentTypeFromListCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/DeleteContentTypeFromListUsingId", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void DeleteContentTypeFromListUsingId(string listTitle, SPContentTypeId contentTypeId) {
            this.Invoke("DeleteContentTypeFromListUsingId", new object[] {
                        listTitle,
                        contentTypeId});
        }
        
        public System.IAsyncResult BeginDeleteContentTypeFromListUsingId(string listTitle, SPContentTypeId contentTypeId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteContentTypeFromListUsingId", new object[] {
                        listTitle,
                        contentTypeId}, callback, asyncState);
        }
        
        public void EndDeleteContentTypeFromListUsingId(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DeleteContentTypeFromListUsingIdAsync(string listTitle, SPContentTypeId contentTypeId) {
            this.DeleteContentTypeFromListUsingIdAsync(listTitle, contentTypeId, null);
        }
        
        public void DeleteContentTypeFromListUsingIdAsync(string listTitle, SPContentTypeId contentTypeId, object userState) {
            if ((this.DeleteContentTypeFromListUsingIdOperationCompleted == null)) {
                this.DeleteContentTypeFromListUsingIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteContentTypeFromListUsingIdOperationCompleted);
            }
            this.InvokeAsync("DeleteContentTypeFromListUsingId", new object[] {
                        listTitle,
                        contentTypeId}, this.DeleteContentTypeFromListUsingIdOperationCompleted, userState);
        }
        
        private void OnDeleteContentTypeFromListUsingIdOperationCompleted(object arg) {
            if ((this.DeleteContentTypeFromListUsingIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteContentTypeFromListUsingIdCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListContentTypeFields", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPField[] GetListContentTypeFields(System.Guid listID, string contentTypeID) {
            object[] results = this.Invoke("GetListContentTypeFields", new object[] {
                        listID,
                        contentTypeID});
            return ((K2SPField[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListContentTypeFields(System.Guid listID, string contentTypeID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListContentTypeFields", new object[] {
                        listID,
                        contentTypeID}, callback, asyncState);
        }
        
        public K2SPField[] EndGetListContentTypeFields(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPField[])(results[0]));
        }
        
        public void GetListContentTypeFieldsAsync(System.Guid listID, string contentTypeID) {
            this.GetListContentTypeFieldsAsync(listID, contentTypeID, null);
        }
        
        public void GetListContentTypeFieldsAsync(System.Guid listID, string contentTypeID, object userState) {
            if ((this.GetListContentTypeFieldsOperationCompleted == null)) {
                this.GetListContentTypeFieldsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListContentTypeFieldsOperationCompleted);
            }
            this.InvokeAsync("GetListContentTypeFields", new object[] {
                        listID,
                        contentTypeID}, this.GetListContentTypeFieldsOperationCompleted, userState);
        }
        
        private void OnGetListContentTypeFieldsOperationCompleted(object arg) {
            if ((this.GetListContentTypeFieldsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListContentTypeFieldsCompleted(this, new GetListContentTypeFieldsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetContentTypeFieldsFromListName", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPField[] GetContentTypeFieldsFromListName(string listName, string contentTypeName) {
            object[] results = this.Invoke("GetContentTypeFieldsFromListName", new object[] {
                        listName,
                        contentTypeName});
            return ((K2SPField[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetContentTypeFieldsFromListName(string listName, string contentTypeName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetContentTypeFieldsFromListName", new object[] {
                        listName,
                        contentTypeName}, callback, asyncState);
        }
        
        public K2SPField[] EndGetContentTypeFieldsFromListName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPField[])(results[0]));
        }
        
        public void GetContentTypeFieldsFromListNameAsync(string listName, string contentTypeName) {
            this.GetContentTypeFieldsFromListNameAsync(listName, contentTypeName, null);
        }
        
        public void GetContentTypeFieldsFromListNameAsync(string listName, string contentTypeName, object userState) {
            if ((this.GetContentTypeFieldsFromListNameOperationCompleted == null)) {
                this.GetContentTypeFieldsFromListNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetContentTypeFieldsFromListNameOperationCompleted);
            }
            this.InvokeAsync("GetContentTypeFieldsFromListName", new object[] {
                        listName,
                        contentTypeName}, this.GetContentTypeFieldsFromListNameOperationCompleted, userState);
        }
        
        private void OnGetContentTypeFieldsFromListNameOperationCompleted(object arg) {
            if ((this.GetContentTypeFieldsFromListNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetContentTypeFieldsFromListNameCompleted(this, new GetContentTypeFieldsFromListNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListTemplates", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPListTemplate[] GetListTemplates(bool hidden) {
            object[] results = this.Invoke("GetListTemplates", new object[] {
                        hidden});
            return ((K2SPListTemplate[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListTemplates(bool hidden, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListTemplates", new object[] {
                        hidden}, callback, asyncState);
        }
        
        public K2SPListTemplate[] EndGetListTemplates(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPListTemplate[])(results[0]));
        }
        
        public void GetListTemplatesAsync(bool hidden) {
            this.GetListTemplatesAsync(hidden, null);
        }
        
        public void GetListTemplatesAsync(bool hidden, object userState) {
            if ((this.GetListTemplatesOperationCompleted == null)) {
                this.GetListTemplatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListTemplatesOperationCompleted);
            }
            this.InvokeAsync("GetListTemplates", new object[] {
                        hidden}, this.GetListTemplatesOperationCompleted, userState);
        }
        
        private void OnGetListTemplatesOperationCompleted(object arg) {
            if ((this.GetListTemplatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListTemplatesCompleted(this, new GetListTemplatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetSiteLists", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public string GetSiteLists(bool hidden, bool readOnly) {
            object[] results = this.Invoke("GetSiteLists", new object[] {
                        hidden,
                        readOnly});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetSiteLists(bool hidden, bool readOnly, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSiteLists", new object[] {
                        hidden,
                        readOnly}, callback, asyncState);
        }
        
        public string EndGetSiteLists(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetSiteListsAsync(bool hidden, bool readOnly) {
            this.GetSiteListsAsync(hidden, readOnly, null);
        }
        
        public void GetSiteListsAsync(bool hidden, bool readOnly, object userState) {
            if ((this.GetSiteListsOperationCompleted == null)) {
                this.GetSiteListsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSiteListsOperationCompleted);
            }
            this.InvokeAsync("GetSiteLists", new object[] {
                        hidden,
                        readOnly}, this.GetSiteListsOperationCompleted, userState);
        }
        
        private void OnGetSiteListsOperationCompleted(object arg) {
            if ((this.GetSiteListsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSiteListsCompleted(this, new GetSiteListsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/SetListProperties", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void SetListProperties(string listName, bool enableAttachments, bool enableModeration, bool hidden, bool onQuickLaunch) {
            this.Invoke("SetListProperties", new object[] {
                        listName,
                        enableAttachments,
                        enableModeration,
                        hidden,
                        onQuickLaunch});
        }
        
        public System.IAsyncResult BeginSetListProperties(string listName, bool enableAttachments, bool enableModeration, bool hidden, bool onQuickLaunch, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetListProperties", new object[] {
                        listName,
                        enableAttachments,
                        enableModeration,
                        hidden,
                        onQuickLaunch}, callback, asyncState);
        }
        
        public void EndSetListProperties(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void SetListPropertiesAsync(string listName, bool enableAttachments, bool enableModeration, bool hidden, bool onQuickLaunch) {
            this.SetListPropertiesAsync(listName, enableAttachments, enableModeration, hidden, onQuickLaunch, null);
        }
        
        public void SetListPropertiesAsync(string listName, bool enableAttachments, bool enableModeration, bool hidden, bool onQuickLaunch, object userState) {
            if ((this.SetListPropertiesOperationCompleted == null)) {
                this.SetListPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetListPropertiesOperationCompleted);
            }
            this.InvokeAsync("SetListProperties", new object[] {
                        listName,
                        enableAttachments,
                        enableModeration,
                        hidden,
                        onQuickLaunch}, this.SetListPropertiesOperationCompleted, userState);
        }
        
        private void OnSetListPropertiesOperationCompleted(object arg) {
            if ((this.SetListPropertiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetListPropertiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListFieldsByContentType", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPField[] GetListFieldsByContentType(string listName, string contentTypeName, bool includeReadOnly) {
            object[] results = this.Invoke("GetListFieldsByContentType", new object[] {
                        listName,
                        contentTypeName,
                        includeReadOnly});
            return ((K2SPField[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListFieldsByContentType(string listName, string contentTypeName, bool includeReadOnly, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListFieldsByContentType", new object[] {
                        listName,
                        contentTypeName,
                        includeReadOnly}, callback, asyncState);
        }
        
        public K2SPField[] EndGetListFieldsByContentType(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPField[])(results[0]));
        }
        
        public void GetListFieldsByContentTypeAsync(string listName, string contentTypeName, bool includeReadOnly) {
            this.GetListFieldsByContentTypeAsync(listName, contentTypeName, includeReadOnly, null);
        }
        
        public void GetListFieldsByContentTypeAsync(string listName, string contentTypeName, bool includeReadOnly, object userState) {
            if ((this.GetListFieldsByContentTypeOperationCompleted == null)) {
                this.GetListFieldsByContentTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListFieldsByContentTypeOperationCompleted);
            }
            this.InvokeAsync("GetListFieldsByContentType", new object[] {
                        listName,
                        contentTypeName,
                        includeReadOnly}, this.GetListFieldsByContentTypeOperationCompleted, userState);
        }
        
        private void OnGetListFieldsByContentTypeOperationCompleted(object arg) {
            if ((this.GetListFieldsByContentTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListFieldsByContentTypeCompleted(this, new GetListFieldsByContentTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListFields", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPField[] GetListFields(string listName, bool includeReadOnly) {
            object[] results = this.Invoke("GetListFields", new object[] {
                        listName,
                        includeReadOnly});
            return ((K2SPField[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListFields(string listName, bool includeReadOnly, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListFields", new object[] {
                        listName,
                        includeReadOnly}, callback, asyncState);
        }
        
        public K2SPField[] EndGetListFields(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPField[])(results[0]));
        }
        
        public void GetListFieldsAsync(string listName, bool includeReadOnly) {
            this.GetListFieldsAsync(listName, includeReadOnly, null);
        }
        
        public void GetListFieldsAsync(string listName, bool includeReadOnly, object userState) {
            if ((this.GetListFieldsOperationCompleted == null)) {
                this.GetListFieldsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListFieldsOperationCompleted);
            }
            this.InvokeAsync("GetListFields", new object[] {
                        listName,
                        includeReadOnly}, this.GetListFieldsOperationCompleted, userState);
        }
        
        private void OnGetListFieldsOperationCompleted(object arg) {
            if ((this.GetListFieldsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListFieldsCompleted(this, new GetListFieldsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateListField", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void CreateListField(string listName, string fieldName, SPFieldType fieldType, bool required) {
            this.Invoke("CreateListField", new object[] {
                        listName,
                        fieldName,
                        fieldType,
                        required});
        }
        
        public System.IAsyncResult BeginCreateListField(string listName, string fieldName, SPFieldType fieldType, bool required, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateListField", new object[] {
                        listName,
                        fieldName,
                        fieldType,
                        required}, callback, asyncState);
        }
        
        public void EndCreateListField(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void CreateListFieldAsync(string listName, string fieldName, SPFieldType fieldType, bool required) {
            this.CreateListFieldAsync(listName, fieldName, fieldType, required, null);
        }
        
        public void CreateListFieldAsync(string listName, string fieldName, SPFieldType fieldType, bool required, object userState) {
            if ((this.CreateListFieldOperationCompleted == null)) {
                this.CreateListFieldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateListFieldOperationCompleted);
            }
            this.InvokeAsync("CreateListField", new object[] {
                        listName,
                        fieldName,
                        fieldType,
                        required}, this.CreateListFieldOperationCompleted, userState);
        }
        
        private void OnCreateListFieldOperationCompleted(object arg) {
            if ((this.CreateListFieldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateListFieldCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateListFieldWithXml", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void CreateListFieldWithXml(string docLibUrl, string fieldAsXml) {
            this.Invoke("CreateListFieldWithXml", new object[] {
                        docLibUrl,
                        fieldAsXml});
        }
        
        public System.IAsyncResult BeginCreateListFieldWithXml(string docLibUrl, string fieldAsXml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateListFieldWithXml", new object[] {
                        docLibUrl,
                        fieldAsXml}, callback, asyncState);
        }
        
        public void EndCreateListFieldWithXml(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void CreateListFieldWithXmlAsync(string docLibUrl, string fieldAsXml) {
            this.CreateListFieldWithXmlAsync(docLibUrl, fieldAsXml, null);
        }
        
        public void CreateListFieldWithXmlAsync(string docLibUrl, string fieldAsXml, object userState) {
            if ((this.CreateListFieldWithXmlOperationCompleted == null)) {
                this.CreateListFieldWithXmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateListFieldWithXmlOperationCompleted);
            }
            this.InvokeAsync("CreateListFieldWithXml", new object[] {
                        docLibUrl,
                        fieldAsXml}, this.CreateListFieldWithXmlOperationCompleted, userState);
        }
        
        private void OnCreateListFieldWithXmlOperationCompleted(object arg) {
            if ((this.CreateListFieldWithXmlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateListFieldWithXmlCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetCatalog", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPList GetCatalog(K2SPListTemplateType catalogType) {
            object[] results = this.Invoke("GetCatalog", new object[] {
                        catalogType});
            return ((K2SPList)(results[0]));
        }
        
        public System.IAsyncResult BeginGetCatalog(K2SPListTemplateType catalogType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCatalog", new object[] {
                        catalogType}, callback, asyncState);
        }
        
        public K2SPList EndGetCatalog(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPList)(results[0]));
        }
        
        public void GetCatalogAsync(K2SPListTemplateType catalogType) {
            this.GetCatalogAsync(catalogType, null);
        }
        
        public void GetCatalogAsync(K2SPListTemplateType catalogType, object userState) {
            if ((this.GetCatalogOperationCompleted == null)) {
                this.GetCatalogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCatalogOperationCompleted);
            }
            this.InvokeAsync("GetCatalog", new object[] {
                        catalogType}, this.GetCatalogOperationCompleted, userState);
        }
        
        private void OnGetCatalogOperationCompleted(object arg) {
            if ((this.GetCatalogCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCatalogCompleted(this, new GetCatalogCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetCatalog2", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPList GetCatalog2(K2SPListTemplateType catalogType, bool includeObjects, bool includeCollections, bool includeLongOperations) {
            object[] results = this.Invoke("GetCatalog2", new object[] {
                        catalogType,
                        includeObjects,
                        includeCollections,
                        includeLongOperations});
            return ((K2SPList)(results[0]));
        }
        
        public System.IAsyncResult BeginGetCatalog2(K2SPListTemplateType catalogType, bool includeObjects, bool includeCollections, bool includeLongOperations, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCatalog2", new object[] {
                        catalogType,
                        includeObjects,
                        includeCollections,
                        includeLongOperations}, callback, asyncState);
        }
        
        public K2SPList EndGetCatalog2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPList)(results[0]));
        }
        
        public void GetCatalog2Async(K2SPListTemplateType catalogType, bool includeObjects, bool includeCollections, bool includeLongOperations) {
            this.GetCatalog2Async(catalogType, includeObjects, includeCollections, includeLongOperations, null);
        }
        
        public void GetCatalog2Async(K2SPListTemplateType catalogType, bool includeObjects, bool includeCollections, bool includeLongOperations, object userState) {
            if ((this.GetCatalog2OperationCompleted == null)) {
                this.GetCatalog2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCatalog2OperationCompleted);
            }
            this.InvokeAsync("GetCatalog2", new object[] {
                        catalogType,
                        includeObjects,
                        includeCollections,
                        includeLongOperations}, this.GetCatalog2OperationCompleted, userState);
        }
        
        private void OnGetCatalog2OperationCompleted(object arg) {
            if ((this.GetCatalog2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCatalog2Completed(this, new GetCatalog2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/RenameListField", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public void RenameListField(string listName, string fieldName, string newFieldName) {
            this.Invoke("RenameListField", new object[] {
                        listName,
                        fieldName,
                        newFieldName});
        }
        
        public System.IAsyncResult BeginRenameListField(string listName, string fieldName, string newFieldName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RenameListField", new object[] {
                        listName,
                        fieldName,
                        newFieldName}, callback, asyncState);
        }
        
        public void EndRenameListField(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RenameListFieldAsync(string listName, string fieldName, string newFieldName) {
            this.RenameListFieldAsync(listName, fieldName, newFieldName, null);
        }
        
        public void RenameListFieldAsync(string listName, string fieldName, string newFieldName, object userState) {
            if ((this.RenameListFieldOperationCompleted == null)) {
                this.RenameListFieldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRenameListFieldOperationCompleted);
            }
            this.InvokeAsync("RenameListField", new object[] {
                        listName,
                        fieldName,
                        newFieldName}, this.RenameListFieldOperationCompleted, userState);
        }
        
        private void OnRenameListFieldOperationCompleted(object arg) {
            if ((this.RenameListFieldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RenameListFieldCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetLists", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPList[] GetLists(bool includeHidden, bool includeObjects, bool includeCollections) {
            object[] results = this.Invoke("GetLists", new object[] {
                        includeHidden,
                        includeObjects,
                        includeCollections});
            return ((K2SPList[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetLists(bool includeHidden, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLists", new object[] {
                        includeHidden,
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        public K2SPList[] EndGetLists(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPList[])(results[0]));
        }
        
        public void GetListsAsync(bool includeHidden, bool includeObjects, bool includeCollections) {
            this.GetListsAsync(includeHidden, includeObjects, includeCollections, null);
        }
        
        public void GetListsAsync(bool includeHidden, bool includeObjects, bool includeCollections, object userState) {
            if ((this.GetListsOperationCompleted == null)) {
                this.GetListsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListsOperationCompleted);
            }
            this.InvokeAsync("GetLists", new object[] {
                        includeHidden,
                        includeObjects,
                        includeCollections}, this.GetListsOperationCompleted, userState);
        }
        
        private void OnGetListsOperationCompleted(object arg) {
            if ((this.GetListsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListsCompleted(this, new GetListsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetMyLists", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPList[] GetMyLists(bool includeHidden, bool includeObjects, bool includeCollections) {
            object[] results = this.Invoke("GetMyLists", new object[] {
                        includeHidden,
                        includeObjects,
                        includeCollections});
            return ((K2SPList[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetMyLists(bool includeHidden, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetMyLists", new object[] {
                        includeHidden,
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        public K2SPList[] EndGetMyLists(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPList[])(results[0]));
        }
        
        public void GetMyListsAsync(bool includeHidden, bool includeObjects, bool includeCollections) {
            this.GetMyListsAsync(includeHidden, includeObjects, includeCollections, null);
        }
        
        public void GetMyListsAsync(bool includeHidden, bool includeObjects, bool includeCollections, object userState) {
            if ((this.GetMyListsOperationCompleted == null)) {
                this.GetMyListsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMyListsOperationCompleted);
            }
            this.InvokeAsync("GetMyLists", new object[] {
                        includeHidden,
                        includeObjects,
                        includeCollections}, this.GetMyListsOperationCompleted, userState);
        }
        
        private void OnGetMyListsOperationCompleted(object arg) {
            if ((this.GetMyListsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMyListsCompleted(this, new GetMyListsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetAllListsForWeb", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPList[] GetAllListsForWeb() {
            object[] results = this.Invoke("GetAllListsForWeb", new object[0]);
            return ((K2SPList[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllListsForWeb(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllListsForWeb", new object[0], callback, asyncState);
        }
        
        public K2SPList[] EndGetAllListsForWeb(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPList[])(results[0]));
        }
        
        public void GetAllListsForWebAsync() {
            this.GetAllListsForWebAsync(null);
        }
        
        public void GetAllListsForWebAsync(object userState) {
            if ((this.GetAllListsForWebOperationCompleted == null)) {
                this.GetAllListsForWebOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllListsForWebOperationCompleted);
            }
            this.InvokeAsync("GetAllListsForWeb", new object[0], this.GetAllListsForWebOperationCompleted, userState);
        }
        
        private void OnGetAllListsForWebOperationCompleted(object arg) {
            if ((this.GetAllListsForWebCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllListsForWebCompleted(this, new GetAllListsForWebCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetAllListsForWebConfigurable", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPList[] GetAllListsForWebConfigurable(bool includeObjects, bool includeCollections, bool includeLongOperations) {
            object[] results = this.Invoke("GetAllListsForWebConfigurable", new object[] {
                        includeObjects,
                        includeCollections,
                        includeLongOperations});
            return ((K2SPList[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllListsForWebConfigurable(bool includeObjects, bool includeCollections, bool includeLongOperations, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllListsForWebConfigurable", new object[] {
                        includeObjects,
                        includeCollections,
                        includeLongOperations}, callback, asyncState);
        }
        
        public K2SPList[] EndGetAllListsForWebConfigurable(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPList[])(results[0]));
        }
        
        public void GetAllListsForWebConfigurableAsync(bool includeObjects, bool includeCollections, bool includeLongOperations) {
            this.GetAllListsForWebConfigurableAsync(includeObjects, includeCollections, includeLongOperations, null);
        }
        
        public void GetAllListsForWebConfigurableAsync(bool includeObjects, bool includeCollections, bool includeLongOperations, object userState) {
            if ((this.GetAllListsForWebConfigurableOperationCompleted == null)) {
                this.GetAllListsForWebConfigurableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllListsForWebConfigurableOperationCompleted);
            }
            this.InvokeAsync("GetAllListsForWebConfigurable", new object[] {
                        includeObjects,
                        includeCollections,
                        includeLongOperations}, this.GetAllListsForWebConfigurableOperationCompleted, userState);
        }
        
        private void OnGetAllListsForWebConfigurableOperationCompleted(object arg) {
            if ((this.GetAllListsForWebConfigurableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllListsForWebConfigurableCompleted(this, new GetAllListsForWebConfigurableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetAllLists", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPList[] GetAllLists(bool includeHidden, bool includeObjects, bool includeCollections) {
            object[] results = this.Invoke("GetAllLists", new object[] {
                        includeHidden,
                        includeObjects,
                        includeCollections});
            return ((K2SPList[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllLists(bool includeHidden, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllLists", new object[] {
                        includeHidden,
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        public K2SPList[] EndGetAllLists(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPList[])(results[0]));
        }
        
        public void GetAllListsAsync(bool includeHidden, bool includeObjects, bool includeCollections) {
            this.GetAllListsAsync(includeHidden, includeObjects, includeCollections, null);
        }
        
        public void GetAllListsAsync(bool includeHidden, bool includeObjects, bool includeCollections, object userState) {
            if ((this.GetAllListsOperationCompleted == null)) {
                this.GetAllListsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllListsOperationCompleted);
            }
            this.InvokeAsync("GetAllLists", new object[] {
                        includeHidden,
                        includeObjects,
                        includeCollections}, this.GetAllListsOperationCompleted, userState);
        }
        
        private void OnGetAllListsOperationCompleted(object arg) {
            if ((this.GetAllListsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllListsCompleted(this, new GetAllListsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetAllLists2", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPList[] GetAllLists2(bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations) {
            object[] results = this.Invoke("GetAllLists2", new object[] {
                        includeHidden,
                        includeObjects,
                        includeCollections,
                        includeLongOperations});
            return ((K2SPList[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllLists2(bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllLists2", new object[] {
                        includeHidden,
                        includeObjects,
                        includeCollections,
                        includeLongOperations}, callback, asyncState);
        }
        
        public K2SPList[] EndGetAllLists2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPList[])(results[0]));
        }
        
        public void GetAllLists2Async(bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations) {
            this.GetAllLists2Async(includeHidden, includeObjects, includeCollections, includeLongOperations, null);
        }
        
        public void GetAllLists2Async(bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations, object userState) {
            if ((this.GetAllLists2OperationCompleted == null)) {
                this.GetAllLists2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllLists2OperationCompleted);
            }
            this.InvokeAsync("GetAllLists2", new object[] {
                        includeHidden,
                        includeObjects,
                        includeCollections,
                        includeLongOperations}, this.GetAllLists2OperationCompleted, userState);
        }
        
        private void OnGetAllLists2OperationCompleted(object arg) {
            if ((this.GetAllLists2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllLists2Completed(this, new GetAllLists2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListsOfTypes", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPList[] GetListsOfTypes(K2SPBaseType[] baseTypes, bool includeHidden, bool includeObjects, bool includeCollections, K2SPListTemplateType[] templateTypes) {
            object[] results = this.Invoke("GetListsOfTypes", new object[] {
                        baseTypes,
                        includeHidden,
                        includeObjects,
                        includeCollections,
                        templateTypes});
            return ((K2SPList[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListsOfTypes(K2SPBaseType[] baseTypes, bool includeHidden, bool includeObjects, bool includeCollections, K2SPListTemplateType[] templateTypes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListsOfTypes", new object[] {
                        baseTypes,
                        includeHidden,
                        includeObjects,
                        includeCollections,
                        templateTypes}, callback, asyncState);
        }
        
        public K2SPList[] EndGetListsOfTypes(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPList[])(results[0]));
        }
        
        public void GetListsOfTypesAsync(K2SPBaseType[] baseTypes, bool includeHidden, bool includeObjects, bool includeCollections, K2SPListTemplateType[] templateTypes) {
            this.GetListsOfTypesAsync(baseTypes, includeHidden, includeObjects, includeCollections, templateTypes, null);
        }
        
        public void GetListsOfTypesAsync(K2SPBaseType[] baseTypes, bool includeHidden, bool includeObjects, bool includeCollections, K2SPListTemplateType[] templateTypes, object userState) {
            if ((this.GetListsOfTypesOperationCompleted == null)) {
                this.GetListsOfTypesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListsOfTypesOperationCompleted);
            }
            this.InvokeAsync("GetListsOfTypes", new object[] {
                        baseTypes,
                        includeHidden,
                        includeObjects,
                        includeCollections,
                        templateTypes}, this.GetListsOfTypesOperationCompleted, userState);
        }
        
        private void OnGetListsOfTypesOperationCompleted(object arg) {
            if ((this.GetListsOfTypesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListsOfTypesCompleted(this, new GetListsOfTypesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListsOfTypes2", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPList[] GetListsOfTypes2(K2SPBaseType[] baseTypes, bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations, K2SPListTemplateType[] templateTypes) {
            object[] results = this.Invoke("GetListsOfTypes2", new object[] {
                        baseTypes,
                        includeHidden,
                        includeObjects,
                        includeCollections,
                        includeLongOperations,
                        templateTypes});
            return ((K2SPList[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListsOfTypes2(K2SPBaseType[] baseTypes, bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations, K2SPListTemplateType[] templateTypes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListsOfTypes2", new object[] {
                        baseTypes,
                        includeHidden,
                        includeObjects,
                        includeCollections,
                        includeLongOperations,
                        templateTypes}, callback, asyncState);
        }
        
        public K2SPList[] EndGetListsOfTypes2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPList[])(results[0]));
        }
        
        public void GetListsOfTypes2Async(K2SPBaseType[] baseTypes, bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations, K2SPListTemplateType[] templateTypes) {
            this.GetListsOfTypes2Async(baseTypes, includeHidden, includeObjects, includeCollections, includeLongOperations, templateTypes, null);
        }
        
        public void GetListsOfTypes2Async(K2SPBaseType[] baseTypes, bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations, K2SPListTemplateType[] templateTypes, object userState) {
            if ((this.GetListsOfTypes2OperationCompleted == null)) {
                this.GetListsOfTypes2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListsOfTypes2OperationCompleted);
            }
            this.InvokeAsync("GetListsOfTypes2", new object[] {
                        baseTypes,
                        includeHidden,
                        includeObjects,
                        includeCollections,
                        includeLongOperations,
                        templateTypes}, this.GetListsOfTypes2OperationCompleted, userState);
        }
        
        private void OnGetListsOfTypes2OperationCompleted(object arg) {
            if ((this.GetListsOfTypes2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListsOfTypes2Completed(this, new GetListsOfTypes2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListsOfBaseTypes", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPList[] GetListsOfBaseTypes(K2SPBaseType[] baseTypes, bool includeHidden, bool includeObjects, bool includeCollections) {
            object[] results = this.Invoke("GetListsOfBaseTypes", new object[] {
                        baseTypes,
                        includeHidden,
                        includeObjects,
                        includeCollections});
            return ((K2SPList[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListsOfBaseTypes(K2SPBaseType[] baseTypes, bool includeHidden, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListsOfBaseTypes", new object[] {
                        baseTypes,
                        includeHidden,
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        public K2SPList[] EndGetListsOfBaseTypes(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPList[])(results[0]));
        }
        
        public void GetListsOfBaseTypesAsync(K2SPBaseType[] baseTypes, bool includeHidden, bool includeObjects, bool includeCollections) {
            this.GetListsOfBaseTypesAsync(baseTypes, includeHidden, includeObjects, includeCollections, null);
        }
        
        public void GetListsOfBaseTypesAsync(K2SPBaseType[] baseTypes, bool includeHidden, bool includeObjects, bool includeCollections, object userState) {
            if ((this.GetListsOfBaseTypesOperationCompleted == null)) {
                this.GetListsOfBaseTypesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListsOfBaseTypesOperationCompleted);
            }
            this.InvokeAsync("GetListsOfBaseTypes", new object[] {
                        baseTypes,
                        includeHidden,
                        includeObjects,
                        includeCollections}, this.GetListsOfBaseTypesOperationCompleted, userState);
        }
        
        private void OnGetListsOfBaseTypesOperationCompleted(object arg) {
            if ((this.GetListsOfBaseTypesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListsOfBaseTypesCompleted(this, new GetListsOfBaseTypesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListsExcludeTemplateTypes", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPList[] GetListsExcludeTemplateTypes(bool includeHidden, bool includeObjects, bool includeCollections, K2SPListTemplateType[] templateTypes) {
            object[] results = this.Invoke("GetListsExcludeTemplateTypes", new object[] {
                        includeHidden,
                        includeObjects,
                        includeCollections,
                        templateTypes});
            return ((K2SPList[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListsExcludeTemplateTypes(bool includeHidden, bool includeObjects, bool includeCollections, K2SPListTemplateType[] templateTypes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListsExcludeTemplateTypes", new object[] {
                        includeHidden,
                        includeObjects,
                        includeCollections,
                        templateTypes}, callback, asyncState);
        }
        
        public K2SPList[] EndGetListsExcludeTemplateTypes(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPList[])(results[0]));
        }
        
        public void GetListsExcludeTemplateTypesAsync(bool includeHidden, bool includeObjects, bool includeCollections, K2SPListTemplateType[] templateTypes) {
            this.GetListsExcludeTemplateTypesAsync(includeHidden, includeObjects, includeCollections, templateTypes, null);
        }
        
        public void GetListsExcludeTemplateTypesAsync(bool includeHidden, bool includeObjects, bool includeCollections, K2SPListTemplateType[] templateTypes, object userState) {
            if ((this.GetListsExcludeTemplateTypesOperationCompleted == null)) {
                this.GetListsExcludeTemplateTypesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListsExcludeTemplateTypesOperationCompleted);
            }
            this.InvokeAsync("GetListsExcludeTemplateTypes", new object[] {
                        includeHidden,
                        includeObjects,
                        includeCollections,
                        templateTypes}, this.GetListsExcludeTemplateTypesOperationCompleted, userState);
        }
        
        private void OnGetListsExcludeTemplateTypesOperationCompleted(object arg) {
            if ((this.GetListsExcludeTemplateTypesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListsExcludeTemplateTypesCompleted(this, new GetListsExcludeTemplateTypesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListsExcludeTemplateTypes2", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPList[] GetListsExcludeTemplateTypes2(bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations, K2SPListTemplateType[] templateTypes) {
            object[] results = this.Invoke("GetListsExcludeTemplateTypes2", new object[] {
                        includeHidden,
                        includeObjects,
                        includeCollections,
                        includeLongOperations,
                        templateTypes});
            return ((K2SPList[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListsExcludeTemplateTypes2(bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations, K2SPListTemplateType[] templateTypes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListsExcludeTemplateTypes2", new object[] {
                        includeHidden,
                        includeObjects,
                        includeCollections,
                        includeLongOperations,
                        templateTypes}, callback, asyncState);
        }
        
        public K2SPList[] EndGetListsExcludeTemplateTypes2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPList[])(results[0]));
        }
        
        public void GetListsExcludeTemplateTypes2Async(bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations, K2SPListTemplateType[] templateTypes) {
            this.GetListsExcludeTemplateTypes2Async(includeHidden, includeObjects, includeCollections, includeLongOperations, templateTypes, null);
        }
        
        public void GetListsExcludeTemplateTypes2Async(bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations, K2SPListTemplateType[] templateTypes, object userState) {
            if ((this.GetListsExcludeTemplateTypes2OperationCompleted == null)) {
                this.GetListsExcludeTemplateTypes2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListsExcludeTemplateTypes2OperationCompleted);
            }
            this.InvokeAsync("GetListsExcludeTemplateTypes2", new object[] {
                        includeHidden,
                        includeObjects,
                        includeCollections,
                        includeLongOperations,
                        templateTypes}, this.GetListsExcludeTemplateTypes2OperationCompleted, userState);
        }
        
        private void OnGetListsExcludeTemplateTypes2OperationCompleted(object arg) {
            if ((this.GetListsExcludeTemplateTypes2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListsExcludeTemplateTypes2Completed(this, new GetListsExcludeTemplateTypes2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetAllListsExcludeTemplateTypes", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPList[] GetAllListsExcludeTemplateTypes(bool includeHidden, bool includeObjects, bool includeCollections, K2SPListTemplateType[] templateTypes) {
            object[] results = this.Invoke("GetAllListsExcludeTemplateTypes", new object[] {
                        includeHidden,
                        includeObjects,
                        includeCollections,
                        templateTypes});
            return ((K2SPList[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllListsExcludeTemplateTypes(bool includeHidden, bool includeObjects, bool includeCollections, K2SPListTemplateType[] templateTypes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllListsExcludeTemplateTypes", new object[] {
                        includeHidden,
                        includeObjects,
                        includeCollections,
                        templateTypes}, callback, asyncState);
        }
        
        public K2SPList[] EndGetAllListsExcludeTemplateTypes(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPList[])(results[0]));
        }
        
        public void GetAllListsExcludeTemplateTypesAsync(bool includeHidden, bool includeObjects, bool includeCollections, K2SPListTemplateType[] templateTypes) {
            this.GetAllListsExcludeTemplateTypesAsync(includeHidden, includeObjects, includeCollections, templateTypes, null);
        }
        
        public void GetAllListsExcludeTemplateTypesAsync(bool includeHidden, bool includeObjects, bool includeCollections, K2SPListTemplateType[] templateTypes, object userState) {
            if ((this.GetAllListsExcludeTemplateTypesOperationCompleted == null)) {
                this.GetAllListsExcludeTemplateTypesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllListsExcludeTemplateTypesOperationCompleted);
            }
            this.InvokeAsync("GetAllListsExcludeTemplateTypes", new object[] {
                        includeHidden,
                        includeObjects,
                        includeCollections,
                        templateTypes}, this.GetAllListsExcludeTemplateTypesOperationCompleted, userState);
        }
        
        private void OnGetAllListsExcludeTemplateTypesOperationCompleted(object arg) {
            if ((this.GetAllListsExcludeTemplateTypesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllListsExcludeTemplateTypesCompleted(this, new GetAllListsExcludeTemplateTypesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListFoldersByGuid", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPFolder[] GetListFoldersByGuid(System.Guid listID) {
            object[] results = this.Invoke("GetListFoldersByGuid", new object[] {
                        listID});
            return ((K2SPFolder[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListFoldersByGuid(System.Guid listID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListFoldersByGuid", new object[] {
                        listID}, callback, asyncState);
        }
        
        public K2SPFolder[] EndGetListFoldersByGuid(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPFolder[])(results[0]));
        }
        
        public void GetListFoldersByGuidAsync(System.Guid listID) {
            this.GetListFoldersByGuidAsync(listID, null);
        }
        
        public void GetListFoldersByGuidAsync(System.Guid listID, object userState) {
            if ((this.GetListFoldersByGuidOperationCompleted == null)) {
                this.GetListFoldersByGuidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListFoldersByGuidOperationCompleted);
            }
            this.InvokeAsync("GetListFoldersByGuid", new object[] {
                        listID}, this.GetListFoldersByGuidOperationCompleted, userState);
        }
        
        private void OnGetListFoldersByGuidOperationCompleted(object arg) {
            if ((this.GetListFoldersByGuidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListFoldersByGuidCompleted(this, new GetListFoldersByGuidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListFoldersByNameOrTitle", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPFolder[] GetListFoldersByNameOrTitle(string listNameOrTitle) {
            object[] results = this.Invoke("GetListFoldersByNameOrTitle", new object[] {
                        listNameOrTitle});
            return ((K2SPFolder[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListFoldersByNameOrTitle(string listNameOrTitle, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListFoldersByNameOrTitle", new object[] {
                        listNameOrTitle}, callback, asyncState);
        }
        
        public K2SPFolder[] EndGetListFoldersByNameOrTitle(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPFolder[])(results[0]));
        }
        
        public void GetListFoldersByNameOrTitleAsync(string listNameOrTitle) {
            this.GetListFoldersByNameOrTitleAsync(listNameOrTitle, null);
        }
        
        public void GetListFoldersByNameOrTitleAsync(string listNameOrTitle, object userState) {
            if ((this.GetListFoldersByNameOrTitleOperationCompleted == null)) {
                this.GetListFoldersByNameOrTitleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListFoldersByNameOrTitleOperationCompleted);
            }
            this.InvokeAsync("GetListFoldersByNameOrTitle", new object[] {
                        listNameOrTitle}, this.GetListFoldersByNameOrTitleOperationCompleted, userState);
        }
        
        private void OnGetListFoldersByNameOrTitleOperationCompleted(object arg) {
            if ((this.GetListFoldersByNameOrTitleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListFoldersByNameOrTitleCompleted(this, new GetListFoldersByNameOrTitleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListSubFolders", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPFolder[] GetListSubFolders(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections) {
            object[] results = this.Invoke("GetListSubFolders", new object[] {
                        listNameOrTitle,
                        folderURL,
                        includeObjects,
                        includeCollections});
            return ((K2SPFolder[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListSubFolders(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListSubFolders", new object[] {
                        listNameOrTitle,
                        folderURL,
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        public K2SPFolder[] EndGetListSubFolders(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPFolder[])(results[0]));
        }
        
        public void GetListSubFoldersAsync(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections) {
            this.GetListSubFoldersAsync(listNameOrTitle, folderURL, includeObjects, includeCollections, null);
        }
        
        public void GetListSubFoldersAsync(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections, object userState) {
            if ((this.GetListSubFoldersOperationCompleted == null)) {
                this.GetListSubFoldersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListSubFoldersOperationCompleted);
            }
            this.InvokeAsync("GetListSubFolders", new object[] {
                        listNameOrTitle,
                        folderURL,
                        includeObjects,
                        includeCollections}, this.GetListSubFoldersOperationCompleted, userState);
        }
        
        private void OnGetListSubFoldersOperationCompleted(object arg) {
            if ((this.GetListSubFoldersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListSubFoldersCompleted(this, new GetListSubFoldersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListSubFolders2", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPFolder[] GetListSubFolders2(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections, bool includeLongOperations) {
            object[] results = this.Invoke("GetListSubFolders2", new object[] {
                        listNameOrTitle,
                        folderURL,
                        includeObjects,
                        includeCollections,
                        includeLongOperations});
            return ((K2SPFolder[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListSubFolders2(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections, bool includeLongOperations, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListSubFolders2", new object[] {
                        listNameOrTitle,
                        folderURL,
                        includeObjects,
                        includeCollections,
                        includeLongOperations}, callback, asyncState);
        }
        
        public K2SPFolder[] EndGetListSubFolders2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPFolder[])(results[0]));
        }
        
        public void GetListSubFolders2Async(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections, bool includeLongOperations) {
            this.GetListSubFolders2Async(listNameOrTitle, folderURL, includeObjects, includeCollections, includeLongOperations, null);
        }
        
        public void GetListSubFolders2Async(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections, bool includeLongOperations, object userState) {
            if ((this.GetListSubFolders2OperationCompleted == null)) {
                this.GetListSubFolders2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListSubFolders2OperationCompleted);
            }
            this.InvokeAsync("GetListSubFolders2", new object[] {
                        listNameOrTitle,
                        folderURL,
                        includeObjects,
                        includeCollections,
                        includeLongOperations}, this.GetListSubFolders2OperationCompleted, userState);
        }
        
        private void OnGetListSubFolders2OperationCompleted(object arg) {
            if ((this.GetListSubFolders2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListSubFolders2Completed(this, new GetListSubFolders2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListSubFoldersExcludeDocumentSets", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPFolder[] GetListSubFoldersExcludeDocumentSets(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections) {
            object[] results = this.Invoke("GetListSubFoldersExcludeDocumentSets", new object[] {
                        listNameOrTitle,
                        folderURL,
                        includeObjects,
                        includeCollections});
            return ((K2SPFolder[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListSubFoldersExcludeDocumentSets(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListSubFoldersExcludeDocumentSets", new object[] {
                        listNameOrTitle,
                        folderURL,
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        public K2SPFolder[] EndGetListSubFoldersExcludeDocumentSets(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPFolder[])(results[0]));
        }
        
        public void GetListSubFoldersExcludeDocumentSetsAsync(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections) {
            this.GetListSubFoldersExcludeDocumentSetsAsync(listNameOrTitle, folderURL, includeObjects, includeCollections, null);
        }
        
        public void GetListSubFoldersExcludeDocumentSetsAsync(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections, object userState) {
            if ((this.GetListSubFoldersExcludeDocumentSetsOperationCompleted == null)) {
                this.GetListSubFoldersExcludeDocumentSetsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListSubFoldersExcludeDocumentSetsOperationCompleted);
            }
            this.InvokeAsync("GetListSubFoldersExcludeDocumentSets", new object[] {
                        listNameOrTitle,
                        folderURL,
                        includeObjects,
                        includeCollections}, this.GetListSubFoldersExcludeDocumentSetsOperationCompleted, userState);
        }
        
        private void OnGetListSubFoldersExcludeDocumentSetsOperationCompleted(object arg) {
            if ((this.GetListSubFoldersExcludeDocumentSetsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListSubFoldersExcludeDocumentSetsCompleted(this, new GetListSubFoldersExcludeDocumentSetsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetListSubFoldersExcludeDocumentSets2", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPFolder[] GetListSubFoldersExcludeDocumentSets2(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections, bool includeLongOperations) {
            object[] results = this.Invoke("GetListSubFoldersExcludeDocumentSets2", new object[] {
                        listNameOrTitle,
                        folderURL,
                        includeObjects,
                        includeCollections,
                        includeLongOperations});
            return ((K2SPFolder[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetListSubFoldersExcludeDocumentSets2(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections, bool includeLongOperations, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetListSubFoldersExcludeDocumentSets2", new object[] {
                        listNameOrTitle,
                        folderURL,
                        includeObjects,
                        includeCollections,
                        includeLongOperations}, callback, asyncState);
        }
        
        public K2SPFolder[] EndGetListSubFoldersExcludeDocumentSets2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPFolder[])(results[0]));
        }
        
        public void GetListSubFoldersExcludeDocumentSets2Async(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections, bool includeLongOperations) {
            this.GetListSubFoldersExcludeDocumentSets2Async(listNameOrTitle, folderURL, includeObjects, includeCollections, includeLongOperations, null);
        }
        
        public void GetListSubFoldersExcludeDocumentSets2Async(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections, bool includeLongOperations, object userState) {
            if ((this.GetListSubFoldersExcludeDocumentSets2OperationCompleted == null)) {
                this.GetListSubFoldersExcludeDocumentSets2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListSubFoldersExcludeDocumentSets2OperationCompleted);
            }
            this.InvokeAsync("GetListSubFoldersExcludeDocumentSets2", new object[] {
                        listNameOrTitle,
                        folderURL,
                        includeObjects,
                        includeCollections,
                        includeLongOperations}, this.GetListSubFoldersExcludeDocumentSets2OperationCompleted, userState);
        }
        
        private void OnGetListSubFoldersExcludeDocumentSets2OperationCompleted(object arg) {
            if ((this.GetListSubFoldersExcludeDocumentSets2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListSubFoldersExcludeDocumentSets2Completed(this, new GetListSubFoldersExcludeDocumentSets2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetSubFolders", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPFolder[] GetSubFolders(string folderURL, bool includeObjects, bool includeCollections) {
            object[] results = this.Invoke("GetSubFolders", new object[] {
                        folderURL,
                        includeObjects,
                        includeCollections});
            return ((K2SPFolder[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetSubFolders(string folderURL, bool includeObjects, bool includeCollections, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSubFolders", new object[] {
                        folderURL,
                        includeObjects,
                        includeCollections}, callback, asyncState);
        }
        
        public K2SPFolder[] EndGetSubFolders(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPFolder[])(results[0]));
        }
        
        public void GetSubFoldersAsync(string folderURL, bool includeObjects, bool includeCollections) {
            this.GetSubFoldersAsync(folderURL, includeObjects, includeCollections, null);
        }
        
        public void GetSubFoldersAsync(string folderURL, bool includeObjects, bool includeCollections, object userState) {
            if ((this.GetSubFoldersOperationCompleted == null)) {
                this.GetSubFoldersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSubFoldersOperationCompleted);
            }
            this.InvokeAsync("GetSubFolders", new object[] {
                        folderURL,
                        includeObjects,
                        includeCollections}, this.GetSubFoldersOperationCompleted, userState);
        }
        
        private void OnGetSubFoldersOperationCompleted(object arg) {
            if ((this.GetSubFoldersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSubFoldersCompleted(this, new GetSubFoldersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetAllFolders", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public K2SPFolder[] GetAllFolders(string listNameOrTitle) {
            object[] results = this.Invoke("GetAllFolders", new object[] {
                        listNameOrTitle});
            return ((K2SPFolder[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllFolders(string listNameOrTitle, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllFolders", new object[] {
                        listNameOrTitle}, callback, asyncState);
        }
        
        public K2SPFolder[] EndGetAllFolders(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((K2SPFolder[])(results[0]));
        }
        
        public void GetAllFoldersAsync(string listNameOrTitle) {
            this.GetAllFoldersAsync(listNameOrTitle, null);
        }
        
        public void GetAllFoldersAsync(string listNameOrTitle, object userState) {
            if ((this.GetAllFoldersOperationCompleted == null)) {
                this.GetAllFoldersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllFoldersOperationCompleted);
            }
            this.InvokeAsync("GetAllFolders", new object[] {
                        listNameOrTitle}, this.GetAllFoldersOperationCompleted, userState);
        }
        
        private void OnGetAllFoldersOperationCompleted(object arg) {
            if ((this.GetAllFoldersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllFoldersCompleted(this, new GetAllFoldersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/CreateExternalList", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public System.Guid CreateExternalList(string listTitle, string description, string externalContentType, bool onQuickLaunchMenu, bool isHidden) {
            object[] results = this.Invoke("CreateExternalList", new object[] {
                        listTitle,
                        description,
                        externalContentType,
                        onQuickLaunchMenu,
                        isHidden});
            return ((System.Guid)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateExternalList(string listTitle, string description, string externalContentType, bool onQuickLaunchMenu, bool isHidden, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateExternalList", new object[] {
                        listTitle,
                        description,
                        externalContentType,
                        onQuickLaunchMenu,
                        isHidden}, callback, asyncState);
        }
        
        public System.Guid EndCreateExternalList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        public void CreateExternalListAsync(string listTitle, string description, string externalContentType, bool onQuickLaunchMenu, bool isHidden) {
            this.CreateExternalListAsync(listTitle, description, externalContentType, onQuickLaunchMenu, isHidden, null);
        }
        
        public void CreateExternalListAsync(string listTitle, string description, string externalContentType, bool onQuickLaunchMenu, bool isHidden, object userState) {
            if ((this.CreateExternalListOperationCompleted == null)) {
                this.CreateExternalListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateExternalListOperationCompleted);
            }
            this.InvokeAsync("CreateExternalList", new object[] {
                        listTitle,
                        description,
                        externalContentType,
                        onQuickLaunchMenu,
                        isHidden}, this.CreateExternalListOperationCompleted, userState);
        }
        
        private void OnCreateExternalListOperationCompleted(object arg) {
            if ((this.CreateExternalListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateExternalListCompleted(this, new CreateExternalListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/GetExternalListIdentifier", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public string GetExternalListIdentifier(string listName) {
            object[] results = this.Invoke("GetExternalListIdentifier", new object[] {
                        listName});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetExternalListIdentifier(string listName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetExternalListIdentifier", new object[] {
                        listName}, callback, asyncState);
        }
        
        public string EndGetExternalListIdentifier(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetExternalListIdentifierAsync(string listName) {
            this.GetExternalListIdentifierAsync(listName, null);
        }
        
        public void GetExternalListIdentifierAsync(string listName, object userState) {
            if ((this.GetExternalListIdentifierOperationCompleted == null)) {
                this.GetExternalListIdentifierOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetExternalListIdentifierOperationCompleted);
            }
            this.InvokeAsync("GetExternalListIdentifier", new object[] {
                        listName}, this.GetExternalListIdentifierOperationCompleted, userState);
        }
        
        private void OnGetExternalListIdentifierOperationCompleted(object arg) {
            if ((this.GetExternalListIdentifierCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetExternalListIdentifierCompleted(this, new GetExternalListIdentifierCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/ExternalContentTypeExists", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public bool ExternalContentTypeExists(string externalContentType) {
            object[] results = this.Invoke("ExternalContentTypeExists", new object[] {
                        externalContentType});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginExternalContentTypeExists(string externalContentType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExternalContentTypeExists", new object[] {
                        externalContentType}, callback, asyncState);
        }
        
        public bool EndExternalContentTypeExists(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void ExternalContentTypeExistsAsync(string externalContentType) {
            this.ExternalContentTypeExistsAsync(externalContentType, null);
        }
        
        public void ExternalContentTypeExistsAsync(string externalContentType, object userState) {
            if ((this.ExternalContentTypeExistsOperationCompleted == null)) {
                this.ExternalContentTypeExistsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExternalContentTypeExistsOperationCompleted);
            }
            this.InvokeAsync("ExternalContentTypeExists", new object[] {
                        externalContentType}, this.ExternalContentTypeExistsOperationCompleted, userState);
        }
        
        private void OnExternalContentTypeExistsOperationCompleted(object arg) {
            if ((this.ExternalContentTypeExistsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExternalContentTypeExistsCompleted(this, new ExternalContentTypeExistsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SourceCode.SharePoint.WebServices/ExternalListSupportsMethod", RequestNamespace="SourceCode.SharePoint.WebServices", ResponseNamespace="SourceCode.SharePoint.WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("K2SPSoapHeaderValue")]
        public bool ExternalListSupportsMethod(string listName, string type) {
            object[] results = this.Invoke("ExternalListSupportsMethod", new object[] {
                        listName,
                        type});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginExternalListSupportsMethod(string listName, string type, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExternalListSupportsMethod", new object[] {
                        listName,
                        type}, callback, asyncState);
        }
        
        public bool EndExternalListSupportsMethod(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void ExternalListSupportsMethodAsync(string listName, string type) {
            this.ExternalListSupportsMethodAsync(listName, type, null);
        }
        
        public void ExternalListSupportsMethodAsync(string listName, string type, object userState) {
            if ((this.ExternalListSupportsMethodOperationCompleted == null)) {
                this.ExternalListSupportsMethodOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExternalListSupportsMethodOperationCompleted);
            }
            this.InvokeAsync("ExternalListSupportsMethod", new object[] {
                        listName,
                        type}, this.ExternalListSupportsMethodOperationCompleted, userState);
        }
        
        private void OnExternalListSupportsMethodOperationCompleted(object arg) {
            if ((this.ExternalListSupportsMethodCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExternalListSupportsMethodCompleted(this, new ExternalListSupportsMethodCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }

        protected override System.Net.WebRequest GetWebRequest(System.Uri uri)
        {
            System.Net.WebRequest webRequest = null;
            webRequest = base.GetWebRequest(uri);
            webRequest.Headers.Add("X-FORMS_BASED_AUTH_ACCEPTED", "f");
            return webRequest;
        }
    }
    
    #pragma warning restore 1591
}
