/*
 * Wraps the document library web service of one SharePoint site. The constructor fixes the service
 * address from the site URL. Each public query forwards to a private method that configures the
 * shared proxy, makes one service call, and retries it in a loop driven by
 * Common.Shared.HandleWebException. The handler's two outputs, a DialogResult and an HTTP status,
 * decide what happens next: OK with Unauthorized repeats the call, Cancel with Unauthorized throws
 * "Unauthorised 401", and any other pair ends the loop and returns whatever the call produced,
 * which is null if it never succeeded. Callers dispose the instance to release the proxy.
 */
using System;
using System.Linq;

using K2SPWebServices = SourceCode.SharePoint.WebServices;

namespace SourceCode.Workflow.SharePoint.Common
{
    public class DocumentLibraries : System.IDisposable
    {
        #region Private Variables
        /// <summary>
        /// Created once in the constructor and reused by every query; SetProperties reconfigures it
        /// before each attempt, and Dispose releases it.
        /// </summary>
        private K2SPWebServices.K2SPDocumentLibraries _docLibService = null;
        /// <summary>
        /// Applies the address, the credentials, the forms-auth check result and the connection
        /// string to the proxy before each call.
        /// </summary>
        private Workflow.Common.Authentication.WebServices _webServices;
        private Workflow.Common.Validation.K2Uri _serviceUri;
        /// <summary>
        /// Full service address, computed only in the constructor and never rebuilt afterwards.
        /// </summary>
        private string _serviceURL = string.Empty;
        private string _siteURL;
        private K2SPWebServices.K2SPDocumentLibrary _documentLibrary;
        #endregion

        #region Properties
        /// <summary>
        /// The setter only stores the value and does not rebuild _serviceURL. After a change, calls
        /// still go to the original site's service while HandleWebException is handed the new
        /// SiteURL.
        /// </summary>
        public string SiteURL
        {
            get { return this._siteURL; }
            set { this._siteURL = value; }
        }
        public K2SPWebServices.K2SPDocumentLibrary DocumentLibrary 
        {
            get { return this._documentLibrary; }
            set { _documentLibrary = value; }
        }
        #endregion

