/*
 * Registers event receivers for a workflow on a SharePoint list or a content type through the
 * site's events web service. Each of the two operations configures the shared proxy, calls the
 * service once, and retries while Common.Shared.HandleWebException reports OK with Unauthorized.
 * Cancel with Unauthorized ends in an "Unauthorised 401" exception. Nothing is returned, so a
 * failure that the handler leaves in any other state ends the method without any signal to the
 * caller.
 */
using System;

using K2SPWebServices = SourceCode.SharePoint.WebServices;

namespace SourceCode.Workflow.SharePoint.Common
{
    public class Events : System.IDisposable
    {
        #region Private Variables
        private K2SPWebServices.K2SPEvents _eventService = null;
        private Workflow.Common.Authentication.WebServices _webServices;
        private Workflow.Common.Validation.K2Uri _serviceUri;
        private string _serviceURL = string.Empty;
        private string _siteURL;
        #endregion
        #region Properties
        public string SiteURL
        {
            get { return this._siteURL; }
            set { this._siteURL = value; }
        }
        #endregion
        #region Constructors + Destructors
        /// <summary>
        /// The service address is fixed here from the site URL passed in; changing SiteURL later
        /// does not move it.
        /// </summary>
        public Events(string SiteURL)
        {
            _eventService = new K2SPWebServices.K2SPEvents();
            _webServices = new Workflow.Common.Authentication.WebServices();
            this.SiteURL = SiteURL;

            _serviceUri = new Workflow.Common.Validation.K2Uri(SiteURL);
            _serviceURL = _serviceUri.FormatURI(true) + "_vti_bin/K2SPEvents.asmx";
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Sends the workflow name, list title, object type and selected receiver types to the
        /// service in one call.
        /// </summary>
        public void AddEventsToList(string workflowFullName, string listTitle, K2SPWebServices.K2SPObjectType objType, K2SPWebServices.K2SPEventReceiverType[] selectedEvents, bool isDocumentLibrary, System.Net.CredentialCache CredCache)
        {
            System.Windows.Forms.DialogResult DR = System.Windows.Forms.DialogResult.Cancel;
            System.Net.HttpStatusCode errCode = System.Net.HttpStatusCode.Unused;

            do
            {
                try
                {
                    // Reconfigured on every attempt, so the retry uses any credential cache that
                    // CheckFormsAuth substitutes through its ref parameter.
                    this._webServices.SetProperties(this._eventService, this._serviceURL, CredCache, Common.Shared.CheckFormsAuth(this._serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    this._eventService.AddEventsToList(workflowFullName, listTitle, objType, selectedEvents);
                    // Marks success: Continue stops the loop whatever DR holds.
                    errCode = System.Net.HttpStatusCode.Continue;
                }
                catch (System.Net.WebException exW)
                {
                    // Only WebException is caught and anything else propagates. The handler's ref
                    // outputs choose between a retry, the 401 exception and a silent return.
                    Common.Shared.HandleWebException(this.SiteURL, CredCache, ref DR, ref errCode, exW);
                }
            } while (DR == System.Windows.Forms.DialogResult.OK && errCode == System.Net.HttpStatusCode.Unauthorized);
            if (DR == System.Windows.Forms.DialogResult.Cancel && errCode == System.Net.HttpStatusCode.Unauthorized)
                throw new System.Exception("Unauthorised 401");
        }

        /// <summary>
        /// Same flow as AddEventsToList, but targets the content type named by contentTypeName
        /// instead of a list.
        /// </summary>
        public void AddEventsToContentType(string workflowFullName, string contentTypeName, K2SPWebServices.K2SPObjectType objType, K2SPWebServices.K2SPEventReceiverType[] selectedEvents, bool isDocumentLibrary, System.Net.CredentialCache CredCache)
        {
            System.Windows.Forms.DialogResult DR = System.Windows.Forms.DialogResult.Cancel;
            System.Net.HttpStatusCode errCode = System.Net.HttpStatusCode.Unused;

            do
            {
                try
                {
                    this._webServices.SetProperties(this._eventService, this._serviceURL, CredCache, Common.Shared.CheckFormsAuth(this._serviceURL, ref CredCache), SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString());

                    this._eventService.AddEventsToContentType(workflowFullName, contentTypeName, objType, selectedEvents);
                    errCode = System.Net.HttpStatusCode.Continue;
                }
                catch (System.Net.WebException exW)
                {
                    Common.Shared.HandleWebException(this.SiteURL, CredCache, ref DR, ref errCode, exW);
                }
            } while (DR == System.Windows.Forms.DialogResult.OK && errCode == System.Net.HttpStatusCode.Unauthorized);
            if (DR == System.Windows.Forms.DialogResult.Cancel && errCode == System.Net.HttpStatusCode.Unauthorized)
                throw new System.Exception("Unauthorised 401");
        }

        /// <summary>
        /// Releases the proxy that both operations share.
        /// </summary>
        public void Dispose()
        {
            this._eventService.Dispose();
        }
        #endregion
    }
}
