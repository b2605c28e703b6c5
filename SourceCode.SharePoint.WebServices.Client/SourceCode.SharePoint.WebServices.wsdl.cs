namespace SourceCode.SharePoint.WebServices {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public enum ItemOpen {
        
        /// <remarks/>
        Browser,
        
        /// <remarks/>
        PreferClient,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public enum K2SPBasePermissions {
        
        /// <remarks/>
        EmptyMask,
        
        /// <remarks/>
        ViewListItems,
        
        /// <remarks/>
        AddListItems,
        
        /// <remarks/>
        EditListItems,
        
        /// <remarks/>
        DeleteListItems,
        
        /// <remarks/>
        ApproveItems,
        
        /// <remarks/>
        OpenItems,
        
        /// <remarks/>
        ViewVersions,
        
        /// <remarks/>
        DeleteVersions,
        
        /// <remarks/>
        CancelCheckout,
        
        /// <remarks/>
        ManagePersonalViews,
        
        /// <remarks/>
        ManageLists,
        
        /// <remarks/>
        ViewFormPages,
        
        /// <remarks/>
        Open,
        
        /// <remarks/>
        ViewPages,
        
        /// <remarks/>
        AddAndCustomizePages,
        
        /// <remarks/>
        ApplyThemeAndBorder,
        
        /// <remarks/>
        ApplyStyleSheets,
        
        /// <remarks/>
        ViewUsageData,
        
        /// <remarks/>
        CreateSSCSite,
        
        /// <remarks/>
        ManageSubwebs,
        
        /// <remarks/>
        CreateGroups,
        
        /// <remarks/>
        ManagePermissions,
        
        /// <remarks/>
        BrowseDirectories,
        
        /// <remarks/>
        BrowseUserInfo,
        
        /// <remarks/>
        AddDelPrivateWebParts,
        
        /// <remarks/>
        UpdatePersonalWebParts,
        
        /// <remarks/>
        ManageWeb,
        
        /// <remarks/>
        UseClientIntegration,
        
        /// <remarks/>
        UseRemoteAPIs,
        
        /// <remarks/>
        ManageAlerts,
        
        /// <remarks/>
        CreateAlerts,
        
        /// <remarks/>
        EditMyUserInfo,
        
        /// <remarks/>
        EnumeratePermissions,
        
        /// <remarks/>
        FullMask,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public enum K2SPBaseType {
        
        /// <remarks/>
        GenericList,
        
        /// <remarks/>
        DocumentLibrary,
        
        /// <remarks/>
        Unused,
        
        /// <remarks/>
        DiscussionBoard,
        
        /// <remarks/>
        Survey,
        
        /// <remarks/>
        Issue,
        
        /// <remarks/>
        UnspecifiedBaseType,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public enum K2SPEventReceiverType {
        
        /// <remarks/>
        WebDeleted,
        
        /// <remarks/>
        WebDeleting,
        
        /// <remarks/>
        WebMoved,
        
        /// <remarks/>
        WebMoving,
        
        /// <remarks/>
        FieldAdded,
        
        /// <remarks/>
        FieldAdding,
        
        /// <remarks/>
        FieldDeleted,
        
        /// <remarks/>
        FieldDeleting,
        
        /// <remarks/>
        FieldUpdated,
        
        /// <remarks/>
        FieldUpdating,
        
        /// <remarks/>
        ContextEvent,
        
        /// <remarks/>
        ItemAdded,
        
        /// <remarks/>
        ItemAdding,
        
        /// <remarks/>
        ItemAttachmentAdded,
        
        /// <remarks/>
        ItemAttachmentAdding,
        
        /// <remarks/>
        ItemAttachmentDeleted,
        
        /// <remarks/>
        ItemAttachmentDeleting,
        
        /// <remarks/>
        ItemCheckedIn,
        
        /// <remarks/>
        ItemCheckedOut,
        
        /// <remarks/>
        ItemCheckingIn,
        
        /// <remarks/>
        ItemCheckingOut,
        
        /// <remarks/>
        ItemDeleted,
        
        /// <remarks/>
        ItemDeleting,
        
        /// <remarks/>
        ItemFileConverted,
        
        /// <remarks/>
        ItemFileMoved,
        
        /// <remarks/>
        ItemFileMoving,
        
        /// <remarks/>
        ItemUncheckedOut,
        
        /// <remarks/>
        ItemUncheckingOut,
        
        /// <remarks/>
        ItemUpdated,
        
        /// <remarks/>
        ItemUpdating,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public enum K2SPFeatureScope {
        
        /// <remarks/>
        Site,
        
        /// <remarks/>
        Web,
        
        /// <remarks/>
        WebApplication,
        
        /// <remarks/>
        Farm,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetInfoPathFormTemplatePathCompletedEventHandler(object sender, GetInfoPathFormTemplatePathCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetListContentTypeFieldsCompletedEventHandler(object sender, GetListContentTypeFieldsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetListContentTypeFieldsCompletedEventHandler1(object sender, GetListContentTypeFieldsCompletedEventArgs1 e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetListContentTypesCompletedEventHandler(object sender, GetListContentTypesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetListDetail2CompletedEventHandler(object sender, GetListDetail2CompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetListDetailCompletedEventHandler(object sender, GetListDetailCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetListFieldsByContentTypeCompletedEventHandler(object sender, GetListFieldsByContentTypeCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetListFieldsCompletedEventHandler(object sender, GetListFieldsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetListFoldersByGuidCompletedEventHandler(object sender, GetListFoldersByGuidCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetListFoldersByNameOrTitleCompletedEventHandler(object sender, GetListFoldersByNameOrTitleCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetListItemsFromListNameByQueryCompletedEventHandler1(object sender, GetListItemsFromListNameByQueryCompletedEventArgs1 e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetListItemsFromListNameByQueryWithFilterCompletedEventHandler(object sender, GetListItemsFromListNameByQueryWithFilterCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetListSubFolders2CompletedEventHandler(object sender, GetListSubFolders2CompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetListSubFoldersCompletedEventHandler(object sender, GetListSubFoldersCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetListSubFoldersExcludeDocumentSets2CompletedEventHandler(object sender, GetListSubFoldersExcludeDocumentSets2CompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetListSubFoldersExcludeDocumentSetsCompletedEventHandler(object sender, GetListSubFoldersExcludeDocumentSetsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetListTemplatesCompletedEventHandler(object sender, GetListTemplatesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetListUsersCompletedEventHandler(object sender, GetListUsersCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetListsCompletedEventHandler(object sender, GetListsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetListsExcludeTemplateTypes2CompletedEventHandler(object sender, GetListsExcludeTemplateTypes2CompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetListsExcludeTemplateTypesCompletedEventHandler(object sender, GetListsExcludeTemplateTypesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetListsOfBaseTypesCompletedEventHandler(object sender, GetListsOfBaseTypesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetListsOfTypes2CompletedEventHandler(object sender, GetListsOfTypes2CompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetListsOfTypesCompletedEventHandler(object sender, GetListsOfTypesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetMembersCompletedEventHandler(object sender, GetMembersCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetModerationList2CompletedEventHandler(object sender, GetModerationList2CompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetModerationListCompletedEventHandler(object sender, GetModerationListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetMyListsCompletedEventHandler(object sender, GetMyListsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetPageLayoutsCompletedEventHandler(object sender, GetPageLayoutsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetParentWebCompletedEventHandler(object sender, GetParentWebCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetPermissionsCompletedEventHandler(object sender, GetPermissionsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetPortalSitesCompletedEventHandler(object sender, GetPortalSitesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetPrincipalForSiteCompletedEventHandler(object sender, GetPrincipalForSiteCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetPrincipalsForSiteCompletedEventHandler(object sender, GetPrincipalsForSiteCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetPrincipalsForWebCompletedEventHandler(object sender, GetPrincipalsForWebCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetPropertiesCompletedEventHandler(object sender, GetPropertiesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetPublishingPageFieldCollectionCompletedEventHandler(object sender, GetPublishingPageFieldCollectionCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetPublishingPageFieldContentCompletedEventHandler(object sender, GetPublishingPageFieldContentCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetPublishingPageWebPartCollectionCompletedEventHandler(object sender, GetPublishingPageWebPartCollectionCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetPublishingPageWebPartZoneCollectionCompletedEventHandler(object sender, GetPublishingPageWebPartZoneCollectionCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetRecordHoldsCompletedEventHandler(object sender, GetRecordHoldsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetRecordRoutingCompletedEventHandler(object sender, GetRecordRoutingCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetRootWebUrlCompletedEventHandler(object sender, GetRootWebUrlCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetSPUersLoginNameFromPipeDelimetedLoginNameInfoCompletedEventHandler(object sender, GetSPUersLoginNameFromPipeDelimetedLoginNameInfoCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetSPUserLoginNameFromK2FQNCompletedEventHandler(object sender, GetSPUserLoginNameFromK2FQNCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetSPVersionCompletedEventHandler(object sender, GetSPVersionCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetServerURLCompletedEventHandler(object sender, GetServerURLCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetSettingsCompletedEventHandler(object sender, GetSettingsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetSiteContextCompletedEventHandler(object sender, GetSiteContextCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetSiteDataUsingBaseTypeCompletedEventHandler(object sender, GetSiteDataUsingBaseTypeCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetSiteDataUsingListNameAndFolderCompletedEventHandler(object sender, GetSiteDataUsingListNameAndFolderCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetSiteDataUsingListNamesCompletedEventHandler(object sender, GetSiteDataUsingListNamesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetSiteDataUsingListTemplateTypeCompletedEventHandler(object sender, GetSiteDataUsingListTemplateTypeCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetSiteFolderTreeCompletedEventHandler(object sender, GetSiteFolderTreeCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetSiteGroupsCompletedEventHandler(object sender, GetSiteGroupsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetSiteListsCompletedEventHandler(object sender, GetSiteListsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetSiteTemplatesCompletedEventHandler(object sender, GetSiteTemplatesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetSiteUsersCompletedEventHandler(object sender, GetSiteUsersCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetSiteUsersCompletedEventHandler1(object sender, GetSiteUsersCompletedEventArgs1 e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetSubFoldersCompletedEventHandler(object sender, GetSubFoldersCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetSubWebsCompletedEventHandler(object sender, GetSubWebsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetTempFolderCompletedEventHandler(object sender, GetTempFolderCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetUserColleaguesCompletedEventHandler(object sender, GetUserColleaguesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetUserCompletedEventHandler(object sender, GetUserCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetUserCompletedEventHandler1(object sender, GetUserCompletedEventArgs1 e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetUserDirectReportsCompletedEventHandler(object sender, GetUserDirectReportsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetUserGroupsCompletedEventHandler(object sender, GetUserGroupsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetUserGroupsFromPipeDelimetedLoginNameInfoCompletedEventHandler(object sender, GetUserGroupsFromPipeDelimetedLoginNameInfoCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetUserManagerCompletedEventHandler(object sender, GetUserManagerCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetUserManagersCompletedEventHandler(object sender, GetUserManagersCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetUserPeersCompletedEventHandler(object sender, GetUserPeersCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetUsersCompletedEventHandler(object sender, GetUsersCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetUsersInGroupCompletedEventHandler(object sender, GetUsersInGroupCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetWebCompletedEventHandler(object sender, GetWebCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetWebPartCatalogCompletedEventHandler(object sender, GetWebPartCatalogCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetWebPartCatalogList2CompletedEventHandler(object sender, GetWebPartCatalogList2CompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetWebPartCatalogListCompletedEventHandler(object sender, GetWebPartCatalogListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetWebPartCompletedEventHandler(object sender, GetWebPartCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetWebTemplatesCompletedEventHandler(object sender, GetWebTemplatesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetWorkflowEnabledFormTemplatesCompletedEventHandler(object sender, GetWorkflowEnabledFormTemplatesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void HasFormsServicesCompletedEventHandler(object sender, HasFormsServicesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void InstallWorkflowDefinitonFilesOnFarmServerCompletedEventHandler(object sender, InstallWorkflowDefinitonFilesOnFarmServerCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void IsClaimsSiteCompletedEventHandler(object sender, IsClaimsSiteCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void IsRecordsCenterCompletedEventHandler(object sender, IsRecordsCenterCompletedEventArgs e);
}
