using System;
using System.Net;

namespace SourceCode.Workflow.Common
{
    /// <summary>
    /// Site address helpers shared by the SharePoint callers.
    /// </summary>
    public class General
    {
        /// <summary>
        /// Returns the site URL ending in "/", so that a "_vti_bin/..." service path can be appended.
        /// </summary>
        public static string FormatSiteURL(string siteURL)
        {
            return siteURL.EndsWith("/") ? siteURL : siteURL + "/";
        }

        /// <summary>
        /// Asks the site with the same "forms sign-in accepted: f" header the service proxies send;
        /// a site that signs in by forms answers with an X-Forms_Based_Auth_Required header.
        /// </summary>
        public bool IsUsingFormsAuthentication(string site)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(FormatSiteURL(site));
            request.Method = "GET";
            request.AllowAutoRedirect = false;
            request.UseDefaultCredentials = true;
            request.Headers.Add("X-FORMS_BASED_AUTH_ACCEPTED", "f");
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                response = ex.Response as HttpWebResponse;
                if (response == null)
                    throw;
            }
            using (response)
            {
                return response.Headers["X-Forms_Based_Auth_Required"] != null;
            }
        }
    }
}
