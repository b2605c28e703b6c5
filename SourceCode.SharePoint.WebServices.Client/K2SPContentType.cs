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
    public class K2SPContentType
    {

        private string descriptionField;
        private string displayFormTemplateNameField;
        private string displayFormUrlField;
        private string documentTemplateField;
        private string documentTemplateUrlField;
        private string editFormTemplateNameField;
        private string editFormUrlField;
        private K2SPField[] fieldsField;
        private string groupField;
        private string idField;
        private string nameField;
        private string newFormTemplateNameField;
        private string newFormUrlField;
        private K2SPContentType parentField;
        private K2SPList parentListField;
        private K2SPWeb parentWebField;
        private bool readOnlyField;
        private string schemaXmlField;
        private bool sealedField;
        private int versionField;
        private string parentNameField;
        private string parentWebTitleField;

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
        public string DisplayFormTemplateName
        {
            get
            {
                return this.displayFormTemplateNameField;
            }
            set
            {
                this.displayFormTemplateNameField = value;
            }
        }
        public string DisplayFormUrl
        {
            get
            {
                return this.displayFormUrlField;
            }
            set
            {
                this.displayFormUrlField = value;
            }
        }
        public string DocumentTemplate
        {
            get
            {
                return this.documentTemplateField;
            }
            set
            {
                this.documentTemplateField = value;
            }
        }
        public string DocumentTemplateUrl
        {
            get
            {
                return this.documentTemplateUrlField;
            }
            set
            {
                this.documentTemplateUrlField = value;
            }
        }
        public string EditFormTemplateName
        {
            get
            {
                return this.editFormTemplateNameField;
            }
            set
            {
                this.editFormTemplateNameField = value;
            }
        }
        public string EditFormUrl
        {
            get
            {
                return this.editFormUrlField;
            }
            set
            {
                this.editFormUrlField = value;
            }
        }
        public K2SPField[] Fields
        {
            get
            {
                return this.fieldsField;
            }
            set
            {
                this.fieldsField = value;
            }
        }
        public string Group
        {
            get
            {
                return this.groupField;
            }
            set
            {
                this.groupField = value;
            }
        }
        public string ID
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
        public string NewFormTemplateName
        {
            get
            {
                return this.newFormTemplateNameField;
            }
            set
            {
                this.newFormTemplateNameField = value;
            }
        }
        public string NewFormUrl
        {
            get
            {
                return this.newFormUrlField;
            }
            set
            {
                this.newFormUrlField = value;
            }
        }
        public K2SPContentType Parent
        {
            get
            {
                return this.parentField;
            }
            set
            {
                this.parentField = value;
            }
        }
        public K2SPList ParentList
        {
            get
            {
                return this.parentListField;
            }
            set
            {
                this.parentListField = value;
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
        public string SchemaXml
        {
            get
            {
                return this.schemaXmlField;
            }
            set
            {
                this.schemaXmlField = value;
            }
        }
        public bool Sealed
        {
            get
            {
                return this.sealedField;
            }
            set
            {
                this.sealedField = value;
            }
        }
        public int Version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }
        public string ParentName
        {
            get
            {
                return this.parentNameField;
            }
            set
            {
                this.parentNameField = value;
            }
        }
        public string ParentWebTitle
        {
            get
            {
                return this.parentWebTitleField;
            }
            set
            {
                this.parentWebTitleField = value;
            }
        }
    }
}
