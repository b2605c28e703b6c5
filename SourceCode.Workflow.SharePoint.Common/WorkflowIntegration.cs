/*
 * Wraps SharePoint web service proxies used to register workflow processes with a site. The
 * constructor keeps the site URL and derives a workflow service endpoint from it.
 * AddK2WorkflowListItem builds its own short-lived association service proxy from its siteURL
 * argument and looks up the SmartObject connection string on first use. Dispose releases only the
 * proxy created in the constructor.
 */
using System;
using System.Net;
using System.Windows.Forms;
using SourceCode.Workflow.Common;
using SourceCode.Workflow.Common.Authentication;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Common.Validation;
using SourceCode.SharePoint.WebServices;

namespace SourceCode.Workflow.SharePoint.Common
{
    /// <summary> 
    /// This is the main class that you will use to do the integration piece.
    /// </summary>
    public class WorkflowIntegration : IDisposable 
    {
        #region Properties

        /// <summary>
        /// Holds String.Empty until set. AddK2WorkflowListItem then fetches a value through
        /// DesignHelper and stores it here, so later calls reuse it.
        /// </summary>
        public string SmartObjectServerConnectionString
        {
            get
            {
                return _smartObjectServerConnectionString;
            }
            set
            {
                _smartObjectServerConnectionString = value;
            }
        }

        #endregion
        #region Instance Variables

        private SourceCode.SharePoint.WebServices.K2SPSites workflowService;
        private SourceCode.Workflow.Common.Authentication.WebServices webServices;
        private SourceCode.Workflow.Common.Validation.K2Uri serviceUri;
        private string _serviceURL = String.Empty;
        private string _siteURL;
        private string _smartObjectServerConnectionString = String.Empty;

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

        #endregion

        #region WorkflowIntegration(string SiteURL)

        /// <summary>
        /// The site URL passed here feeds the derived service endpoint.
        /// </summary>
        public WorkflowIntegration(string SiteURL)
        {
            workflowService = new SourceCode.SharePoint.WebServices.K2SPSites();
            webServices = new SourceCode.Workflow.Common.Authentication.WebServices();

            this.SiteURL = SiteURL;

            //Determine the proper Service URL
            serviceUri = new K2Uri(SiteURL);
            _serviceURL = serviceUri.FormatURI(true) + "_vti_bin/K2SPWorkflows.asmx";
        }

        #endregion

        #region CreateK2WorkflowList(System.Net.CredentialCache CredCache)

        public void CreateK2WorkflowList(System.Net.CredentialCache CredCache)
        {
        }

        #endregion

        #region AddOrUpdateK2WorkflowListItem()

        public void AddK2WorkflowListItem(string siteURL, string processFullName, string k2ServerName, string k2ManagementServerName, string listTitle, string sharePointIntegrationServiceSiteURL, string folio, string events, string associations, string metadatadetail, string formsTechnology, bool setUserPermissionsOnStart, System.Net.CredentialCache CredCache)
        {
            SourceCode.SharePoint.WebServices.K2SPWorkflowAssociations service = new K2SPWorkflowAssociations();
            // The endpoint is built from the siteURL parameter, so the parameter decides which
            // site is called.
            SourceCode.Workflow.Common.Validation.K2Uri uri = new K2Uri(siteURL);

            // Only an exact empty string triggers the lookup. A null assigned through the property
            // is passed on unchanged to ProxyCertification.
            if (SmartObjectServerConnectionString == string.Empty)
            {
                SmartObjectServerConnectionString = DesignHelper.GetSmartObjectServerConnectionString();
            }
            // The finally block disposes the proxy even when certificate setup or the remote call
            // throws.
            try
            {
                ProxyCertification cert = new ProxyCertification(SmartObjectServerConnectionString);
                service.Url = uri.FormatURI(true) + "_vti_bin/K2SPWorkflowAssociations.asmx";
                // This runs after Url is assigned, so the proxy it receives already points at the
                // target endpoint.
                cert.GetCertificateForSsl(service);
                service.Credentials = CredCache;
                // A timeout of -1 means the call waits indefinitely for the remote operation to
                // finish.
                service.Timeout = -1;
                service.AddOrUpdateK2WorkflowListItem(processFullName, k2ServerName, k2ManagementServerName, listTitle, sharePointIntegrationServiceSiteURL, folio, events, associations, metadatadetail, formsTechnology, setUserPermissionsOnStart);
            }
            finally
            {
                service.Dispose();
            }
        }

        #endregion
        #region IDisposable Members

        /// <summary>
        /// The association proxy from AddK2WorkflowListItem is already disposed inside that method,
        /// so only the constructor's proxy is released here.
        /// </summary>
        public void Dispose()
        {
            workflowService.Dispose();
        }

        #endregion
    }
}
