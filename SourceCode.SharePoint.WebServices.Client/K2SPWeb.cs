using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Diagnostics;

namespace SourceCode.SharePoint.WebServices
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "SourceCode.SharePoint.WebServices")]
    public class K2SPWeb
    {

        private bool allowAnonymousAccessField;
        private K2SPUser[] allUsersField;
        private string alternateCssUrlField;
        private WebAnonymousState anonymousStateField;
        private AuthenticationMode authenticationModeField;
        private K2SPUser authorField;
        private K2SPContentType[] contentTypesField;
        private int currencyLocaleIDField;
        private string customMasterUrlField;
        private string descriptionField;
        private K2SPDocTemplate[] docTemplatesField;
        private bool eventHandlersEnabledField;
        private bool existsField;
        private string externalSecurityProviderSettingField;
        private K2SPFeature[] featuresField;
        private K2SPGroup[] groupsField;
        private bool hasExternalSecurityProviderField;
        private bool hasUniqueRoleAssignmentsField;
        private bool hasUniqueRoleDefinitionsField;
        private System.Guid idField;
        private uint languageField;
        private K2SPList[] listsField;
        private int localeIDField;
        private string masterUrlField;
        private string nameField;
        private K2SPWeb parentWebField;
        private System.Guid parentWebIdField;
        private bool portalMemberField;
        private string portalNameField;
        private string portalUrlField;
        private bool presenceEnabledField;
        private string publicFolderRootUrlField;
        private System.Guid recycleBinField;
        private K2SPRegionalSettings regionalSettingsField;
        private K2SPRoleAssignments[] roleAssignmentsField;
        private K2SPRoleDefinition[] roleDefinitionsField;
        private K2SPFolder rootFolderField;
        private string serverRelativeUrlField;
        private K2SPSite siteField;
        private K2SPGroup[] siteGroupsField;
        private K2SPList siteUserInfoListField;
        private K2SPUser[] siteUsersField;
        private string titleField;
        private string urlField;
        private K2SPUser[] usersField;
        private string webTemplateField;
        private int webTemplateIDField;
        private K2SPWeb[] websField;

        public bool AllowAnonymousAccess
        {
            get
            {
                return this.allowAnonymousAccessField;
            }
            set
            {
                this.allowAnonymousAccessField = value;
            }
        }
        public K2SPUser[] AllUsers
        {
            get
            {
                return this.allUsersField;
            }
            set
            {
                this.allUsersField = value;
            }
        }
        public string AlternateCssUrl
        {
            get
            {
                return this.alternateCssUrlField;
            }
            set
            {
                this.alternateCssUrlField = value;
            }
        }
        public WebAnonymousState AnonymousState
        {
            get
            {
                return this.anonymousStateField;
            }
            set
            {
                this.anonymousStateField = value;
            }
        }
        public AuthenticationMode AuthenticationMode
        {
            get
            {
                return this.authenticationModeField;
            }
            set
            {
                this.authenticationModeField = value;
            }
        }
        public K2SPUser Author
        {
            get
            {
                return this.authorField;
            }
            set
            {
                this.authorField = value;
            }
        }
        public K2SPContentType[] ContentTypes
        {
            get
            {
                return this.contentTypesField;
            }
            set
            {
                this.contentTypesField = value;
            }
        }
        public int CurrencyLocaleID
        {
            get
            {
                return this.currencyLocaleIDField;
            }
            set
            {
                this.currencyLocaleIDField = value;
            }
        }
        public string CustomMasterUrl
        {
            get
            {
                return this.customMasterUrlField;
            }
            set
            {
                this.customMasterUrlField = value;
            }
        }
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }
        public K2SPDocTemplate[] DocTemplates
        {
            get
            {
                return this.docTemplatesField;
            }
            set
            {
                this.docTemplatesField = value;
            }
        }
        public bool EventHandlersEnabled
        {
            get
            {
                return this.eventHandlersEnabledField;
            }
            set
            {
                this.eventHandlersEnabledField = value;
            }
        }
        public bool Exists
        {
            get
            {
                return this.existsField;
            }
            set
            {
                this.existsField = value;
            }
        }
        public string ExternalSecurityProviderSetting
        {
            get
            {
                return this.externalSecurityProviderSettingField;
            }
            set
            {
                this.externalSecurityProviderSettingField = value;
            }
        }
        public K2SPFeature[] Features
        {
            get
            {
                return this.featuresField;
            }
            set
            {
                this.featuresField = value;
            }
        }
        public K2SPGroup[] Groups
        {
            get
            {
                return this.groupsField;
            }
            set
            {
                this.groupsField = value;
            }
        }
        public bool HasExternalSecurityProvider
        {
            get
            {
                return this.hasExternalSecurityProviderField;
            }
            set
            {
                this.hasExternalSecurityProviderField = value;
            }
        }
        public bool HasUniqueRoleAssignments
        {
            get
            {
                return this.hasUniqueRoleAssignmentsField;
            }
            set
            {
                this.hasUniqueRoleAssignmentsField = value;
            }
        }
        public bool HasUniqueRoleDefinitions
        {
            get
            {
                return this.hasUniqueRoleDefinitionsField;
            }
            set
            {
                this.hasUniqueRoleDefinitionsField = value;
            }
        }
        public System.Guid ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
        public uint Language
        {
            get
            {
                return this.languageField;
            }
            set
            {
                this.languageField = value;
            }
        }
        public K2SPList[] Lists
        {
            get
            {
                return this.listsField;
            }
            set
            {
                this.listsField = value;
            }
        }
        public int LocaleID
        {
            get
            {
                return this.localeIDField;
            }
            set
            {
                this.localeIDField = value;
            }
        }
        public string MasterUrl
        {
            get
            {
                return this.masterUrlField;
            }
            set
            {
                this.masterUrlField = value;
            }
        }
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        public K2SPWeb ParentWeb
        {
            get
            {
                return this.parentWebField;
            }
            set
            {
                this.parentWebField = value;
            }
        }
        public System.Guid ParentWebId
        {
            get
            {
                return this.parentWebIdField;
            }
            set
            {
                this.parentWebIdField = value;
            }
        }
        public bool PortalMember
        {
            get
            {
                return this.portalMemberField;
            }
            set
            {
                this.portalMemberField = value;
            }
        }
        public string PortalName
        {
            get
            {
                return this.portalNameField;
            }
            set
            {
                this.portalNameField = value;
            }
        }
        public string PortalUrl
        {
            get
            {
                return this.portalUrlField;
            }
            set
            {
                this.portalUrlField = value;
            }
        }
        public bool PresenceEnabled
        {
            get
            {
                return this.presenceEnabledField;
            }
            set
            {
                this.presenceEnabledField = value;
            }
        }
        public string PublicFolderRootUrl
        {
            get
            {
                return this.publicFolderRootUrlField;
            }
            set
            {
                this.publicFolderRootUrlField = value;
            }
        }
        public System.Guid RecycleBin
        {
            get
            {
                return this.recycleBinField;
            }
            set
            {
                this.recycleBinField = value;
            }
        }
        public K2SPRegionalSettings RegionalSettings
        {
            get
            {
                return this.regionalSettingsField;
            }
            set
            {
                this.regionalSettingsField = value;
            }
        }
        public K2SPRoleAssignments[] RoleAssignments
        {
            get
            {
                return this.roleAssignmentsField;
            }
            set
            {
                this.roleAssignmentsField = value;
            }
        }
        public K2SPRoleDefinition[] RoleDefinitions
        {
            get
            {
                return this.roleDefinitionsField;
            }
            set
            {
                this.roleDefinitionsField = value;
            }
        }
        public K2SPFolder RootFolder
        {
            get
            {
                return this.rootFolderField;
            }
            set
            {
                this.rootFolderField = value;
            }
        }
        public string ServerRelativeUrl
        {
            get
            {
                return this.serverRelativeUrlField;
            }
            set
            {
                this.serverRelativeUrlField = value;
            }
        }
        public K2SPSite Site
        {
            get
            {
                return this.siteField;
            }
            set
            {
                this.siteField = value;
            }
        }
        public K2SPGroup[] SiteGroups
        {
            get
            {
                return this.siteGroupsField;
            }
            set
            {
                this.siteGroupsField = value;
            }
        }
        public K2SPList SiteUserInfoList
        {
            get
            {
                return this.siteUserInfoListField;
            }
            set
            {
                this.siteUserInfoListField = value;
            }
        }
        public K2SPUser[] SiteUsers
        {
            get
            {
                return this.siteUsersField;
            }
            set
            {
                this.siteUsersField = value;
            }
        }
        public string Title
        {
            get
            {
                return this.titleField;
            }
            set
            {
                this.titleField = value;
            }
        }
        public string Url
        {
            get
            {
                return this.urlField;
            }
            set
            {
                this.urlField = value;
            }
        }
        public K2SPUser[] Users
        {
            get
            {
                return this.usersField;
            }
            set
            {
                this.usersField = value;
            }
        }
        public string WebTemplate
        {
            get
            {
                return this.webTemplateField;
            }
            set
            {
                this.webTemplateField = value;
            }
        }
        public int WebTemplateID
        {
            get
            {
                return this.webTemplateIDField;
            }
            set
            {
                this.webTemplateIDField = value;
            }
        }
        public K2SPWeb[] Webs
        {
            get
            {
                return this.websField;
            }
            set
            {
                this.websField = value;
            }
        }
    }
}
