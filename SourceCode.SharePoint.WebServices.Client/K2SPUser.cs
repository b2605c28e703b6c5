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
    public class K2SPUser : K2SPPrincipal
    {

        private K2SPGroup[] groupsField;
        private bool isDomainGroupField;
        private bool isSiteAdminField;
        private bool isSiteAuditorField;
        private string notesField;
        private K2SPGroup[] ownedGroupsField;
        private byte[] rawSidField;
        private K2SPRegionalSettings regionalSettingsField;
        private string sidField;
        private K2SPUserToken userTokenField;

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
        public bool IsDomainGroup
        {
            get
            {
                return this.isDomainGroupField;
            }
            set
            {
                this.isDomainGroupField = value;
            }
        }
        public bool IsSiteAdmin
        {
            get
            {
                return this.isSiteAdminField;
            }
            set
            {
                this.isSiteAdminField = value;
            }
        }
        public bool IsSiteAuditor
        {
            get
            {
                return this.isSiteAuditorField;
            }
            set
            {
                this.isSiteAuditorField = value;
            }
        }
        public string Notes
        {
            get
            {
                return this.notesField;
            }
            set
            {
                this.notesField = value;
            }
        }
        public K2SPGroup[] OwnedGroups
        {
            get
            {
                return this.ownedGroupsField;
            }
            set
            {
                this.ownedGroupsField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] RawSid
        {
            get
            {
                return this.rawSidField;
            }
            set
            {
                this.rawSidField = value;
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
        public string Sid
        {
            get
            {
                return this.sidField;
            }
            set
            {
                this.sidField = value;
            }
        }
        public K2SPUserToken UserToken
        {
            get
            {
                return this.userTokenField;
            }
            set
            {
                this.userTokenField = value;
            }
        }
    }
}
