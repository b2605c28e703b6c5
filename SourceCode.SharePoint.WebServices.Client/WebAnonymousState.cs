namespace SourceCode.SharePoint.WebServices
{
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public enum WebAnonymousState
    {
        
        /// <remarks/>
        Disabled,
        
        /// <remarks/>
        Enabled,
        
        /// <remarks/>
        On,
    }
}
