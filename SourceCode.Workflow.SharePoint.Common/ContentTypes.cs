/*
 * Wraps the K2SPContentTypes SharePoint web service for one site. The constructor fixes the .asmx
 * endpoint. Before every call, the shared proxy is set up again with that endpoint, the caller's
 * CredentialCache, a forms-authentication flag from Shared.CheckFormsAuth and the SmartObject
 * server connection string. The GetOnline methods run their call in a loop that passes each
 * WebException to Shared.HandleWebException, which may prompt for credentials and lets a 401 be
 * retried after an OK answer. The public Get methods delegate to those loops, while the Exists,
 * IsValid, delete and update methods make a single call with no retry.
 */
using System;
using System.Net;
using System.Windows.Forms;
using SourceCode.Workflow.Common.Validation;
using SourceCode.Workflow.Common.Authentication;
using SourceCode.Workflow.Design;

namespace SourceCode.Workflow.SharePoint.Common
{
	/// <summary>
	/// Holds one content-type proxy for its whole life and reuses it for every call; Dispose
	/// releases only that proxy.
	/// </summary>
	public class ContentTypes : IDisposable
	{
		/// <summary>
		/// All methods share this proxy, so its endpoint and credentials are whatever the most
		/// recent SetProperties call applied, which is why each method sets them again before
		/// calling.
		/// </summary>
		SourceCode.SharePoint.WebServices.K2SPContentTypes _cTypeService = null;
		SourceCode.Workflow.Common.Authentication.WebServices _webServices = null;
		private String _serviceURL = string.Empty;
		private K2Uri _serviceUri;

		private String _siteURL;
		/// <summary>
		/// Changing this after construction does not move the content-type endpoint, which stays as
		/// built in the constructor; only DeleteContentTypeFromList and the credential prompts in
		/// HandleWebException read the new value.
		/// </summary>
		public String SiteURL
		{
			get { return _siteURL; }
			set { _siteURL = value; }
		}

		private SourceCode.SharePoint.WebServices.K2SPContentType _contentType;
		public SourceCode.SharePoint.WebServices.K2SPContentType ContentType
		{
			get { return _contentType; }
			set { _contentType = value; }
		}

		public ContentTypes(String SiteURL)
		{
			_cTypeService = new SourceCode.SharePoint.WebServices.K2SPContentTypes();
			_webServices = new SourceCode.Workflow.Common.Authentication.WebServices();
			this.SiteURL = SiteURL;
			_serviceUri = new K2Uri(SiteURL);
			// The formatted site URI is joined directly to the relative path of the content-type
			// service, giving the endpoint used by every call on _cTypeService.
			_serviceURL = _serviceUri.FormatURI(true) + "_vti_bin/K2SPContentTypes.asmx";
		}

		public void DeleteContentType(String contentTypeName, CredentialCache CredCache)
		{
			// CheckFormsAuth runs while the arguments are evaluated, so any forms credential it
			// adds to the cache is already present when SetProperties applies that cache to the
			// proxy.
			_webServices.SetProperties(_cTypeService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), DesignHelper.GetSmartObjectServerConnectionString());

			// Now delete the original contentType
			_cTypeService.DeleteContentType(contentTypeName);

		}

