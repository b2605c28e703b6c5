using System;
using System.Net;
using System.Windows.Forms;
using SourceCode.SharePoint.WebServices;
using Version = System.Version;

namespace SourceCode.Workflow.SharePoint.Common
{

	/// <summary>
	/// Interrogate, provision, decommission and manage <see cref="SourceCode.SharePoint.WebServices.K2SPSite">SharePoint Site Collections</see>.
	/// 
	/// The <see cref="SourceCode.Workflow.SharePoint.Common.Sites">Sites</see> class allows interrogation of an existing <see cref="SourceCode.SharePoint.WebServices.K2SPSite">SharePoint Site Collection</see> and 
	/// exposes powerful methods to create, update and delete <see cref="SourceCode.SharePoint.WebServices.K2SPSite">SharePoint Site Collections</see>.
	/// </summary>
	public class Sites : IDisposable
	{

		/// <summary>
		/// Proxy for the K2SPSites service; every call re-applies the endpoint and credentials
		/// through webServices.SetProperties before using it.
		/// </summary>
		private K2SPSites siteService;
		private SourceCode.Workflow.Common.Authentication.WebServices webServices;
		private SourceCode.Workflow.Common.Validation.K2Uri serviceUri;
		private string _serviceURL = string.Empty;

		#region Constructor

		/// <summary>
		/// Sites Constructor takes a site URI converts it into a format suitable for web service calls.
		/// </summary>
		/// <param name="SiteURL">The URL of a site</param>
		public Sites(string SiteURL)
		{
			// The proxy is created here and released in Dispose, so each Sites instance owns
			// exactly one K2SPSites proxy.
			siteService = new K2SPSites();
			webServices = new SourceCode.Workflow.Common.Authentication.WebServices();
			this._uri = new SourceCode.Workflow.Common.Validation.K2Uri(SiteURL);
			this.SiteURL = SiteURL;
			serviceUri = new SourceCode.Workflow.Common.Validation.K2Uri(SiteURL);
			_serviceURL = serviceUri.FormatURI(true) + "_vti_bin/K2SPSites.asmx";
		}
		#endregion

		#region Properties

		private string _siteURL = "";
      /// <summary>
      /// The root level "Team Site" URL of a SharePoint Site Collection
      /// </summary>
      public string SiteURL
		{
			get
			{
				return _siteURL;
			}
			set
			{
				_siteURL = value;
			}
		}

		private K2SPSite _site;
      /// <summary>
      /// A <see cref="SourceCode.SharePoint.WebServices.K2SPSite">SharePoint Site Collection</see>
      /// </summary>
      public K2SPSite Site
		{
			get
			{
				return _site;
			}
			set
			{
				_site = value;
			}
		}

		private SourceCode.Workflow.Common.Validation.K2Uri _uri;
      /// <summary>
      /// The root level "Team Site" URL of a SharePoint Site Collection
      /// </summary>
      public SourceCode.Workflow.Common.Validation.K2Uri URI
		{
			get
			{
				return _uri;
			}
		}

		#endregion

		#region Methods
#pragma warning disable 1591 // Prevent warnings for non commented methods. These methods will need to be properly commented and the tag removed

