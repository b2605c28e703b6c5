using System;
using System.Collections.Generic;
using SourceCode.SharePoint.WebServices;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Net;
using SourceCode.Workflow.SharePoint.Common;

namespace SourceCode.Workflow.SharePoint.Common
{
    using SharePoint = SourceCode.Workflow.SharePoint.Common;
    using Version = System.Version;
    /// <summary>
    /// Each public method opens its own service wrapper for SiteURL and passes CredCache with it.
    /// Changes to SiteURL, CredCache or the filter flags therefore apply from the next call onward.
    /// GetSiteContext is the only method that prompts for credentials again when access is refused.
    /// </summary>
    public class Browser
    {
        /// <summary>
        /// Browser type control enum.
        /// </summary>
        public enum SPBrowserType
        {
            /// <summary>
            /// All lists
            /// </summary>
            AllLists = 0,
            /// <summary>
            /// Document libraries
            /// </summary>
            DocumentLibrary = 1,
            /// <summary>
            /// Lists
            /// </summary>
            List = 2,
            /// <summary>
            /// Content types
            /// </summary>
            ContentType = 3,
            /// <summary>
            /// Form templates
            /// </summary>
            FormTemplate = 4,
            /// <summary>
            /// Page layouts
            /// </summary>
            PageLayout = 5,
            /// <summary>
            /// Users and Groups
            /// </summary>
            UserGroups = 6,
            /// <summary>
            /// Web templates
            /// </summary>
            WebTemplates = 7,
        }

        /// <summary>
        /// Plugin type control enum.
        /// </summary>
        public enum SPPlugInType
        {
            /// <summary>
            /// None.
            /// </summary>
            None = 0,
            /// <summary>
            /// Document libraries
            /// </summary>
            DocumentLibraries = 1,
            /// <summary>
            /// Picture libraries
            /// </summary>
            PictureLibraries = 2,
            /// <summary>
            /// Lists
            /// </summary>
            Lists = 3,
            /// <summary>
            /// Discussion boards
            /// </summary>
            DiscussionBoards = 4,
            /// <summary>
            /// Surveys
            /// </summary>
            Surveys = 5,
            /// <summary>
            /// Site content types
            /// </summary>
            SiteContentTypes = 6,
            /// <summary>
            /// People and groups
            /// </summary>
            PeopleAndGroups = 7,
            /// <summary>
            /// Users
            /// </summary>
            Users = 8,
            /// <summary>
            /// Groups
            /// </summary>
            Groups = 9,
            /// <summary>
            /// Sites and workspaces
            /// </summary>
            SitesAndWorkspaces = 10,
        }

        /// <summary>
        /// Set by the constructor. Every call builds its service endpoint from this value at call
        /// time.
        /// </summary>
        string _siteURL = "";

        /// <summary>
        /// The URL of the site.
        /// </summary>
        public string SiteURL
        {
            get { return _siteURL; }
            set { _siteURL = value; }
        }

        K2SPSite _k2SPSite = null;

        /// <summary>
        /// The site object.
        /// </summary>
        public K2SPSite K2SPSite
        {
            get { return _k2SPSite; }
            set { _k2SPSite = value; }
        }

        /// <summary>
        /// Passed to every service call. When it is null, the services receive no explicit
        /// credentials.
        /// </summary>
        CredentialCache _CredCache = null;

        /// <summary>
        /// A collection of credentials to be passed in the HTTP request.
        /// </summary>
        public CredentialCache CredCache
        {
            get { return _CredCache; }
            set { _CredCache = value; }
        }

        bool _showCredentialPrompt = false;

        /// <summary>
        /// Indicates whether the browser should display a prompt for user credentials.
        /// </summary>
        public bool ShowCredentialPrompt
        {
            get { return _showCredentialPrompt; }
            set { _showCredentialPrompt = value; }
        }
        bool _isOnline = true;
        
        /// <summary>
        /// Indicates that the site is either on- or offline.
        /// </summary>
        public bool IsOnline
        {
            get { return _isOnline; }
        }

