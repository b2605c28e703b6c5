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
    public class K2SPField
    {

        private System.Nullable<bool> allowDeletionField;
        private bool choiceAllowsOwnValueField;
        private string[] choicesField;
        private bool choiceIsDropDownField;
        private string defaultFormulaField;
        private string defaultValueField;
        private string descriptionField;
        private bool fromBaseTypeField;
        private bool hiddenField;
        private System.Guid idField;
        private string internalNameField;
        private bool isClearField;
        private bool isDateTimeNowField;
        private int numberDecimalsField;
        private bool numberIsPercentageField;
        private bool readOnlyFieldField;
        private bool requiredField;
        private string schemaXmlField;
        private bool sealedField;
        private string titleField;
        private string translationXMLField;
        private string typeField;
        private string fieldValueTypeField;
        private string valueField;
        private int versionField;
        private string xPathField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<bool> AllowDeletion
        {
            get
            {
                return this.allowDeletionField;
            }
            set
            {
                this.allowDeletionField = value;
            }
        }
        public bool ChoiceAllowsOwnValue
        {
            get
            {
                return this.choiceAllowsOwnValueField;
            }
            set
            {
                this.choiceAllowsOwnValueField = value;
            }
        }
        public string[] Choices
        {
            get
            {
                return this.choicesField;
            }
            set
            {
                this.choicesField = value;
            }
        }
        public bool ChoiceIsDropDown
        {
            get
            {
                return this.choiceIsDropDownField;
            }
            set
            {
                this.choiceIsDropDownField = value;
            }
        }
        public string DefaultFormula
        {
            get
            {
                return this.defaultFormulaField;
            }
            set
            {
                this.defaultFormulaField = value;
            }
        }
        public string DefaultValue
        {
            get
            {
                return this.defaultValueField;
            }
            set
            {
                this.defaultValueField = value;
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
        public bool FromBaseType
        {
            get
            {
                return this.fromBaseTypeField;
            }
            set
            {
                this.fromBaseTypeField = value;
            }
        }
        public bool Hidden
        {
            get
            {
                return this.hiddenField;
            }
            set
            {
                this.hiddenField = value;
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
        public string InternalName
        {
            get
            {
                return this.internalNameField;
            }
            set
            {
                this.internalNameField = value;
            }
        }
        public bool IsClear
        {
            get
            {
                return this.isClearField;
            }
            set
            {
                this.isClearField = value;
            }
        }
        public bool IsDateTimeNow
        {
            get
            {
                return this.isDateTimeNowField;
            }
            set
            {
                this.isDateTimeNowField = value;
            }
        }
        public int NumberDecimals
        {
            get
            {
                return this.numberDecimalsField;
            }
            set
            {
                this.numberDecimalsField = value;
            }
        }
        public bool NumberIsPercentage
        {
            get
            {
                return this.numberIsPercentageField;
            }
            set
            {
                this.numberIsPercentageField = value;
            }
        }
        public bool ReadOnlyField
        {
            get
            {
                return this.readOnlyFieldField;
            }
            set
            {
                this.readOnlyFieldField = value;
            }
        }
        public bool Required
        {
            get
            {
                return this.requiredField;
            }
            set
            {
                this.requiredField = value;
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
        public string TranslationXML
        {
            get
            {
                return this.translationXMLField;
            }
            set
            {
                this.translationXMLField = value;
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
        public string FieldValueType
        {
            get
            {
                return this.fieldValueTypeField;
            }
            set
            {
                this.fieldValueTypeField = value;
            }
        }
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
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
        public string XPath
        {
            get
            {
                return this.xPathField;
            }
            set
            {
                this.xPathField = value;
            }
        }
    }
}
