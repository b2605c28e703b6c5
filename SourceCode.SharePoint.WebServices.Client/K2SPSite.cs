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
    public class K2SPSite
    {

        private K2SPWeb[] allWebsField;
        private K2SPFeature[] featuresField;
        private bool hostHeaderIsSiteNameField;
        private string hostNameField;
        private System.Guid idField;
        private bool impersonatingField;
        private bool isPairedField;
        private K2SPUser ownerField;
        private int portField;
        private string portalNameField;
        private string portalURLField;
        private bool readOnlyField;
        private K2SPWeb rootWebField;
        private string siteRelativeUrlField;
        private K2SPUser systemAccountField;
        private string typeField;
        private string urlField;
        private bool writeLockedField;
        private string webTemplateAsStringField;

        public K2SPWeb[] AllWebs
        {
            get
            {
                return this.allWebsField;
            }
            set
            {
                this.allWebsField = value;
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
        public bool HostHeaderIsSiteName
        {
            get
            {
                return this.hostHeaderIsSiteNameField;
            }
            set
            {
                this.hostHeaderIsSiteNameField = value;
            }
        }
        public string HostName
        {
            get
            {
                return this.hostNameField;
            }
            set
            {
                this.hostNameField = value;
            }
        }
        public System.Guid Id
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
        public bool Impersonating
        {
            get
            {
                return this.impersonatingField;
            }
            set
            {
                this.impersonatingField = value;
            }
        }
        public bool IsPaired
        {
            get
            {
                return this.isPairedField;
            }
            set
            {
                this.isPairedField = value;
            }
        }
        public K2SPUser Owner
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
        public int Port
        {
            get
            {
                return this.portField;
            }
            set
            {
                this.portField = value;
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
        public string PortalURL
        {
            get
            {
                return this.portalURLField;
            }
            set
            {
                this.portalURLField = value;
            }
        }
        public bool ReadOnly
        {
            get
            {
                return this.readOnlyField;
            }
            set
            {
                this.readOnlyField = value;
            }
        }
        public K2SPWeb RootWeb
        {
            get
            {
                return this.rootWebField;
            }
            set
            {
                this.rootWebField = value;
            }
        }
        public string SiteRelativeUrl
        {
            get
            {
                return this.siteRelativeUrlField;
            }
            set
            {
                this.siteRelativeUrlField = value;
            }
        }
        public K2SPUser SystemAccount
        {
            get
            {
                return this.systemAccountField;
            }
            set
            {
                this.systemAccountField = value;
            }
        }
        public string Type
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
        public bool WriteLocked
        {
            get
            {
                return this.writeLockedField;
            }
            set
            {
                this.writeLockedField = value;
            }
        }
        public string WebTemplateAsString
        {
            get
            {
                return this.webTemplateAsStringField;
            }
            set
            {
                this.webTemplateAsStringField = value;
            }
        }
    }
}
