namespace SourceCode.SharePoint.WebServices {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="K2SPFarmsSoap", Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPFarms : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public K2SPFarms() {
        }
        protected override System.Net.WebRequest GetWebRequest(System.Uri uri)
        {
            System.Net.WebRequest request = null;

            request = base.GetWebRequest(uri);

            request.Headers.Add("X-FORMS_BASED_AUTH_ACCEPTED", "f");

            return request;
        }
    }
}