        /// <summary>
        /// Indicates whether the site has been configured as a claims based site.
        /// </summary>
        public bool IsClaimsSite
        {
            get 
            {
                // The claims check is a remote call, so its result is cached for the lifetime of
                // this instance. Changing SiteURL or CredCache afterwards does not reset it.
                if (!_isClaimsSiteValueSet)
                {
                    // A new service wrapper is created for each lookup and disposed straight away.
                    // No connection is kept between calls.
                    using (Sites oSites = new Sites(SiteURL))
                    {
                        _isClaimsSite = oSites.IsClaimsSite(CredCache);
                        // The flag is set only after IsClaimsSite returns. If the call throws,
                        // nothing is cached and the next read tries again.
                        _isClaimsSiteValueSet = true;
                    }
                }
                return _isClaimsSite; 
            }
        }
        /// <summary>
        /// Only meaningful once _isClaimsSiteValueSet is true.
        /// </summary>
        bool _isClaimsSite;
        bool _isClaimsSiteValueSet = false;

        /// <summary>
        /// Read only by the parameterless GetContentTypes.
        /// </summary>
        private bool _includeRootWebContentTypes = false;

        /// <summary>
        /// Relevant only for content types, this property determines whether site content types will be included in the returned collection.
        /// </summary>
        public bool IncludeRootWebContentTypes
        {
            get { return _includeRootWebContentTypes; }
            set { _includeRootWebContentTypes = value; }
        }
        /// <summary>
        /// Passed as the hidden filter to the list, library and content type queries. Folder,
        /// principal and template calls ignore it.
        /// </summary>
        bool _showHidden = false;
        /// <summary>
        /// Determines whether hidden lists and libraries are returned or hidden.
        /// </summary>
        public bool ShowHidden
        {
            get { return _showHidden; }
            set { _showHidden = value; }
        }

        private bool _includeObjects = true;
        /// <summary>
        /// Determines wether principals who are objects (not users) will be included in the query.
        /// </summary>
        public bool IncludeObjects
        {
            get { return _includeObjects; }
            set { _includeObjects = value; }
        }

        private bool _includeCollections = true;
        /// <summary>
        /// Determines whether principals who are collections will be included in the query.
        /// </summary>
        public bool IncludeCollections
        {
            get { return _includeCollections; }
            set { _includeCollections = value; }
        }

