/*
 * Collects three SolriVo values on a wizard page: a server URL, an organization name and an entity
 * type, each in its own text box. A box's row is hidden when its field was passed in as null. The
 * constructor stores the values and read-only flags, and OnInitialized loads localized resources.
 * Each activation, InitializePage copies the fields into the boxes, swaps fixed marker design-time
 * values for values built from each field's Parent, and configures the boxes. OnValidate reports
 * at most one error, and OnDeactivate copies edited boxes back into the fields that the three
 * properties expose.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.VisualDesigners;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.WizardFramework.Localization;

namespace SourceCode.Workflow.Wizards.Crm
{
    public partial class K2CrmBrowsePage : WizardPage
    {
        #region Private Fields

        /// <summary>
        /// Created on first read of ResourceManager, so resource loading and the label lookup share
        /// one instance; disposed in Dispose.
        /// </summary>
        private ResManager _resourceManager;
        /// <summary>
        /// Checks the server URL in OnValidate and supplies the message shown when that check
        /// fails.
        /// </summary>
        private Common.CrmValidation _crmValidation;

        private string _webTemplate = "None";
        
        /// <summary>
        /// Holds the last dialog opened by RunSharePointBrowser so Dispose can detach its handlers
        /// and release it.
        /// </summary>
        private SharePoint.Browser.DialogWindow browserDialog;
        private SourceCode.Framework.IWizardHostService _wizardHost;
        
        /// <summary>
        /// These fields belong to each instance of the page, so pages do not share their values.
        /// </summary>
        private SolriVo _crmServerUrl;
        private SolriVo _organizationName;
        private SolriVo _entityType;
        
        /// <summary>
        /// When a flag is true, its box shows the design-time text read-only and OnDeactivate
        /// leaves that field as it was passed in.
        /// </summary>
        private bool _readOnlyCrmServerUrl = false;
        private bool _readOnlyOrganizationName = false;
        private bool _readOnlyEntityType = false;

        #endregion

        #region Constructor (s)

        public K2CrmBrowsePage(SourceCode.Framework.IWizardHostService wizardHost, SolriVo crmServerUrl, bool readOnlyCrmServerUrl, SolriVo organizationName, bool readOnlyOrganizationName, SolriVo entityType, bool readOnlyEntityType)
        {
            PageHelpIndex = "39007";
            _crmValidation = new Common.CrmValidation();

            _wizardHost = wizardHost;
            _crmServerUrl = crmServerUrl;
            _organizationName = organizationName;
            _entityType = entityType;

            _readOnlyCrmServerUrl = readOnlyCrmServerUrl;
            _readOnlyOrganizationName = readOnlyOrganizationName;
            _readOnlyEntityType = readOnlyEntityType;

            InitializeComponent();
        }

        /// <summary>
        /// Leaves all three read-only flags at false, so every box is editable and written back on
        /// deactivate.
        /// </summary>
        public K2CrmBrowsePage(SourceCode.Framework.IWizardHostService wizardHost, SolriVo crmServerUrl, SolriVo organizationName, SolriVo entityType)
        {
            PageHelpIndex = "39007";
            _crmValidation = new Common.CrmValidation();

            _wizardHost = wizardHost;
            _crmServerUrl = crmServerUrl;
            _organizationName = organizationName;
            _entityType = entityType;

            InitializeComponent();
        }

        /// <summary>
        /// The ref arguments are only read here; later changes to the fields do not reach the
        /// caller's variables, so results must be read through the properties.
        /// </summary>
        public K2CrmBrowsePage(SourceCode.Framework.IWizardHostService wizardHost, ref SolriVo crmServerUrl, ref SolriVo organizationName, ref SolriVo entityType)
        {
            PageHelpIndex = "39007";
            _crmValidation = new Common.CrmValidation();

            _wizardHost = wizardHost;
            _crmServerUrl = crmServerUrl;
            _organizationName = organizationName;
            _entityType = entityType;

            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Built lazily from a fixed resource base name, so the first caller creates it and later
        /// callers reuse it.
        /// </summary>
        public SourceCode.Workflow.WizardFramework.Localization.ResManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                    _resourceManager = new ResManager("SourceCode.Workflow.Wizards.Crm.Controls.Dialog.Resources.Resource");
                return _resourceManager;
            }

        }

        /// <summary>
        /// Read on each call, so label lookups follow the current UI culture at the moment of
        /// lookup.
        /// </summary>
        public System.Globalization.CultureInfo CI
        {
            get
            {
                return System.Globalization.CultureInfo.CurrentUICulture;
            }
        }
        public SolriVo CrmServerUrl
        {
            get { return _crmServerUrl; }
        }
        public SolriVo OrganizationName
        {
            get { return _organizationName; }
        }
        public SolriVo EntityType
        {
            get { return _entityType; }
        }
        #endregion

        #region Event Triggering Callstacks

        /// <summary>
        /// Repopulates the boxes on every activation, so values saved by OnDeactivate reappear when
        /// the user returns to the page.
        /// </summary>
        protected override bool OnActivate()
        {
            InitializePage();

            return base.OnActivate();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            InitializeResources();
        }

        /// <summary>
        /// Read-only fields are skipped because their boxes hold a new SolriVo built by
        /// ImplementReadOnlyField, not the value that was passed in.
        /// </summary>
        protected override bool OnDeactivate()
        {
            if (!_readOnlyCrmServerUrl)
            {
                _crmServerUrl = K2TxTCrmServerUrl.SolriVo;
            }

            if (!_readOnlyOrganizationName)
            {
                _organizationName = K2TxTOrganizationName.SolriVo;
            }

            if (!_readOnlyEntityType)
            {
                _entityType = K2TxTEntityType.SolriVo;
            }

            return base.OnDeactivate();
        }

        /// <summary>
        /// Errors from an earlier attempt are cleared first, then checks run in a fixed order and
        /// stop at the first failure. For example, with both URL and organization empty, only the
        /// URL error is shown.
        /// </summary>
        protected override bool OnValidate()
        {
            bool valid = true;

            HideK2Error(K2TxTCrmServerUrl);
            HideK2Error(K2TxTOrganizationName);
            HideK2Error(K2TxTEntityType);
            
            if (K2TxTCrmServerUrl.IsEmpty)
            {
                ShowK2Error(K2TxTCrmServerUrl, CrmSharedResources.errorEmptySiteURL);
                valid = false && valid;
            }
            else if (_crmValidation.IsSite(K2TxTCrmServerUrl.SolriVo) == false)
            {
                ShowK2Error(K2TxTCrmServerUrl, _crmValidation.ErrorMessage);
                valid = false && valid;
            }
            else if (K2TxTOrganizationName.IsEmpty)
            {
                ShowK2Error(K2TxTOrganizationName, CrmSharedResources.errorEmptyList);
                valid = false && valid;
            }
            else if (K2TxTEntityType.IsEmpty)
            {
                ShowK2Error(K2TxTEntityType, CrmSharedResources.errorEmptyContentType);
                valid = false && valid;
            }
            else if (K2TxTEntityType.IsEmpty)
            {
                ShowK2Error(K2TxTEntityType, CrmSharedResources.errorEmptyContentType);
                valid = false && valid;
            }

            return valid;
        }

        #endregion

        #region Private Functions

        private void InitializeResources()
        {
            ResourceManager.InitializeResources(this);
        }

        /// <summary>
        /// Builds a pixel-based length; with 0 it collapses a grid row.
        /// </summary>
        private GridLength GridLength(double val)
        {
            return new GridLength(val);
        }

        /// <summary>
        /// Loads the text boxes from the current Solrivo values.
        /// </summary>
        private void InitializePage()
        {
            // All rows start collapsed, and each is reopened with Auto height only if its field is
            // not null, so a null field hides its row.
            RowCrmServerUrl.Height = GridLength(0);
            RowOrganizationName.Height = GridLength(0);
            RowEntityType.Height = GridLength(0);

            if (_crmServerUrl != null)
            {
                K2TxTCrmServerUrl.SolriVo = _crmServerUrl;

                // The URL is taken from the field's Parent when its design-time value is empty or
                // equals the fixed marker string; any other text stays as assigned.
                if (_crmServerUrl.DesignTimeValue.Length > 0)
                {
                    if (_crmServerUrl.DesignTimeValue == "{F80D552A-515D-40de-87EE-3A3BC7087BF0}")
                    {
                        ReadEnvironmentUrl();
                    }
                }
                else
                {
                    ReadEnvironmentUrl();
                }

                RowCrmServerUrl.Height = new GridLength(0, GridUnitType.Auto);
                if (_readOnlyCrmServerUrl)
                {
                    ImplementReadOnlyField(K2TxTCrmServerUrl, _crmServerUrl);
                }
                // Each Focus call moves focus, so the last visible box ends up focused, which is
                // the entity type box when all three are shown.
                K2TxTCrmServerUrl.Focus();
            }
          
            if (_organizationName != null)
            {
                K2TxTOrganizationName.SolriVo = _organizationName;

      
                // Unlike the URL, an empty organization value is kept; only the marker string is
                // replaced by a value built from Parent.
                if (_organizationName.DesignTimeValue.Length > 0)
                {
                    if (_organizationName.DesignTimeValue == "{12C29B8E-ABCD-4043-B7F7-7044DCD93B25}")
                    {
                        K2TxTOrganizationName.SolriVo = new SolriVo(_organizationName.Parent);
                    }
                }

                RowOrganizationName.Height = new GridLength(0, GridUnitType.Auto);
                if (_readOnlyOrganizationName)
                {
                    ImplementReadOnlyField(K2TxTOrganizationName, _organizationName);
                }
                K2TxTOrganizationName.Focus();
            }

            if (_entityType != null)
            {
                K2TxTEntityType.SolriVo = _entityType;

                if (_entityType.DesignTimeValue.Length > 0)
                {
                    // Same marker handling as the organization name, with its own marker string.
                    if (_entityType.DesignTimeValue == "{CCED894C-0F17-4f35-AD56-F42EBFB3DA69}")
                    {
                        K2TxTEntityType.SolriVo = new SolriVo(_entityType.Parent);
                    }
                }
                RowEntityType.Height = new GridLength(0, GridUnitType.Auto);
                if (_readOnlyEntityType)
                {
                    ImplementReadOnlyField(K2TxTEntityType, _entityType);
                }
                K2TxTEntityType.Focus();
            }


            // Runs after the boxes hold their values, so the field settings apply to the loaded
            // content.
            InitializeK2();

            // The label text is looked up again on each activation using the current UI culture.
            K2CrmDialog_Content_lblLibrary.Content = ResourceManager.GetString("K2CrmDialog_Content_lblList", CI);
        }

        /// <summary>
        /// Wraps the design-time text in a single ValueTypePart so the box shows literal text, then
        /// locks the box; the page field itself is not replaced.
        /// </summary>
        private void ImplementReadOnlyField(K2TextBox K2TextBox, SolriVo SolriVo)
        {
            //DesigntimeValue should contain the string, not the guid.
            SolriVo crmUrl = new SolriVo();
            crmUrl.Parts.Add(new Design.ValueTypePart(SolriVo.DesignTimeValue));

            K2TextBox.SolriVo = crmUrl;
            K2TxTCrmServerUrl.AllowUserInput = false;
            K2TextBox.IsReadOnly = true;
        }

        /// <summary>
        /// Each box accepts a single field made only of ValueTypePart parts, is required and
        /// rejects drag and drop. Each is then registered with the wizard host as a context
        /// service.
        /// </summary>
        private void InitializeK2()
        {
            Type[] allowableFieldTypes = new Type[] { typeof(Design.ValueTypePart) };

            K2TxTCrmServerUrl.SingleField = true;
            K2TxTCrmServerUrl.AllowUserInput = true;
            K2TxTCrmServerUrl.IsRequired = true;
            K2TxTCrmServerUrl.AllowDrop = false;
            K2TxTCrmServerUrl.FieldPartFilter = allowableFieldTypes;

            K2TxTOrganizationName.SingleField = true;
            K2TxTOrganizationName.AllowUserInput = true;
            K2TxTOrganizationName.IsRequired = true;
            K2TxTOrganizationName.AllowDrop = false;
            K2TxTOrganizationName.FieldPartFilter = allowableFieldTypes;

            K2TxTEntityType.SingleField = true;
            K2TxTEntityType.AllowUserInput = true;
            K2TxTEntityType.AllowDrop = false;
            K2TxTEntityType.IsRequired = true;
            K2TxTEntityType.FieldPartFilter = allowableFieldTypes;

            SharePoint.Common.Shared.AddContextService(K2TxTCrmServerUrl, this._wizardHost); 
            SharePoint.Common.Shared.AddContextService(K2TxTOrganizationName, this._wizardHost); 
            SharePoint.Common.Shared.AddContextService(K2TxTEntityType, this._wizardHost); 
        }

        /// <summary>
        /// Opens a modal browse dialog seeded with the site URL and the box to receive the
        /// selection. Returns true once the dialog closes, or false if any exception occurs while
        /// building or showing it.
        /// </summary>
        private bool RunSharePointBrowser(K2TextBox resultField, SolriVo urlField)
        {
            try
            {
                browserDialog = new SharePoint.Browser.DialogWindow(_wizardHost);
                browserDialog.SiteURL = urlField;
                browserDialog.ResultField = resultField;
                browserDialog.ViewHidden = false;
                browserDialog.ReturnSelectedObject = true;
                this.browserDialog.OKClicked += new EventHandler(List_BrowserDialog_OKClicked);
                this.browserDialog.CancelClicked += new EventHandler(List_BrowserDialog_CancelClicked);
                browserDialog.ShowDialog();
                return true;
            }
            catch
            {
                return false;
            }
        }
        
        void List_BrowserDialog_CancelClicked(object sender, EventArgs e)
        {
        }

        void List_BrowserDialog_OKClicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Loads the CRM server URL from the parent of the current field.
        /// </summary>
        private void ReadEnvironmentUrl()
        {

            // Expects _crmServerUrl to be non-null, which InitializePage checks before calling. A
            // Parent value with design-time text is cloned into the box; otherwise a fresh SolriVo
            // built from Parent is used.
            SolriVo url = new SolriVo(_crmServerUrl.Parent);
            if (url.DesignTimeValue.Length > 0)
            {
                K2TxTCrmServerUrl.SolriVo = url.Clone<SolriVo>();
            }
            else
            {
                K2TxTCrmServerUrl.SolriVo = new SolriVo(_crmServerUrl.Parent);
            }
        }

        #endregion

        #region IDisposable Support
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removal with new delegate instances works because delegates compare equal by
                // target and method; handlers are detached before the dialog is disposed.
                if (browserDialog != null)
                {
                    browserDialog.OKClicked -= new EventHandler(List_BrowserDialog_OKClicked);
                    browserDialog.CancelClicked -= new EventHandler(List_BrowserDialog_CancelClicked);
                }

                if (browserDialog != null)
                {
                    browserDialog.Dispose();
                    browserDialog = null;
                }

                if (_crmValidation != null)
                {
                    _crmValidation.Dispose();
                }

                if (_resourceManager != null)
                {
                    _resourceManager.Dispose();
                }
            }

            // These references are cleared even when disposing is false; only this instance's
            // fields are cleared.
            _resourceManager = null;
            _wizardHost = null;
            _crmValidation = null;
            _crmServerUrl = null;
            _organizationName = null;
            _entityType = null;

         // Runs last, after this page's own references are released.
         base.Dispose(disposing);
        }

        #endregion        
    }
}
