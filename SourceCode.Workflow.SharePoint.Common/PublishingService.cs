/*
 * Queries SharePoint publishing data for one site through a K2SPPublishingService proxy. It covers
 * page layouts, each layout's fields, web part zones and web parts, a single web part, document
 * converters and the moderation list, and it can also delete a page layout. Public Get methods
 * forward to their Online counterparts. Each Online method configures the shared proxy through
 * WebServices.SetProperties and calls the service in a loop that retries while the WebException
 * handling leaves OK with a 401 status. A final Cancel with 401 throws a plain Exception with the
 * literal text errorUnauthorised, except in the moderation list call.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using Resource = SourceCode.Workflow.SharePoint.Common.Resource;
using SourceCode.Workflow.Common.Authentication;
using SourceCode.Workflow.Common.Validation;
using SourceCode.SharePoint.WebServices;
using SourceCode.Workflow.Design;

namespace SourceCode.Workflow.SharePoint.Common
{
	/// <summary>
	/// Creates and owns a single proxy, which every method reuses. Each request therefore applies
	/// its connection settings again first.
	/// </summary>
	public class PublishingService : IDisposable
	{
		private K2SPPublishingService _publishingService;
		private WebServices _webServices;
		private K2Uri _serviceUri;
		private string _serviceURL = string.Empty;
		private string _siteURL;
		private K2SPPageLayout _pageLayout;
		#region Properties
		
	    public string SiteURL
	    {
	        get { return _siteURL; }
	        set { _siteURL = value; }
	    }
	    
	    public K2SPPageLayout PageLayout
	    {
	        get { return _pageLayout; }
	        set { _pageLayout = value; }
	    }
	    #endregion

		public PublishingService(string SiteURL)
		{
			_publishingService = new K2SPPublishingService();
			_webServices = new WebServices();
			this.SiteURL = SiteURL;
			_serviceUri = new K2Uri(SiteURL);
			// Built once from the constructor argument. The SiteURL property can change later
			// without moving this endpoint.
			_serviceURL =
                _serviceUri.FormatURI(true) + "_vti_bin/K2SPPublishingService.asmx";
		}

		#region Gertters

		/// <summary>
		/// Forwarding wrappers: each one has the same result and exceptions as the Online method it
		/// calls.
		/// </summary>
		public K2SPPageLayout[]	GetPageLayouts(CredentialCache CredCache)
		{
			return GetOnlinePageLayouts(CredCache);
		}

		public K2SPPageField[] GetPageFields(CredentialCache credentialCache, string pageLayout)
		{
			return GetOnlinePageFieldCollection(credentialCache, pageLayout);
		}

		public string[] GetPageWebPartZones(CredentialCache credentialCache, string pageLayout)
		{
			return GetOnlinePageWebPartZoneCollection(credentialCache, pageLayout);
		}

		public K2SPWebPart[] GetPageWebParts(CredentialCache credentialCache, string pageLayout)
		{
			return GetOnlinePageWebPartCollection(credentialCache, pageLayout);
		}

		public K2SPWebPart GetWebPart(CredentialCache credentialCache, Guid webPartUniqueID, string pageLayout)
		{
			return GetOnlineWebPart(credentialCache, webPartUniqueID, pageLayout);
		}

		public K2SPDocumentConverter[] GetDocumentConverters(CredentialCache credentialCache)
		{
			return GetOnlineDocumentConverters(credentialCache);
		}

		public K2SPList GetModerationList(CredentialCache CredCache)
		{
			return GetOnlineModerationList(CredCache);
		}

		/// <summary>
		/// The three flags pass through unchanged. The single-argument overload uses its own
		/// defaults instead.
		/// </summary>
		public K2SPList GetModerationList(CredentialCache CredCache, bool includeObjects, bool includeCollections, bool includeLongOperations)
		{
			return GetOnlineModerationList(CredCache, includeObjects, includeCollections, includeLongOperations);
		}

		#endregion

		#region Setters

		public void DeletePageLayout(string pageLayoutName, CredentialCache CredCache)
		{
			// Cancel and Unused don't match the retry condition, so a first-time success sets
			// Continue and leaves without throwing.
			DialogResult dialogResult = DialogResult.Cancel;
			HttpStatusCode httpStatusCode = HttpStatusCode.Unused;

			do
			{
				try
				{
					// Inside the try, so every retry configures the proxy again with the current
					// CredCache.
					_webServices.SetProperties(_publishingService, 
											   _serviceURL, 
											   CredCache, 
											   Shared.CheckFormsAuth(  _serviceURL, 
																	   ref CredCache),
																	   DesignHelper.GetSmartObjectServerConnectionString());
					_publishingService.DeletePageLayout(
						pageLayoutName);
					httpStatusCode = HttpStatusCode.Continue;
				}
				catch(WebException webException)
				{
					Shared.HandleWebException(  SiteURL, 
												CredCache, 
												ref dialogResult, 
												ref httpStatusCode, 
												webException);
				}
			}
			while(dialogResult == DialogResult.OK && httpStatusCode == HttpStatusCode.Unauthorized);

			if(dialogResult == DialogResult.Cancel && httpStatusCode == HttpStatusCode.Unauthorized)
			{
				// The message is the literal text errorUnauthorised, not the resource string. A
				// caller matching on the message must allow for this.
				throw new Exception("errorUnauthorised");
			}
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			_publishingService.Dispose();
		}

		#endregion

		#region Online

		/// <summary>
		/// Returns the Page Layouts in the Pages library
		/// </summary>
		/// <param name="CredCache">The CALRELIO sever user's credentials</param>
		/// <returns>A list of page layout objects</returns>
		public K2SPPageLayout[] GetOnlinePageLayouts(CredentialCache CredCache)
		{
			// Returns null only if the loop ends without a successful call and without the 401
			// exception.
			K2SPPageLayout[] pageLayoutsList = null;
			DialogResult dialogResult = DialogResult.Cancel;
			HttpStatusCode httpStatusCode = HttpStatusCode.Unused;
			
			do
			{
				try
				{
					_webServices.SetProperties(_publishingService, 
											   _serviceURL, 
											   CredCache, 
											   Shared.CheckFormsAuth(  _serviceURL, 
																	   ref CredCache),
																	   DesignHelper.GetSmartObjectServerConnectionString());
					pageLayoutsList = _publishingService.GetPageLayouts();
					httpStatusCode = HttpStatusCode.Continue;
				}
				catch(WebException webException)
				{
					Shared.HandleWebException(  SiteURL, 
												CredCache, 
												ref dialogResult, 
												ref httpStatusCode, 
												webException);
				}
			}
			while(dialogResult == DialogResult.OK && httpStatusCode == HttpStatusCode.Unauthorized);

			if(dialogResult == DialogResult.Cancel && httpStatusCode == HttpStatusCode.Unauthorized)
			{
				throw new Exception("errorUnauthorised");
			}
			return pageLayoutsList;
		}

		#endregion

		#region Offline

		/// <summary>
		/// Returns the Page Layouts in the Pages library
		/// </summary>
		/// <returns>A list of page layout objects</returns>
		public K2SPPageLayout[] GetOfflinePageLayouts()
		{
			return null;
		}

		#endregion

		/// <summary>
		/// Gets the page field collection for the specified page layout
		/// </summary>
		/// <param name="CredCache">The CALRELIO sever user's credentials</param>
		/// <param name="pageLayout">Page layout name</param>
		/// <returns>page  fields object</returns>
		public K2SPPageField[] GetOnlinePageFieldCollection(
			CredentialCache CredCache, string pageLayout)
		{
			K2SPPageField[] pageFields = null;
			DialogResult dialogResult = DialogResult.Cancel;
			HttpStatusCode httpStatusCode = HttpStatusCode.Unused;
			
			do
			{
				try
				{
					_webServices.SetProperties(_publishingService, 
											   _serviceURL, 
											   CredCache, 
											   Shared.CheckFormsAuth(  _serviceURL, 
																	   ref CredCache),
																	   DesignHelper.GetSmartObjectServerConnectionString());
					// The field, zone, web part collection and single web part requests all pass
					// ChildObjectTypes.Object with the layout name.
					pageFields = _publishingService.GetPublishingPageFieldCollection(
						pageLayout, ChildObjectTypes.Object);
					httpStatusCode = HttpStatusCode.Continue;
				}
				catch(WebException webException)
				{
					Shared.HandleWebException(  SiteURL, 
												CredCache, 
												ref dialogResult, 
												ref httpStatusCode, 
												webException);
				}
			}
			while(dialogResult == DialogResult.OK && httpStatusCode == HttpStatusCode.Unauthorized);

			// Same exit rule as the other Online methods: only Cancel with 401 throws, and other
			// failures return null.
			if(dialogResult == DialogResult.Cancel && httpStatusCode == HttpStatusCode.Unauthorized)
			{
				throw new Exception("errorUnauthorised");
			}
			return pageFields;
		}

		public K2SPPageField[] GetOfflinePageFieldCollection(CredentialCache credentialCache, string pageLayout)
		{
			return null;
		}

		/// <summary>
		/// Gets Webpart zones for the specified page layout
		/// </summary>
		/// <param name="CredCache">The CALRELIO sever user's credentials</param>
		/// <param name="pageLayout">Page layout name</param>
		/// <returns>A list of strings</returns>
		public string[] GetOnlinePageWebPartZoneCollection(
			CredentialCache CredCache, string pageLayout)
		{
			string[] zones = null;
			DialogResult dialogResult = DialogResult.Cancel;
			HttpStatusCode httpStatusCode = HttpStatusCode.Unused;
			
			do
			{
				try
				{
					_webServices.SetProperties(_publishingService, 
											   _serviceURL, 
											   CredCache, 
											   Shared.CheckFormsAuth(  _serviceURL, 
																	   ref CredCache),
																	   DesignHelper.GetSmartObjectServerConnectionString());
					// Returns the zone names as plain strings, or null if no attempt succeeds.
					zones = _publishingService.GetPublishingPageWebPartZoneCollection(
						pageLayout, ChildObjectTypes.Object);
					httpStatusCode = HttpStatusCode.Continue;
				}
				catch(WebException webException)
				{
					Shared.HandleWebException(  SiteURL, 
												CredCache, 
												ref dialogResult, 
												ref httpStatusCode, 
												webException);
				}
			}
			while(dialogResult == DialogResult.OK && httpStatusCode == HttpStatusCode.Unauthorized);

			if(dialogResult == DialogResult.Cancel && httpStatusCode == HttpStatusCode.Unauthorized)
			{
				throw new Exception("errorUnauthorised");
			}
			return zones;
		}

		public string[] GetOfflinePageWebPartZoneCollection(
			CredentialCache credentialCache, string pageLayout)
		{
			return null;
		}

		/// <summary>
		/// Gets the collection of webparts that the page can contain
		/// </summary>
		/// <param name="CredCache">The CALRELIO sever user's credentials</param>
		/// <param name="pageLayout">Page layout name</param>
		/// <returns>A list of webparts</returns>
		public K2SPWebPart[] GetOnlinePageWebPartCollection(
			CredentialCache CredCache, string pageLayout)
		{
			K2SPWebPart[] webParts = null;
			DialogResult dialogResult = DialogResult.Cancel;
			HttpStatusCode httpStatusCode = HttpStatusCode.Unused;
			
			do
			{
				try
				{
					_webServices.SetProperties(_publishingService, 
											   _serviceURL, 
											   CredCache, 
											   Shared.CheckFormsAuth(  _serviceURL, 
																	   ref CredCache),
																	   DesignHelper.GetSmartObjectServerConnectionString());
					// A WebException that ends the loop without OK or Cancel plus 401 leaves
					// webParts null.
					webParts = _publishingService.GetPublishingPageWebPartCollection(
						pageLayout, ChildObjectTypes.Object);
					httpStatusCode = HttpStatusCode.Continue;
				}
				catch(WebException webException)
				{
					Shared.HandleWebException(  SiteURL, 
												CredCache, 
												ref dialogResult, 
												ref httpStatusCode, 
												webException);
				}
			}
			while(dialogResult == DialogResult.OK && httpStatusCode == HttpStatusCode.Unauthorized);

			if(dialogResult == DialogResult.Cancel && httpStatusCode == HttpStatusCode.Unauthorized)
			{
				throw new Exception("errorUnauthorised");
			}
			return webParts;
		}

		public K2SPWebPart[] GetOfflinePageWebPartCollection(
			CredentialCache credentialCache, string pageLayout)
		{
			return null;
		}

		/// <summary>
		/// Gets the specified web part
		/// </summary>
		/// <param name="CredCache">The CALRELIO sever user's credentials</param>
		/// <param name="webPartUniqueID">Web part unique id</param>
		/// <param name="pageLayout">Page layout name</param>
		/// <returns>webpart object</returns>
		public K2SPWebPart GetOnlineWebPart(CredentialCache CredCache,
			Guid webPartUniqueID, string pageLayout)
		{
			K2SPWebPart webPart = null;
			DialogResult dialogResult = DialogResult.Cancel;
			HttpStatusCode httpStatusCode = HttpStatusCode.Unused;

			do
			{
				try
				{
					_webServices.SetProperties(_publishingService, 
											   _serviceURL, 
											   CredCache, 
											   Shared.CheckFormsAuth(  _serviceURL, 
																	   ref CredCache),
																	   DesignHelper.GetSmartObjectServerConnectionString());
					// The service takes the web part id before the layout name, while this method
					// takes credentials first.
					webPart = _publishingService.GetWebPart(
						webPartUniqueID, pageLayout, ChildObjectTypes.Object);
					httpStatusCode = HttpStatusCode.Continue;
				}
				catch(WebException webException)
				{
					Shared.HandleWebException(  SiteURL, 
												CredCache, 
												ref dialogResult, 
												ref httpStatusCode, 
												webException);
				}
			}
			while(dialogResult == DialogResult.OK && httpStatusCode == HttpStatusCode.Unauthorized);

			if(dialogResult == DialogResult.Cancel && httpStatusCode == HttpStatusCode.Unauthorized)
			{
				throw new Exception("errorUnauthorised");
			}
			return webPart;
		}

		public K2SPWebPart GetOfflineWebPart(CredentialCache credentialCache,
			Guid webPartUniqueID, string pageLayout)
		{
			return null;
		}

		/// <summary>
		/// Gets the document converters for the site
		/// </summary>
		/// <param name="CredCache">The CALRELIO sever user's credentials</param>
		/// <returns>document converter object</returns>
		private K2SPDocumentConverter[] GetOnlineDocumentConverters(
			CredentialCache CredCache)
		{
			// Private, so it is reached only through GetDocumentConverters. The retry and 401
			// rules are the same as the other Online methods.
			K2SPDocumentConverter[] documentConverters = null;
			DialogResult dialogResult = DialogResult.Cancel;
			HttpStatusCode httpStatusCode = HttpStatusCode.Unused;
			
			do
			{
				try
				{
					_webServices.SetProperties(_publishingService, 
											   _serviceURL, 
											   CredCache, 
											   Shared.CheckFormsAuth(  _serviceURL, 
																	   ref CredCache),
																	   DesignHelper.GetSmartObjectServerConnectionString());
					documentConverters = _publishingService.GetDocumentConverters();
					httpStatusCode = HttpStatusCode.Continue;
				}
				catch(WebException webException)
				{
					Shared.HandleWebException(  SiteURL, 
												CredCache, 
												ref dialogResult, 
												ref httpStatusCode, 
												webException);
				}
			}
			while(dialogResult == DialogResult.OK && httpStatusCode == HttpStatusCode.Unauthorized);

			if(dialogResult == DialogResult.Cancel && httpStatusCode == HttpStatusCode.Unauthorized)
			{
				throw new Exception("errorUnauthorised");
			}
			return documentConverters;
		}

		private K2SPDocumentConverter[] GetOfflineDocumentConverters()
		{
			return null;
		}

		/// <summary>
		/// Gets the Moderation List
		/// </summary>
		/// <param name="CredCache">The CALRELIO sever user's credentials</param>
		/// <returns>Moderation List object</returns>
		public K2SPList GetOnlineModerationList(CredentialCache CredCache)
		{
			// Defaults: objects and long operations included, collections excluded.
			return GetOnlineModerationList(CredCache, true, false, true);
		}

		/// <summary>
		/// Gets the Moderation List
		/// </summary>
		/// <param name="CredCache">The CALRELIO sever user's credentials</param>
		/// <param name="includeObjects">Whether or not to include Objects</param>
		/// <param name="includeCollections">Whether or not to include Collections</param>
		/// <param name="includeLongOperations">Whether or not to include Long Operations</param>
		/// <returns>Moderation List object</returns>
		public K2SPList GetOnlineModerationList(CredentialCache CredCache, bool includeObjects, bool includeCollections, bool includeLongOperations)
		{
			K2SPList moderationList = null;
			DialogResult dialogResult = DialogResult.Cancel;
			HttpStatusCode httpStatusCode = HttpStatusCode.Unused;
			
			do
			{
				try
				{
					_webServices.SetProperties(_publishingService, 
											   _serviceURL, 
											   CredCache, 
											   Shared.CheckFormsAuth(  _serviceURL, 
																	   ref CredCache),
																	   DesignHelper.GetSmartObjectServerConnectionString());
					// Passes the current SiteURL property, which may have changed since
					// construction, while the request still goes to the endpoint built from the
					// original URL.
					moderationList = _publishingService.GetModerationList2(
						SiteURL, includeObjects, includeCollections, includeLongOperations);
					httpStatusCode = HttpStatusCode.Continue;
				}
				catch(WebException webException)
				{
					Shared.HandleWebException(  SiteURL, 
												CredCache, 
												ref dialogResult, 
												ref httpStatusCode, 
												webException);
				}
			}
			while(dialogResult == DialogResult.OK && httpStatusCode == HttpStatusCode.Unauthorized);

			if(dialogResult == DialogResult.Cancel && httpStatusCode == HttpStatusCode.Unauthorized)
			{
				// Unlike the other methods, this throws a WebException carrying
				// Resource.errorUnauthorised. A caller catching WebException catches this 401 but
				// not the plain Exception thrown elsewhere.
				throw new WebException(Resource.errorUnauthorised);
			}
			// Null when the loop ends with neither a successful call nor the 401 exception.
			return moderationList;
		}
	}
}
