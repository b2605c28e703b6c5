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
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(K2SPUser))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(K2SPGroup))]
    public class K2SPPrincipal : K2SPMember
    {

        private string nameField;
        private K2SPWeb parentWebField;
        private string descriptionField;
        private string emailField;
        private string loginNameField;
        private K2SPPrincipalType typeField;
        private K2SPClaimInfo claimInfoField;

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
        public string Email
        {
            get
            {
                return this.emailField;
            }
            set
            {
                this.emailField = value;
            }
        }
        public string LoginName
        {
            get
            {
                return this.loginNameField;
            }
            set
            {
                this.loginNameField = value;
            }
        }
        public K2SPPrincipalType Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
        public K2SPClaimInfo ClaimInfo
        {
            get
            {
                return this.claimInfoField;
            }
            set
            {
                this.claimInfoField = value;
            }
        }
    }
}
