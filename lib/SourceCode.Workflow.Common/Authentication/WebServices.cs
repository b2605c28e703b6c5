using System;
using System.Net;
using System.Web.Services.Protocols;

namespace SourceCode.Workflow.Common.Authentication
{
    /// <summary>
    /// Prepares a SharePoint web service proxy before each call: address, credentials, forms sign-in
    /// and the SSL client certificate taken through the SmartObject server connection string.
    /// </summary>
    public class WebServices
    {
        public void SetProperties(HttpWebClientProtocol ws, string webServiceURL, CredentialCache credCache, bool formsAuthentication, string smartObjectServerConnectionString)
        {
            ws.Url = webServiceURL;
            if (formsAuthentication)
            {
                // The forms credential was put in the cache under "FormsAuth" for the site; the
                // sign-in cookie it earns is kept across the proxy's calls.
                Uri siteUri = new Uri(webServiceURL.Split(new string[] { "_vti_bin" }, StringSplitOptions.None)[0]);
                ws.CookieContainer = ws.CookieContainer ?? new CookieContainer();
                ws.Credentials = credCache.GetCredential(siteUri, "FormsAuth");
            }
            else if (credCache != null)
            {
                ws.Credentials = credCache;
            }
            using (ProxyCertification certification = new ProxyCertification(smartObjectServerConnectionString))
            {
                certification.GetCertificateForSsl(ws);
            }
        }
    }
}
