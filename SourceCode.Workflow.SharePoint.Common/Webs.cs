using System;
using System.Net;
using System.Windows.Forms;
using SourceCode.SharePoint.WebServices;
using SourceCode.Workflow.Common.Validation;

namespace SourceCode.Workflow.SharePoint.Common
{
	/// <summary>
	/// Interrogate, provision, decommission and manage <see cref="SourceCode.SharePoint.WebServices.K2SPWeb">SharePoint Sites/Subsites</see> as well as webpart content.
	/// 
	/// <para>
	/// The <see cref="SourceCode.Workflow.SharePoint.Common.Webs">Webs</see> class provides a method to query existing <see cref="SourceCode.SharePoint.WebServices.K2SPWeb">SharePoint Sites</see>, check for their existence and manage the metadata
	/// for deployed web parts.
	/// </para>
	/// </summary>
	public class Webs : IDisposable
	{
		/// <summary>
		/// The publishing proxy is created in the constructor but is never configured or disposed
		/// by the members of this class.
		/// </summary>
		private K2SPWebs _webService;
		private SourceCode.SharePoint.WebServices.K2SPPublishingService _publishingService;
		private K2Uri _serviceUri;
		private string _siteURL;
		private string _errorMessage;

		/// <summary>
		/// The field initializer creates the WebServices helper, unlike the other classes, which
		/// create it in their constructors.
		/// </summary>
		private SourceCode.Workflow.Common.Authentication.WebServices _webServices = new SourceCode.Workflow.Common.Authentication.WebServices();
		private string _serviceURL = string.Empty;

		/// <summary>
		/// Initialise a new instance of the <see cref="Webs">Webs</see> class.
		/// </summary>
		/// <param name="SiteURL">The URL used to locate the SharePoint site.</param>
		public Webs(string SiteURL)
		{
			_webService = new K2SPWebs();
			_publishingService = new K2SPPublishingService();
			this.SiteURL = SiteURL;
			_serviceUri = new K2Uri(SiteURL);
			// The service path is added with no slash, so FormatURI(true) must return a trailing
			// separator.
			_serviceURL = _serviceUri.FormatURI(true) + "_vti_bin/K2SPWebs.asmx";
		}

      /// <summary>
      /// The full URI for the SharePoint site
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
		
		/// <summary>
		/// Get the full error associated with detetmining the site is available.
		/// </summary>
		public string ErrorMessage
		{
			get
			{
				return _errorMessage;
			}
			set
			{
				_errorMessage = value;
			}
		}

		/// <summary>
		/// Expose SharePoint web collection.
		/// </summary>
		/// <param name="CredCache">The credentials to authetnicate with SharePoint</param>
		/// <returns>See <see>SourceCode.SharePoint.WebServices.K2SPWeb</see> object.</returns>
		public K2SPWeb GetWeb(CredentialCache CredCache)
		{
			return GetOnlineWeb(CredCache);
		}

		/// <summary>
		/// Expose SharePoint web's collection of sub webs.
		/// </summary>
		/// <param name="CredCache">The credentials to authetnicate with SharePoint</param>
		/// <returns>see <see>SourceCode.SharePoint.WebServices.K2SPWeb[]</see> object.</returns>
		public K2SPWeb[] GetSubWebs(CredentialCache CredCache)
		{
			return GetOnlineSubWebs(CredCache);
		}