      /// <summary>
      /// Validates whether the credentials used are valid for connectivity to a SharePoint Site Collection 
      /// </summary>
      /// <param name="CredCache">The credentials used to connect to SharePoint</param>
      /// <param name="setSiteContext">A switch used to indicate whether the connection should include the loading of the K2SPSite context information</param>
      /// <returns>Returns a <see cref="bool">boolean value</see>. False if the credentials are not valid</returns>
      public bool IsValid_PromptCreds(CredentialCache CredCache, bool setSiteContext)
		{
			// ValidateScheme runs outside the try block, so a URI with a bad scheme raises to the
			// caller instead of returning false.
			URI.ValidateScheme();
			try
			{
				if(setSiteContext)
				{
					// Cancel is the starting value, so if no credential prompt is ever shown, a
					// 401 counts as a refusal and ends the loop.
					DialogResult result = System.Windows.Forms.DialogResult.Cancel;
					HttpStatusCode statusCode = HttpStatusCode.Unused;
					// The call is retried only while the user confirms the credential prompt (OK)
					// and the portal still answers 401; a success sets Continue and ends the loop.
					do
					{
						try
						{
							// CheckFormsAuth takes the cache by ref and may replace it, so the
							// updated cache is what SetProperties and the later retries use.
							webServices.SetProperties(siteService, _serviceURL, CredCache, Common.Shared.CheckFormsAuth(_serviceURL, ref CredCache), Design.DesignHelper.GetSmartObjectServerConnectionString());
							Site = siteService.GetSiteContext();
							// Continue marks success, so neither the loop condition nor the 401
							// check below can match once the call has returned.
							statusCode = HttpStatusCode.Continue;
						}
						catch (System.Net.WebException ex)
						{
							Common.Shared.HandleWebException(SiteURL, CredCache, ref result, ref statusCode, ex);
						}
					} while (result == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

					if (result == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
					{
						// This exception is caught by the outer empty catch, so a cancelled prompt
						// makes the method return false.
						throw new Exception("Unauthorised 401");
					}
				}
				// When setSiteContext is false, no call is made here and the method returns true
				// after only the scheme check.
				return true;
			}
			catch
			{
			}
			return false;
		}

      /// <summary>
      /// Validates whether the credentials used are valid for connectivity to a SharePoint Site Collection 
      /// </summary>
      /// <param name="CredCache">The credentials used to connect to SharePoint</param>
      /// <param name="setSiteContext">A switch used to indicate whether the connection should include the loading of the K2SPSite context information</param>
      /// <returns>Returns a <see cref="bool">boolean value</see>. False if the credentials are not valid</returns>
      public bool IsValid(CredentialCache CredCache, bool setSiteContext)
		{
			bool accessdenied = false;
			return IsValid(CredCache, setSiteContext, out accessdenied);
		}

      /// <summary>
      /// Validates whether the credentials used are valid for connectivity to a SharePoint Site Collection 
      /// </summary>
      /// <param name="credcache">The credentials used to connect to SharePoint</param>
      /// <param name="setitecontext">A switch used to indicate whether the connection should include the loading of the K2SPSite context information</param>
      /// <param name="accessdenied">A reference to a value which will be set to true if the credentials given failed to provide a connection.</param>
      /// <returns>Returns a <see cref="bool">boolean value</see>. False if the credentials are not valid</returns>
      public bool IsValid(CredentialCache credcache, bool setitecontext, out bool accessdenied)
		{
			return IsValid(credcache, setitecontext, out accessdenied, false);
		}

      /// <summary>
      /// Validates whether the credentials used are valid for connectivity to a SharePoint Site Collection 
      /// </summary>
      /// <param name="credcache">The credentials used to connect to SharePoint</param>
      /// <param name="setitecontext">A switch used to indicate whether the connection should include the loading of the K2SPSite context information</param>
      /// <param name="throwException">Blindly raise any exceptions up to the calling method</param>
      /// <returns>Returns a <see cref="bool">boolean value</see>. False if the credentials are not valid</returns>
      public bool IsValid(CredentialCache credcache, bool setitecontext, bool throwException)
      {
         bool accessdenied = false;
         return IsValid(credcache, setitecontext, out accessdenied, throwException);
      }

      /// <summary>
      /// Validates whether the credentials used are valid for connectivity to a SharePoint Site Collection 
      /// </summary>
      /// <param name="credcache">The credentials used to connect to SharePoint</param>
      /// <param name="setsitecontext">A switch used to indicate whether the connection should include the loading of the K2SPSite context information</param>
      /// <param name="accessdenied">A reference to a value which will be set to true if the credentials given failed to provide a connection.</param>
      /// <param name="throwException">Blindly raise any exceptions up to the calling method</param>
      /// <returns>Returns a <see cref="bool">boolean value</see>. False if the credentials are not valid</returns>
      public bool IsValid(CredentialCache credcache, bool setsitecontext, out bool accessdenied, bool throwException)
      {
         URI.ValidateScheme();
         accessdenied = false;
         try
         {
				// This overload never prompts: one attempt is made, and a failure is reported
				// through accessdenied, the return value or a rethrow.
				webServices.SetProperties(siteService, _serviceURL, credcache, Common.Shared.CheckFormsAuth(_serviceURL, ref credcache),Design.DesignHelper.GetSmartObjectServerConnectionString());
            
            if (setsitecontext)
            {
               Site = siteService.GetSiteContext();
            }
            return true;
         }
         catch (WebException ex)
         {
            // ProtocolError covers any HTTP error status the server returns, not just 401, so for
            // example a 404 also sets accessdenied.
            if (ex.Status == WebExceptionStatus.ProtocolError)
            {
               accessdenied = true;
            }

            if (throwException)
            {
               // Only WebException reaches this rethrow; other exception types were never caught
               // and pass up to the caller whatever throwException says.
               throw;
            }
         }
         return false;
      }

      /// <summary>
      /// Gets the version of the SharePoint instance
      /// </summary>
      /// <param name="credCache">The credentials used to connect to SharePoint</param>
      /// <returns><see cref="System.Version">K2SPSites web service version</see></returns>
      public Version GetSPVersion(CredentialCache credCache)
		{
			webServices.SetProperties(siteService, _serviceURL, credCache, Common.Shared.CheckFormsAuth(_serviceURL, ref credCache),Design.DesignHelper.GetSmartObjectServerConnectionString());
			// The Version constructor throws if the service string is not in a form like
			// "14.0.0.4762", and a null string also throws.
			return new Version(siteService.GetSPVersion());
		}

      /// <summary>
      /// Determines if a SharePoint Site Collection uses claims based authentication 
      /// </summary>
      /// <param name="credCache">The credentials used to connect to SharePoint</param>
      /// <returns><see cref="bool">Boolean value</see> indicating whether the SharePoint Site Collection uses claims based authentication</returns>
      public bool IsClaimsSite(CredentialCache credCache)
		{
         bool retVal = false;
         DialogResult result = System.Windows.Forms.DialogResult.Cancel;
         HttpStatusCode statusCode = HttpStatusCode.Unused;
         // This uses the same prompt-and-retry loop as IsValid_PromptCreds, but a refused prompt
         // is thrown to the caller instead of becoming false.
         do
         {
            try
            {
				webServices.SetProperties(siteService, _serviceURL, credCache, Common.Shared.CheckFormsAuth(_serviceURL, ref credCache),Design.DesignHelper.GetSmartObjectServerConnectionString());
				retVal = siteService.IsClaimsSite();
				statusCode = HttpStatusCode.Continue;
            }
            catch (System.Net.WebException ex)
            {
               Common.Shared.HandleWebException(SiteURL, credCache, ref result, ref statusCode, ex);
            }
         } while (result == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

         if (result == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
         {
            // Only a 401 that ends with Cancel throws here; other web errors leave retVal false,
            // so they look the same as a site that is not claims based.
            throw new Exception("Unauthorised 401");
         }

         return retVal;
		}

      /// <summary>
      /// Provides a list of available <see cref="SourceCode.SharePoint.WebServices.K2SPWebTemplate">web templates</see>
      /// </summary>
      /// <param name="CredCache">The credentials used to connect to SharePoint</param>
      /// <returns><see cref="SourceCode.SharePoint.WebServices.K2SPWebTemplate">Available web templates</see> as defined by the SharePoint configuration</returns>
      public K2SPWebTemplate[] GetWebTemplates(CredentialCache CredCache)
		{
			webServices.SetProperties(siteService, _serviceURL, CredCache, Common.Shared.CheckFormsAuth(_serviceURL, ref CredCache),Design.DesignHelper.GetSmartObjectServerConnectionString());
			return siteService.GetWebTemplates();
		}

      /// <summary>
      /// Create a new <see cref="SourceCode.SharePoint.WebServices.K2SPSite">SharePoint Site Collection</see>
      /// </summary>
      /// <param name="siteURL">The URL location of the new SharePoint Site Collection</param>
      /// <returns>The URL of the new <see cref="SourceCode.SharePoint.WebServices.K2SPSite">SharePoint Site Collection</see></returns>
      public string CreateNewSiteCollection(string siteURL)
		{
			return "";
		}

      /// <summary>
      /// Dispose of the <see cref="Sites"/> object
      /// </summary>
      public void Dispose()
		{
			// Only the K2SPSites proxy is released; a second call disposes it again.
			siteService.Dispose();
		}
#pragma warning restore 1591 // Restore warnings
		#endregion
	}
}
