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
    public class K2SPGroup : K2SPPrincipal
    {

        private bool canCurrentUserEditMembershipField;
        private bool canCurrentUserManageGroupField;
        private bool canCurrentUserViewMembershipField;
        private bool containsCurrentUserField;
        private string distributionGroupAliasField;
        private string distributionGroupEmailField;
        private K2SPMember ownerField;
        private K2SPUser[] usersField;

        public bool CanCurrentUserEditMembership
        {
            get
            {
                return this.canCurrentUserEditMembershipField;
            }
            set
            {
                this.canCurrentUserEditMembershipField = value;
            }
        }
        public bool CanCurrentUserManageGroup
        {
            get
            {
                return this.canCurrentUserManageGroupField;
            }
            set
            {
                this.canCurrentUserManageGroupField = value;
            }
        }
        public bool CanCurrentUserViewMembership
        {
            get
            {
                return this.canCurrentUserViewMembershipField;
            }
            set
            {
                this.canCurrentUserViewMembershipField = value;
            }
        }
        public bool ContainsCurrentUser
        {
            get
            {
                return this.containsCurrentUserField;
            }
            set
            {
                this.containsCurrentUserField = value;
            }
        }
        public string DistributionGroupAlias
        {
            get
            {
                return this.distributionGroupAliasField;
            }
            set
            {
                this.distributionGroupAliasField = value;
            }
        }
        public string DistributionGroupEmail
        {
            get
            {
                return this.distributionGroupEmailField;
            }
            set
            {
                this.distributionGroupEmailField = value;
            }
        }
        public K2SPMember Owner
        {
            get
            {
                return this.ownerField;
            }
            set
            {
                this.ownerField = value;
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
    }
}