        /// <summary>
        /// Not every list query receives this flag. GetPictureLibraries,
        /// GetDocumentLibrariesExcludeTypes and GetLists(types) do not pass it.
        /// </summary>
        private bool _includeLongOperations = false;
        /// <summary>
        /// Determines whether to include long operations in the collection.
        /// (Lists and libraries that cannot load all of their items into memory.)
        /// </summary>
        public bool IncludeLongOperations
        {
            get { return _includeLongOperations; }
            set { _includeLongOperations = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Browser"/> class.
        /// </summary>
        /// <param name="SiteURL">The site URL.</param>
        public Browser(string SiteURL)
        {
            // Only the URL is set here. Credentials and filter flags keep their defaults until
            // they are assigned.
            this.SiteURL = SiteURL;
        }

        /// <summary>
        /// Gets the version of the SharePoint site.
        /// </summary>
        /// <returns></returns>
        public Version GetSPVersion()
        {
            using (SharePoint.Sites oSites = new SharePoint.Sites(SiteURL))
            {
                // The version is read from the server on each call and is not cached.
                return oSites.GetSPVersion(CredCache);
            }
        }

        /// <summary>
        /// Gets the site content types.
        /// </summary>
        /// <returns></returns>
        public K2SPContentType[] GetContentTypes()
        {
            // Assigned inside the using block and returned after the wrapper has been disposed.
            K2SPContentType[] returnValue;
            using (SharePoint.ContentTypes oContentTypes = new ContentTypes(SiteURL))
            {
                // This is the only call that passes IncludeRootWebContentTypes, so the flag has no
                // effect on the list overload.
                returnValue = oContentTypes.GetContentTypesForWeb(IncludeRootWebContentTypes, _showHidden, _includeObjects, _includeCollections, _includeLongOperations, CredCache);
            }
            return returnValue;
        }

        /// <summary>
        /// Gets the content types that are available for a particular list.
        /// </summary>
        /// <param name="listTitle">The list title.</param>
        /// <returns></returns>
        public K2SPContentType[] GetContentTypes(string listTitle)
        {
            K2SPContentType[] returnValue;
            using (SharePoint.ContentTypes oContentTypes = new ContentTypes(SiteURL))
            {
                // Only the principal flags are applied. The hidden and long operation flags are
                // not passed for a single list.
                returnValue = oContentTypes.GetContentTypesForList(listTitle, _includeObjects, _includeCollections, CredCache);
            }
            return returnValue;
        }

        public K2SPDocTemplate[] GetDocTemplates(bool includeHidden)
        {
            using (SharePoint.DocumentLibraries oDocLibsCls = new DocumentLibraries(SiteURL))
            {
                return oDocLibsCls.GetDocTemplates(CredCache);
            }
        }

        /// <summary>
        /// Gets the document conversions available for a document library.
        /// </summary>
        /// <returns></returns>
        public K2SPDocumentConverter[] GetDocumentConverters()
        {
            using (SharePoint.PublishingService oPublishingClass = new PublishingService(SiteURL))
            {
                return oPublishingClass.GetDocumentConverters(CredCache);
            }
        }

        /// <summary>
        /// Gets the document libraries of specific type(s).
        /// </summary>
        /// <param name="types">The types.</param>
        /// <returns></returns>
        public K2SPDocumentLibrary[] GetDocumentLibraries(K2SPListTemplateType[] types)
        {
            using (SharePoint.DocumentLibraries oDocLibsCls = new DocumentLibraries(SiteURL))
            {
                return oDocLibsCls.GetDocumentLibraries(_showHidden, _includeObjects, _includeCollections, _includeLongOperations, types, CredCache);
            }
        }

        /// <summary>
        /// Gets the document libraries excluding the specific template types.
        /// </summary>
        /// <param name="excludeTypes">The exclude types.</param>
        /// <returns></returns>
        public K2SPDocumentLibrary[] GetDocumentLibrariesExcludeTypes(K2SPListTemplateType[] excludeTypes)
        {
            using (SharePoint.DocumentLibraries oDocLibsCls = new DocumentLibraries(SiteURL))
            {
                return oDocLibsCls.GetDocumentLibrariesExcludeTemplateTypes(_showHidden, _includeObjects, _includeCollections, excludeTypes, CredCache);
            }
        }

        /// <summary>
        /// Gets the picture libraries (same as document library 109 and Wiki library 116)
        /// </summary>
        /// <returns></returns>
        public K2SPDocumentLibrary[] GetPictureLibraries()
        {
            using (SharePoint.DocumentLibraries oDocLibsCls = new DocumentLibraries(SiteURL))
            {
                // Only picture and wiki page library templates are requested, and both are
                // filtered through the document library query.
                List<K2SPListTemplateType> types = new List<K2SPListTemplateType>();
                types.Add(K2SPListTemplateType.PictureLibrary);
                types.Add(K2SPListTemplateType.WiKiPageLibrary);
                return oDocLibsCls.GetDocumentLibraries(_showHidden, _includeObjects, _includeCollections, types.ToArray(), CredCache);
            }
        }

        /// <summary>
        /// Gets the lists.
        /// </summary>
        /// <returns></returns>
        public K2SPList[] GetLists()
        {
            using (SharePoint.Lists oListsCls = new Lists(SiteURL))
            {
                // Discussion boards and surveys are left out because they have their own getters,
                // GetDicussionBoards and GetSurveys.
                K2SPListTemplateType[] excludeTypes = new K2SPListTemplateType[]{ K2SPListTemplateType.DiscussionBoard, K2SPListTemplateType.Survey};
                return oListsCls.GetListsExcludeTemplateTypes(_showHidden, _includeObjects, _includeCollections, _includeLongOperations, excludeTypes, CredCache, true);
            }
        }

        /// <summary>
        /// Gets the lists of a specific type(s).
        /// </summary>
        /// <param name="types">The types.</param>
        /// <returns></returns>
        public K2SPList[] GetLists(K2SPListTemplateType[] types)
        {
            using (SharePoint.Lists oListsCls = new Lists(SiteURL))
            {
                // All three base types are searched, so the template types alone decide which
                // lists match.
                K2SPBaseType[] baseTypes = new K2SPBaseType[3] { K2SPBaseType.GenericList, K2SPBaseType.DiscussionBoard, K2SPBaseType.Survey };
                // The third argument is always false here. GetDicussionBoards and GetSurveys pass
                // true.
                return oListsCls.GetListsOfTypes(baseTypes, _showHidden, false, types, CredCache);
            }
        }

        /// <summary>
        /// Gets the lists of a specific type(s).
        /// </summary>
        /// <param name="types">The types.</param>
        /// <returns></returns>
        public K2SPList[] GetLists(K2SPBaseType[] baseTypes, K2SPListTemplateType[] types)
        {
            using (SharePoint.Lists oListsCls = new Lists(SiteURL))
            {
                return oListsCls.GetListsOfTypes(baseTypes, this.ShowHidden, false, _includeLongOperations, types, CredCache);
            }
        }

        /// <summary>
        /// Gets the lists excluding certain specific template type(s).
        /// </summary>
        /// <param name="excludeTypes">The exclude types.</param>
        /// <returns></returns>
        public K2SPList[] GetListsExcludeTypes(K2SPListTemplateType[] excludeTypes)
        {
            using (SharePoint.Lists oListsCls = new Lists(SiteURL))
            {
                return oListsCls.GetListsExcludeTemplateTypes(_showHidden, _includeObjects, _includeCollections, _includeLongOperations, excludeTypes, CredCache, true);
            }
        }

        /// <summary>
        /// Gets the folders in a list.
        /// </summary>
        /// <param name="listNameOrTitle">The list name or title.</param>
        /// <param name="folderURL">The folder URL.</param>
        /// <returns></returns>
        public K2SPFolder[] GetListFolders(string listNameOrTitle, string folderURL)
        {
            using (SharePoint.Lists oListsCls = new Lists(SiteURL))
            {
                return oListsCls.GetListFolders(listNameOrTitle, CredCache);
            }
        }

        /// <summary>
        /// Gets the sub folders in a document library.
        /// </summary>
        /// <param name="folderURL">The folder URL.</param>
        /// <returns></returns>
        public K2SPFolder[] GetSubFolders(string folderURL)
        {
            using (SharePoint.Lists oListsCls = new Lists(SiteURL))
            {
                // This overload sends no list name, so the service resolves the folder from its
                // URL alone.
                return oListsCls.GetSubFolders(folderURL, _includeObjects, _includeCollections, CredCache);
            }
        }

        /// <summary>
        /// Gets the sub folders in a document library.
        /// </summary>
        /// <param name="listNameOrTitle">The list name or title.</param>
        /// <param name="folderURL">The folder URL.</param>
        /// <returns></returns>
        public K2SPFolder[] GetSubFolders(string listNameOrTitle, string folderURL)
        {
            using (SharePoint.Lists oListsCls = new Lists(SiteURL))
            {
                return oListsCls.GetListSubFolders(listNameOrTitle, folderURL, _includeObjects, _includeCollections, _includeLongOperations, CredCache);
            }
        }

        /// <summary>
        /// Gets the sub folders in a document library specifying whether to include document sets.
        /// </summary>
        /// <param name="listNameOrTitle"></param>
        /// <param name="folderURL"></param>
        /// <param name="includeDocumentSets"></param>
        /// <returns></returns>
        public K2SPFolder[] GetSubFolders(string listNameOrTitle, string folderURL, bool includeDocumentSets)
        {
            using (SharePoint.Lists oListsCls = new Lists(SiteURL))
            {
                // Same as the previous overload, with document sets included or excluded
                // explicitly.
                return oListsCls.GetListSubFolders(listNameOrTitle, folderURL, _includeObjects, _includeCollections, _includeLongOperations, CredCache, includeDocumentSets);
            }
        }

        /// <summary>
        /// Gets the discussion boards.
        /// </summary>
        /// <returns></returns>
        public K2SPList[] GetDicussionBoards()
        {
            using (SharePoint.Lists oListsCls = new Lists(SiteURL))
            {
                // GenericList is included along with DiscussionBoard, so lists filed under the
                // generic base type can still match the DiscussionBoard template.
                List<K2SPBaseType> baseTypes = new List<K2SPBaseType>();
                baseTypes.Add(K2SPBaseType.DiscussionBoard);
                baseTypes.Add(K2SPBaseType.GenericList);

                List<K2SPListTemplateType> types = new List<K2SPListTemplateType>();
                types.Add(K2SPListTemplateType.DiscussionBoard);

                // The third argument is true here, unlike in the GetLists overloads.
                return oListsCls.GetListsOfTypes(baseTypes.ToArray(), _showHidden, true, _includeLongOperations, types.ToArray(), CredCache);
            }
        }

        /// <summary>
        /// Gets the surveys.
        /// </summary>
        /// <returns></returns>
        public K2SPList[] GetSurveys()
        {
            using (SharePoint.Lists oListsCls = new Lists(SiteURL))
            {
                // GenericList is included for the same reason as for discussion boards. The Survey
                // template type narrows the result.
                List<K2SPBaseType> baseTypes = new List<K2SPBaseType>();
                baseTypes.Add(K2SPBaseType.Survey);
                baseTypes.Add(K2SPBaseType.GenericList);

                List<K2SPListTemplateType> types = new List<K2SPListTemplateType>();
                types.Add(K2SPListTemplateType.Survey);

                return oListsCls.GetListsOfTypes(baseTypes.ToArray(), _showHidden, true, _includeLongOperations, types.ToArray(), CredCache);
            }
        }

        /// <summary>
        /// Gets the form templates.
        /// </summary>
        /// <returns></returns>
        public K2SPFormTemplate[] GetFormTemplates()
        {
            using (SharePoint.FormsServices oFormsServicesCls = new FormsServices(SiteURL))
            {
                return oFormsServicesCls.GetFormTemplates(CredCache);
            }
        }

        /// <summary>
        /// Gets the principals.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <returns></returns>
        public K2SPPrincipal[] GetPrincipals(K2SPPrincipalType filter)
        {
            using (SharePoint.UsersGroups oUsersGroupsCls = new UsersGroups(SiteURL))
            {
                // The filter selects which principal kinds are returned, and the object and
                // collection flags narrow them further.
                return oUsersGroupsCls.GetPrincipals(filter, _includeObjects, _includeCollections, CredCache);
            }
        }

        /// <summary>
        /// Gets list principals.
        /// </summary>
        /// <param name="listTitle">The list title.</param>
        /// <returns></returns>
        public K2SPPrincipal[] GetPrincipals(string listTitle)
        {
            using (SharePoint.UsersGroups oUsersGroupsCls = new UsersGroups(SiteURL))
            {
                return oUsersGroupsCls.GetListPrincipals(listTitle, _includeObjects, _includeCollections, CredCache);
            }
        }

        /// <summary>
        /// Gets principals for the web.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <returns></returns>
        public K2SPPrincipal[] GetPrincipalsForWeb(K2SPPrincipalType filter)
        {
            using (SharePoint.UsersGroups oUsersGroupsCls = new UsersGroups(SiteURL))
            {
                // Same filtering as GetPrincipals, scoped to the web.
                return oUsersGroupsCls.GetPrincipalsForWeb(filter, _includeObjects, _includeCollections, CredCache);
            }
        }

        /// <summary>
        /// Gets the users of a group.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public K2SPUser[] GetUsersOfGroup(string name)
        {
            using (SharePoint.UsersGroups oUsersGroupsCls = new UsersGroups(SiteURL))
            {
                return oUsersGroupsCls.GetUsersInGroup(name, _includeObjects, _includeCollections, CredCache);
            }
        }

        /// <summary>
        /// Gets the sharepoint groups.
        /// </summary>
        /// <returns></returns>
        public K2SPPrincipal[] GetSPGroups()
        {
            using (SharePoint.UsersGroups oUsersGroupsCls = new UsersGroups(SiteURL))
            {
                // The credentials come first in this call, unlike in the other UsersGroups calls.
                return oUsersGroupsCls.GetSiteGroups(CredCache, _includeObjects, _includeCollections);
            }
        }

        /// <summary>
        /// Gets the page layouts.
        /// </summary>
        /// <returns></returns>
        public K2SPPageLayout[] GetPageLayouts()
        {
            using (SharePoint.PublishingService oPublishingSite = new PublishingService(SiteURL))
            {
                return oPublishingSite.GetPageLayouts(CredCache);
            }
        }

        /// <summary>
        /// Gets the sub webs.
        /// </summary>
        /// <returns></returns>
        public K2SPWeb[] GetSubWebs()
        {
            using (SharePoint.Webs webs = new Webs(SiteURL))
            {
                // The web service result is copied into a new list, so the returned array belongs
                // to the caller.
                List<K2SPWeb> returnCollection = new List<K2SPWeb>();
                returnCollection.AddRange(webs.GetSubWebs(CredCache));
                return returnCollection.ToArray();
            }
        }
        /// <summary>
        /// Gets the list of list templates.
        /// </summary>
        /// <param name="includeHidden">if set to <c>true</c> [include hidden].</param>
        /// <returns></returns>
        public K2SPListTemplate[] GetListtemplates(bool includeHidden)
        {
            using (SharePoint.Lists list = new Lists(SiteURL))
            {
                return list.GetListTemplates(includeHidden, CredCache);
            }
        }

        /// <summary>
        /// Gets the official file record holds.
        /// </summary>
        /// <param name="includeHoldsPendingRelease">if set to <c>true</c> [include holds pending release].</param>
        /// <returns></returns>
        [Obsolete]
        public K2SPListItem[] GetRecordHolds(bool includeHoldsPendingRelease)
        {
            using (SharePoint.OfficialFiles oOfficialFiles = new OfficialFiles(SiteURL))
            {
                // Holds pending release are returned only when the argument is true.
                return oOfficialFiles.GetRecordHolds(CredCache, includeHoldsPendingRelease);
            }
        }

        /// <summary>
        /// Gets the web templates.
        /// </summary>
        /// <returns></returns>
        public K2SPWebTemplate[] GetWebTemplates()
        {
            using (SharePoint.Sites oSites = new Sites(SiteURL))
            {
                return oSites.GetWebTemplates(CredCache);
            }
        }

        /// <summary>
        /// Gets the web parts.
        /// </summary>
        /// <returns></returns>
        public K2SPListItem[] GetWebParts()
        {
            using (SharePoint.Webs oWebs = new Webs(SiteURL))
            {
                return oWebs.GetWebParts(CredCache);
            }
        }

        /// <summary>
        /// Gets all lists.
        /// </summary>
        /// <returns></returns>
        public K2SPList[] GetAllLists()
        {
            using (SharePoint.Lists oLists = new Lists(SiteURL))
            {
                // Reads the field directly instead of the CredCache property. Both give the same
                // value.
                return oLists.GetAllLists(_showHidden, _includeObjects, _includeCollections, _includeLongOperations, _CredCache);
            }
        }

        /// <summary>
        /// Gets the site context. (needed for LobService).
        /// </summary>
        /// <returns></returns>
        public K2SPSite GetSiteContext()
        {
            using (SharePoint.Sites sites = new Sites(SiteURL))
            {
                // Remains null when the site is not valid. Callers must handle a null result that
                // comes without an exception.
                K2SPSite returnValue = null;
                // Starts as Cancel so that, if no exception occurs, the loop condition fails and
                // the call is made only once.
                DialogResult result = DialogResult.Cancel;
                // Unused is a placeholder meaning that no response has been classified yet. Either
                // a success or the exception handler replaces it before the loop condition is
                // checked.
                HttpStatusCode ResponseStatus = HttpStatusCode.Unused;
                // Retries only while the prompt returned OK and the last failure was 401, so each
                // accepted prompt makes one more attempt with whatever credentials the handler
                // left in CredCache. A cancelled prompt or any other status ends the loop.
                do
                {
                    // Only WebException is caught here. Any other exception, including a
                    // SoapException, leaves the method without a retry.
                    try
                    {
                        if (sites.IsValid(CredCache, true, true))
                        {
                            returnValue = sites.Site;
                        }
                        // Continue is written on every path that does not throw, including when
                        // IsValid returns false. This stops the loop even though returnValue stays
                        // null.
                        ResponseStatus = HttpStatusCode.Continue;
                    }
                    catch (WebException webEx)
                    {
                        // Expected to set result from the credential prompt and ResponseStatus
                        // from the response in webEx. Both are passed by ref because the loop and
                        // the check below depend on them.
                        Shared.HandleWebException(SiteURL, CredCache, ref result, ref ResponseStatus, webEx);
                    }
                }
                while (result == DialogResult.OK && ResponseStatus == HttpStatusCode.Unauthorized);

                // A cancelled prompt after a 401 is turned into an exception, so the caller can
                // tell a refused login apart from a site that is not valid, which returns null.
                if (result == DialogResult.Cancel && ResponseStatus == HttpStatusCode.Unauthorized)
                {
                    // The message text is fixed. Callers must not rely on it for anything other
                    // than display.
                    throw new Exception("Unauthorised 401");
                }

                return returnValue;
            }
        }

        public K2SPList GetHoldsList()
        {
            return null;
        }

        public K2SPContentType[] GetDocumentSetContentTypes(string listTitle)
        {
            K2SPContentType[] returnValue;
            using (SharePoint.ContentTypes oContentTypes = new ContentTypes(SiteURL))
            {
                // Returns only document set content types for the named list, filtered by the
                // principal flags.
                returnValue = oContentTypes.GetDocumentSetContentTypesForList(listTitle, _includeObjects, _includeCollections, CredCache);
            }
            return returnValue;
        }

        public void DeleteContentType(string listTitle, string contentTypeName)
        {
            using (SharePoint.ContentTypes contentTypes = new ContentTypes(SiteURL))
            {
                // Removes the content type from the named list only.
                contentTypes.DeleteContentTypeFromList(listTitle, contentTypeName, CredCache);
            }
        }

        public void DeleteContentType(string contentTypeName)
        {
            using (SharePoint.ContentTypes contentTypes = new ContentTypes(SiteURL))
            {
                // Removes the content type by name from the site, not from a single list.
                contentTypes.DeleteContentType(contentTypeName, CredCache);
            }
        }

        public void DeleteFormTemplate(string formTemplateURN)
        {
            using (SharePoint.FormsServices forms = new FormsServices(SiteURL))
            {
                // The template is identified by its URN, not by its URL.
                forms.DeleteFormTemplate(formTemplateURN, CredCache);
            }
        }

        public void DeleteListFolder(string folderURL)
        {
            using (SharePoint.Lists lists = new Lists(SiteURL))
            {
                // Identified by the folder URL alone. No list title is needed.
                lists.DeleteListFolder(folderURL, CredCache);
            }
        }

        public void DeleteListItem(string listTitle, int holdId)
        {
            using (SharePoint.ListItems listItems = new ListItems(SiteURL))
            {
                // holdId is passed on as the item id within the named list.
                listItems.DeleteListItem(listTitle, holdId, CredCache);
            }
        }

        public void DeleteList(string listTitle)
        {
            using (SharePoint.Lists lists = new Lists(SiteURL))
            {
                // Deletes the whole list by title.
                lists.DeleteList(listTitle, CredCache);
            }
        }
    }
}
