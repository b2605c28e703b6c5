/*
 * Static helpers behind the web-service retry loops: they turn a WebException into a status code
 * and a credential-prompt answer, and detect forms authentication so a forms credential can be
 * stored in the caller's CredentialCache.
 */
using System;
using System.Net;
using System.Windows.Forms;
using SourceCode.Workflow.Common;

namespace SourceCode.Workflow.SharePoint.Common
{
	public class Shared
	{
		public static void HandleWebException(String siteURL, CredentialCache CredCache, ref DialogResult result, ref HttpStatusCode statusCode, WebException webEx)
		{
			HttpWebResponse response = (HttpWebResponse)webEx.Response;

			if (response == null)
				throw webEx;
			else
				statusCode = response.StatusCode;

			// Only these authentication statuses prompt for credentials; any other status, like a
			// missing response above, is rethrown to the caller.
			if (statusCode == HttpStatusCode.Unauthorized || statusCode == HttpStatusCode.Forbidden || statusCode == HttpStatusCode.ProxyAuthenticationRequired)
			{
				result = Credentials.GetCredentialsCheck(siteURL, result, response, CredCache);
			}
			else
			{
				throw webEx;
			}
		}

		/// <summary>
		/// Prompts for credentials on any HTTP status; with no response it rethrows only when
		/// throwException is true, and otherwise returns leaving result and statusCode unchanged.
		/// </summary>
		public static void HandleWebException(String siteURL, CredentialCache CredCache, ref DialogResult result, ref HttpStatusCode statusCode, WebException webEx, bool throwException)
		{
			HttpWebResponse response = (HttpWebResponse)webEx.Response;

			if (response == null)
			{
				if (throwException)
					throw webEx;
				else
					return;
			}

			statusCode = response.StatusCode;
			result = Credentials.GetCredentialsCheck(siteURL, result, response, CredCache);
		}

		public static bool IsUsingFormsAuthentication(string site)
		{
			try
			{
				General gen = new General();
				return gen.IsUsingFormsAuthentication(site);
			}
			catch (Exception)
			{
				return false;
			}
		}

		public static bool CheckFormsAuth(String site, ref CredentialCache cache)
		{
			// Cuts a service URL back to the text before _vti_bin, so the forms check and the
			// cache key use the site address.
			if (site.ToLower().Contains("_vti_bin"))
				site = System.Text.RegularExpressions.Regex.Split(site, "_vti_bin")[0];

			if (IsUsingFormsAuthentication(site))
			{
				Uri siteUri = new Uri(site);
				string username = string.Empty;
				string userPassword = string.Empty;
				// Prompts only when the cache has no FormsAuth entry for this site, so later calls
				// reuse the stored credential.
				if (cache.GetCredential(siteUri, "FormsAuth") == null)
				{
					Credentials.GetCredentialsCheck(ref username, ref userPassword);
					NetworkCredential credentialObject = new NetworkCredential(username, userPassword);
					cache.Add(siteUri, "FormsAuth", credentialObject);
				}
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
