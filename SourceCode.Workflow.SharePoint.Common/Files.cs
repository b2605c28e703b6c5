/*
 * Lists the files of a SharePoint document library through the site's files web service, selected
 * either by list name or title plus a folder URL, or by a root folder URL alone. Both public
 * overloads forward to a helper that configures the shared proxy, calls the service, and retries
 * while Common.Shared.HandleWebException reports OK with Unauthorized. Unlike the other wrappers,
 * these helpers never throw the "Unauthorised 401" exception: when the handler reports Cancel, or
 * any other state that is not a retry, the result is null.
 */
using System;

using K2SPWebServices = SourceCode.SharePoint.WebServices;

namespace SourceCode.Workflow.SharePoint.Common
{
    public class Files : System.IDisposable
    {
        #region Private Variables
        private K2SPWebServices.K2SPFiles _filesService = null;
        private Workflow.Common.Authentication.WebServices _webServices;
        private Workflow.Common.Validation.K2Uri serviceUri;
        private string _serviceURL = string.Empty;
        private string _siteURL;
        private K2SPWebServices.K2SPFile _file;
        #endregion
        #region Properties
        public string SiteURL
        {
            get { return this._siteURL; }
            set { this._siteURL = value; }
        }
        public K2SPWebServices.K2SPFile File
        {
            get { return this._file; }
            set { _file = value; }
        }
        #endregion
        #region Constructors + Destructors
        /// <summary>
        /// Fixes the service address from the site URL passed in; changing SiteURL later does not
        /// move it.
        /// </summary>
        public Files(string SiteURL)
        {
            _filesService = new K2SPWebServices.K2SPFiles();
            _webServices = new Workflow.Common.Authentication.WebServices();
            this.SiteURL = SiteURL;
            this.serviceUri = new SourceCode.Workflow.Common.Validation.K2Uri(SiteURL);
            this._serviceURL = serviceUri.FormatURI(true) + "_vti_bin/K2SPFiles.asmx";
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Selects files by list name or title and a folder URL within that list.
        /// </summary>
        public K2SPWebServices.K2SPFile[] GetDocLibFiles(string listNameOrTitle, string folderUrl, System.Net.CredentialCache credentialCache)
        {
            return this.GetOnlineDocLibFiles(listNameOrTitle, folderUrl, credentialCache);
        }
        /// <summary>
        /// Selects files starting from a folder URL alone, with no list name.
        /// </summary>
        public K2SPWebServices.K2SPFile[] GetDocLibFiles(string rootFolderUrl, System.Net.CredentialCache credentialCache)
        {
            return this.GetOnlineDocLibFiles(rootFolderUrl, credentialCache);
        }

        /// <summary>
        /// Releases the proxy that both lookups share.
        /// </summary>
        public void Dispose()
        {
            _filesService.Dispose();
        }
        #endregion

        #region helper methods
        /// <summary>
        /// Also public, so callers may use it directly; it behaves exactly like the matching
        /// GetDocLibFiles overload.
        /// </summary>
        public K2SPWebServices.K2SPFile[] GetOnlineDocLibFiles(string listNameOrTitle, string folderUrl, System.Net.CredentialCache CredCache)
        {
            K2SPWebServices.K2SPFile[] K2SPFiles = null;
            System.Windows.Forms.DialogResult DR = System.Windows.Forms.DialogResult.Cancel;
            System.Net.HttpStatusCode errCode = System.Net.HttpStatusCode.Unused;

            do
            {
                try
                {
                    // Reconfigured on every attempt; CheckFormsAuth takes CredCache by ref, so
                    // retries use any cache it substitutes.
                    this._webServices.SetProperties(this._filesService, this._serviceURL, CredCache, Common.Shared.CheckFormsAuth(this._serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    K2SPFiles = _filesService.GetDocLibFiles(listNameOrTitle, folderUrl);
                    errCode = System.Net.HttpStatusCode.Continue;
                }
                catch (System.Net.WebException exW)
                {
                    // Only WebException is caught; other exceptions reach the caller.
                    Common.Shared.HandleWebException(this.SiteURL, CredCache, ref DR, ref errCode, exW);
                }
            } while (DR == System.Windows.Forms.DialogResult.OK && errCode == System.Net.HttpStatusCode.Unauthorized);
            // Null when no call succeeded, including after a cancelled 401 prompt, so callers must
            // test for null rather than catch an exception.
            return K2SPFiles;
        }
        public K2SPWebServices.K2SPFile[] GetOnlineDocLibFiles(string rootFolderUrl, System.Net.CredentialCache CredCache)
        {
            K2SPWebServices.K2SPFile[] K2SPFiles = null;

            System.Windows.Forms.DialogResult DR = System.Windows.Forms.DialogResult.Cancel;
            System.Net.HttpStatusCode errCode = System.Net.HttpStatusCode.Unused;

            do
            {
                try
                {
                    this._webServices.SetProperties(this._filesService, this._serviceURL, CredCache, Common.Shared.CheckFormsAuth(this._serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    // Uses the service's folder-URL operation, which needs no list name.
                    K2SPFiles = _filesService.GetDocLibFilesFromFolderURL(rootFolderUrl);
                    errCode = System.Net.HttpStatusCode.Continue;
                }
                catch (System.Net.WebException exW)
                {
                    Common.Shared.HandleWebException(this.SiteURL, CredCache, ref DR, ref errCode, exW);
                }
            } while (DR == System.Windows.Forms.DialogResult.OK && errCode == System.Net.HttpStatusCode.Unauthorized);
            // Returns null on any failure that is not retried, just like the list-name overload.
            return K2SPFiles;
        }
        public K2SPWebServices.K2SPFile[] GetOfflineDocLibFiles(System.Net.CredentialCache credentialCache, string folderUrl)
        {
            return null;
        }

        #endregion

    }
}
