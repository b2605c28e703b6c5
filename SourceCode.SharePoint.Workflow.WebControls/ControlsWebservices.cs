/*
 * Points a SOAP client proxy at a service address and sets its credentials to the given cache.
 * When that cache has no Negotiate entry for the service's host, default credentials are first put
 * into the same cache through ADCredentials, under Negotiate, Kerberos and NTLM.
 */
using System;
using System.Net;
using SourceCode.Workflow.Common.Authentication;
using System.Web.Services.Protocols;

namespace SourceCode.SharePoint.Workflow.WebControls
{
    public static class ControlsWebservices
    {
        ///// <summary>
        ///// Setup CredentialCache and client web service properties
        ///// </summary>
        ///// <param name="ws"></param>
        ///// <param name="webServiceURL"></param>
        ///// <param name="credCache"></param>
        public static void SetProperties(HttpWebClientProtocol ws, string webServiceURL, CredentialCache credCache)
        {
            if (credCache == null)
            { throw new ArgumentNullException("credCache"); }

            ADCredentials _Creds = new ADCredentials();

            Uri _HttpURI = new Uri(webServiceURL);
            Uri _HttpURIControl = new Uri(_HttpURI.Scheme + "://" + _HttpURI.Authority);

            ws.Url = webServiceURL;
            if (credCache.GetCredential(_HttpURIControl, "Negotiate") == null)
                credCache = _Creds.GetCredentials(credCache, _HttpURIControl.AbsoluteUri);
            ws.Credentials = credCache;
        }
    }
}
