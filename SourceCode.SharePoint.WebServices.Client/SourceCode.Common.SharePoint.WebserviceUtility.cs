namespace SourceCode.SharePoint.WebServices {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    [System.SerializableAttribute()]
    public enum SPListCategoryType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        Libraries,
        
        /// <remarks/>
        Communications,
        
        /// <remarks/>
        Tracking,
        
        /// <remarks/>
        CustomLists,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    [System.SerializableAttribute()]
    public enum SPListTemplateType {
        
        /// <remarks/>
        InvalidType,
        
        /// <remarks/>
        NoListTemplate,
        
        /// <remarks/>
        GenericList,
        
        /// <remarks/>
        DocumentLibrary,
        
        /// <remarks/>
        Survey,
        
        /// <remarks/>
        Links,
        
        /// <remarks/>
        Announcements,
        
        /// <remarks/>
        Contacts,
        
        /// <remarks/>
        Events,
        
        /// <remarks/>
        Tasks,
        
        /// <remarks/>
        DiscussionBoard,
        
        /// <remarks/>
        PictureLibrary,
        
        /// <remarks/>
        DataSources,
        
        /// <remarks/>
        WebTemplateCatalog,
        
        /// <remarks/>
        UserInformation,
        
        /// <remarks/>
        WebPartCatalog,
        
        /// <remarks/>
        ListTemplateCatalog,
        
        /// <remarks/>
        XMLForm,
        
        /// <remarks/>
        MasterPageCatalog,
        
        /// <remarks/>
        NoCodeWorkflows,
        
        /// <remarks/>
        WorkflowProcess,
        
        /// <remarks/>
        WebPageLibrary,
        
        /// <remarks/>
        CustomGrid,
        
        /// <remarks/>
        SolutionCatalog,
        
        /// <remarks/>
        NoCodePublic,
        
        /// <remarks/>
        ThemeCatalog,
        
        /// <remarks/>
        DataConnectionLibrary,
        
        /// <remarks/>
        WorkflowHistory,
        
        /// <remarks/>
        GanttTasks,
        
        /// <remarks/>
        Meetings,
        
        /// <remarks/>
        Agenda,
        
        /// <remarks/>
        MeetingUser,
        
        /// <remarks/>
        Decision,
        
        /// <remarks/>
        MeetingObjective,
        
        /// <remarks/>
        TextBox,
        
        /// <remarks/>
        ThingsToBring,
        
        /// <remarks/>
        HomePageLibrary,
        
        /// <remarks/>
        Posts,
        
        /// <remarks/>
        Comments,
        
        /// <remarks/>
        Categories,
        
        /// <remarks/>
        Facility,
        
        /// <remarks/>
        Whereabouts,
        
        /// <remarks/>
        CallTrack,
        
        /// <remarks/>
        Circulation,
        
        /// <remarks/>
        Timecard,
        
        /// <remarks/>
        Holidays,
        
        /// <remarks/>
        IMEDic,
        
        /// <remarks/>
        ExternalList,
        
        /// <remarks/>
        IssueTracking,
        
        /// <remarks/>
        AdminTasks,
        
        /// <remarks/>
        HealthRules,
        
        /// <remarks/>
        HealthReports,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    [System.SerializableAttribute()]
    public enum SPFormTypes {
        
        /// <remarks/>
        ASPX,
        
        /// <remarks/>
        InfoPath,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    public enum SPBasePermissions : long {
        
        /// <remarks/>
        EmptyMask = 1,
        
        /// <remarks/>
        ViewListItems = 2,
        
        /// <remarks/>
        AddListItems = 4,
        
        /// <remarks/>
        EditListItems = 8,
        
        /// <remarks/>
        DeleteListItems = 16,
        
        /// <remarks/>
        ApproveItems = 32,
        
        /// <remarks/>
        OpenItems = 64,
        
        /// <remarks/>
        ViewVersions = 128,
        
        /// <remarks/>
        DeleteVersions = 256,
        
        /// <remarks/>
        CancelCheckout = 512,
        
        /// <remarks/>
        ManagePersonalViews = 1024,
        
        /// <remarks/>
        ManageLists = 2048,
        
        /// <remarks/>
        ViewFormPages = 4096,
        
        /// <remarks/>
        Open = 8192,
        
        /// <remarks/>
        ViewPages = 16384,
        
        /// <remarks/>
        AddAndCustomizePages = 32768,
        
        /// <remarks/>
        ApplyThemeAndBorder = 65536,
        
        /// <remarks/>
        ApplyStyleSheets = 131072,
        
        /// <remarks/>
        ViewUsageData = 262144,
        
        /// <remarks/>
        CreateSSCSite = 524288,
        
        /// <remarks/>
        ManageSubwebs = 1048576,
        
        /// <remarks/>
        CreateGroups = 2097152,
        
        /// <remarks/>
        ManagePermissions = 4194304,
        
        /// <remarks/>
        BrowseDirectories = 8388608,
        
        /// <remarks/>
        BrowseUserInfo = 16777216,
        
        /// <remarks/>
        AddDelPrivateWebParts = 33554432,
        
        /// <remarks/>
        UpdatePersonalWebParts = 67108864,
        
        /// <remarks/>
        ManageWeb = 134217728,
        
        /// <remarks/>
        UseClientIntegration = 268435456,
        
        /// <remarks/>
        UseRemoteAPIs = 536870912,
        
        /// <remarks/>
        ManageAlerts = 1073741824,
        
        /// <remarks/>
        CreateAlerts = 2147483648,
        
        /// <remarks/>
        EditMyUserInfo = 4294967296,
        
        /// <remarks/>
        EnumeratePermissions = 8589934592,
        
        /// <remarks/>
        FullMask = 17179869184,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    [System.SerializableAttribute()]
    public enum SPRoleType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        Guest,
        
        /// <remarks/>
        Reader,
        
        /// <remarks/>
        Contributor,
        
        /// <remarks/>
        WebDesigner,
        
        /// <remarks/>
        Administrator,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    [System.SerializableAttribute()]
    public enum SPFileLevel {
        
        /// <remarks/>
        Published,
        
        /// <remarks/>
        Draft,
        
        /// <remarks/>
        Checkout,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    [System.SerializableAttribute()]
    public enum SiteDataQueryScope {
        
        /// <remarks/>
        CurrentWeb,
        
        /// <remarks/>
        SiteCollection,
        
        /// <remarks/>
        Recursive,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    [System.SerializableAttribute()]
    public enum PageTypes {
        
        /// <remarks/>
        ASPX,
        
        /// <remarks/>
        ASCX,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    [System.SerializableAttribute()]
    public enum K2SPObjectType {
        
        /// <remarks/>
        Farm,
        
        /// <remarks/>
        Site,
        
        /// <remarks/>
        Web,
        
        /// <remarks/>
        WebApplication,
        
        /// <remarks/>
        List,
        
        /// <remarks/>
        ListItem,
        
        /// <remarks/>
        Folder,
        
        /// <remarks/>
        DocumentLibrary,
        
        /// <remarks/>
        Document,
        
        /// <remarks/>
        ContentType,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    [System.SerializableAttribute()]
    public enum K2SPObjectStatus {
        
        /// <remarks/>
        Disabled,
        
        /// <remarks/>
        Offline,
        
        /// <remarks/>
        Online,
        
        /// <remarks/>
        Provisioning,
        
        /// <remarks/>
        Unprovisioning,
        
        /// <remarks/>
        Upgrading,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    [System.SerializableAttribute()]
    public enum K2SPPrincipalType {
        
        /// <remarks/>
        User,
        
        /// <remarks/>
        Group,
        
        /// <remarks/>
        All,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    [System.SerializableAttribute()]
    public enum K2SPMessageType {
        
        /// <remarks/>
        Error,
        
        /// <remarks/>
        Information,
        
        /// <remarks/>
        Warning,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    [System.SerializableAttribute()]
    public enum SPCheckOutStatus {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        ShortTerm,
        
        /// <remarks/>
        LongTerm,
        
        /// <remarks/>
        LongTermOffline,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    [System.SerializableAttribute()]
    public enum K2SPRoleType {
        
        /// <remarks/>
        Administrator,
        
        /// <remarks/>
        Contributor,
        
        /// <remarks/>
        Guest,
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        Reader,
        
        /// <remarks/>
        WebDesigner,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void ListAndFolderExistCompletedEventHandler(object sender, ListAndFolderExistCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void ListExistCompletedEventHandler(object sender, ListExistCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void ModifyWorkflowAndGetTaskIDCompletedEventHandler(object sender, ModifyWorkflowAndGetTaskIDCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void ModifyWorkflowCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void MoveDocumentCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void MoveDocumentFromXMLCompletedEventHandler(object sender, MoveDocumentFromXMLCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void MovePublishingPageCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void QuickDeployPageCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void RedirectWorklistTaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void RegisterFormTemplateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void ReleaseHoldsCompletedEventHandler(object sender, ReleaseHoldsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void RemovePublishingPageCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void RemoveSharePointUserOrGroupFromXmlCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void RenameListFieldCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void ResetListItemRoleInheritanceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void ResetListRoleInheritanceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void ResetRoleInheritanceFromXmlCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void ResolveSiteFromFolderUrlCompletedEventHandler(object sender, ResolveSiteFromFolderUrlCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void RevokeAllUsersListItemPermissionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void RevokeListItemPermissionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void RevokeListPermissionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void RevokeSitePermissionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void SPWorkflowTaskCleanupCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void ScheduleModifyWorkflowCompletedEventHandler(object sender, ScheduleModifyWorkflowCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void SchedulePublishingPageCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void ScheduleTaskCleanupCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void SetBrowserEnabledDocumentsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void SetContentTypesEnabledCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void SetDocumentMetaDataCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void SetDocumentMetaDataFromXMLCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void SetDocumentMetaDataUsingInternalNamesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void SetDocumentSetMetaDataUsingInternalNamesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void SetDocumentStatusCompletedEventHandler(object sender, SetDocumentStatusCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void SetListItemPermissionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void SetListPermissionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void SetListPropertiesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void SetParticipantPermissionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void SetPermissionForUsersForListItemsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void SetSitePermissionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void SetSiteWidePermissionsFromXmlCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void SetTaskPermissionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void SetWsTemplateCompletedEventHandler(object sender, SetWsTemplateCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void SheduleAlterSPTaskCompletedEventHandler(object sender, SheduleAlterSPTaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void StartModerationWorkflowCompletedEventHandler(object sender, StartModerationWorkflowCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void StartWorkflowCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void SubmitOfficialFileCompletedEventHandler(object sender, SubmitOfficialFileCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void TaskCleanupCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void UndoDocumentCheckOutCompletedEventHandler(object sender, UndoDocumentCheckOutCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void UndoDocumentCheckOutFromXMLCompletedEventHandler(object sender, UndoDocumentCheckOutFromXMLCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void UpdateListCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void UpdatePublishingPageCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void UpdateReusableContentCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void UpdateSPListCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void UpdateWorkflowFeatureCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void UpdateWorkflowFeatureOnFarmCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void UpdateWorkflowFeatureWithTaskFormCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void UploadDocumentCompletedEventHandler(object sender, UploadDocumentCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void UploadDocumentsCompletedEventHandler(object sender, UploadDocumentsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void UploadInfoPathFormTemplateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void UploadTemplateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void UploadTemporaryFormXmlCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void UserProfileServiceExistsCompletedEventHandler(object sender, UserProfileServiceExistsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void VerifyFormTemplateCompletedEventHandler(object sender, VerifyFormTemplateCompletedEventArgs e);
}