		/// <summary>
		/// Indicates whether a Webs with the specified URL locator exists in the scope of the current K2SPWebs instance.
		/// </summary>
		/// <param name="CredCache">The credentials to authetnicate with SharePoint</param>
		/// <returns>Boolean value of whether the instance of the web exists.</returns>
		public bool Exists(CredentialCache CredCache)
		{
			// returnValue stays false on any handled failure, so false can mean either a missing
			// web or an unreachable service; ErrorMessage tells them apart.
			bool returnValue = false;
         DialogResult result = System.Windows.Forms.DialogResult.Cancel;
         HttpStatusCode statusCode = HttpStatusCode.Unused;
         do
         {
				try
				{
					_webServices.SetProperties(_webService, _serviceURL, CredCache, Common.Shared.CheckFormsAuth(_serviceURL, ref CredCache), Design.DesignHelper.GetSmartObjectServerConnectionString());
					returnValue = _webService.Exists();
               statusCode = HttpStatusCode.Continue;
					// ErrorMessage is cleared on success so that a failure text left over from an
					// earlier call is not reported.
					ErrorMessage = "";
				}
				catch (WebException ex)
				{
					// The extra false argument changes how HandleWebException behaves compared
					// with the other callers; the error text is recorded right after it.
					Common.Shared.HandleWebException(SiteURL, CredCache, ref result, ref statusCode, ex, false);
					// The raw exception message is stored first and may be replaced by the
					// friendlier text below.
					ErrorMessage = ex.Message;
					// An "Object moved" page inside a protocol error is taken to mean the service
					// was not found, usually because of a redirect, so the resource message
					// replaces the raw text.
					if (ex.Status == WebExceptionStatus.ProtocolError && ex.Message.IndexOf("<title>Object moved</title>") > -1)
					{
						// The cache returned through ref is not used afterwards in this pass; the
						// loop runs again only on an accepted 401 prompt.
						Common.Shared.CheckFormsAuth(_serviceURL, ref CredCache);
						ErrorMessage = Common.Resource.errorWebServicesNotFound;
					}
				}
         } while (result == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

         if (result == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
         {
            throw new Exception("401: Unauthorised");
         }
         // Only this method also turns a cancelled 407 proxy prompt into an exception.
         if (result == DialogResult.Cancel && statusCode == HttpStatusCode.ProxyAuthenticationRequired)
         {
            throw new Exception("407: Proxy Authentication Required");
         }

			return returnValue;
		}

		/// <summary>
		/// Returns a collection of <see>SourceCode.SharePoint.WebServices.K2SPListItem</see>'s for all available web parts.
		/// </summary>
		/// <param name="credentialCache">The credentials to authetnicate with SharePoint</param>
		/// <returns>Collection of <see>SourceCode.SharePoint.WebServices.K2SPListItem</see></returns>
		public K2SPListItem[] GetWebParts(CredentialCache credentialCache)
		{

			return GetOnlineGetWebPartCollection(credentialCache);
		}

		/// <summary>
		/// Dispose of the <see cref="Webs">Webs</see> object
		/// </summary>
		public void Dispose()
		{
			if (_webService != null)
			{
				_webService.Dispose();
			}
		}

#pragma warning disable 1591 // Prevent warnings for non commented methods. These methods will need to be properly commented and the tag removed
      /// <summary>
      /// Retrieves object of SharePoint web instance...
      /// </summary>
      /// <param name="credentialCache">The credentials to authetnicate with SharePoint</param>
      /// <returns><see>Sourcecode.SharePoint.WebServices.K2SPWeb</see> instance of the SharePoint Web</returns>
      public K2SPWeb GetOnlineWeb(CredentialCache credentialCache)
		{
			// There is no retry loop here, so a 401 reaches the caller as a WebException.
			_webServices.SetProperties(_webService, _serviceURL, credentialCache, Common.Shared.CheckFormsAuth(_serviceURL, ref credentialCache), Design.DesignHelper.GetSmartObjectServerConnectionString());
			return _webService.GetWeb();
		}

		public K2SPWeb GetOfflineWeb()
		{
			return null;
		}

      /// <summary>
      /// Gets a collection of <see cref="SourceCode.SharePoint.WebServices.K2SPWeb">SharePoint Webs</see> that are subsites of the current web instance.
      /// </summary>
      /// <param name="CredCache">The credentials to authetnicate with SharePoint</param>
      /// <returns>An array of type <see cref="SourceCode.SharePoint.WebServices.K2SPWeb">K2SPWeb</see></returns>
      public K2SPWeb[] GetOnlineSubWebs(CredentialCache CredCache)
		{
			_webServices.SetProperties(_webService, _serviceURL, CredCache, Common.Shared.CheckFormsAuth(_serviceURL, ref CredCache), Design.DesignHelper.GetSmartObjectServerConnectionString());
			// The two false flags are passed to the service as fixed values; the caller cannot
			// change them.
			return _webService.GetSubWebs(false, false);
		}

      /// <summary>
      /// Exposes a collection of available <see cref="SourceCode.SharePoint.WebServices.K2SPListItem">webpart definitions</see>.
      /// </summary>
      /// <param name="CredCache">The credentials to authetnicate with SharePoint</param>
      /// <returns>Returns a collection of type <see cref="SourceCode.SharePoint.WebServices.K2SPListItem">K2SPListItem</see></returns>
      public K2SPListItem[] GetOnlineGetWebPartCollection(CredentialCache CredCache)
		{
			K2SPListItem[] result = null;
         DialogResult dResult = System.Windows.Forms.DialogResult.Cancel;
         HttpStatusCode statusCode = HttpStatusCode.Unused;
         do
         {
            try
            {
					_webServices.SetProperties(_webService, _serviceURL, CredCache, Common.Shared.CheckFormsAuth(_serviceURL, ref CredCache), Design.DesignHelper.GetSmartObjectServerConnectionString());
					result = _webService.GetWebPartCatalog();
					statusCode = HttpStatusCode.Continue;
				}
				catch (WebException ex)
				{
               Common.Shared.HandleWebException(SiteURL, CredCache, ref dResult, ref statusCode, ex);
				}
         } while (dResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

         if (dResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
         {
            // The message is the resource key name itself, not the localized text from
            // Resource.errorUnauthorised.
            throw new Exception("errorUnauthorised");
         }

			return result;
		}

      /// <summary>
      /// Offline counterpart of <see cref="GetOnlineGetWebPartCollection"/>.
      /// </summary>
      /// <param name="credentialCache"></param>
      /// <returns>Always returns null.</returns>
      public K2SPListItem[] GetOfflineGetWebPartCollection(CredentialCache credentialCache)
		{
			return null;
		}
#pragma warning restore 1591 // Define warnings
	}
}
