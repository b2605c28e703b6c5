using System;
using System.Collections.Generic;
using SourceCode.SharePoint.WebServices;
using SourceCode.Workflow.Common.Authentication;
using SourceCode.Workflow.Common.Validation;
using System.Net;
using System.Windows.Forms;
using System.Web.Services.Protocols;

namespace SourceCode.Workflow.SharePoint.Common
{
    /// <summary>
    /// Wraps one SOAP proxy for the site's list web service. Every call reconfigures the shared
    /// proxy first, so one instance should not be used from several threads at once.
    /// </summary>
    public class Lists : IDisposable
    {
        #region Internal Variables

        private K2SPLists _listService;
        private WebServices _webServices;
        private K2Uri _serviceUri;
        private string _serviceURL = String.Empty;

        private string _siteURL;
        private K2SPList _list;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or Sets the URL of the Site.
        /// </summary>
        public string SiteURL
        {
            get { return _siteURL; }
            set { _siteURL = value; }
        }

        /// <summary>
        /// Gets or Sets the List.
        /// </summary>
        public K2SPList List
        {
            get { return _list; }
            set { _list = value; }
        }

        #endregion


        /// <summary>
        /// Gets the Catalog.
        /// </summary>
        /// <param name="CatalogType">The Catalog type to retrieve.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        public K2SPList GetOnlineCatalog(K2SPListTemplateType catalogType, CredentialCache CredCache)
        {
            // The defaults are no objects, no collections, with long operations.
            return GetOnlineCatalog(catalogType, CredCache, false, false, true);
        }

