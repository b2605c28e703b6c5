namespace SourceCode.SharePoint.WebServices {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(K2SPDocumentLibrary))]
    public class K2SPList {
        
        private bool allowContentTypesField;
        
        private string authorField;
        
        private int baseTemplateIDField;
        
        private K2SPListTemplateType baseTemplateField;
        
        private int baseTypeIDField;
        
        private K2SPBaseType baseTypeField;
        
        private K2SPContentType[] contentTypesField;
        
        private bool contentTypesEnabledField;
        
        private string defaultItemOpenField;
        
        private string defaultViewUrlField;
        
        private string descriptionField;
        
        private DraftVisibilityType draftVersionVisibilityField;
        
        private bool enableAttachmentsField;
        
        private bool enableFolderCreationField;
        
        private bool enableModerationField;
        
        private bool enableVersioningField;
        
        private bool enableMinorVersionsField;
        
        private K2SPField[] fieldsField;
        
        private K2SPFolder[] foldersField;
        
        private bool hasUniqueRoleAssignmentsField;
        
        private bool hiddenField;
        
        private System.Guid idField;
        
        private int itemCountField;
        
        private K2SPListItem[] itemsField;
        
        private K2SPWeb parentWebField;
        
        private string parentWebUrlField;
        
        private string propertiesXmlField;
        
        private int readSecurityField;
        
        private bool restrictedTemplateListField;
        
        private K2SPFolder rootFolderField;
        
        private string sendToLocationUrlField;
        
        private System.Guid templateFeatureIdField;
        
        private string titleField;
        
        private int versionField;
        
        private int writeSecurityField;
        
        private string rootFolderURLField;
        
        private int subFolderCountField;
        
        private bool hasContentTypesField;

        public bool AllowContentTypes {
            get {
                return this.allowContentTypesField;
            }
            set {
                this.allowContentTypesField = value;
            }
        }

        public string Author {
            get {
                return this.authorField;
            }
            set {
                this.authorField = value;
            }
        }

        public int BaseTemplateID {
            get {
                return this.baseTemplateIDField;
            }
            set {
                this.baseTemplateIDField = value;
            }
        }

        public K2SPListTemplateType BaseTemplate {
            get {
                return this.baseTemplateField;
            }
            set {
                this.baseTemplateField = value;
            }
        }

        public int BaseTypeID {
            get {
                return this.baseTypeIDField;
            }
            set {
                this.baseTypeIDField = value;
            }
        }

        public K2SPBaseType BaseType {
            get {
                return this.baseTypeField;
            }
            set {
                this.baseTypeField = value;
            }
        }

        public K2SPContentType[] ContentTypes {
            get {
                return this.contentTypesField;
            }
            set {
                this.contentTypesField = value;
            }
        }

        public bool ContentTypesEnabled {
            get {
                return this.contentTypesEnabledField;
            }
            set {
                this.contentTypesEnabledField = value;
            }
        }

        public string DefaultItemOpen {
            get {
                return this.defaultItemOpenField;
            }
            set {
                this.defaultItemOpenField = value;
            }
        }

        public string DefaultViewUrl {
            get {
                return this.defaultViewUrlField;
            }
            set {
                this.defaultViewUrlField = value;
            }
        }

        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }

        public DraftVisibilityType DraftVersionVisibility {
            get {
                return this.draftVersionVisibilityField;
            }
            set {
                this.draftVersionVisibilityField = value;
            }
        }

        public bool EnableAttachments {
            get {
                return this.enableAttachmentsField;
            }
            set {
                this.enableAttachmentsField = value;
            }
        }

        public bool EnableFolderCreation {
            get {
                return this.enableFolderCreationField;
            }
            set {
                this.enableFolderCreationField = value;
            }
        }

        public bool EnableModeration {
            get {
                return this.enableModerationField;
            }
            set {
                this.enableModerationField = value;
            }
        }

        public bool EnableVersioning {
            get {
                return this.enableVersioningField;
            }
            set {
                this.enableVersioningField = value;
            }
        }

        public bool EnableMinorVersions {
            get {
                return this.enableMinorVersionsField;
            }
            set {
                this.enableMinorVersionsField = value;
            }
        }

        public K2SPField[] Fields {
            get {
                return this.fieldsField;
            }
            set {
                this.fieldsField = value;
            }
        }

        public K2SPFolder[] Folders {
            get {
                return this.foldersField;
            }
            set {
                this.foldersField = value;
            }
        }

        public bool HasUniqueRoleAssignments {
            get {
                return this.hasUniqueRoleAssignmentsField;
            }
            set {
                this.hasUniqueRoleAssignmentsField = value;
            }
        }

        public bool Hidden {
            get {
                return this.hiddenField;
            }
            set {
                this.hiddenField = value;
            }
        }

        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        public int ItemCount {
            get {
                return this.itemCountField;
            }
            set {
                this.itemCountField = value;
            }
        }

        public K2SPListItem[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        public K2SPWeb ParentWeb {
            get {
                return this.parentWebField;
            }
            set {
                this.parentWebField = value;
            }
        }

        public string ParentWebUrl {
            get {
                return this.parentWebUrlField;
            }
            set {
                this.parentWebUrlField = value;
            }
        }

        public string PropertiesXml {
            get {
                return this.propertiesXmlField;
            }
            set {
                this.propertiesXmlField = value;
            }
        }

        public int ReadSecurity {
            get {
                return this.readSecurityField;
            }
            set {
                this.readSecurityField = value;
            }
        }

        public bool RestrictedTemplateList {
            get {
                return this.restrictedTemplateListField;
            }
            set {
                this.restrictedTemplateListField = value;
            }
        }

        public K2SPFolder RootFolder {
            get {
                return this.rootFolderField;
            }
            set {
                this.rootFolderField = value;
            }
        }

        public string SendToLocationUrl {
            get {
                return this.sendToLocationUrlField;
            }
            set {
                this.sendToLocationUrlField = value;
            }
        }

        public System.Guid TemplateFeatureId {
            get {
                return this.templateFeatureIdField;
            }
            set {
                this.templateFeatureIdField = value;
            }
        }

        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }

        public int Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }

        public int WriteSecurity {
            get {
                return this.writeSecurityField;
            }
            set {
                this.writeSecurityField = value;
            }
        }

        public string RootFolderURL {
            get {
                return this.rootFolderURLField;
            }
            set {
                this.rootFolderURLField = value;
            }
        }

        public int SubFolderCount {
            get {
                return this.subFolderCountField;
            }
            set {
                this.subFolderCountField = value;
            }
        }

        public bool HasContentTypes {
            get {
                return this.hasContentTypesField;
            }
            set {
                this.hasContentTypesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPFolder {
        
        private System.Guid containingDocumentLibraryField;
        
        private bool existsField;
        
        private K2SPFile[] filesField;
        
        private K2SPListItem itemField;
        
        private string nameField;
        
        private K2SPFolder parentFolderField;
        
        private System.Guid parentListIdField;
        
        private string parentListTitleField;
        
        private K2SPWeb parentWebField;
        
        private string serverRelativeUrlField;
        
        private K2SPFolder[] subFoldersField;
        
        private System.Guid uniqueIdField;
        
        private string urlField;
        
        private string welcomePageField;
        
        private int subFolderCountField;

        public System.Guid ContainingDocumentLibrary {
            get {
                return this.containingDocumentLibraryField;
            }
            set {
                this.containingDocumentLibraryField = value;
            }
        }

        public bool Exists {
            get {
                return this.existsField;
            }
            set {
                this.existsField = value;
            }
        }

        public K2SPFile[] Files {
            get {
                return this.filesField;
            }
            set {
                this.filesField = value;
            }
        }

        public K2SPListItem Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }

        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        public K2SPFolder ParentFolder {
            get {
                return this.parentFolderField;
            }
            set {
                this.parentFolderField = value;
            }
        }

        public System.Guid ParentListId {
            get {
                return this.parentListIdField;
            }
            set {
                this.parentListIdField = value;
            }
        }

        public string ParentListTitle {
            get {
                return this.parentListTitleField;
            }
            set {
                this.parentListTitleField = value;
            }
        }

        public K2SPWeb ParentWeb {
            get {
                return this.parentWebField;
            }
            set {
                this.parentWebField = value;
            }
        }

        public string ServerRelativeUrl {
            get {
                return this.serverRelativeUrlField;
            }
            set {
                this.serverRelativeUrlField = value;
            }
        }

        public K2SPFolder[] SubFolders {
            get {
                return this.subFoldersField;
            }
            set {
                this.subFoldersField = value;
            }
        }

        public System.Guid UniqueId {
            get {
                return this.uniqueIdField;
            }
            set {
                this.uniqueIdField = value;
            }
        }

        public string Url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }

        public string WelcomePage {
            get {
                return this.welcomePageField;
            }
            set {
                this.welcomePageField = value;
            }
        }

        public int SubFolderCount {
            get {
                return this.subFolderCountField;
            }
            set {
                this.subFolderCountField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPFile {
        
        private K2SPUser authorField;
        
        private string charSetNameField;
        
        private K2SPUser checkedOutByField;
        
        private System.DateTime checkedOutDateField;
        
        private string checkInCommentField;
        
        private System.DateTime checkOutExpiresField;
        
        private SPCheckOutStatus checkOutStatusField;
        
        private bool existsField;
        
        private System.Guid generatingConverterIdField;
        
        private string generatorField;
        
        private string iconUrlField;
        
        private bool inDocumentLibraryField;
        
        private bool isConvertedFileField;
        
        private bool isIRMedField;
        
        private K2SPListItem itemField;
        
        private long lengthField;
        
        private SPFileLevel levelField;
        
        private int majorVersionField;
        
        private int minorVersionField;
        
        private K2SPUser modifiedByField;
        
        private string nameField;
        
        private K2SPFolder parentFolderField;
        
        private string progIDField;
        
        private string serverRelativeUrlField;
        
        private K2SPFile sourceFileField;
        
        private int sourceUIVersionField;
        
        private System.DateTime timeCreatedField;
        
        private System.DateTime timeLastModifiedField;
        
        private string titleField;
        
        private long totalLengthField;
        
        private int uIVersionField;
        
        private string uIVersionLabelField;
        
        private System.Guid uniqueIdField;

        private string urlField;

        public K2SPUser Author {
            get {
                return this.authorField;
            }
            set {
                this.authorField = value;
            }
        }

        public string CharSetName {
            get {
                return this.charSetNameField;
            }
            set {
                this.charSetNameField = value;
            }
        }

        public K2SPUser CheckedOutBy {
            get {
                return this.checkedOutByField;
            }
            set {
                this.checkedOutByField = value;
            }
        }

        public System.DateTime CheckedOutDate {
            get {
                return this.checkedOutDateField;
            }
            set {
                this.checkedOutDateField = value;
            }
        }

        public string CheckInComment {
            get {
                return this.checkInCommentField;
            }
            set {
                this.checkInCommentField = value;
            }
        }

        public System.DateTime CheckOutExpires {
            get {
                return this.checkOutExpiresField;
            }
            set {
                this.checkOutExpiresField = value;
            }
        }

        public SPCheckOutStatus CheckOutStatus {
            get {
                return this.checkOutStatusField;
            }
            set {
                this.checkOutStatusField = value;
            }
        }

        public bool Exists {
            get {
                return this.existsField;
            }
            set {
                this.existsField = value;
            }
        }

        public System.Guid GeneratingConverterId {
            get {
                return this.generatingConverterIdField;
            }
            set {
                this.generatingConverterIdField = value;
            }
        }

        public string Generator {
            get {
                return this.generatorField;
            }
            set {
                this.generatorField = value;
            }
        }

        public string IconUrl {
            get {
                return this.iconUrlField;
            }
            set {
                this.iconUrlField = value;
            }
        }

        public bool InDocumentLibrary {
            get {
                return this.inDocumentLibraryField;
            }
            set {
                this.inDocumentLibraryField = value;
            }
        }

        public bool IsConvertedFile {
            get {
                return this.isConvertedFileField;
            }
            set {
                this.isConvertedFileField = value;
            }
        }

        public bool IsIRMed {
            get {
                return this.isIRMedField;
            }
            set {
                this.isIRMedField = value;
            }
        }

        public K2SPListItem Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }

        public long Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }

        public SPFileLevel Level {
            get {
                return this.levelField;
            }
            set {
                this.levelField = value;
            }
        }

        public int MajorVersion {
            get {
                return this.majorVersionField;
            }
            set {
                this.majorVersionField = value;
            }
        }

        public int MinorVersion {
            get {
                return this.minorVersionField;
            }
            set {
                this.minorVersionField = value;
            }
        }

        public K2SPUser ModifiedBy {
            get {
                return this.modifiedByField;
            }
            set {
                this.modifiedByField = value;
            }
        }

        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        public K2SPFolder ParentFolder {
            get {
                return this.parentFolderField;
            }
            set {
                this.parentFolderField = value;
            }
        }

        public string ProgID {
            get {
                return this.progIDField;
            }
            set {
                this.progIDField = value;
            }
        }

        public string ServerRelativeUrl {
            get {
                return this.serverRelativeUrlField;
            }
            set {
                this.serverRelativeUrlField = value;
            }
        }

        public K2SPFile SourceFile {
            get {
                return this.sourceFileField;
            }
            set {
                this.sourceFileField = value;
            }
        }

        public int SourceUIVersion {
            get {
                return this.sourceUIVersionField;
            }
            set {
                this.sourceUIVersionField = value;
            }
        }

        public System.DateTime TimeCreated {
            get {
                return this.timeCreatedField;
            }
            set {
                this.timeCreatedField = value;
            }
        }

        public System.DateTime TimeLastModified {
            get {
                return this.timeLastModifiedField;
            }
            set {
                this.timeLastModifiedField = value;
            }
        }

        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }

        public long TotalLength {
            get {
                return this.totalLengthField;
            }
            set {
                this.totalLengthField = value;
            }
        }

        public int UIVersion {
            get {
                return this.uIVersionField;
            }
            set {
                this.uIVersionField = value;
            }
        }

        public string UIVersionLabel {
            get {
                return this.uIVersionLabelField;
            }
            set {
                this.uIVersionLabelField = value;
            }
        }

        public System.Guid UniqueId {
            get {
                return this.uniqueIdField;
            }
            set {
                this.uniqueIdField = value;
            }
        }

        public string Url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPListItem {
        
        private string[] attachmentsField;
        
        private K2SPColumn[] columnsField;
        
        private K2SPContentType contentTypeField;
        
        private string copySourceField;
        
        private K2SPFile fileField;
        
        private K2SPField[] fieldsField;
        
        private K2SPFolder folderField;
        
        private bool hasUniqueRoleAssignmentsField;
        
        private int idField;
        
        private string nameField;
        
        private K2SPList parentListField;
        
        private string recurrenceIDField;
        
        private string titleField;
        
        private string descriptionField;
        
        private System.Guid uniqueIDField;
        
        private string urlField;
        
        private K2SPWeb webField;

        private string[] workflowsField;

        private string xmlField;

        public string[] Attachments {
            get {
                return this.attachmentsField;
            }
            set {
                this.attachmentsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public K2SPColumn[] Columns {
            get {
                return this.columnsField;
            }
            set {
                this.columnsField = value;
            }
        }

        public K2SPContentType ContentType {
            get {
                return this.contentTypeField;
            }
            set {
                this.contentTypeField = value;
            }
        }

        public string CopySource {
            get {
                return this.copySourceField;
            }
            set {
                this.copySourceField = value;
            }
        }

        public K2SPFile File {
            get {
                return this.fileField;
            }
            set {
                this.fileField = value;
            }
        }

        public K2SPField[] Fields {
            get {
                return this.fieldsField;
            }
            set {
                this.fieldsField = value;
            }
        }

        public K2SPFolder Folder {
            get {
                return this.folderField;
            }
            set {
                this.folderField = value;
            }
        }

        public bool HasUniqueRoleAssignments {
            get {
                return this.hasUniqueRoleAssignmentsField;
            }
            set {
                this.hasUniqueRoleAssignmentsField = value;
            }
        }

        public int ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        public K2SPList ParentList {
            get {
                return this.parentListField;
            }
            set {
                this.parentListField = value;
            }
        }

        public string RecurrenceID {
            get {
                return this.recurrenceIDField;
            }
            set {
                this.recurrenceIDField = value;
            }
        }

        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }

        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }

        public System.Guid UniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }

        public string Url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }

        public K2SPWeb Web {
            get {
                return this.webField;
            }
            set {
                this.webField = value;
            }
        }

        public string[] Workflows {
            get {
                return this.workflowsField;
            }
            set {
                this.workflowsField = value;
            }
        }

        public string Xml {
            get {
                return this.xmlField;
            }
            set {
                this.xmlField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPColumn {
        
        public string Name {
            get;
            set;
        }

        public string Title {
            get;
            set;
        }

        public string Value {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPDocumentLibrary : K2SPList {
        
        private string documentTemplateUrlField;

        private string formsField;

        public string DocumentTemplateUrl {
            get {
                return this.documentTemplateUrlField;
            }
            set {
                this.documentTemplateUrlField = value;
            }
        }

        public string Forms {
            get {
                return this.formsField;
            }
            set {
                this.formsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPDocTemplate {
        
        public bool DefaultTemplate {
            get;
            set;
        }

        public string Description {
            get;
            set;
        }

        public string Name {
            get;
            set;
        }

        public string SchemaXml {
            get;
            set;
        }

        public int Type {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPFeature {
        
        private System.Guid definitionIdField;
        
        private K2SPFeatureDefinition definitionField;

        private object parentField;

        public System.Guid DefinitionId {
            get {
                return this.definitionIdField;
            }
            set {
                this.definitionIdField = value;
            }
        }

        public K2SPFeatureDefinition Definition {
            get {
                return this.definitionField;
            }
            set {
                this.definitionField = value;
            }
        }

        public object Parent {
            get {
                return this.parentField;
            }
            set {
                this.parentField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPFeatureDefinition {
        
        private string defaultResourceFileField;
        
        private string descriptionField;
        
        private string displayNameField;
        
        private K2SPFarm farmField;
        
        private bool hiddenField;
        
        private System.Guid idField;
        
        private string nameField;
        
        private string receiverAssemblyField;
        
        private string receiverClassField;
        
        private bool requireResourcesField;
        
        private string rootDirectoryField;
        
        private K2SPFeatureScope scopeField;
        
        private System.Guid solutionIdField;
        
        private K2SPObjectStatus statusField;
        
        private string titleField;
        
        private string typeNameField;
        
        private Version versionField;

        public string DefaultResourceFile {
            get {
                return this.defaultResourceFileField;
            }
            set {
                this.defaultResourceFileField = value;
            }
        }

        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }

        public string DisplayName {
            get {
                return this.displayNameField;
            }
            set {
                this.displayNameField = value;
            }
        }

        public K2SPFarm Farm {
            get {
                return this.farmField;
            }
            set {
                this.farmField = value;
            }
        }

        public bool Hidden {
            get {
                return this.hiddenField;
            }
            set {
                this.hiddenField = value;
            }
        }

        public System.Guid Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        public string ReceiverAssembly {
            get {
                return this.receiverAssemblyField;
            }
            set {
                this.receiverAssemblyField = value;
            }
        }

        public string ReceiverClass {
            get {
                return this.receiverClassField;
            }
            set {
                this.receiverClassField = value;
            }
        }

        public bool RequireResources {
            get {
                return this.requireResourcesField;
            }
            set {
                this.requireResourcesField = value;
            }
        }

        public string RootDirectory {
            get {
                return this.rootDirectoryField;
            }
            set {
                this.rootDirectoryField = value;
            }
        }

        public K2SPFeatureScope Scope {
            get {
                return this.scopeField;
            }
            set {
                this.scopeField = value;
            }
        }

        public System.Guid SolutionId {
            get {
                return this.solutionIdField;
            }
            set {
                this.solutionIdField = value;
            }
        }

        public K2SPObjectStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }

        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }

        public string TypeName {
            get {
                return this.typeNameField;
            }
            set {
                this.typeNameField = value;
            }
        }

        public Version Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPFarm {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public class Version {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPRoleAssignments {
        
        private K2SPPrincipal memberField;

        private K2SPRoleDefinition roleDefintionBindingsField;

        public K2SPPrincipal Member {
            get {
                return this.memberField;
            }
            set {
                this.memberField = value;
            }
        }

        public K2SPRoleDefinition RoleDefintionBindings {
            get {
                return this.roleDefintionBindingsField;
            }
            set {
                this.roleDefintionBindingsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPRoleDefinition {
        
        private K2SPBasePermissions basePermissionsField;
        
        private string descriptionField;
        
        private bool hiddenField;
        
        private int idField;
        
        private string nameField;
        
        private int orderField;
        
        private K2SPWeb parentWebField;

        private K2SPRoleType typeField;

        public K2SPBasePermissions BasePermissions {
            get {
                return this.basePermissionsField;
            }
            set {
                this.basePermissionsField = value;
            }
        }

        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }

        public bool Hidden {
            get {
                return this.hiddenField;
            }
            set {
                this.hiddenField = value;
            }
        }

        public int ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        public int Order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
            }
        }

        public K2SPWeb ParentWeb {
            get {
                return this.parentWebField;
            }
            set {
                this.parentWebField = value;
            }
        }

        public K2SPRoleType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetSettingsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetSettingsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public K2SPDocumentLibrary Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((K2SPDocumentLibrary)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetDocumentLibraryDetailsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetDocumentLibraryDetailsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public K2SPField[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((K2SPField[])(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetDocumentLibraryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetDocumentLibraryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public K2SPDocumentLibrary Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((K2SPDocumentLibrary)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetDocumentLibrariesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetDocumentLibrariesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public K2SPDocumentLibrary[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((K2SPDocumentLibrary[])(this.results[0]));
            }
        }
    }
}
