/*
 * Wizard page that edits three CRM design-time values in K2 text boxes and hands them back through
 * read-only properties. On each activation, InitializePage collapses all three rows and then shows
 * and fills only the rows whose value is not null. It also applies read-only display and
 * configures the boxes through InitializeK2. The server URL is normalized through CrmHelper and
 * can be replaced by a value built from its Parent in ReadEnvironmentUrl. OnValidate reports the
 * first failing box, and OnDeactivate copies each writable box's value into the fields the
 * CrmServerUrl, OrganizationName and EntityType properties return.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Localization;
using SourceCode.Workflow.WizardFramework.Controls;

using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;

using SourceCode.Framework;
using CrmSharedResources = global::SourceCode.Workflow.Wizards.Crm.Resources;

using CrmHelper = SourceCode.Workflow.Common.ItemReference.CrmEnvironmentSettingsHelper;

using SP = SourceCode.Workflow.Wizards.SharePoint.Common;

namespace SourceCode.Workflow.Wizards.Crm
{
    /// <summary>
    /// Interaction logic for K2CrmDialogPage.xaml
    /// </summary>
    public partial class K2CrmDialogPage : WizardPage
    {
        #region Fields

        ResManager _resourceManager;
        private Common.CrmValidation _crmValidation;

        /// <summary>
        /// Set by RunSharePointBrowser and kept so Dispose can detach its handlers and dispose it.
        /// </summary>
        private SourceCode.Workflow.Wizards.SharePoint.Browser.DialogWindow browserDialog;

        private IWizardHostService _wizardHost;

        /// <summary>
        /// Per instance, so each page keeps its own fields and Dispose clears only this page's.
        /// </summary>
        private SolriVo _crmServerUrl = null;
        private SolriVo _organizationName = null;
        private SolriVo _entityType = null;

        /// <summary>
        /// Only the first constructor sets these flags; otherwise they stay false, so OnDeactivate
        /// overwrites all three fields from the boxes.
        /// </summary>
        private bool _readOnlyCrmServerUrl;
        private bool _readOnlyOrganizationName;
        private bool _readOnlyEntityType;
        private string _webTemplate = "None";

        #endregion

        #region Public Constructors

        public K2CrmDialogPage(IWizardHostService wizardHost,
            SolriVo crmServerUrl, bool readOnlyCrmServerUrl, SolriVo organizationName, bool readOnlyOrganizationName,
            SolriVo entityType, bool readOnlyEntityType)
        {
            PageHelpIndex = "39007";
            _crmValidation = new Workflow.Wizards.Crm.Common.CrmValidation();
            _wizardHost = wizardHost;
            _crmServerUrl = crmServerUrl;
            _organizationName = organizationName;
            _entityType = entityType;

            _readOnlyCrmServerUrl = readOnlyCrmServerUrl;
            _readOnlyOrganizationName = readOnlyOrganizationName;
            _readOnlyEntityType = readOnlyEntityType;

            InitializeComponent();
        }

        public K2CrmDialogPage(IWizardHostService wizardHost, SolriVo crmServerUrl, SolriVo organizationName, SolriVo entityType)
        {
            PageHelpIndex = "39007";
            _crmValidation = new Workflow.Wizards.Crm.Common.CrmValidation();
            _wizardHost = wizardHost;
            _crmServerUrl = crmServerUrl;
            _organizationName = organizationName;
            _entityType = entityType;
            
            InitializeComponent();
        }

        /// <summary>
        /// Despite the ref parameters, only the current references are copied; the page never
        /// assigns to the caller's variables, and K2CrmDialog reads results through the properties.
        /// </summary>
        public K2CrmDialogPage(IWizardHostService wizardHost, ref SolriVo crmServerUrl, ref SolriVo organizationName, ref SolriVo entityType)
        {
            PageHelpIndex = "39007";
            _crmValidation = new Workflow.Wizards.Crm.Common.CrmValidation();
            _wizardHost = wizardHost;
            _crmServerUrl = crmServerUrl;
            _organizationName = organizationName;
            _entityType = entityType;
            
            InitializeComponent();
        }

        /// <summary>
        /// Created on first use with the dialog resource base name and kept until Dispose disposes
        /// and clears it.
        /// </summary>
        public ResManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    _resourceManager = new ResManager("SourceCode.Workflow.Wizards.Crm.Controls.Dialog.Resources.Resource");
                }
                return _resourceManager;
            }
        }

        public System.Globalization.CultureInfo CI
        {
            get { return CultureInfo.CurrentUICulture; }
        }

        /// <summary>
        /// Holds the object passed in until OnDeactivate replaces it with the box's value (unless
        /// read-only), and null after Dispose.
        /// </summary>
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

        #region Protected Methods

        /// <summary>
        /// InitializePage runs on every activation, so returning to the page rebuilds the boxes
        /// from the fields OnDeactivate last updated.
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
        /// Read-only fields keep the object passed in, so the copy that ImplementReadOnlyField put
        /// in the box is never handed back.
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
        /// All three errors are hidden first, so an old error disappears once its box is fixed. The
        /// checks form one else-if chain, so at most one error is shown per call: an empty or
        /// invalid URL stops the checks of the later boxes.
        /// </summary>
        protected override bool OnValidate()
        {
            bool result = true;
            HideK2Error(K2TxTCrmServerUrl);
            HideK2Error(K2TxTOrganizationName);
            HideK2Error(K2TxTEntityType);

            if (K2TxTCrmServerUrl.IsEmpty)
            {
                ShowK2Error(K2TxTCrmServerUrl, SourceCode.Workflow.Wizards.Crm.CrmSharedResources.errorEmptySiteURL);
                result &= false;
            }
            else if (!this._crmValidation.IsSite(K2TxTCrmServerUrl.SolriVo))
            {
                // After IsSite fails, the validator's ErrorMessage text is shown as is.
                ShowK2Error(K2TxTCrmServerUrl, this._crmValidation.ErrorMessage);
                result &= false;
            }
            else if (K2TxTOrganizationName.IsEmpty)
            {
                ShowK2Error(K2TxTOrganizationName, SourceCode.Workflow.Wizards.Crm.CrmSharedResources.errorEmptyList);
                result &= false;
            }
            else if (K2TxTEntityType.IsEmpty)
            {
                ShowK2Error(K2TxTEntityType, SourceCode.Workflow.Wizards.Crm.CrmSharedResources.errorEmptyContentType);
                result &= false;
            }
            else if (K2TxTEntityType.IsEmpty)
            {
                ShowK2Error(K2TxTEntityType, SourceCode.Workflow.Wizards.Crm.CrmSharedResources.errorEmptyContentType);
                result &= false;
            }
            return result;
        }
        #endregion

        #region Private Methods

        private void InitializeResources()
        {
            ResourceManager.InitializeResources(this);
        }

        private GridLength GridLength(double val)
        {
            return new GridLength(val);
        }

        /// <summary>
        /// Returns the Uri's OriginalString, the text it was built from, or the default when uri is
        /// null; for example, a null uri with default "abc" yields "abc".
        /// </summary>
        private string GetFromUrl(Uri uri, string @default)
        {
            if (uri == null)
            {
                return @default;
            }
            return uri.OriginalString;
        }

        private void InitializePage()
        {
            // Every row starts at zero height and only rows whose value is not null are set back
            // to Auto below, so a null argument hides its field.
            RowCrmServerUrl.Height = GridLength(0);
            RowOrganizationName.Height = GridLength(0);
            RowEntityType.Height = GridLength(0);

            if (_crmServerUrl != null)
            {

                // The stored design-time text goes through CrmHelper.GetWebServiceUrl. If that
                // gives null, GetFromUrl keeps the raw text, and the box gets a new single-part
                // SolriVo rather than the stored object.
                Uri url = CrmHelper.GetWebServiceUrl(_crmServerUrl.DesignTimeValue);
                string crmServerUrl = this.GetFromUrl(url, _crmServerUrl.DesignTimeValue);

                // Initialize Control
                K2TxTCrmServerUrl.SolriVo = new SolriVo(new ValueTypePart(crmServerUrl));

                // Attempt to load from EnvironmentSettings configuration
                if (K2TxTCrmServerUrl.SolriVo.DesignTimeValue.Length != 0 && _crmServerUrl.DesignTimeValue == "{F80D552A-515D-40de-87EE-3A3BC7087BF0}")
                    ReadEnvironmentUrl();
                else if (K2TxTCrmServerUrl.SolriVo.DesignTimeValue.Length == 0)
                    ReadEnvironmentUrl();

                // At this point the box holds the normalized URL, or the value ReadEnvironmentUrl
                // built from the stored value's Parent when the box text was empty or the stored
                // text equaled the fixed constant string.
                this.RowCrmServerUrl.Height = new GridLength(0, GridUnitType.Auto);

                if (this._readOnlyCrmServerUrl)
                {
                    this.ImplementReadOnlyField(this.K2TxTCrmServerUrl, _crmServerUrl);
                }
                // Each visible box calls Focus in turn, so a later visible box takes focus from an
                // earlier one.
                this.K2TxTCrmServerUrl.Focus();

            }
            if (_organizationName != null)
            {
                // Unlike the URL, this box is bound to the stored object itself, unless its text
                // equals the fixed constant string, in which case a new SolriVo from its Parent is
                // shown instead.
                K2TxTOrganizationName.SolriVo = _organizationName;
                if (_organizationName.DesignTimeValue.Length != 0 && _organizationName.DesignTimeValue == "{12C29B8E-ABCD-4043-B7F7-7044DCD93B25}")
                    K2TxTOrganizationName.SolriVo = new SolriVo(_organizationName.Parent);

                this.RowOrganizationName.Height = new GridLength(0, GridUnitType.Auto);

                if (this._readOnlyOrganizationName)
                {
                    this.ImplementReadOnlyField(this.K2TxTOrganizationName, _organizationName);
                }
                this.K2TxTOrganizationName.Focus();
            }
            if (_entityType != null)
            {
                // Same rule as the organization name, with its own constant string.
                K2TxTEntityType.SolriVo = _entityType;

                if (_entityType.DesignTimeValue.Length != 0 && _entityType.DesignTimeValue == "{CCED894C-0F17-4f35-AD56-F42EBFB3DA69}")
                    K2TxTEntityType.SolriVo = new SolriVo(_entityType.Parent);

                this.RowEntityType.Height = new GridLength(0, GridUnitType.Auto);

                if (this._readOnlyEntityType)
                {
                    this.ImplementReadOnlyField(this.K2TxTEntityType, _entityType);
                }
                this.K2TxTEntityType.Focus();
            }
            InitializeK2();

            // The label text is read from the resources in the current UI culture on every
            // activation.
            K2CrmDialog_Content_lblLibrary.Content = ResourceManager.GetString("K2CrmDialog_Content_lblList", CI);

        }

        /// <summary>
        /// The box gets a fresh SolriVo with one ValueTypePart holding only the design-time text,
        /// so the stored object itself is not bound to the box.
        /// </summary>
        private void ImplementReadOnlyField(K2TextBox K2TextBox, SolriVo SolriVo)
        {
            SolriVo tempField = new SolriVo();
            tempField.Parts.Add(new ValueTypePart(SolriVo.DesignTimeValue));

            K2TextBox.SolriVo = tempField;
            K2TxTCrmServerUrl.AllowUserInput = false;
            K2TextBox.IsReadOnly = true;
        }

        private void InitializeK2()
        {
            // One filter array with the single ValueTypePart type is shared by all three boxes.
            Type[] fieldPartFilter = new Type[]
                {
                    typeof(ValueTypePart)
                };

            K2TxTCrmServerUrl.SingleField = true;
            K2TxTCrmServerUrl.AllowUserInput = true;
            K2TxTCrmServerUrl.IsRequired = true;
            K2TxTCrmServerUrl.AllowDrop = false;
            K2TxTCrmServerUrl.FieldPartFilter = fieldPartFilter;

            K2TxTOrganizationName.SingleField = true;
            K2TxTOrganizationName.AllowUserInput = true;
            K2TxTOrganizationName.IsRequired = true;
            K2TxTOrganizationName.AllowDrop = false;
            K2TxTOrganizationName.FieldPartFilter = fieldPartFilter;

            K2TxTEntityType.SingleField = true;
            K2TxTEntityType.AllowUserInput = true;
            K2TxTEntityType.AllowDrop = false;
            K2TxTEntityType.IsRequired = true;
            K2TxTEntityType.FieldPartFilter = fieldPartFilter;

            //Context Service (for SmartObject Controls)
            SP.Shared.AddContextService(K2TxTCrmServerUrl, _wizardHost);
            SP.Shared.AddContextService(K2TxTOrganizationName, _wizardHost);
            SP.Shared.AddContextService(K2TxTEntityType, _wizardHost);
        }

        /// <summary>
        /// Opens the browser dialog for urlField with results directed to resultField. It returns
        /// true once ShowDialog returns, and false if any step throws, dropping the exception.
        /// </summary>
        private bool RunSharePointBrowser(K2TextBox resultField, SolriVo urlField)
        {
            try
            {
                browserDialog = new SourceCode.Workflow.Wizards.SharePoint.Browser.DialogWindow(_wizardHost);
                browserDialog.SiteURL = urlField;
                browserDialog.ResultField = resultField;
                // Browse hidden contents should be false.
                browserDialog.ViewHidden = false;
                browserDialog.ReturnSelectedObject = true;
                browserDialog.OKClicked += new EventHandler(this.List_BrowserDialog_OKClicked);
                browserDialog.CancelClicked += new EventHandler(this.List_BrowserDialog_CancelClicked);
                browserDialog.ShowDialog();
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void List_BrowserDialog_CancelClicked(object sender, System.EventArgs e)
        {

        }

        private void List_BrowserDialog_OKClicked(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Builds a SolriVo from the stored URL value's Parent. When its design-time text is
        /// non-empty, the box gets a clone of it; otherwise it gets another new SolriVo from the
        /// same Parent.
        /// </summary>
        private void ReadEnvironmentUrl()
        {
            SolriVo url = new SolriVo(_crmServerUrl.Parent);

            if (url.DesignTimeValue.Length != 0)
                this.K2TxTCrmServerUrl.SolriVo = url.Clone<SolriVo>();
            else
                this.K2TxTCrmServerUrl.SolriVo = new SolriVo(_crmServerUrl.Parent);
        }
        #endregion

        #region IDisposable Implementation
        /// <summary>
        /// Owned objects are detached and disposed only when disposing is true, while the
        /// references are cleared in both cases before the base class runs.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                if (browserDialog != null)
                {
                    // Handlers are removed before the dialog is disposed; a new delegate for the
                    // same method equals the one attached.
                    browserDialog.OKClicked -= new EventHandler(this.List_BrowserDialog_OKClicked);
                    browserDialog.CancelClicked -= new EventHandler(this.List_BrowserDialog_CancelClicked);
                }

                //UI dispose        
                if (browserDialog != null)
                {
                    browserDialog.Dispose();
                    browserDialog = null;
                }

                if (this._crmValidation != null)
                {
                    this._crmValidation.Dispose();
                }

                if (_resourceManager != null)
                    _resourceManager.Dispose();
            }

            _resourceManager = null;
            _wizardHost = null;
            _crmValidation = null;
            // Clearing the instance fields affects only this page.
            _crmServerUrl = null;
            _organizationName = null;
            _entityType = null;

            base.Dispose(disposing);
        }

        #endregion
    }
}