        /// <summary>
        /// Gets the Catalog.
        /// </summary>
        /// <param name="CatalogType">The Catalog type to retrieve.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within the catalog.</param>
        /// <param name="includeCollections"> Determines whether to retrieve collections or not within the catalog.</param>
        /// <param name="includeLongOperations"> Determines whether to retrieve long operations or not within the catalog.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        public K2SPList GetOnlineCatalog(K2SPListTemplateType catalogType, CredentialCache CredCache, bool includeObjects, bool includeCollections, bool includeLongOperations)
        {
            K2SPList catalog = null;
            // The starting value is Cancel, so a failure that never reaches the prompt ends the
            // loop instead of retrying.
            DialogResult credResult = DialogResult.Cancel;
            // Unused marks "no call finished yet". Success replaces it with Continue, and a caught
            // WebException gets whatever the handler writes.
            HttpStatusCode statusCode = HttpStatusCode.Unused;

            do
            {
                try
                {
                    //Setup the Web Services
                    _webServices.SetProperties(_listService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    catalog = _listService.GetCatalog2(catalogType, includeObjects, includeCollections, includeLongOperations);
                    // Continue is the success marker. Any value other than Unauthorized ends the
                    // loop.
                    statusCode = HttpStatusCode.Continue;
                }
                catch(WebException Ex)
                {
                    // The handler may prompt for credentials. It reports the outcome through
                    // credResult and the HTTP status through statusCode, and both drive the loop
                    // condition.
                    Shared.HandleWebException(SiteURL, CredCache, ref credResult, ref statusCode, Ex);
                }
            } while (credResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

            // Only a cancelled prompt after a 401 is raised to the caller. If the handler leaves
            // any other status, the method returns the result variable, which still holds null.
            if (credResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
            {
                throw new WebException(Resource.errorUnauthorised);
            }

            // This is null unless a call succeeded.
            return catalog;
        }

        /// <summary>
        /// Gets the List Details.
        /// </summary>
        /// <param name="listTitle">The Title of the List.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within a list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within a list.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        public K2SPList GetOnlineList(string listTitle, bool includeObjects, bool includeCollections, CredentialCache CredCache)
        {
            // Long operations are included by default.
            return GetOnlineList(listTitle, includeObjects, includeCollections, true, CredCache);
        }

        /// <summary>
        /// Gets the List Details.
        /// </summary>
        /// <param name="listTitle">The Title of the List.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within a list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within a list.</param>
        /// <param name="includeLongOperations">Determines whether to retrieve long operations or not within a list.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        public K2SPList GetOnlineList(string listTitle, bool includeObjects, bool includeCollections, bool includeLongOperations, CredentialCache CredCache)
        {
            K2SPList onlineList = null;
            DialogResult credResult = DialogResult.Cancel;
            HttpStatusCode statusCode = HttpStatusCode.Unused;
            
            do 
            {
                try
                {
                    //Setup the Web Services
                    _webServices.SetProperties(_listService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    // The same loop, result and exception rules apply as in GetOnlineCatalog.
                    onlineList = _listService.GetListDetail2(listTitle, includeObjects, includeCollections, includeLongOperations);
                    statusCode = HttpStatusCode.Continue;
                }
                catch(WebException Ex)
                {
                    Shared.HandleWebException(SiteURL, CredCache, ref credResult, ref statusCode, Ex);
                }
            } while (credResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

            if (credResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
            {
                throw new WebException(Resource.errorUnauthorised);
            }

            return onlineList;
        }

        /// <summary>
        /// Gets all Lists.
        /// </summary>
        /// <param name="includeHidden">Determines whether to include Hidden lists or not.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within a list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within a list.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        public K2SPList[] GetOnlineLists(bool includeHidden, bool includeObjects, bool includeCollections, CredentialCache CredCache)
        {
            K2SPList[] allLists = null;
            DialogResult credResult = DialogResult.Cancel;
            HttpStatusCode statusCode = HttpStatusCode.Unused;

            do
            {
                try
                {
                    //Setup the Web Services
                    _webServices.SetProperties(_listService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    allLists = _listService.GetLists(includeHidden, includeCollections, includeObjects);
                    statusCode = HttpStatusCode.Continue;
                }
                catch(WebException Ex)
                {
                    Shared.HandleWebException(SiteURL, CredCache, ref credResult, ref statusCode, Ex);
                }
            } while (credResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

            if (credResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
            {
                // This path throws a plain Exception rather than a WebException, so callers that
                // catch only WebException will not see it.
                throw new Exception("Unauthorised 401");
            }

            return allLists;
        }

        /// <summary>
        /// Gets all Lists.
        /// </summary>
        /// <param name="includeHidden">Determines whether to include Hidden lists or not.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within a list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within a list.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        public K2SPList[] GetAllOnlineLists(bool includeHidden, bool includeObjects, bool includeCollections, CredentialCache CredCache)
        {
            // Long operations are included by default.
            return GetAllOnlineLists(includeHidden, includeObjects, includeCollections, true, CredCache);
        }

        /// <summary>
        /// Gets all Lists.
        /// </summary>
        /// <param name="includeHidden">Determines whether to include Hidden lists or not.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within a list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within a list.</param>
        /// <param name="includeLongOperations">Determines whether to retrieve long operations or not within a list.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        public K2SPList[] GetAllOnlineLists(bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations, CredentialCache CredCache)
        {
            K2SPList[] allLists = null;
            DialogResult credResult = DialogResult.Cancel;
            HttpStatusCode statusCode = HttpStatusCode.Unused;

            do
            {
                try
                {
                    //Setup the Web Services
                    _webServices.SetProperties(_listService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    allLists = _listService.GetAllLists2(includeHidden, includeObjects, includeCollections, includeLongOperations);
                    statusCode = HttpStatusCode.Continue;
                }
                catch (WebException Ex)
                {
                    Shared.HandleWebException(SiteURL, CredCache, ref credResult, ref statusCode, Ex);
                }
            } while (credResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

            if (credResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
            {
                throw new WebException(Resource.errorUnauthorised);
            }

            return allLists;
        }

        /// <summary>
        /// Gets all lists for the specified types.
        /// </summary>
        /// <param name="baseTypes">The Base types of the list to retrieve.</param>
        /// <param name="includeHidden">Determines whether to include Hidden lists or not.</param>
        /// <param name="includeFolders">Determines whether to include folders or not.</param>
        /// <param name="templateTypes">List template types to include in the retrieval.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        public K2SPList[] GetOnlineListsOfTypes(K2SPBaseType[] baseTypes, bool includeHidden, bool includeFolders, K2SPListTemplateType[] templateTypes, CredentialCache CredCache)
        {
            // Long operations are included by default.
            return GetOnlineListsOfTypes(baseTypes, includeHidden, includeFolders, true, templateTypes, CredCache);
        }

        /// <summary>
        /// Gets all lists for the specified types.
        /// </summary>
        /// <param name="baseTypes">The Base types of the list to retrieve.</param>
        /// <param name="includeHidden">Determines whether to include Hidden lists or not.</param>
        /// <param name="includeFolders">Determines whether to include folders or not.</param>
        /// <param name="includeLongOperations">Determines whether to retrieve long operations or not within a list.</param>
        /// <param name="templateTypes">List template types to include in the retrieval.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        public K2SPList[] GetOnlineListsOfTypes(K2SPBaseType[] baseTypes, bool includeHidden, bool includeFolders, bool includeLongOperations, K2SPListTemplateType[] templateTypes, CredentialCache CredCache)
        {
            K2SPList[] allLists = null;
            DialogResult credResult = DialogResult.Cancel;
            HttpStatusCode statusCode = HttpStatusCode.Unused;

            do
            {
                try
                {
                    //Setup the Web Services
                    _webServices.SetProperties(_listService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    // The fourth argument to the service is always true here and is not exposed to
                    // callers.
                    allLists = _listService.GetListsOfTypes2(baseTypes, includeHidden, includeFolders, true, includeLongOperations, templateTypes);
                    statusCode = HttpStatusCode.Continue;
                }
                catch (WebException Ex)
                {
                    Shared.HandleWebException(SiteURL, CredCache, ref credResult, ref statusCode, Ex);
                }
            } while (credResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

            if (credResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
            {
                throw new WebException(Resource.errorUnauthorised);
            }

            return allLists;
        }

        /// <summary>
        /// Gets all lists except those of the specified types.
        /// </summary>
        /// <param name="includeHidden">Determines whether to include Hidden lists or not.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within a list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within a list.</param>
        /// <param name="includeLongOperations">Determines whether to retrieve long operations or not within a list.</param>
        /// <param name="templateTypes">Types of lists to exclude from the results.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        internal K2SPList[] GetOnlineListsExcludeTemplateTypes(bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations, K2SPListTemplateType[] templateTypes, CredentialCache CredCache)
        {
            K2SPList[] allLists = null;
            DialogResult credResult = DialogResult.Cancel;
            HttpStatusCode statusCode = HttpStatusCode.Unused;

            do
            {
                try
                {
                    //Setup the Web Services
                    _webServices.SetProperties(_listService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    allLists = _listService.GetListsExcludeTemplateTypes2(includeHidden, includeObjects, includeCollections, includeLongOperations, templateTypes);
                    statusCode = HttpStatusCode.Continue;
                }
                catch (WebException Ex)
                {
                    Shared.HandleWebException(SiteURL, CredCache, ref credResult, ref statusCode, Ex);
                }
            } while (credResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

            if (credResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
            {
                throw new WebException(Resource.errorUnauthorised);
            }

            return allLists;
        }

        /// <summary>
        /// Gets all lists for the web.
        /// </summary>
        /// <param name="includeHidden">Determines whether to include Hidden lists or not.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within a list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within a list.</param>
        /// <param name="templateTypes">Types of lists to exclude from the results.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        internal K2SPList[] GetAllOnlineListsExcludeTemplateTypes(bool includeHidden, bool includeObjects, bool includeCollections, K2SPListTemplateType[] templateTypes, CredentialCache CredCache)
        {
            K2SPList[] allLists = null;
            DialogResult credResult = DialogResult.Cancel;
            HttpStatusCode statusCode = HttpStatusCode.Unused;

            do
            {
                try
                {
                    //Setup the Web Services
                    _webServices.SetProperties(_listService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    allLists = _listService.GetAllListsExcludeTemplateTypes(includeHidden, includeObjects, includeCollections, templateTypes);
                    statusCode = HttpStatusCode.Continue;
                }
                catch (WebException Ex)
                {
                    Shared.HandleWebException(SiteURL, CredCache, ref credResult, ref statusCode, Ex);
                }
            } while (credResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

            if (credResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
            {
                // This throws a plain Exception, not a WebException.
                throw new Exception("Unauthorised 401");
            }

            return allLists;
        }

        /// <summary>
        /// Gets all List Templates.
        /// </summary>
        /// <param name="includeHidden">Determines whether to include Hidden lists or not.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        private K2SPListTemplate[] GetOnlineListTemplates(bool includeHidden, CredentialCache CredCache)
        {
            // Template retrieval shares the same credential retry loop as the list calls.
            K2SPListTemplate[] allLists = null;
            DialogResult credResult = DialogResult.Cancel;
            HttpStatusCode statusCode = HttpStatusCode.Unused;

            do
            {
                try
                {
                    //Setup the Web Services
                    _webServices.SetProperties(_listService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    allLists = _listService.GetListTemplates(includeHidden);
                    statusCode = HttpStatusCode.Continue;
                }
                catch (WebException Ex)
                {
                    Shared.HandleWebException(SiteURL, CredCache, ref credResult, ref statusCode, Ex);
                }
            } while (credResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

            if (credResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
            {
                throw new Exception("Unauthorised 401");
            }

            return allLists;
        }

        /// <summary>
        /// Gets all List Templates while offline.
        /// </summary>
        /// <param name="includeHidden">Determines whether to include Hidden lists or not.</param>
        private K2SPListTemplate[] GetOfflineListTemplates(bool includeHidden)
        {
            // This always returns null, so callers must handle a null array.
            return null;
        }

        /// <summary>
        /// Gets all folders within a given List based on the List's ID.
        /// </summary>
        /// <param name="listId">The ID of the List.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        public K2SPFolder[] GetOnlineListFolders(Guid listId, CredentialCache CredCache)
        {
            K2SPFolder[] assignedList = null;
            DialogResult credResult = DialogResult.Cancel;
            HttpStatusCode statusCode = HttpStatusCode.Unused;

            do
            {
                try
                {
                    //Setup the Web Services
                    _webServices.SetProperties(_listService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    // The list is identified by GUID. The string overload below looks it up by
                    // name or title instead.
                    assignedList = _listService.GetListFoldersByGuid(listId);
                    statusCode = HttpStatusCode.Continue;
                }
                catch (WebException Ex)
                {
                    Shared.HandleWebException(SiteURL, CredCache, ref credResult, ref statusCode, Ex);
                }
            } while (credResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

            if (credResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
            {
                throw new Exception("Unauthorised 401");
            }

            return assignedList;
        }

        /// <summary>
        /// Gets all folders within a given List based on the List's Name or Title.
        /// </summary>
        /// <param name="listNameOrTitle">The Title of the List.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        public K2SPFolder[] GetOnlineListFolders(string listNameOrTitle, CredentialCache CredCache)
        {
            K2SPFolder[] assignedList = null;
            DialogResult credResult = DialogResult.Cancel;
            HttpStatusCode statusCode = HttpStatusCode.Unused;

            do
            {
                try
                {
                    //Setup the Web Services
                    _webServices.SetProperties(_listService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    assignedList = _listService.GetListFoldersByNameOrTitle(listNameOrTitle);
                    statusCode = HttpStatusCode.Continue;
                }
                catch (WebException Ex)
                {
                    Shared.HandleWebException(SiteURL, CredCache, ref credResult, ref statusCode, Ex);
                }
            } while (credResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

            if (credResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
            {
                throw new Exception("Unauthorised 401");
            }

            return assignedList;
        }

        /// <summary>
        /// Retrieve the sub folders for a list.
        /// </summary>
        /// <param name="listNameOrTitle">The Title of the List.</param>
        /// <param name="folderURL">The URL of the folder.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within the list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within the list.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        public K2SPFolder[] GetOnlineListSubFolders(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections, CredentialCache CredCache) 
        {
            // Long operations are included by default.
            return GetOnlineListSubFolders(listNameOrTitle, folderURL, includeObjects, includeCollections, true, CredCache);
        }

        /// <summary>
        /// Retrieve the sub folders for a list.
        /// </summary>
        /// <param name="listNameOrTitle">The Title of the List.</param>
        /// <param name="folderURL">The URL of the folder.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within the list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within the list.</param>
        /// <param name="includeLongOperations">Determines whether to retrieve long operations or not within the list.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        public K2SPFolder[] GetOnlineListSubFolders(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections, bool includeLongOperations, CredentialCache CredCache)
        {
            K2SPFolder[] assignedList = null;
            DialogResult credResult = DialogResult.Cancel;
            HttpStatusCode statusCode = HttpStatusCode.Unused;

            do
            {
                try
                {
                    //Setup the Web Services
                    _webServices.SetProperties(_listService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    assignedList = _listService.GetListSubFolders2(listNameOrTitle, folderURL, includeObjects, includeCollections, includeLongOperations);
                    statusCode = HttpStatusCode.Continue;
                }
                catch (WebException Ex)
                {
                    Shared.HandleWebException(SiteURL, CredCache, ref credResult, ref statusCode, Ex);
                }
            } while (credResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

            if (credResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
            {
                throw new WebException(Resource.errorUnauthorised);
            }

            return assignedList;
        }

        /// <summary>
        /// Retrieve the sub folders for a list.
        /// </summary>
        /// <param name="listNameOrTitle">The Title of the List.</param>
        /// <param name="folderURL">The URL of the folder.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within the list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within the list.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        /// <param name="includeDocumentSets">Determines whether to retrieve document sets or not within the list.</param>
        public K2SPFolder[] GetOnlineListSubFolders(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections, CredentialCache CredCache, bool includeDocumentSets)
        {
            // Long operations are included by default, and the document-set choice is passed
            // through.
            return GetOnlineListSubFolders(listNameOrTitle, folderURL, includeObjects, includeCollections, true, CredCache, includeDocumentSets);
        }

        /// <summary>
        /// Retrieve the sub folders for a list.
        /// </summary>
        /// <param name="listNameOrTitle">The Title of the List.</param>
        /// <param name="folderURL">The URL of the folder.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within the list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within the list.</param>
        /// <param name="includeLongOperations">Determines whether to retrieve long operations or not within the list.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        /// <param name="includeDocumentSets">Determines whether to retrieve document sets or not within the list.</param>
        public K2SPFolder[] GetOnlineListSubFolders(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections, bool includeLongOperations, CredentialCache CredCache, bool includeDocumentSets)
        {
            // With document sets included, this reuses the general sub-folder call. Otherwise the
            // service call that excludes them is made.
            if (includeDocumentSets)
            {
                return GetOnlineListSubFolders(listNameOrTitle, folderURL, includeObjects, includeCollections, includeLongOperations, CredCache);
            }
            else
            {
                K2SPFolder[] assignedList = null;
                DialogResult credResult = DialogResult.Cancel;
                HttpStatusCode statusCode = HttpStatusCode.Unused;

                // This is the same retry loop nested in the else branch. Its result and exception
                // rules match the other methods.
                do
                {
                    try
                    {
                        //Setup the Web Services
                        _webServices.SetProperties(_listService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                        assignedList = _listService.GetListSubFoldersExcludeDocumentSets2(listNameOrTitle, folderURL, includeObjects, includeCollections, includeLongOperations);
                        statusCode = HttpStatusCode.Continue;
                    }
                    catch (WebException Ex)
                    {
                        Shared.HandleWebException(SiteURL, CredCache, ref credResult, ref statusCode, Ex);
                    }
                } while (credResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

                if (credResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
                {
                    throw new WebException(Resource.errorUnauthorised);
                }

                return assignedList;
            }
        }

        /// <summary>
        /// Gets all sub folders of the folder at the given URL.
        /// </summary>
        /// <param name="folderURL">The URL of the folder.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within the list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within the list.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        public K2SPFolder[] GetOnlineSubFolders(string folderURL, bool includeObjects, bool includeCollections, CredentialCache CredCache)
        {
            K2SPFolder[] assignedList = null;
            DialogResult credResult = DialogResult.Cancel;
            HttpStatusCode statusCode = HttpStatusCode.Unused;

            do
            {
                try
                {
                    //Setup the Web Services
                    _webServices.SetProperties(_listService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    // The sub folders are addressed by folder URL alone, with no list name.
                    assignedList = _listService.GetSubFolders(folderURL, includeObjects, includeCollections);

                    statusCode = HttpStatusCode.Continue;
                }
                catch (WebException Ex)
                {
                    Shared.HandleWebException(SiteURL, CredCache, ref credResult, ref statusCode, Ex);
                }
            } while (credResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

            if (credResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
            {
                throw new Exception("Unauthorised 401");
            }

            return assignedList;
        }

        /// <summary>
        /// Gets all Fields within a given List based on the List's Title.
        /// </summary>
        /// <param name="listTitle">The Title of the List.</param>
        /// <param name="includeReadOnly">Determines whether to include ReadOnly fields.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        public K2SPField[] GetOnlineListFieldsByContentType(string listTitle, string contentType, bool includeReadOnly, CredentialCache CredCache)
        {
            K2SPField[] assignedList = null;
            DialogResult credResult = DialogResult.Cancel;
            HttpStatusCode statusCode = HttpStatusCode.Unused;

            do
            {
                try
                {
                    //Setup the Web Services
                    _webServices.SetProperties(_listService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    assignedList = _listService.GetListFieldsByContentType(listTitle, contentType, includeReadOnly);
                    statusCode = HttpStatusCode.Continue;
                }
                catch (WebException Ex)
                {
                    Shared.HandleWebException(SiteURL, CredCache, ref credResult, ref statusCode, Ex);
                }
            } while (credResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

            if (credResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
            {
                throw new Exception("Unauthorised 401");
            }

            return assignedList;
        }

        /// <summary>
        /// Gets all Fields within a given List based on the List's Title.
        /// </summary>
        /// <param name="listTitle">The Title of the List.</param>
        /// <param name="includeReadOnly">Determines whether to include ReadOnly fields.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        public K2SPField[] GetOnlineListFields(string listTitle, bool includeReadOnly, bool isDocumentLibrary, CredentialCache CredCache)
        {
            K2SPField[] assignedList = null;
            DialogResult credResult = DialogResult.Cancel;
            HttpStatusCode statusCode = HttpStatusCode.Unused;

            do
            {
                try
                {
                    //Setup the Web Services
                    _webServices.SetProperties(_listService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    assignedList = _listService.GetListFields(listTitle, includeReadOnly);
                    statusCode = HttpStatusCode.Continue;
                }
                catch (WebException Ex)
                {
                    Shared.HandleWebException(SiteURL, CredCache, ref credResult, ref statusCode, Ex);
                }
            } while (credResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

            if (credResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
            {
                throw new Exception("Unauthorised 401");
            }

            return assignedList;
        }

        /// <summary>
        /// Gets the Content Types for a List
        /// </summary>
        /// <param name="listName">The name of the list</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within the list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within the list.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        public K2SPContentType[] GetOnlineContentTypesForListName(string listName, bool includeObjects, bool includeCollections, CredentialCache CredCache)
        {
            K2SPContentType[] contentTypes = null;
            DialogResult credResult = DialogResult.Cancel;
            HttpStatusCode statusCode = HttpStatusCode.Unused;

            do
            {
                try
                {
                    //Setup the Web Services
                    _webServices.SetProperties(_listService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    contentTypes = _listService.GetContentTypesForListName(listName, includeObjects, includeCollections);
                    statusCode = HttpStatusCode.Continue;
                }
                catch (WebException Ex)
                {
                    Shared.HandleWebException(SiteURL, CredCache, ref credResult, ref statusCode, Ex);
                }
            } while (credResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

            if (credResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
            {
                throw new Exception("Unauthorised 401");
            }

            return contentTypes;
        }

        /// <summary>
        /// Gets the Content Types for a List
        /// </summary>
        /// <param name="listName">The name of the list</param>
        public K2SPContentType[] GetOfflineContentTypesForListName(string listName)
        {
            // This always returns null.
            return null;
        }

        /// <summary>
        /// Initializes an instance of the List class.
        /// </summary>
        /// <param name="SiteURL">The URL of the Site Collection</param>
        public Lists(string SiteURL)
        {
            // The proxy and the settings helper are created once and reused by every call. Dispose
            // releases the proxy.
            _listService = new K2SPLists();
            _webServices = new WebServices();

            this.SiteURL = SiteURL;
            _serviceUri = new K2Uri(SiteURL);
            // The service path is appended straight after the formatted site URI, so that value
            // must already end with a path separator.
            _serviceURL = _serviceUri.FormatURI(true) + "_vti_bin/K2SPLists.asmx";
        }

        public void DeleteList(string listTitle, CredentialCache CredCache)
        {
            // This loop has no Cancel check after it, so ending the prompt returns without
            // throwing.
            DialogResult credResult = DialogResult.Cancel;

            HttpStatusCode statusCode = HttpStatusCode.Unused;
            do
            {
                try
                {
                    //Setup the Web Services
                    _webServices.SetProperties(_listService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());
                    _listService.DeleteList(listTitle);
                    statusCode = HttpStatusCode.Continue;
                }
                catch (WebException Ex)
                {
                    // The exception's response is cast directly to HttpWebResponse and its status
                    // code is read before the credential check.
                    HttpWebResponse response = (HttpWebResponse)Ex.Response;
                    if (response == null)
                    {
                        throw;
                    }
                    statusCode = response.StatusCode;
                    // Check credentials
                    credResult = Credentials.GetCredentialsCheck(SiteURL, credResult, response, CredCache);
                }
            } while (credResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);
        }

        /// <summary>
        /// Deletes the specified folder.
        /// </summary>
        /// <param name="folderURL">The URL of the folder.</param>
        /// <param name="CredCache">The Credential Cache to use</param>
        public void DeleteListFolder(string folderURL, CredentialCache CredCache)
        {
            DialogResult credResult = DialogResult.Cancel;
            HttpStatusCode statusCode = HttpStatusCode.Unused;

            do
            {
                try
                {
                    //Setup the Web Services
                    _webServices.SetProperties(_listService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), Helper.GetSmartObjectServerConnectionString());

                    _listService.DeleteFolder(folderURL);
                    statusCode = HttpStatusCode.Continue;
                }
                catch (WebException Ex)
                {
                    Shared.HandleWebException(SiteURL, CredCache, ref credResult, ref statusCode, Ex);
                }
            } while (credResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

            if (credResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
            {
                // A plain Exception is thrown when the prompt is cancelled after a 401.
                throw new Exception("Unauthorised 401");
            }
        }

        #region Deprecated Methods

        #region Catalogs

        /// <summary>
        /// Gets the Catalog.
        /// </summary>
        /// <param name="CatalogType">The Catalog type to retrieve.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        [Obsolete("This method is no longer supported.  Please use GetOnlineCatalog(K2SPListTemplateType catalogType, CredentialCache CredCache) instead.", false)]
        public K2SPList GetCatalog(K2SPListTemplateType catalogType, CredentialCache CredCache)
        {
            // This forwards with the same defaults as GetOnlineCatalog's short overload.
            return GetOnlineCatalog(catalogType, CredCache);
        }

        /// <summary>
        /// Gets the Catalog.
        /// </summary>
        /// <param name="CatalogType">The Catalog type to retrieve.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within the catalog.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within the catalog.</param>
        /// <param name="includeLongOperations">Determines whether to retrieve long operations or not within the catalog.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        [Obsolete("This method is no longer supported.  Please use GetOnlineCatalog(K2SPListTemplateType catalogType, bool includeObjects, bool includeCollections, bool includeLongOperations, CredentialCache CredCache) instead.", false)]
        public K2SPList GetCatalog(K2SPListTemplateType catalogType, bool includeObjects, bool includeCollections, bool includeLongOperations, CredentialCache CredCache)
        {
            return GetOnlineCatalog(catalogType, CredCache, includeObjects, includeCollections, includeLongOperations);
        }

        #endregion

        #region Lists

        /// <summary>
        /// Gets a List.
        /// </summary>
        /// <param name="listTitle">The Title of the List.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within a list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within a list.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        [Obsolete("This method is no longer supported.  Please use GetOnlineList(string listTitle, bool includeObjects, bool includeCollections, CredentialCache CredCache) instead.", false)]
        public K2SPList GetList(string listTitle, bool includeObjects, bool includeCollections, CredentialCache CredCache)
        {
            // Long operations are passed as true, matching the non-obsolete short overload.
            return GetOnlineList(listTitle, includeObjects, includeCollections, true, CredCache);
        }

        /// <summary>
        /// Gets a List.
        /// </summary>
        /// <param name="listTitle">The Title of the List.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within a list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within a list.</param>
        /// <param name="includeLongOperations">Determines whether to retrieve long operations or not within a list.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        [Obsolete("This method is no longer supported.  Please use GetOnlineList(string listTitle, bool includeObjects, bool includeCollections, bool includeLongOperations, CredentialCache CredCache) instead.", false)]
        public K2SPList GetList(string listTitle, bool includeObjects, bool includeCollections, bool includeLongOperations, CredentialCache CredCache)
        {
            return GetOnlineList(listTitle, includeObjects, includeCollections, includeLongOperations, CredCache);
        }

        /// <summary>
        /// Gets all Lists.
        /// </summary>
        /// <param name="includeHidden">Determines whether to include Hidden lists or not.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within a list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within a list.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        /// <param name="useBrowserVersion">Determines whether to use the browser version of SharePoint.</param>
        [Obsolete("This method is no longer supported.  Please use GetOnlineLists(bool includeHidden, bool includeObjects, bool includeCollections, CredentialCache CredCache) instead.", false)]
        public K2SPList[] GetLists(bool includeHidden, bool includeObjects, bool includeCollections, CredentialCache CredCache, bool useBrowserVersion)
        {
            //No need to specify whether it is browser or not - if an attempt is being made to access the web services
            //then it'll need to use the Web Service version, not Browser.
            return GetOnlineLists(includeHidden, includeObjects, includeCollections, CredCache);
        }

        /// <summary>
        /// Gets all Lists.
        /// </summary>
        /// <param name="includeHidden">Determines whether to include Hidden lists or not.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within a list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within a list.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        /// <param name="useBrowserVersion">Determines whether to use the browser version of SharePoint.</param>
        [Obsolete("This method is no longer supported.  Please use GetAllOnlineLists(bool includeHidden, bool includeObjects, bool includeCollections, CredentialCache CredCache) instead.", false)]
        public K2SPList[] GetAllLists(bool includeHidden, bool includeObjects, bool includeCollections, CredentialCache CredCache, bool useBrowserVersion)
        {
            // The useBrowserVersion argument is ignored.
            return GetAllOnlineLists(includeHidden, includeObjects, includeCollections, CredCache);
        }

        /// <summary>
        /// Gets all Lists.
        /// </summary>
        /// <param name="includeHidden">Determines whether to include Hidden lists or not.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within a list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within a list.</param>
        /// <param name="includeLongOperations">Determines whether to retrieve long operations or not within a list.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        [Obsolete("This method is no longer supported.  Please use GetAllOnlineLists(bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations, CredentialCache CredCache) instead.", false)]
        public K2SPList[] GetAllLists(bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations, CredentialCache CredCache)
        {
            return GetAllOnlineLists(includeHidden, includeObjects, includeCollections, includeLongOperations, CredCache);
        }

        /// <summary>
        /// Gets all lists for the specified types.
        /// </summary>
        /// <param name="baseTypes">The Base types of the list to retrieve.</param>
        /// <param name="includeHidden">Determines whether to include Hidden lists or not.</param>
        /// <param name="includeFolders">Determines whether to include folders or not.</param>
        /// <param name="templateTypes">List template types to include in the retrieval.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        [Obsolete("This method is no longer supported.  Please use GetOnlineListsOfTypes(K2SPBaseType[] baseTypes, bool includeHidden, bool includeFolders, K2SPListTemplateType[] templateTypes, CredentialCache CredCache) instead.", false)]
        public K2SPList[] GetListsOfTypes(K2SPBaseType[] baseTypes, bool includeHidden, bool includeFolders, K2SPListTemplateType[] templateTypes, CredentialCache CredCache)
        {
            return GetOnlineListsOfTypes(baseTypes, includeHidden, includeFolders, true, templateTypes, CredCache);
        }

        /// <summary>
        /// Gets all lists for the specified types.
        /// </summary>
        /// <param name="baseTypes">The Base types of the list to retrieve.</param>
        /// <param name="includeHidden">Determines whether to include Hidden lists or not.</param>
        /// <param name="includeFolders">Determines whether to include folders or not.</param>
        /// <param name="includeLongOperations">Determines whether to retrieve long operations or not within a list.</param>
        /// <param name="templateTypes">List template types to include in the retrieval.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        [Obsolete("This method is no longer supported.  Please use GetOnlineListsOfTypes(K2SPBaseType[] baseTypes, bool includeHidden, bool includeFolders, bool includeLongOperations, K2SPListTemplateType[] templateTypes, CredentialCache CredCache) instead.", false)]
        public K2SPList[] GetListsOfTypes(K2SPBaseType[] baseTypes, bool includeHidden, bool includeFolders, bool includeLongOperations, K2SPListTemplateType[] templateTypes, CredentialCache CredCache)
        {
            return GetOnlineListsOfTypes(baseTypes, includeHidden, includeFolders, includeLongOperations, templateTypes, CredCache);
        }

        /// <summary>
        /// Gets all lists except those of the specified types.
        /// </summary>
        /// <param name="includeHidden">Determines whether to include Hidden lists or not.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within a list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within a list.</param>
        /// <param name="templateTypes">Types of lists to exclude from the results.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        /// <param name="useBrowserVersion">Determines whether to use the browser version of SharePoint.</param>
        [Obsolete("This method is no longer supported.  Please use GetOnlineListsExcludeTemplateTypes(bool includeHidden, bool includeObjects, bool includeCollections, K2SPListTemplateType[] templateTypes, CredentialCache CredCache) instead.", false)]
        public K2SPList[] GetListsExcludeTemplateTypes(bool includeHidden, bool includeObjects, bool includeCollections, K2SPListTemplateType[] templateTypes, CredentialCache CredCache, bool useBrowserVersion)
        {
            // useBrowserVersion is ignored, and long operations are passed as true.
            return GetOnlineListsExcludeTemplateTypes(includeHidden, includeObjects, includeCollections, true, templateTypes, CredCache);
        }

        /// <summary>
        /// Gets all lists except those of the specified types.
        /// </summary>
        /// <param name="includeHidden">Determines whether to include Hidden lists or not.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within a list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within a list.</param>
        /// <param name="includeLongOperations">Determines whether to retrieve long operations or not within a list.</param>
        /// <param name="templateTypes">Types of lists to exclude from the results.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        /// <param name="useBrowserVersion">Determines whether to use the browser version of SharePoint.</param>
        [Obsolete("This method is no longer supported.  Please use GetOnlineListsExcludeTemplateTypes(bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations, K2SPListTemplateType[] templateTypes, CredentialCache CredCache) instead.", false)]
        public K2SPList[] GetListsExcludeTemplateTypes(bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations, K2SPListTemplateType[] templateTypes, CredentialCache CredCache, bool useBrowserVersion)
        {
            return GetOnlineListsExcludeTemplateTypes(includeHidden, includeObjects, includeCollections, includeLongOperations, templateTypes, CredCache);
        }

        /// <summary>
        /// Gets all lists except those of the specified types.
        /// </summary>
        /// <param name="includeHidden">Determines whether to include Hidden lists or not.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within a list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within a list.</param>
        /// <param name="templateTypes">Types of lists to exclude from the results.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        [Obsolete("This method is no longer supported.  Please use GetAllOnlineListsExcludeTemplateTypes(bool includeHidden, bool includeObjects, bool includeCollections, K2SPListTemplateType[] templateTypes, CredentialCache CredCache) instead.", false)]
        public K2SPList[] GetAllListsExcludeTemplateTypes(bool includeHidden, bool includeObjects, bool includeCollections, K2SPListTemplateType[] templateTypes, CredentialCache CredCache)
        {
            return GetAllOnlineListsExcludeTemplateTypes(includeHidden, includeObjects, includeCollections, templateTypes, CredCache);
        }

        #endregion

        #region List Templates

        /// <summary>
        /// Gets all List Templates.
        /// </summary>
        /// <param name="includeHidden">Determines whether to include Hidden lists or not.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        [Obsolete("This method is no longer supported.  There is no replacement method.", false)]
        public K2SPListTemplate[] GetListTemplates(bool includeHidden, CredentialCache CredCache)
        {
            // This is the only public route to the private online template lookup.
            return GetOnlineListTemplates(includeHidden, CredCache);
        }

        #endregion

        #region Folders

        /// <summary>
        /// Gets the Folders for the specified List
        /// </summary>
        /// <param name="listId">The GUID of the List</param>
        /// <param name="CredCache">The Credential Cache to use</param>
        [Obsolete("This method is no longer supported.  Please use GetOnlineListFolders(Guid listId, CredentialCache CredCache) instead.", false)]
        public K2SPFolder[] GetListFolders(Guid ListId, CredentialCache CredCache)
        {
            return GetOnlineListFolders(ListId, CredCache);
        }

        /// <summary>
        /// Gets the Folders for the specified List
        /// </summary>
        /// <param name="listNameOrTitle">The Title/Name of the List</param>
        /// <param name="CredCache">The Credential Cache to use</param>
        [Obsolete("This method is no longer supported.  Please use GetOnlineListFolders(string listNameOrTitle, CredentialCache CredCache) instead.", false)]
        public K2SPFolder[] GetListFolders(string listNameOrTitle, CredentialCache CredCache)
        {
            return GetOnlineListFolders(listNameOrTitle, CredCache);
        }

        /// <summary>
        /// Gets all the sub folders of a specified folder/list by title and folder URL.
        /// </summary>
        /// <param name="listNameOrTitle">The name of the list.</param>
        /// <param name="folderURL">The URL of the folder/folder.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within the folder/list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within the folder/list.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        [Obsolete("This method is no longer supported.  Please use GetOnlineListSubFolders(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections, CredentialCache CredCache) instead.", false)]
        public K2SPFolder[] GetListSubFolders(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections, CredentialCache CredCache) 
        {
            return GetOnlineListSubFolders(listNameOrTitle, folderURL, includeObjects, includeCollections, true, CredCache);
        }

        /// <summary>
        /// Gets all the sub folders of a specified folder/list by title and folder URL.
        /// </summary>
        /// <param name="listNameOrTitle">The name of the list.</param>
        /// <param name="folderURL">The URL of the folder/folder.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within the folder/list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within the folder/list.</param>
        /// <param name="includeLongOperations">Determines whether to retrieve long operations or not within the list.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        [Obsolete("This method is no longer supported.  Please use GetOnlineListSubFolders(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections, CredentialCache CredCache) instead.", false)]
        public K2SPFolder[] GetListSubFolders(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections, bool includeLongOperations, CredentialCache CredCache)
        {
            return GetOnlineListSubFolders(listNameOrTitle, folderURL, includeObjects, includeCollections, includeLongOperations, CredCache);
        }

        /// <summary>
        /// Gets all the sub folders of a specified folder/list by title and folder URL.
        /// </summary>
        /// <param name="listNameOrTitle">The name of the list.</param>
        /// <param name="folderURL">The URL of the folder/folder.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within the folder/list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within the folder/list.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        /// <param name="includeDocumentSets">Determines whether to retrieve document sets or not within the folder/list.</param>
        [Obsolete("This method is no longer supported.  Please use GetOnlineListSubFolders(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections, CredentialCache CredCache, bool includeDocumentSets) instead.", false)]
        public K2SPFolder[] GetListSubFolders(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections, CredentialCache CredCache, bool includeDocumentSets)
        {
            return GetOnlineListSubFolders(listNameOrTitle, folderURL, includeObjects, includeCollections, CredCache, includeDocumentSets);
        }

        /// <summary>
        /// Gets all the sub folders of a specified folder/list by title and folder URL.
        /// </summary>
        /// <param name="listNameOrTitle">The name of the list.</param>
        /// <param name="folderURL">The URL of the folder/folder.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within the folder/list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within the folder/list.</param>
        /// <param name="includeLongOperations">Determines whether to retrieve long operations or not within the list.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        /// <param name="includeDocumentSets">Determines whether to retrieve document sets or not within the folder/list.</param>
        [Obsolete("This method is no longer supported.  Please use GetOnlineListSubFolders(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections, bool includeLongOperations, CredentialCache CredCache, bool includeDocumentSets) instead.", false)]
        public K2SPFolder[] GetListSubFolders(string listNameOrTitle, string folderURL, bool includeObjects, bool includeCollections, bool includeLongOperations, CredentialCache CredCache, bool includeDocumentSets)
        {
            return GetOnlineListSubFolders(listNameOrTitle, folderURL, includeObjects, includeCollections, includeLongOperations, CredCache, includeDocumentSets);
        }

        /// <summary>
        /// Gets all the sub folders of a specified folder/list by title and folder URL.
        /// </summary>
        /// <param name="folderURL">The URL of the folder/folder.</param>
        /// <param name="includeObjects">Determines whether to retrieve objects or not within the folder/list.</param>
        /// <param name="includeCollections">Determines whether to retrieve collections or not within the folder/list.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        [Obsolete("This method is no longer supported.  Please use GetOnlineSubFolders(string folderURL, bool includeObjects, bool includeCollections, CredentialCache CredCache) instead.", false)]
        public K2SPFolder[] GetSubFolders(string folderURL, bool includeObjects, bool includeCollections, CredentialCache CredCache)
        {
            return GetOnlineSubFolders(folderURL, includeObjects, includeCollections, CredCache);
        }

        #endregion

        /// <summary>
        /// Gets all Fields within a given List based on the List's Title.
        /// </summary>
        /// <param name="listTitle">The Title of the List.</param>
        /// <param name="includeReadOnly">Determines whether to include ReadOnly fields.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        [Obsolete("This method is no longer supported.  Please use GetOnlineListFieldsByContentType(string listTitle, string contentType, bool includeReadOnly, CredentialCache CredCache) instead.", false)]
        public K2SPField[] GetListFieldsByContentType(string listTitle, string contentType, bool includeReadOnly, CredentialCache CredCache)
        {
            return GetOnlineListFieldsByContentType(listTitle, contentType, includeReadOnly, CredCache);
        }

        /// <summary>
        /// Gets all Fields within a given List based on the List's Title.
        /// </summary>
        /// <param name="listTitle">The Title of the List.</param>
        /// <param name="includeReadOnly">Determines whether to include ReadOnly fields.</param>
        /// <param name="isDocumentLibrary">Determines whether the list is a document library.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        [Obsolete("This method is no longer supported.  Please use GetOnlineListFields(string listTitle, bool includeReadOnly, bool isDocumentLibrary, CredentialCache CredCache) instead.", false)]
        public K2SPField[] GetListFields(string listTitle, bool includeReadOnly, bool isDocumentLibrary, CredentialCache CredCache)
        {
            return GetOnlineListFields(listTitle, includeReadOnly, isDocumentLibrary, CredCache);
        }

        #endregion

        #region Creation Methods

        /// <summary>
        /// Creates a new List.
        /// </summary>
        /// <param name="listName">The Title of the List.</param>
        /// <param name="Description">The description for the List.</param>
        /// <param name="type">The Template Type of the List.</param>
        /// <param name="onQuickLaunch">Determines whether to include the List on the QuickLaunch or not.</param>
        /// <param name="isHidden">Determines whether to include the List as hidden.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        [Obsolete("This method is no longer supported.  Please use CreateList(string listName, string Description, SPListTemplateType type, bool onQuickLaunch, bool isHidden, CredentialCache CredCache) or CreateList(string listName, string Description, K2SPListTemplateType type, bool onQuickLaunch, bool isHidden, CredentialCache CredCache) instead.", false)]
        public Guid CreateList(string listName, string Description, SPListTemplateType type, bool onQuickLaunch, bool isHidden, CredentialCache CredCache)
        {
            //Setup the Web Services
            _webServices.SetProperties(_listService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

            //Check for SPListTemplateType Match
            if (Enum.IsDefined(typeof(SPListTemplateType), type.ToString()))
            {
                // The type is sent unchanged when its name is defined in SPListTemplateType.
                return _listService.CreateList(listName, Description, type, onQuickLaunch, isHidden);
            }
            //Check for Feature Type
            else if (Enum.IsDefined(typeof(K2SPListTemplateType), type.ToString()))
            {
                //Parse the Feature Type
                K2SPListTemplateType featureType = (K2SPListTemplateType)Enum.Parse(typeof(K2SPListTemplateType), type.ToString());

                //Perform the Create Action
                return _listService.CreateFeatureList(listName, Description, featureType, onQuickLaunch, isHidden);
            }
            else
            {
                //Unknown type
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Creates a new List.
        /// </summary>
        /// <param name="listName">The Title of the List.</param>
        /// <param name="Description">The description for the List.</param>
        /// <param name="type">The Template Type of the List.</param>
        /// <param name="onQuickLaunch">Determines whether to include the List on the QuickLaunch or not.</param>
        /// <param name="isHidden">Determines whether to include the List as hidden.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        public Guid CreateList(string listName, string Description, K2SPListTemplateType type, bool onQuickLaunch, bool isHidden, CredentialCache CredCache)
        {

            // Creation calls have no credential retry loop. A WebException goes straight to the
            // caller.
            _webServices.SetProperties(_listService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());
            return _listService.CreateFeatureList(listName, Description, type, onQuickLaunch, isHidden);
        }

        /// <summary>
        /// Creates a new External List.
        /// </summary>
        /// <param name="listName">The Title of the List.</param>
        /// <param name="Description">The description for the List.</param>
        /// <param name="externalContentType">The external content type of the List.</param>
        /// <param name="onQuickLaunch">Determines whether to include the List on the QuickLaunch or not.</param>
        /// <param name="isHidden">Determines whether to include the List as hidden.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        public Guid CreateExternalList(string listName, string Description, string externalContentType, bool onQuickLaunch, bool isHidden, CredentialCache CredCache)
        {

            // There is no retry loop here. A failure of any kind propagates to the caller.
            _webServices.SetProperties(_listService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());
            return _listService.CreateExternalList(listName, Description, externalContentType, onQuickLaunch, isHidden);
        }

        #endregion

        /// <summary>
        /// Determines whether a specified list exists or not.
        /// </summary>
        /// <param name="listTitle">The title of the list to check for existance.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        public Boolean Exists(string listTitle, CredentialCache CredCache)
        {
            //Setup the Web Services
            _webServices.SetProperties(_listService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

            // Every exception, including an authorisation failure, is reported as "does not
            // exist".
            try
            {
                return _listService.ListExist(listTitle);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Determines whether a specified folder exists or not.
        /// </summary>
        /// <param name="listURL">The URL of the list to check for existance.</param>
        /// <param name="folderURL">The URL of the folder to check for existance.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        public Boolean FolderExists(string listURL, string folderURL, CredentialCache CredCache)
        {
            //Setup the Web Services
            _webServices.SetProperties(_listService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

            // There is no catch here, so service and authorisation errors reach the caller, unlike
            // in Exists.
            return _listService.ListAndFolderExist(listURL, folderURL);
        }

        /// <summary>
        /// Disposes all internal memory allocation.
        /// </summary>
        public void Dispose()
        {
            if (_listService != null)
            {
                _listService.Dispose();
            }

            // After Dispose, any call on this instance fails, because _webServices is null.
            _webServices = null;
        }

        #region Helper Methods

        /// <summary>
        /// Retrieves a specific list template from it's given name.
        /// </summary>
        /// <param name="listTemplateName">The name of the template to retrieve.</param>
        /// <param name="includeHidden">Determines whether to include hidden templates</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        public K2SPListTemplate GetListTemplateFromName(string listTemplateName, bool includeHidden, CredentialCache CredCache)
        {
            // This goes through the obsolete template call. The comparison is an exact,
            // case-sensitive match on Name.
            K2SPListTemplate[] templates = GetListTemplates(includeHidden, CredCache);

            foreach (K2SPListTemplate template in templates)
            {
                if (template.Name.Equals(listTemplateName))
                {
                    return template;
                }
            }

            // Null means no template with that exact name was found.
            return null;
        }

        /// <summary>
        /// Retrieves a specific list template from it's given name.
        /// </summary>
        /// <param name="baseTemplateName">The name of the list to retrieve.</param>
        /// <param name="includeHidden">Determines whether to include hidden templates.</param>
        /// <param name="CredCache">The Credential Cache to use with the call.</param>
        public K2SPListTemplate GetListTemplateFromBaseTemplate(string baseTemplateName, bool includeHidden, CredentialCache CredCache)
        {
            K2SPListTemplate[] templates = GetListTemplates(includeHidden, CredCache);

            foreach (K2SPListTemplate template in templates)
            {
                // The match is on the enum name of the template type, compared exactly.
                if (template.Type.ToString().Equals(baseTemplateName))
                {
                    return template;
                }
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Gets the Content Types for a List
        /// </summary>
        /// <param name="listName">The name of the list</param>
        /// <param name="includeObjects">Determines whether to include objects or not within the content type.</param>
        /// <param name="includeCollesctions">Determines whether to include collections or not within the content type</param>
        public K2SPContentType[] GetContentTypesForListName(string listName, bool includeObjects, bool includeCollesctions, CredentialCache CredCache)
        {
            // This forwards to the online call, with the same retry loop and exception rules.
            return GetOnlineContentTypesForListName(listName, includeObjects, includeCollesctions, CredCache);
        }

        public Boolean ExternalContentTypeExists(string externalContentType, CredentialCache CredCache)
        {
            //Setup the Web Services
            _webServices.SetProperties(_listService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());
            // There is no retry loop here. Errors propagate to the caller.
            return _listService.ExternalContentTypeExists(externalContentType);
        }

        public Boolean ExternalListHasMethod(string listName, string type, CredentialCache CredCache)
        {
            //Setup the Web Services
            _webServices.SetProperties(_listService, _serviceURL, CredCache, Shared.CheckFormsAuth(_serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());
            // This passes the type string straight to the service, with no retry on 401.
            return _listService.ExternalListSupportsMethod(listName, type);
        }
    }
}
