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
    public class K2SPClaimInfo
    {

        private string claimTypeField;
        private string originalIssuerField;
        private string valueField;
        private string valueTypeField;

        public string ClaimType
        {
            get
            {
                return this.claimTypeField;
            }
            set
            {
                this.claimTypeField = value;
            }
        }
        public string OriginalIssuer
        {
            get
            {
                return this.originalIssuerField;
            }
            set
            {
                this.originalIssuerField = value;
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
        public string ValueType
        {
            get
            {
                return this.valueTypeField;
            }
            set
            {
                this.valueTypeField = value;
            }
        }
    }
}
