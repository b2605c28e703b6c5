/*
 * Queries a SharePoint site's records settings through its official files web service: whether the
 * site is a records center, the URL of the default records center, and the record holds. Each
 * query configures the shared proxy, calls the service once, and retries while
 * Common.Shared.HandleWebException reports OK with Unauthorized. Cancel with Unauthorized throws
 * "Unauthorised 401". When a call fails and the handler reports any other state, the query returns
 * its starting value: false, an empty string or null.
 */
using System;

using K2SPWebServices = SourceCode.SharePoint.WebServices;

namespace SourceCode.Workflow.SharePoint.Common
{
    public class OfficialFiles : System.IDisposable
    {
        #region Private Variables
        /// <summary>
        /// Proxy for the official files service; it is created in the constructor, shared by every
        /// query and released by Dispose.
        /// </summary>
        private K2SPWebServices.K2SPOfficialFiles _siteService = null;
        private Workflow.Common.Authentication.WebServices _webServices;
        private Workflow.Common.Validation.K2Uri serviceUri;
        private string _serviceURL = string.Empty;
        private string _siteURL;
        private K2SPWebServices.K2SPSite _site;
        #endregion
        #region Properties
        public string SiteURL
        {
            get { return this._siteURL; }
            set { this._siteURL = value; }
        }
        public K2SPWebServices.K2SPSite Site
        {
            get { return this._site; }
            set { _site = value; }
        }
        #endregion
        #region Constructors + Destructors
        /// <summary>
        /// Fixes the service address from the site URL passed in; changing SiteURL later does not
        /// move it.
        /// </summary>
        public OfficialFiles(string SiteURL)
        {
            _siteService = new K2SPWebServices.K2SPOfficialFiles();
            _webServices = new Workflow.Common.Authentication.WebServices();
            this.SiteURL = SiteURL;
            this.serviceUri = new SourceCode.Workflow.Common.Validation.K2Uri(SiteURL);
            this._serviceURL = serviceUri.FormatURI(true) + "_vti_bin/K2SPOfficialFiles.asmx";
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Returns the service's IsRecordsCenter answer. False is also returned when the call fails
        /// without a retry or a 401, so false alone does not show that the site is not a records
        /// center.
        /// </summary>
        public bool IsValidRecordCenter(System.Net.CredentialCache CredCache)
        {
            bool isRecCenter = false;

            System.Windows.Forms.DialogResult DR = System.Windows.Forms.DialogResult.Cancel;
            System.Net.HttpStatusCode errCode = System.Net.HttpStatusCode.Unused;

            do
            {
                try
                {
                    // Reconfigured on each attempt, so a retry uses any credential cache that
                    // CheckFormsAuth substitutes through its ref parameter.
                    this._webServices.SetProperties(this._siteService, this._serviceURL, CredCache, Common.Shared.CheckFormsAuth(this._serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    isRecCenter = _siteService.IsRecordsCenter();
                    errCode = System.Net.HttpStatusCode.Continue;
                }
                catch (System.Net.WebException exW)
                {
                    // Only WebException is caught; the handler's ref outputs decide between a
                    // retry, the 401 exception and returning the default.
                    Common.Shared.HandleWebException(this.SiteURL, CredCache, ref DR, ref errCode, exW);
                }
            } while (DR == System.Windows.Forms.DialogResult.OK && errCode == System.Net.HttpStatusCode.Unauthorized);
            if (DR == System.Windows.Forms.DialogResult.Cancel && errCode == System.Net.HttpStatusCode.Unauthorized)
                throw new System.Exception("Unauthorised 401");

            return isRecCenter;
        }

        /// <summary>
        /// Returns the URL the service reports as the default records center, or string.Empty if no
        /// call succeeded.
        /// </summary>
        public string GetDefaultRecordsCenter(System.Net.CredentialCache CredCache)
        {
            string recCenterURL = string.Empty;

            System.Windows.Forms.DialogResult DR = System.Windows.Forms.DialogResult.Cancel;
            System.Net.HttpStatusCode errCode = System.Net.HttpStatusCode.Unused;

            do
            {
                try
                {
                    this._webServices.SetProperties(this._siteService, this._serviceURL, CredCache, Common.Shared.CheckFormsAuth(this._serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    recCenterURL = _siteService.GetDefaultRecordsCenter();
                    // Continue ends the loop whatever DR holds, so the fetched URL is returned.
                    errCode = System.Net.HttpStatusCode.Continue;
                }
                catch (System.Net.WebException exW)
                {
                    Common.Shared.HandleWebException(this.SiteURL, CredCache, ref DR, ref errCode, exW);
                }
            } while (DR == System.Windows.Forms.DialogResult.OK && errCode == System.Net.HttpStatusCode.Unauthorized);
            if (DR == System.Windows.Forms.DialogResult.Cancel && errCode == System.Net.HttpStatusCode.Unauthorized)
                throw new System.Exception("Unauthorised 401");

            return recCenterURL;
        }

        /// <summary>
        /// Returns the service's list of holds, or null if no call succeeded.
        /// </summary>
        public K2SPWebServices.K2SPListItem[] GetRecordHolds(System.Net.CredentialCache CredCache, bool includeHoldsPendingRelease)
        {
            K2SPWebServices.K2SPListItem[] holds = null;

            System.Windows.Forms.DialogResult DR = System.Windows.Forms.DialogResult.Cancel;
            System.Net.HttpStatusCode errCode = System.Net.HttpStatusCode.Unused;

            do
            {
                try
                {
                    this._webServices.SetProperties(this._siteService, this._serviceURL, CredCache, Common.Shared.CheckFormsAuth(this._serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    // includeHoldsPendingRelease is forwarded unchanged, so the service decides
                    // which holds count as pending release.
                    holds = _siteService.GetRecordHolds(includeHoldsPendingRelease);
                    errCode = System.Net.HttpStatusCode.Continue;
                }
                catch (System.Net.WebException exW)
                {
                    Common.Shared.HandleWebException(this.SiteURL, CredCache, ref DR, ref errCode, exW);
                }
            } while (DR == System.Windows.Forms.DialogResult.OK && errCode == System.Net.HttpStatusCode.Unauthorized);
            // Cancel with Unauthorized is the only failure that raises an exception; other
            // failures return null.
            if (DR == System.Windows.Forms.DialogResult.Cancel && errCode == System.Net.HttpStatusCode.Unauthorized)
                throw new System.Exception("Unauthorised 401");

            return holds;
        }

        public K2SPWebServices.K2SPListItem[] GetRecordRoutings(System.Net.CredentialCache CredCache)
        {
            this._webServices.SetProperties(this._siteService, this._serviceURL, CredCache, Common.Shared.CheckFormsAuth(this._serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());
            return null;
        }

        /// <summary>
        /// Releases the proxy that every query shares.
        /// </summary>
        public void Dispose()
        {
            this._siteService.Dispose();
        }
        #endregion
    }
}
