namespace SourceCode.SharePoint.WebServices {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void EditWebSettingsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void ExistsCompletedEventHandler(object sender, ExistsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void ExistsCompletedEventHandler1(object sender, ExistsCompletedEventArgs1 e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void ExternalContentTypeExistsCompletedEventHandler(object sender, ExternalContentTypeExistsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void ExternalListSupportsMethodCompletedEventHandler(object sender, ExternalListSupportsMethodCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void FinalizePublishingPageCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void FolderExistCompletedEventHandler(object sender, FolderExistCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void FormTemplateExistsCompletedEventHandler(object sender, FormTemplateExistsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void FormsServiceExistsCompletedEventHandler(object sender, FormsServiceExistsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetAllFoldersCompletedEventHandler(object sender, GetAllFoldersCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetAllFormTemplatesCompletedEventHandler(object sender, GetAllFormTemplatesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetAllLists2CompletedEventHandler(object sender, GetAllLists2CompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetAllListsCompletedEventHandler(object sender, GetAllListsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetAllListsExcludeTemplateTypesCompletedEventHandler(object sender, GetAllListsExcludeTemplateTypesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetAllListsForWebCompletedEventHandler(object sender, GetAllListsForWebCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetAllListsForWebConfigurableCompletedEventHandler(object sender, GetAllListsForWebConfigurableCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetAllUsersCompletedEventHandler(object sender, GetAllUsersCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetCatalog2CompletedEventHandler(object sender, GetCatalog2CompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetCatalogCompletedEventHandler(object sender, GetCatalogCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetCentralAdministrationUrlCompletedEventHandler(object sender, GetCentralAdministrationUrlCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetContainersCompletedEventHandler(object sender, GetContainersCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetContainersFromClaimInfoCompletedEventHandler(object sender, GetContainersFromClaimInfoCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetContentType2CompletedEventHandler(object sender, GetContentType2CompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetContentTypeCompletedEventHandler(object sender, GetContentTypeCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetContentTypeFieldsCompletedEventHandler(object sender, GetContentTypeFieldsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetContentTypeFieldsFromListNameCompletedEventHandler(object sender, GetContentTypeFieldsFromListNameCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetContentTypesForListByTitle2CompletedEventHandler(object sender, GetContentTypesForListByTitle2CompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetContentTypesForListByTitleCompletedEventHandler(object sender, GetContentTypesForListByTitleCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetContentTypesForListCompletedEventHandler(object sender, GetContentTypesForListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetContentTypesForListNameCompletedEventHandler(object sender, GetContentTypesForListNameCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetContentTypesForSiteCollectionCompletedEventHandler(object sender, GetContentTypesForSiteCollectionCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetContentTypesForWeb2CompletedEventHandler(object sender, GetContentTypesForWeb2CompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetContentTypesForWebCompletedEventHandler(object sender, GetContentTypesForWebCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetDefaultRecordsCenterCompletedEventHandler(object sender, GetDefaultRecordsCenterCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetDocLibFilesCompletedEventHandler(object sender, GetDocLibFilesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetDocLibFilesFromFolderURLCompletedEventHandler(object sender, GetDocLibFilesFromFolderURLCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetDocTemplatesCompletedEventHandler(object sender, GetDocTemplatesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetDocumentCompletedEventHandler(object sender, GetDocumentCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetDocumentConvertersCompletedEventHandler(object sender, GetDocumentConvertersCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetDocumentLibraries2CompletedEventHandler(object sender, GetDocumentLibraries2CompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetDocumentLibrariesCompletedEventHandler(object sender, GetDocumentLibrariesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetDocumentLibrariesExcludeTemplateTypesCompletedEventHandler(object sender, GetDocumentLibrariesExcludeTemplateTypesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetDocumentLibraryCompletedEventHandler(object sender, GetDocumentLibraryCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetDocumentLibraryDetailsCompletedEventHandler(object sender, GetDocumentLibraryDetailsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetDocumentMetaDataCompletedEventHandler(object sender, GetDocumentMetaDataCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetDocumentSetContentTypesForListByTitleCompletedEventHandler(object sender, GetDocumentSetContentTypesForListByTitleCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetDocumentsForFileSystemCompletedEventHandler(object sender, GetDocumentsForFileSystemCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetDocumentsForSolriVoCompletedEventHandler(object sender, GetDocumentsForSolriVoCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetDocumentsForXMLAttachmentCompletedEventHandler(object sender, GetDocumentsForXMLAttachmentCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetExternalListIdentifierCompletedEventHandler(object sender, GetExternalListIdentifierCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetFileCompletedEventHandler(object sender, GetFileCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetFolderMetaDataCompletedEventHandler(object sender, GetFolderMetaDataCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetFolderPropertyCompletedEventHandler(object sender, GetFolderPropertyCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetFoldersCompletedEventHandler(object sender, GetFoldersCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetFormLibraryTemplateFileUrl2CompletedEventHandler(object sender, GetFormLibraryTemplateFileUrl2CompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetFormLibraryTemplateFileUrlCompletedEventHandler(object sender, GetFormLibraryTemplateFileUrlCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetFormLibraryUrlCompletedEventHandler(object sender, GetFormLibraryUrlCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetFormTemplatesCompletedEventHandler(object sender, GetFormTemplatesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetGroupCompletedEventHandler(object sender, GetGroupCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetGroupContainersCompletedEventHandler(object sender, GetGroupContainersCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetGroupContainersFromPipeDelimetedLoginNameInfoCompletedEventHandler(object sender, GetGroupContainersFromPipeDelimetedLoginNameInfoCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetGroupDirectContainersCompletedEventHandler(object sender, GetGroupDirectContainersCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetHoldsListCompletedEventHandler(object sender, GetHoldsListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void GetInfoPathFormTemplateCompletedEventHandler(object sender, GetInfoPathFormTemplateCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public enum DraftVisibilityType {
        
        /// <remarks/>
        Reader,
        
        /// <remarks/>
        Author,
        
        /// <remarks/>
        Approver,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void CreateFolderCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void CreateEventsListCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void CreateExternalListCompletedEventHandler(object sender, CreateExternalListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void CreateFeatureListCompletedEventHandler(object sender, CreateFeatureListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void CreateHoldsCompletedEventHandler(object sender, CreateHoldsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void CreateK2WorkflowListCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void CreateListCompletedEventHandler(object sender, CreateListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void CreateListFieldCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void CreateListFieldWithXmlCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void CreatePageFromConverterCompletedEventHandler(object sender, CreatePageFromConverterCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void CreatePublishingPageCompletedEventHandler(object sender, CreatePublishingPageCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void CreatePublishingPageContentCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void CreateReusableContentCompletedEventHandler(object sender, CreateReusableContentCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void CreateSharePointCrossSiteGroupFromXmlCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void CreateSharePointUserOrGroupFromXmlCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void CreateStandardListCompletedEventHandler(object sender, CreateStandardListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void CreateWebCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void CreateWorkSpaceCompletedEventHandler(object sender, CreateWorkSpaceCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void DecodeClaimUserCompletedEventHandler(object sender, DecodeClaimUserCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void DeleteContentTypeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void DeleteContentTypeFromListCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void DeleteContentTypeFromListUsingIdCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void DeleteContentTypeUsingIdCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void DeleteDocumentCompletedEventHandler(object sender, DeleteDocumentCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void DeleteDocumentFromXMLCompletedEventHandler(object sender, DeleteDocumentFromXMLCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void DeleteFolderCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void DeleteHoldsCompletedEventHandler(object sender, DeleteHoldsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void DeleteListCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void DeleteListFolderCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void DeletePageLayoutCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void DeletePrincipalCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void DeleteRecordCompletedEventHandler(object sender, DeleteRecordCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void DeleteSharePointCrossSiteGroupFromXmlCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void DeleteWebCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void DeleteWorkSpaceCompletedEventHandler(object sender, DeleteWorkSpaceCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void DenyDocumentCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void DenyDocumentFromXMLCompletedEventHandler(object sender, DenyDocumentFromXMLCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void DoesUserHavePermissionsCompletedEventHandler(object sender, DoesUserHavePermissionsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    public delegate void DoesUserHavePermissionsCompletedEventHandler1(object sender, DoesUserHavePermissionsCompletedEventArgs1 e);
}
