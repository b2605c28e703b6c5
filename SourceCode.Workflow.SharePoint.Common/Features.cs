/*
 * Creates and updates workflow features on a SharePoint site through the features web service.
 * Each operation first fills in the SmartObject connection string if the caller has not set it. It
 * then configures the shared proxy, sets its Timeout to -1, and calls the service. WebException
 * handling depends on _promptOnWebException: Common.Shared.HandleWebException is called only when
 * the flag is true, and each method decides differently whether the exception then propagates.
 * AddWorkflowFeature returns the identifier the service assigns to the new feature.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using K2SPWebServices = SourceCode.SharePoint.WebServices;

namespace SourceCode.Workflow.SharePoint.Common
{
    public class Features : System.IDisposable
    {
        #region Private Variables
        private K2SPWebServices.K2SPFeatures _featuresService = null;
        private Workflow.Common.Authentication.WebServices _webServices;
        private Workflow.Common.Validation.K2Uri _serviceUri;
        private string _siteURL;
        private K2SPWebServices.K2SPFeature _feature;
        /// <summary>
        /// Empty means the value has not been resolved yet; the first operation fills it from
        /// DesignHelper and later ones reuse it. A caller can preset it to skip that lookup.
        /// Setting it to null also skips the lookup, because null is not equal to String.Empty, and
        /// null is then sent to the service.
        /// </summary>
        private string _smartObjectServerConnectionString = string.Empty;

        #endregion
        #region Properties
        public string SiteURL
        {
            get { return this._siteURL; }
            set { this._siteURL = value; }
        }
        public K2SPWebServices.K2SPFeature Feature
        {
            get { return this._feature; }
            set { this._feature = value; }
        }
        public string SmartObjectServerConnectionString
        {
            get { return _smartObjectServerConnectionString; }
            set { _smartObjectServerConnectionString = value; }
        }
        #endregion


        #region Constructors
        private string _serviceURL = string.Empty;
        /// <summary>
        /// True by default; the two-argument constructor can turn off the HandleWebException call,
        /// so failures reach the caller without it.
        /// </summary>
        private bool _promptOnWebException = true;

        public Features(string SiteURL)
        {
            _featuresService = new K2SPWebServices.K2SPFeatures();
            _webServices = new Workflow.Common.Authentication.WebServices();
            this.SiteURL = SiteURL;

            this._serviceUri = new Workflow.Common.Validation.K2Uri(SiteURL);
            this._serviceURL = this._serviceUri.FormatURI(true) + "_vti_bin/K2SPFeatures.asmx";
        }

        /// <summary>
        /// Runs the one-argument constructor first, so the proxy and the service address exist
        /// before the flag is stored.
        /// </summary>
        public Features(string SiteURL, bool promptOnWebException)
            : this(SiteURL)
        {
            _promptOnWebException = promptOnWebException;
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Returns the Guid produced by the service's AddWorkflowFeature. Every WebException is
        /// rethrown here, so a returned value comes from a successful call.
        /// </summary>
        public Guid AddWorkflowFeature(string featureTitle, bool isDefaultForms, string FeatureDescription, K2SPWebServices.K2SPStartForms startForms, List<K2SPWebServices.K2SPTaskForm> taskForms, List<K2SPWebServices.K2SPModificationForm> modForms, System.Net.CredentialCache CredCache)
        {
            Guid FeatureID = Guid.Empty;

            System.Windows.Forms.DialogResult DR = System.Windows.Forms.DialogResult.Cancel;
            System.Net.HttpStatusCode errCode = System.Net.HttpStatusCode.Unused;
            // Resolved before the loop so every attempt sends the same string, both to
            // SetProperties and as the service's last argument.
            if (this.SmartObjectServerConnectionString == String.Empty)
                this.SmartObjectServerConnectionString = SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString();
            do
            {
                try
                {
                    this._webServices.SetProperties(this._featuresService, this._serviceURL, CredCache, SourceCode.Workflow.SharePoint.Common.Shared.CheckFormsAuth(this._serviceURL, ref CredCache), this.SmartObjectServerConnectionString);
                    // Set after SetProperties on each attempt, so it is the value in force for the
                    // call; -1 equals System.Threading.Timeout.Infinite.
                    this._featuresService.Timeout = -1;

                    // A null taskForms list is sent as a null array instead of calling ToArray on
                    // it, so callers may omit task forms here.
                    if (taskForms == null)
                        FeatureID = _featuresService.AddWorkflowFeature(featureTitle, FeatureDescription, isDefaultForms, startForms, null, null, this.SmartObjectServerConnectionString);
                    else
                        FeatureID = _featuresService.AddWorkflowFeature(featureTitle, FeatureDescription, isDefaultForms, startForms, taskForms.ToArray(), null, this.SmartObjectServerConnectionString);
                    errCode = System.Net.HttpStatusCode.Continue;
                }
                catch (System.Net.WebException exW)
                {
                    if (_promptOnWebException)
                    {
                        Common.Shared.HandleWebException(this.SiteURL, CredCache, ref DR, ref errCode, exW);
                    }
                    // Rethrows every WebException after the optional prompt, keeping the original
                    // stack trace.
                    throw;
                }
            } while (DR == System.Windows.Forms.DialogResult.OK && errCode == System.Net.HttpStatusCode.Unauthorized);
            if (DR == System.Windows.Forms.DialogResult.Cancel && errCode == System.Net.HttpStatusCode.Unauthorized)
                throw new System.Exception("Unauthorised 401");
            
            return FeatureID;
        }

        /// <summary>
        /// Unlike AddWorkflowFeature, this method requires non-null taskForms and modForms lists:
        /// ToArray is called on both, and a null list throws NullReferenceException inside the try,
        /// which is not caught.
        /// </summary>
        public void UpdateSiteFeature(Guid FeatureId, bool useDefaultForms, K2SPWebServices.K2SPStartForms startForms, List<K2SPWebServices.K2SPTaskForm> taskForms, List<K2SPWebServices.K2SPModificationForm> modForms, System.Net.CredentialCache CredCache)
        {
            System.Windows.Forms.DialogResult DR = System.Windows.Forms.DialogResult.Cancel;
            System.Net.HttpStatusCode errCode = System.Net.HttpStatusCode.Unused;

            if (this.SmartObjectServerConnectionString == String.Empty)
                this.SmartObjectServerConnectionString = SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString();

            do
            {
                try
                {
                    this._webServices.SetProperties(this._featuresService, this._serviceURL, CredCache, SourceCode.Workflow.SharePoint.Common.Shared.CheckFormsAuth(this._serviceURL, ref CredCache), this.SmartObjectServerConnectionString);
                    this._featuresService.Timeout = -1;
                    this._featuresService.UpdateWorkflowFeature(FeatureId, useDefaultForms, startForms, taskForms.ToArray(), modForms.ToArray());
                    errCode = System.Net.HttpStatusCode.Continue;
                }
                catch (System.Net.WebException exW)
                {
                    if (_promptOnWebException)
                    {
                        Common.Shared.HandleWebException(this.SiteURL, CredCache, ref DR, ref errCode, exW);
                    }
                    // The exception stops propagating only when the handler has set Unauthorized;
                    // DR then decides whether the call is retried (OK) or "Unauthorised 401" is
                    // thrown (Cancel). With prompting off, errCode stays Unused, so every
                    // WebException is rethrown.
                    if (errCode != System.Net.HttpStatusCode.Unauthorized)
                        throw;
                }
            } while (DR == System.Windows.Forms.DialogResult.OK && errCode == System.Net.HttpStatusCode.Unauthorized);
            if (DR == System.Windows.Forms.DialogResult.Cancel && errCode == System.Net.HttpStatusCode.Unauthorized)
                throw new System.Exception("Unauthorised 401");
        }

        public void UpdateFeatureWithTaskForm(Guid featureId, int taskType, string taskFormURN, System.Net.CredentialCache CredCache)
        {
            System.Windows.Forms.DialogResult DR = System.Windows.Forms.DialogResult.Cancel;
            System.Net.HttpStatusCode errCode = System.Net.HttpStatusCode.Unused;

            if (this.SmartObjectServerConnectionString == String.Empty)
                this.SmartObjectServerConnectionString = SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString();

            do
            {
                try
                {
                    this._webServices.SetProperties(this._featuresService, this._serviceURL, CredCache, SourceCode.Workflow.SharePoint.Common.Shared.CheckFormsAuth(this._serviceURL, ref CredCache), this.SmartObjectServerConnectionString);
                    this._featuresService.Timeout = -1;
                    errCode = System.Net.HttpStatusCode.Continue;
                }
                catch (System.Net.WebException exW)
                {
                    if (_promptOnWebException)
                    {
                        Common.Shared.HandleWebException(this.SiteURL, CredCache, ref DR, ref errCode, exW);
                    }
                }
            } while (DR == System.Windows.Forms.DialogResult.OK && errCode == System.Net.HttpStatusCode.Unauthorized);
            if (DR == System.Windows.Forms.DialogResult.Cancel && errCode == System.Net.HttpStatusCode.Unauthorized)
                throw new System.Exception("Unauthorised 401");
        }

        /// <summary>
        /// Releases the proxy that all operations share.
        /// </summary>
        public void Dispose()
        {
            this._featuresService.Dispose();
        }
        #endregion
    }
}