        #region Constructors + Destructors
        /// <summary>
        /// Stores the site URL and derives the service address from the parameter. For a site URL
        /// S, calls go to S as formatted by K2Uri.FormatURI(true), followed by
        /// "_vti_bin/K2SPDocumentLibraries.asmx". No request is made here, so a bad address only
        /// shows up on the first query.
        /// </summary>
        public DocumentLibraries(string SiteURL)
        {
            _docLibService = new K2SPWebServices.K2SPDocumentLibraries();
            _webServices = new Workflow.Common.Authentication.WebServices();
            this.SiteURL = SiteURL;

            _serviceUri = new Workflow.Common.Validation.K2Uri(SiteURL);
            _serviceURL = _serviceUri.FormatURI(true) + "_vti_bin/K2SPDocumentLibraries.asmx";
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the site's libraries with no template filter; the private method sends null as
        /// the service's fourth argument.
        /// </summary>
        public K2SPWebServices.K2SPDocumentLibrary[] GetDocumentLibraries(bool includeHidden, bool includeObjects, bool includeCollections, System.Net.CredentialCache CredCache)
        {
            return this.GetOnlineDocumentLibraries(includeHidden, includeObjects, includeCollections, CredCache);
        }

        /// <summary>
        /// Same filtered query as the next overload, with includeLongOperations fixed to true.
        /// </summary>
        public K2SPWebServices.K2SPDocumentLibrary[] GetDocumentLibraries(bool includeHidden, bool includeObjects, bool includeCollections, K2SPWebServices.K2SPListTemplateType[] templateTypes, System.Net.CredentialCache CredCache)
        {
            return this.GetDocumentLibraries(includeHidden, includeObjects, includeCollections, true, templateTypes, CredCache);
        }

        /// <summary>
        /// Keeps only libraries of the given template types, through the service's
        /// GetDocumentLibraries2 operation.
        /// </summary>
        public K2SPWebServices.K2SPDocumentLibrary[] GetDocumentLibraries(bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations, K2SPWebServices.K2SPListTemplateType[] templateTypes, System.Net.CredentialCache CredCache)
        {
            return this.GetOnlineDocumentLibraries(includeHidden, includeObjects, includeCollections, includeLongOperations, templateTypes, CredCache);
        }

        /// <summary>
        /// Inverse of the filtered overloads: libraries of the listed template types are left out
        /// of the result.
        /// </summary>
        public K2SPWebServices.K2SPDocumentLibrary[] GetDocumentLibrariesExcludeTemplateTypes(bool includeHidden, bool includeObjects, bool includeCollections, K2SPWebServices.K2SPListTemplateType[] templateTypes, System.Net.CredentialCache CredCache)
        {
            return this.GetOnlineDocumentLibrariesExcludeTemplateTypes(includeHidden, includeObjects, includeCollections, templateTypes, CredCache);
        }

        /// <summary>
        /// Disposes only the shared proxy; every query made through this instance depends on it.
        /// </summary>
        public void Dispose()
        {
            this._docLibService.Dispose();
        }

        /// <summary>
        /// Returns the site's document templates, following the same retry and 401 rules as the
        /// library queries.
        /// </summary>
        public SourceCode.SharePoint.WebServices.K2SPDocTemplate[] GetDocTemplates(System.Net.CredentialCache CredCache)
        {
            return this.GetOnlineDocTemplates(CredCache);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Get a list of Document Libraries from the SharePoint site
        /// </summary>
        /// <param name="includeHidden">Include any hidden document libraries</param>
        /// <param name="includeObjects">Include SharePoint general objects i.e. General Lists or Discussions</param>
        /// <param name="includeCollections">Include Document Library collections</param>
        /// <param name="CredCache">User's Credentials</param>
        /// <returns>K2SPDocumentLibrary[]</returns>
        private K2SPWebServices.K2SPDocumentLibrary[] GetOnlineDocumentLibraries(bool includeHidden, bool includeObjects, bool includeCollections, System.Net.CredentialCache CredCache)
        {
            // Stays null unless a service call returns. A failed call that is neither retried nor
            // treated as a 401 therefore comes back as null rather than as an exception.
            K2SPWebServices.K2SPDocumentLibrary[] onlineDocLibs = null;

            // Cancel and Unused are the starting state. If the handler leaves them unchanged, the
            // loop ends after one attempt and the method returns without throwing.
            System.Windows.Forms.DialogResult DR = System.Windows.Forms.DialogResult.Cancel;
            System.Net.HttpStatusCode errCode = System.Net.HttpStatusCode.Unused;

            do
            {
                try
                {
                    // SetProperties runs inside the loop, so every retry configures the proxy
                    // again. CheckFormsAuth takes CredCache by ref and can replace this method's
                    // copy of the cache; later attempts and the handler then use that copy, while
                    // the caller's variable is unchanged.
                    this._webServices.SetProperties(this._docLibService, this._serviceURL, CredCache, Common.Shared.CheckFormsAuth(this._serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    onlineDocLibs = _docLibService.GetDocumentLibraries(includeHidden, includeObjects, includeCollections, null);
                    // Continue is never Unauthorized, so the loop condition fails whatever DR
                    // holds and the fetched array is returned.
                    errCode = System.Net.HttpStatusCode.Continue; //Just to case exit of loop
                }
                catch (System.Net.WebException exW)
                {
                    // Only WebException is caught; exceptions from SetProperties, CheckFormsAuth
                    // or the service of any other type reach the caller directly. The handler
                    // writes DR and errCode through ref, and those two values alone decide whether
                    // the loop repeats.
                    Common.Shared.HandleWebException(this.SiteURL, CredCache, ref DR, ref errCode, exW);
                }
            } while (DR == System.Windows.Forms.DialogResult.OK && errCode == System.Net.HttpStatusCode.Unauthorized);
            // Worked trace: the first attempt fails and the handler sets Unauthorized and OK, so
            // the call repeats. The second attempt succeeds, errCode becomes Continue, and the
            // array is returned. Had the handler set Cancel instead of OK, the loop would stop and
            // this line would throw a plain System.Exception.
            if (DR == System.Windows.Forms.DialogResult.Cancel && errCode == System.Net.HttpStatusCode.Unauthorized)
                throw new System.Exception("Unauthorised 401");

            return onlineDocLibs;
        }

        /// <summary>
        /// Get a list of Document Libraries of the given template types from the SharePoint site
        /// </summary>
        /// <param name="includeHidden">Include any hidden document libraries</param>
        /// <param name="includeObjects">Include SharePoint general objects i.e. General Lists or Discussions</param>
        /// <param name="includeCollections">Include Document Library collections</param>
        /// <param name="CredCache">User's Credentials</param>
        /// <returns>K2SPDocumentLibrary[]</returns>
        private K2SPWebServices.K2SPDocumentLibrary[] GetOnlineDocumentLibraries(bool includeHidden, bool includeObjects, bool includeCollections, bool includeLongOperations, K2SPWebServices.K2SPListTemplateType[] templateTypes, System.Net.CredentialCache CredCache)
        {
            // Same retry state machine as the unfiltered query; only the service operation and its
            // arguments differ.
            K2SPWebServices.K2SPDocumentLibrary[] onlineDocLibs = null;

            System.Windows.Forms.DialogResult DR = System.Windows.Forms.DialogResult.Cancel;
            System.Net.HttpStatusCode errCode = System.Net.HttpStatusCode.Unused;

            do
            {
                try
                {
                    this._webServices.SetProperties(this._docLibService, this._serviceURL, CredCache, Common.Shared.CheckFormsAuth(this._serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    // GetDocumentLibraries2 carries the extra includeLongOperations flag and the
                    // template types to keep.
                    onlineDocLibs = _docLibService.GetDocumentLibraries2(includeHidden, includeObjects, includeCollections, includeLongOperations, templateTypes);
                    errCode = System.Net.HttpStatusCode.Continue; //Just to case exit of loop
                }
                catch (System.Net.WebException exW)
                {
                    Common.Shared.HandleWebException(this.SiteURL, CredCache, ref DR, ref errCode, exW);
                }
            } while (DR == System.Windows.Forms.DialogResult.OK && errCode == System.Net.HttpStatusCode.Unauthorized);
            // Cancel with Unauthorized is the only pair that turns a failure into an exception
            // here; other failures return null.
            if (DR == System.Windows.Forms.DialogResult.Cancel && errCode == System.Net.HttpStatusCode.Unauthorized)
                throw new System.Exception("Unauthorised 401");

            return onlineDocLibs;
        }

        /// <summary>
        /// Get a list of Document Libraries from the SharePoint site, excluding the given template types
        /// </summary>
        /// <param name="includeHidden">Include any hidden document libraries</param>
        /// <param name="includeFolders">Include folders</param>
        /// <param name="includeObjects">Include SharePoint general objects i.e. General Lists or Discussions</param>
        /// <param name="CredCache">User's Credentials</param>
        /// <returns>K2SPDocumentLibrary[]</returns>
        public K2SPWebServices.K2SPDocumentLibrary[] GetOnlineDocumentLibrariesExcludeTemplateTypes(bool includeHidden, bool includeFolders, bool includeObjects, K2SPWebServices.K2SPListTemplateType[] templateTypes, System.Net.CredentialCache CredCache)
        {
            // Same retry loop as the other queries, with the excluded template types passed
            // straight to the service.
            K2SPWebServices.K2SPDocumentLibrary[] onlineDocLibs = null;

            System.Windows.Forms.DialogResult DR = System.Windows.Forms.DialogResult.Cancel;
            System.Net.HttpStatusCode errCode = System.Net.HttpStatusCode.Unused;

            do
            {
                try
                {
                    this._webServices.SetProperties(this._docLibService, this._serviceURL, CredCache, Common.Shared.CheckFormsAuth(this._serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    // The service receives the three flags in this order, followed by the template
                    // types to leave out.
                    onlineDocLibs = _docLibService.GetDocumentLibrariesExcludeTemplateTypes(includeHidden, includeFolders, includeObjects, templateTypes);
                    errCode = System.Net.HttpStatusCode.Continue; //Just to case exit of loop
                }
                catch (System.Net.WebException exW)
                {
                    Common.Shared.HandleWebException(this.SiteURL, CredCache, ref DR, ref errCode, exW);
                }
            } while (DR == System.Windows.Forms.DialogResult.OK && errCode == System.Net.HttpStatusCode.Unauthorized);
            if (DR == System.Windows.Forms.DialogResult.Cancel && errCode == System.Net.HttpStatusCode.Unauthorized)
                throw new System.Exception("Unauthorised 401");

            return onlineDocLibs;
        }

        /// <summary>
        /// Get a list of Document Templates from the SharePoint site
        /// </summary>
        /// <param name="CredCache">User's Credentials</param>
        /// <returns>K2SPDocTemplate[]</returns>
        private K2SPWebServices.K2SPDocTemplate[] GetOnlineDocTemplates(System.Net.CredentialCache CredCache)
        {
            // Null unless GetDocTemplates returns, following the same rules as the library
            // queries.
            K2SPWebServices.K2SPDocTemplate[] onlineDocTemplates = null;

            System.Windows.Forms.DialogResult DR = System.Windows.Forms.DialogResult.Cancel;
            System.Net.HttpStatusCode errCode = System.Net.HttpStatusCode.Unused;

            do
            {
                try
                {
                    this._webServices.SetProperties(this._docLibService, this._serviceURL, CredCache, Common.Shared.CheckFormsAuth(this._serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    // The service operation takes no arguments, so the templates come from
                    // whichever site _serviceURL points to.
                    onlineDocTemplates = _docLibService.GetDocTemplates();
                    errCode = System.Net.HttpStatusCode.Continue; //Just to case exit of loop
                }
                catch (System.Net.WebException exW)
                {
                    Common.Shared.HandleWebException(this.SiteURL, CredCache, ref DR, ref errCode, exW);
                }
            } while (DR == System.Windows.Forms.DialogResult.OK && errCode == System.Net.HttpStatusCode.Unauthorized);
            if (DR == System.Windows.Forms.DialogResult.Cancel && errCode == System.Net.HttpStatusCode.Unauthorized)
                throw new System.Exception("Unauthorised 401");

            return onlineDocTemplates;
        }

        private K2SPWebServices.K2SPDocTemplate[] GetOfflineDocTemplates()
        {
            return null;
        }

        #endregion
    }
}
