using System.Xml;
using System.Xml.Serialization;
using System.Web.Services;
using System.ComponentModel;
using System.Diagnostics;

namespace SourceCode.SharePoint.WebServices
{

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "SourceCode.SharePoint.WebServices", IsNullable = false)]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "SourceCode.SharePoint.WebServices")]
    public class K2SPSoapHeader : System.Web.Services.Protocols.SoapHeader
    {

        private string passThroughUserNameField;

        private System.Xml.XmlAttribute[] anyAttrField;

        public string PassThroughUserName
        {
            get
            {
                return this.passThroughUserNameField;
            }
            set
            {
                this.passThroughUserNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr
        {
            get
            {
                return this.anyAttrField;
            }
            set
            {
                this.anyAttrField = value;
            }
        }
    }
}