		public void CreateContentType(SourceCode.SharePoint.WebServices.K2SPContentType contentTypeToCreate, CredentialCache CredCache)
		{
			_webServices.SetProperties(_cTypeService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), DesignHelper.GetSmartObjectServerConnectionString());

		}

		/// <summary>
		/// Goes through GetOnlineContentType, whose overload without the long-operations flag
		/// passes true for it.
		/// </summary>
		public SourceCode.SharePoint.WebServices.K2SPContentType GetContentType(String contentTypeName, bool includeObjects, bool includeCollections, CredentialCache CredCache)
		{
			return GetOnlineContentType(contentTypeName, includeObjects, includeCollections, CredCache);
		}

		public SourceCode.SharePoint.WebServices.K2SPContentType GetContentType(String contentTypeName, bool includeObjects, bool includeCollections, Boolean includeLongOperations, CredentialCache CredCache)
		{
			return GetOnlineContentType(contentTypeName, includeObjects, includeCollections, includeLongOperations, CredCache);
		}

		/// <summary>
		/// Unlike the title-based overloads this one has no long-operations flag, and a cancelled
		/// 401 surfaces as a plain Exception rather than a WebException.
		/// </summary>
		public SourceCode.SharePoint.WebServices.K2SPContentType[] GetContentTypesForList(Guid listId, Boolean includeObjects, Boolean includeCollections, CredentialCache CredCache)
		{
			return GetOnlineContentTypesForList(listId, includeObjects, includeCollections, CredCache);
		}

		/// <summary>
		/// Passes true for includeLongOperations, matching the other overloads that omit it.
		/// </summary>
		public SourceCode.SharePoint.WebServices.K2SPContentType[] GetContentTypesForList(String listTitle, Boolean includeObjects, Boolean includeCollections, CredentialCache credCache)
		{
			return GetOnlineContentTypesForList(listTitle, includeObjects, includeCollections, true, credCache);
		}

		public SourceCode.SharePoint.WebServices.K2SPContentType[] GetContentTypesForList(String listTitle, Boolean includeObjects, Boolean includeCollections, Boolean includeLongOperations, CredentialCache CredCache)
		{
			return GetOnlineContentTypesForList(listTitle, includeObjects, includeCollections, includeLongOperations, CredCache);
		}

		public SourceCode.SharePoint.WebServices.K2SPContentType[] GetDocumentSetContentTypesForList(String listTitle, Boolean includeObjects, Boolean includeCollections, CredentialCache CredCache)
		{
			return GetOnlineDocumentSetContentTypesForList(listTitle, includeObjects, includeCollections, CredCache);
		}

		public void DeleteContentTypeFromList(String listTitle, string contentTypeName, CredentialCache CredCache)
		{
			// Uses its own K2SPLists proxy, created per call and disposed by the using block, with
			// a URL rebuilt from the current SiteURL; there is no retry loop, so a WebException
			// reaches the caller.
			using (SourceCode.SharePoint.WebServices.K2SPLists listService = new SourceCode.SharePoint.WebServices.K2SPLists())
			{
				String serviceURL = new K2Uri(SiteURL).FormatURI(true) + "_vti_bin/K2SPLists.asmx";
				_webServices.SetProperties(listService, serviceURL, CredCache, Shared.CheckFormsAuth(serviceURL, ref CredCache), DesignHelper.GetSmartObjectServerConnectionString());
				listService.DeleteContentTypeFromList(listTitle, contentTypeName);
			}
		}

		/// <summary>
		/// Passes true for includeLongOperations, as the shorter GetOnlineContentTypesForWeb
		/// overload also does.
		/// </summary>
		public SourceCode.SharePoint.WebServices.K2SPContentType[] GetContentTypesForWeb(Boolean includeRootWebContentTypes, Boolean includeHidden, Boolean includeObjects, Boolean includeCollections, CredentialCache CredCache)
		{
			return GetOnlineContentTypesForWeb(includeRootWebContentTypes, includeHidden, includeObjects, includeCollections, true, CredCache);
		}

		public SourceCode.SharePoint.WebServices.K2SPContentType[] GetContentTypesForWeb(Boolean includeRootWebContentTypes, Boolean includeHidden, Boolean includeObjects, Boolean includeCollections, Boolean includeLongOperations, CredentialCache CredCache)
		{
			return GetOnlineContentTypesForWeb(includeRootWebContentTypes, includeHidden, includeObjects, includeCollections, includeLongOperations, CredCache);
		}

		public SourceCode.SharePoint.WebServices.K2SPField[] GetContentTypeFields(String contentTypeName, bool includeObjects, bool includeCollections, CredentialCache CredCache)
		{
			return GetOnlineContentTypeFields(contentTypeName, includeObjects, includeCollections, CredCache);
		}

		public SourceCode.SharePoint.WebServices.K2SPField[] GetListContentTypeFields(String listName, String contentTypeName, bool isDocumentLibrary, CredentialCache CredCache)
		{
			return GetOnlineListContentTypeFields(listName, contentTypeName, isDocumentLibrary, CredCache);
		}

		/// <summary>
		/// Like ExistsInList, FieldExists and IsValid, this makes one call with no credential
		/// retry, so an authorisation failure reaches the caller as the proxy's WebException.
		/// </summary>
		public bool Exists(String contentTypeName, CredentialCache CredCache)
		{
			_webServices.SetProperties(_cTypeService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), DesignHelper.GetSmartObjectServerConnectionString());
			return _cTypeService.ContentTypeExist(contentTypeName);
		}

		public bool ExistsInList(String listName, String contentTypeName, Boolean isDocumentLibrary, CredentialCache CredCache)
		{
			_webServices.SetProperties(_cTypeService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), DesignHelper.GetSmartObjectServerConnectionString());
			return _cTypeService.ContentTypeExistsInList(listName, contentTypeName);
		}

		public bool FieldExists(String contentTypeName, String fieldName, String listName, CredentialCache CredCache)
		{
			_webServices.SetProperties(_cTypeService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), DesignHelper.GetSmartObjectServerConnectionString());
			return _cTypeService.ContentTypeFieldExist(contentTypeName, fieldName, listName);
		}

		/// <summary>
		/// Fetches every content type of the site collection with both include flags off and
		/// compares names case-insensitively, so for example "Task" matches "task". The loop does
		/// not stop at a match but can only turn the result true, and an empty collection gives
		/// false.
		/// </summary>
		public bool IsValid(String ContentTypeName, CredentialCache CredCache)
		{
			_webServices.SetProperties(_cTypeService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), DesignHelper.GetSmartObjectServerConnectionString());
			SourceCode.SharePoint.WebServices.K2SPContentType[] col = _cTypeService.GetContentTypesForSiteCollection(false, false);

			Boolean returnValue = false;
			foreach (SourceCode.SharePoint.WebServices.K2SPContentType contentType in col)
			{
				// ToLower uses the current culture for both names.
				if (contentType.Name.ToLower() == ContentTypeName.ToLower())
				{
					returnValue = true;
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Updates the feature for the project with a taskForm, containing its content type.
		/// </summary>
		/// <param name="ProjectName">Name of the project.</param>
		/// <param name="SiteURL">The SiteURL e.g. http://localhost </param>
		/// <param name="AspxFilePath">The aspxFilePath (locally).</param>
		/// <param name="AspxAssemblyPath">The aspkAssemblyPath (locally).</param>
		/// <returns>Xml of InstanceAdded, InstanceError, ContentTypeAdded, ContentTypeError (NON GAC'ed)</returns>
		public string UpdateFeatureWithAspxTaskFormContentType(String ProjectName, String SiteURL, String AspxFilePath, String AspxAssemblyPath, CredentialCache CredCache)
		{
			_webServices.SetProperties(_cTypeService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), DesignHelper.GetSmartObjectServerConnectionString());

			// Both files are read whole into byte arrays, and only their file names travel with
			// them because GetFileName drops the folders: a path ending in forms\Task.aspx is sent
			// as Task.aspx. The service's reply string is returned unchanged.
			return _cTypeService.AddOrUpdateWorkflowTaskContentType(ProjectName, System.IO.Path.GetFileName(AspxFilePath), SourceCode.Workflow.Common.IO.Files.FileToByteArray(AspxFilePath), System.IO.Path.GetFileName(AspxAssemblyPath), SourceCode.Workflow.Common.IO.Files.FileToByteArray(AspxAssemblyPath));
		}

		public void Dispose()
		{
			_cTypeService.Dispose();
		}

		public SourceCode.SharePoint.WebServices.K2SPContentType GetOnlineContentType(String contentTypeName, bool includeObjects, bool includeCollections, CredentialCache CredCache)
		{
			return GetOnlineContentType(contentTypeName, includeObjects, includeCollections, true, CredCache);
		}

		/// <summary>
		/// Calls the service until it succeeds or the retry condition fails. Trace: the first call
		/// gets a 401, HandleWebException sets statusCode to Unauthorized and dResult to the
		/// prompt's answer. If that answer is OK the loop repeats with the same cache, and a
		/// following success sets Continue and ends it. Any failure without an HTTP response, or
		/// with a status other than 401, 403 or 407, is rethrown out of the loop.
		/// </summary>
		public SourceCode.SharePoint.WebServices.K2SPContentType GetOnlineContentType(String contentTypeName, bool includeObjects, bool includeCollections, Boolean includeLongOperations, CredentialCache CredCache)
		{
			SourceCode.SharePoint.WebServices.K2SPContentType result = null;
			// With these start values, a first-call success, which sets Continue, meets neither
			// the loop condition nor the 401 check below.
			DialogResult dResult = DialogResult.Cancel;
			HttpStatusCode statusCode = HttpStatusCode.Unused;

			do
			{
				try
				{
					_webServices.SetProperties(_cTypeService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), DesignHelper.GetSmartObjectServerConnectionString());
					result = _cTypeService.GetContentType2(contentTypeName, includeObjects, includeCollections, includeLongOperations);
					// Continue only needs to differ from Unauthorized so that the loop ends.
					statusCode = HttpStatusCode.Continue;
				}
				catch (WebException webEx)
				{
					// Rethrows unless the response carries 401, 403 or 407; for those it sets
					// statusCode from the response and dResult from the credential prompt, which
					// receives SiteURL and this CredCache.
					Shared.HandleWebException(SiteURL, CredCache, ref dResult, ref statusCode, webEx);
				}
			}
			while (dResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

			// Only a 401 whose prompt was cancelled throws here. A 403 or 407 ends the loop
			// whatever the prompt answered, and the method then returns null, since result is set
			// only by a successful call.
			if (dResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
			{
				throw new WebException(Resource.errorUnauthorised);
			}
			else
			{
				return result;
			}
		}

		public SourceCode.SharePoint.WebServices.K2SPContentType[] GetOnlineContentTypesForWeb(Boolean includeRootWebContentTypes, Boolean includeHidden, Boolean includeObjects, Boolean includeCollections, CredentialCache CredCache)
		{
			return GetOnlineContentTypesForWeb(includeRootWebContentTypes, includeHidden, includeObjects, includeCollections, true, CredCache);
		}

		/// <summary>
		/// Same prompt-and-retry loop as GetOnlineContentType, including returning null after a 403
		/// or 407.
		/// </summary>
		public SourceCode.SharePoint.WebServices.K2SPContentType[] GetOnlineContentTypesForWeb(Boolean includeRootWebContentTypes, Boolean includeHidden, Boolean includeObjects, Boolean includeCollections, Boolean includeLongOperations, CredentialCache CredCache)
		{
			SourceCode.SharePoint.WebServices.K2SPContentType[] result = null;
			DialogResult dResult = DialogResult.Cancel;
			HttpStatusCode statusCode = HttpStatusCode.Unused;

			do
			{
				try
				{
					_webServices.SetProperties(_cTypeService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), DesignHelper.GetSmartObjectServerConnectionString());
					result = _cTypeService.GetContentTypesForWeb2(includeRootWebContentTypes, includeHidden, includeObjects, includeCollections, includeLongOperations);
					statusCode = HttpStatusCode.Continue;
				}
				catch (WebException webEx)
				{
					Shared.HandleWebException(SiteURL, CredCache, ref dResult, ref statusCode, webEx);
				}
			}
			while (dResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

			if (dResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
			{
				throw new WebException(Resource.errorUnauthorised);
			}
			else
			{
				return result;
			}
		}

		/// <summary>
		/// Same loop as GetOnlineContentType, but the service call takes the list's Guid and has no
		/// long-operations flag.
		/// </summary>
		public SourceCode.SharePoint.WebServices.K2SPContentType[] GetOnlineContentTypesForList(Guid listId, Boolean includeObjects, Boolean includeCollections, CredentialCache CredCache)
		{
			SourceCode.SharePoint.WebServices.K2SPContentType[] result = null;
			DialogResult dResult = DialogResult.Cancel;
			HttpStatusCode statusCode = HttpStatusCode.Unused;
			do
			{
				try
				{
					_webServices.SetProperties(_cTypeService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), DesignHelper.GetSmartObjectServerConnectionString());
					result = _cTypeService.GetContentTypesForList(listId, includeObjects, includeCollections);
					statusCode = HttpStatusCode.Continue;
				}
				catch (WebException webEx)
				{
					Shared.HandleWebException(SiteURL, CredCache, ref dResult, ref statusCode, webEx);
				}
			}
			while (dResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

			if (dResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
			{
				// This is thrown as a plain Exception, so callers that catch only WebException, as
				// they can for the title-based overload, will not catch this case.
				throw new Exception("Unauthorised 401");
			}
			else
			{
				return result;
			}
		}

		public SourceCode.SharePoint.WebServices.K2SPContentType[] GetOnlineContentTypesForList(String listTitle, Boolean includeObjects, Boolean includeCollections, CredentialCache CredCache)
		{
			return GetOnlineContentTypesForList(listTitle, includeObjects, includeCollections, true, CredCache);
		}

		/// <summary>
		/// Same prompt-and-retry loop as GetOnlineContentType, querying by list title.
		/// </summary>
		public SourceCode.SharePoint.WebServices.K2SPContentType[] GetOnlineContentTypesForList(String listTitle, Boolean includeObjects, Boolean includeCollections, Boolean includeLongOperations, CredentialCache CredCache)
		{
			SourceCode.SharePoint.WebServices.K2SPContentType[] result = null;
			DialogResult dResult = DialogResult.Cancel;
			HttpStatusCode statusCode = HttpStatusCode.Unused;
			do
			{
				try
				{
					_webServices.SetProperties(_cTypeService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), DesignHelper.GetSmartObjectServerConnectionString());
					result = _cTypeService.GetContentTypesForListByTitle2(listTitle, includeObjects, includeCollections, includeLongOperations);
					statusCode = HttpStatusCode.Continue;
				}
				catch (WebException webEx)
				{
					Shared.HandleWebException(SiteURL, CredCache, ref dResult, ref statusCode, webEx);
				}
			}
			while (dResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

			if (dResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
			{
				throw new WebException(Resource.errorUnauthorised);
			}
			else
			{
				return result;
			}
		}

		/// <summary>
		/// Same loop as GetOnlineContentType, calling the service's document-set query for the
		/// titled list.
		/// </summary>
		public SourceCode.SharePoint.WebServices.K2SPContentType[] GetOnlineDocumentSetContentTypesForList(String listTitle, Boolean includeObjects, Boolean includeCollections, CredentialCache CredCache)
		{
			SourceCode.SharePoint.WebServices.K2SPContentType[] result = null;
			DialogResult dResult = DialogResult.Cancel;
			HttpStatusCode statusCode = HttpStatusCode.Unused;
			do
			{
				try
				{
					_webServices.SetProperties(_cTypeService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), DesignHelper.GetSmartObjectServerConnectionString());
					result = _cTypeService.GetDocumentSetContentTypesForListByTitle(listTitle, includeObjects, includeCollections);
					statusCode = HttpStatusCode.Continue;
				}
				catch (WebException webEx)
				{
					Shared.HandleWebException(SiteURL, CredCache, ref dResult, ref statusCode, webEx);
				}
			}
			while (dResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

			if (dResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
			{
				throw new WebException(Resource.errorUnauthorised);
			}
			else
			{
				return result;
			}
		}

		/// <summary>
		/// Same loop as GetOnlineContentType; a cancelled 401 becomes a plain Exception, not a
		/// WebException.
		/// </summary>
		public SourceCode.SharePoint.WebServices.K2SPField[] GetOnlineContentTypeFields(String contentTypeName, bool includeObjects, bool includeCollections, CredentialCache CredCache)
		{
			SourceCode.SharePoint.WebServices.K2SPField[] result = null;
			DialogResult dResult = DialogResult.Cancel;
			HttpStatusCode statusCode = HttpStatusCode.Unused;
			do
			{
				try
				{
					_webServices.SetProperties(_cTypeService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), DesignHelper.GetSmartObjectServerConnectionString());
					result = _cTypeService.GetContentTypeFields(contentTypeName, includeObjects, includeCollections);
					statusCode = HttpStatusCode.Continue;
				}
				catch (WebException webEx)
				{
					Shared.HandleWebException(SiteURL, CredCache, ref dResult, ref statusCode, webEx);
				}
			}
			while (dResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

			if (dResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
			{
				throw new Exception("Unauthorised 401");
			}
			else
			{
				return result;
			}
		}

		/// <summary>
		/// Same loop as GetOnlineContentType, and like GetOnlineContentTypeFields it reports a
		/// cancelled 401 as a plain Exception.
		/// </summary>
		public SourceCode.SharePoint.WebServices.K2SPField[] GetOnlineListContentTypeFields(String listName, String contentTypeName, bool isDocumentLibrary, CredentialCache CredCache)
		{
			SourceCode.SharePoint.WebServices.K2SPField[] result = null;
			DialogResult dResult = DialogResult.Cancel;
			HttpStatusCode statusCode = HttpStatusCode.Unused;
			do
			{
				try
				{
					_webServices.SetProperties(_cTypeService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), DesignHelper.GetSmartObjectServerConnectionString());
					result = _cTypeService.GetListContentTypeFields(listName, contentTypeName);
					statusCode = HttpStatusCode.Continue;
				}
				catch (WebException webEx)
				{
					Shared.HandleWebException(SiteURL, CredCache, ref dResult, ref statusCode, webEx);
				}
			}
			while (dResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

			if (dResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
			{
				throw new Exception("Unauthorised 401");
			}
			else
			{
				return result;
			}
		}
	}
}
