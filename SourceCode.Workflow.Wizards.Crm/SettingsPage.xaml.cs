/*
 * Drives a WPF wizard page that edits the settings of one CRM create, update or delete action:
 * server URL, organization name and entity type, plus an entity id for update and delete, or an
 * optional process field that stores the item reference for create. Each activation runs
 * InitScreen, which copies the selected action into _state, rebuilds the grid for that action,
 * resets and wires the code-created controls, fills them from the current item, from environment
 * defaults or from the last item of the same kind, and loads the entity list from the server.
 * OnValidate clears every error, runs the checks for the action, which set the _valid* flags, and
 * IsValidPage combines the flags. OnDeactivate writes the control values back into the current
 * item and copies server, organization and entity type into the definition's design-time values.
 * Entity and organization lookups remember the URL and organization they last succeeded for, so
 * repeated calls with unchanged input skip the server.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Common.ItemReference;
using SourceCode.Workflow.Common.ItemReference.CrmSdk.Discovery;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Crm;
using SourceCode.Workflow.Design.EnvironmentSettings;
using SourceCode.Workflow.Plugins.Crm;
using SourceCode.Workflow.Wizards.Controls;
using SourceCode.Workflow.Wizards.Crm.Common;
using SourceCode.Workflow.Wizards.Crm.Resources;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using System.Windows.Markup;
using SourceCode.Workflow.Wizards.SharePoint.Common;

namespace SourceCode.Workflow.Wizards.Crm
{
    /// <summary>
    /// Interaction logic for SettingsPage.xaml
    /// </summary>
    public partial class SettingsPage : WizardPage
    {
        #region Public Properies

        /// <summary>
        /// Prefers the base class Wizard whenever it is set and caches it in _propertyWizard, so
        /// the setter's value is used only while Wizard is null. If both are null, the getter
        /// throws NullReferenceException, so anything that reads it, such as CrmValidation or
        /// SetControlsPluginContext, needs one of them to be available first.
        /// </summary>
        public PropertyWizard PropertyWizard
        {
            get
            {
                if (_propertyWizard == null && Wizard == null)
                {
                    throw new NullReferenceException("PropertyWizard cannot be null.");
                }
                if (Wizard != null)
                {
                    _propertyWizard = Wizard;
                }
                return _propertyWizard;
            }
            set
            {
                _propertyWizard = value;
            }
        }

        /// <summary>
        /// When set, SetK2TextBoxHandles parents the text boxes to this WPF window instead of to
        /// the host's native window handle.
        /// </summary>
        public Window ControlParentWindow
        {
            get { return _controlParentWindow; }
            set { _controlParentWindow = value; }
        }

        /// <summary>
        /// Null when DataObject is not a CrmEvent, because of the as cast.
        /// </summary>
        public CrmEvent Event
        {
            get { return (DataObject as CrmEvent); }
        }

        /// <summary>
        /// Dereferences the as cast directly, so a DataObject that is not a CrmEvent throws
        /// NullReferenceException here instead of returning null.
        /// </summary>
        public CrmEventItem EventItem
        {
            get
            {
                return (DataObject as CrmEvent).EventItem;
            }
        }

        /// <summary>
        /// Created on first use for the named embedded resource set and kept for the page's
        /// lifetime; Dispose disposes it and clears the field.
        /// </summary>
        public SourceCode.Workflow.WizardFramework.Localization.ResManager ResMngr
        {
            get
            {
                if (_resMngr == null)
                {
                    _resMngr = new SourceCode.Workflow.WizardFramework.Localization.ResManager("SourceCode.Workflow.Wizards.Crm.Resources.Resource");
                }
                return _resMngr;
            }
        }

        /// <summary>
        /// Read fresh on each access, so it follows any change to the thread's UI culture.
        /// </summary>
        public CultureInfo CI
        {
            get
            {
                return CultureInfo.CurrentUICulture;
            }
        }

        public WizardData WizardData
        {
            get { return _wizardData; }
            set { _wizardData = value; }
        }

        /// <summary>
        /// Rebuilt when none exists or when the last one was built while the host was still null,
        /// so a validator made too early is replaced once the host appears. Example: the first read
        /// with no host sets the flag to true and builds one; a later read with a host sets the
        /// flag to false and builds a new one; reads after that reuse it. An instance assigned
        /// through the setter is also replaced on the next read if the flag is still true.
        /// </summary>
        public SourceCode.Workflow.Wizards.Crm.Common.CrmValidation CrmValidation
        {
            get
            {
                if (_crmValidation == null || _isCrmValidationHostNull)
                {
                    _isCrmValidationHostNull = (PropertyWizard.Host == null);
                    _crmValidation = new SourceCode.Workflow.Wizards.Crm.Common.CrmValidation(PropertyWizard.Host, DataObject);
                }
                return _crmValidation;
            }
            set
            {
                _crmValidation = value;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// The wizard definition and the scratch SolriVo are taken from the event here, so
        /// DataObject must already be a CrmEvent once the base constructor returns. Only the
        /// handlers wired here are removed again in Dispose; the other control handlers are
        /// attached in InitPageControls.
        /// </summary>
        public SettingsPage(PersistableContainerObject obj, WizardData wizardData)
            : base(obj)
        {
            this.InitializeComponent();
            this._wizardData = wizardData;

            // Becomes null if the event's definition is not a CrmWizardDefinition; most later
            // methods dereference it without a check.
            _crmWizardDefinition = Event.WizardDefinition as CrmWizardDefinition;

            _tmpSolriVo = new SolriVo(EventItem);

            Loaded += new RoutedEventHandler(ListItemSettingsPage_Loaded);
            btnTestSiteURL.Click += new RoutedEventHandler(btnTestSiteURL_Click);
            _chkProcessPart.Checked += new RoutedEventHandler(_chkProcessPart_Checked);
            _chkProcessPart.Unchecked += new RoutedEventHandler(_chkProcessPart_Unchecked);
            _k2TxtProcessField.AddingFieldPart += new AddingPartHandler(_k2TxtProcessField_AddingFieldPart);
            lblSetupDesignTimeValues.MouseDown += new MouseButtonEventHandler(lblSetupDesignTimeValues_MouseDown);
        }

        /// <summary>
        /// Resources and context services are set up again once the plugin context is available,
        /// because InitScreen may not have run yet at that point.
        /// </summary>
        protected override void OnSetPluginContext()
        {
            base.OnSetPluginContext();
            InitializeResources();
            SetControlsPluginContext();
        }

        /// <summary>
        /// The whole screen is rebuilt on every activation, so edits made since the last population
        /// are lost unless OnDeactivate has already written them to the item. Always allows
        /// activation.
        /// </summary>
        protected override bool OnActivate()
        {
            InitScreen();
            return true;
        }

        /// <summary>
        /// Writes the controls back into the current item of the selected action, then stores
        /// clones of server, organization and entity type as the definition's design-time values,
        /// so later edits to the item do not change them. Always returns true. With _state None,
        /// nothing is written.
        /// </summary>
        protected override bool OnDeactivate()
        {
            switch (_state)
            {
                case ActionTypes.Create:
                    // The as cast yields null if CurrentItem is not a CreateEntity, and the next
                    // line then throws.
                    _currentCreateItem = _crmWizardDefinition.CurrentItem as CreateEntity;
                    _currentCreateItem.CrmServerUrl = _k2TxtCrmServerUrl.SolriVo;
                    _currentCreateItem.OrganizationName = _k2TxtOrganizationName.SolriVo;

                    // The combo box shows display text, but the item needs the entity's logical
                    // name. The current text is compared with each EntityDisplay's ToString, and
                    // on a match a new SolriVo that holds only the logical name as a value part is
                    // stored. Example: selecting the entry whose metadata logical name is
                    // "account" stores a single value part "account", not the text shown.
                    bool found = false;
                    foreach (EntityDisplay item in _k2TxtEntityType.Items)
                    {
                        if (item.ToString() == _k2TxtEntityType.SolriVo.Text)
                        {
                            SolriVo temp = new SolriVo();
                            temp.Parts.Add(new ValueTypePart(item.EntityMetadata.LogicalName));
                            _currentCreateItem.EntityType = temp;
                            found = true;
                            break;
                        }
                    }

                    // If nothing matches, for example because the list was never loaded, the
                    // control's SolriVo is stored as it is.
                    if (!found)
                    {
                        _currentCreateItem.EntityType = _k2TxtEntityType.SolriVo;
                    }
                    _crmWizardDefinition.DesignTimeCrmServerUrl = _currentCreateItem.CrmServerUrl.Clone<SolriVo>();
                    _crmWizardDefinition.DesignTimeOrganizationName = _currentCreateItem.OrganizationName.Clone<SolriVo>();
                    _crmWizardDefinition.DesignTimeEntityType = _currentCreateItem.EntityType.Clone<SolriVo>();
                    // IsChecked is nullable, and .Value throws if the check box is ever in the
                    // indeterminate state. When unchecked, ItemReference is left as it was, but
                    // SaveItemReference is false.
                    _currentCreateItem.SaveItemReference = _chkProcessPart.IsChecked.Value;
                    if (_currentCreateItem.SaveItemReference)
                    {
                        _currentCreateItem.ItemReference = _k2TxtProcessField.SolriVo;
                    }
                    break;

                // Same flow as Create plus the entity id. SaveItemReference is forced to false
                // because this action shows no process field.
                case ActionTypes.Update:
                    _currentUpdateItem = _crmWizardDefinition.CurrentItem as UpdateEntity;
                    _currentUpdateItem.CrmServerUrl = _k2TxtCrmServerUrl.SolriVo;
                    _currentUpdateItem.OrganizationName = _k2TxtOrganizationName.SolriVo;

                    bool metadataFound = false;
                    foreach (EntityDisplay item in _k2TxtEntityType.Items)
                    {
                        if (item.ToString() == _k2TxtEntityType.SolriVo.Text)
                        {
                            SolriVo temp = new SolriVo();
                            temp.Parts.Add(new ValueTypePart(item.EntityMetadata.LogicalName));
                            _currentUpdateItem.EntityType = temp;
                            metadataFound = true;
                            break;
                        }
                    }
                    if (!metadataFound)
                    {
                        _currentUpdateItem.EntityType = _k2TxtEntityType.SolriVo;
                    }
                    _currentUpdateItem.EntityId = _k2TxtEntityId.SolriVo;
                    _crmWizardDefinition.DesignTimeCrmServerUrl = _currentUpdateItem.CrmServerUrl.Clone<SolriVo>();
                    _crmWizardDefinition.DesignTimeOrganizationName = _currentUpdateItem.OrganizationName.Clone<SolriVo>();
                    _crmWizardDefinition.DesignTimeEntityType = _currentUpdateItem.EntityType.Clone<SolriVo>();
                    _currentUpdateItem.SaveItemReference = false;
                    break;

                // Mirrors Update: entity id stored and SaveItemReference forced to false.
                case ActionTypes.Delete:
                    _currentDeleteItem = _crmWizardDefinition.CurrentItem as DeleteEntity;
                    _currentDeleteItem.CrmServerUrl = _k2TxtCrmServerUrl.SolriVo;
                    _currentDeleteItem.OrganizationName = _k2TxtOrganizationName.SolriVo;

                    bool metadataFoundDelete = false;
                    foreach (EntityDisplay item in _k2TxtEntityType.Items)
                    {
                        if (item.ToString() == _k2TxtEntityType.SolriVo.Text)
                        {
                            SolriVo temp = new SolriVo();
                            temp.Parts.Add(new ValueTypePart(item.EntityMetadata.LogicalName));
                            _currentDeleteItem.EntityType = temp;
                            metadataFoundDelete = true;
                            break;
                        }
                    }
                    if (!metadataFoundDelete)
                    {
                        _currentDeleteItem.EntityType = _k2TxtEntityType.SolriVo;
                    }
                    _currentDeleteItem.EntityId = _k2TxtEntityId.SolriVo;
                    _crmWizardDefinition.DesignTimeCrmServerUrl = _currentDeleteItem.CrmServerUrl.Clone<SolriVo>();
                    _crmWizardDefinition.DesignTimeOrganizationName = _currentDeleteItem.OrganizationName.Clone<SolriVo>();
                    _crmWizardDefinition.DesignTimeEntityType = _currentDeleteItem.EntityType.Clone<SolriVo>();
                    _currentDeleteItem.SaveItemReference = false;
                    break;
            }
            return true;
        }

        /// <summary>
        /// All five errors are hidden and all flags reset to true before checking, so the result
        /// reflects only this pass. Each check sets its own flag to false on failure, and
        /// IsValidPage combines the flags, so the checks' return values are not used. Create checks
        /// the process field instead of the entity id, and _state None checks nothing and passes.
        /// </summary>
        protected override bool OnValidate()
        {
            HideK2Error(_k2TxtCrmServerUrl);
            _validCrmServerUrl = true;

            HideK2Error(_k2TxtOrganizationName);
            _validOrganizationName = true;

            HideK2Error(_k2TxtEntityType);
            _validEntityType = true;

            HideK2Error(_k2TxtProcessField);
            _validProcessField = true;

            HideK2Error(_k2TxtEntityId);
            _validEntityId = true;

            switch (_state)
            {
                case ActionTypes.Create:
                    IsValidCrmServerUrl(true);
                    IsValidOrganizationName(true);
                    // IsValidEntityType may reload the entity list from the server before
                    // checking, so it has to come after the server URL and organization have been
                    // read.
                    IsValidEntityType(true);
                    IsValidProcessField();
                    break;

                case ActionTypes.Update:
                    IsValidCrmServerUrl(true);
                    IsValidOrganizationName(true);
                    IsValidEntityType(true);
                    IsValidEntityId(true);
                    break;

                case ActionTypes.Delete:
                    IsValidCrmServerUrl(true);
                    IsValidOrganizationName(true);
                    IsValidEntityType(true);
                    IsValidEntityId(true);
                    break;
            }
            return IsValidPage();
        }

        #endregion

        #region Private Properties
        #endregion

        #region Event Handlers
        /// <summary>
        /// Resolves the text through the environment settings helper, falling back to the raw text,
        /// and keeps it in _testUrl for the CheckValidCrmUrl callback that the dialog invokes.
        /// </summary>
        void btnTestSiteURL_Click(object sender, RoutedEventArgs e)
        {
            Uri u = CrmEnvironmentSettingsHelper.GetWebServiceUrl(_k2TxtCrmServerUrl.DesignTimeValue);
            _testUrl = GetFromUrl(u, _k2TxtCrmServerUrl.DesignTimeValue);
            TestServerConnectionDialog testServerConnectionDialog = new TestServerConnectionDialog();
            testServerConnectionDialog.PageHelpIndex = base.PageHelpIndex;
            testServerConnectionDialog.Show(PropertyWizard, ConnectionType.Crm,
                _k2TxtCrmServerUrl.DesignTimeValue, _wizardData.GlobalCredentialCache, new TestMethodDelegate(CheckValidCrmUrl));

        }

        /// <summary>
        /// Runs through the Dispatcher because the test touches page controls and may be called off
        /// the UI thread. An empty _testUrl fails without contacting the server. Otherwise success
        /// means TestValidCrmServerUrl could list organizations for the URL currently in the text
        /// box, which is resolved again there.
        /// </summary>
        void CheckValidCrmUrl(TestMethodEventArgs args)
        {
            Dispatcher.Invoke(new System.Action(() =>
            {
                if (!string.IsNullOrEmpty(_testUrl))
                {
                    if (TestValidCrmServerUrl(false))
                    {
                        args.TestSucceeded = true;
                    }
                    else
                    {
                        args.TestFailedMessage = Resource.Message_InvalidCrmServer;
                        args.TestSucceeded = false;
                    }
                }
                else
                {
                    args.TestFailedMessage = Resource.Message_InvalidCrmServer;
                    args.TestSucceeded = false;
                }
            }));
        }

        /// <summary>
        /// Ticking the box makes the process field required and editable; IsValidProcessField then
        /// checks it.
        /// </summary>
        void _chkProcessPart_Checked(object sender, RoutedEventArgs e)
        {
            _k2TxtProcessField.IsRequired = true;
            _lblProcessField.IsEnabled = true;
            _k2TxtProcessField.IsEnabled = true;
        }

        /// <summary>
        /// Unticking also hides any error, so a stale error does not remain on a disabled box that
        /// validation now skips.
        /// </summary>
        void _chkProcessPart_Unchecked(object sender, RoutedEventArgs e)
        {
            _k2TxtProcessField.IsRequired = false;
            _lblProcessField.IsEnabled = false;
            _k2TxtProcessField.IsEnabled = false;
            HideK2Error(_k2TxtProcessField);
        }

        /// <summary>
        /// Accepts every part and clears the invalid flag at once; the shown error itself stays
        /// until the next OnValidate.
        /// </summary>
        bool _k2TxtProcessField_AddingFieldPart(object sender, SolriVoPart part)
        {
            _validProcessField = true;
            return true;
        }

        /// <summary>
        /// Edits the stored design-time server URL through CrmValidation only when it already has a
        /// non-empty design-time value, then writes all three temporaries back. Organization and
        /// entity type pass through unchanged. DesignTimeCrmServerUrl must not be null here.
        /// InitPageControls hides this label on every activation.
        /// </summary>
        void lblSetupDesignTimeValues_MouseDown(object sender, MouseButtonEventArgs e)
        {
            _tmpDesignCrmServerUrl = _crmWizardDefinition.DesignTimeCrmServerUrl;
            _tmpDesignOrganizationName = _crmWizardDefinition.DesignTimeOrganizationName;
            _tmpDesignEntityType = _crmWizardDefinition.DesignTimeEntityType;
            if (!_crmWizardDefinition.DesignTimeCrmServerUrl.DesignTimeValue.Equals(""))
            {
                CrmValidation.EditCrmServerUrl(_k2TxtCrmServerUrl, ref _tmpDesignCrmServerUrl);
            }
            _crmWizardDefinition.DesignTimeCrmServerUrl = _tmpDesignCrmServerUrl;
            _crmWizardDefinition.DesignTimeOrganizationName = _tmpDesignOrganizationName;
            _crmWizardDefinition.DesignTimeEntityType = _tmpDesignEntityType;
        }

        private void _browserDialog_CancelClicked(object sender, EventArgs e)
        {
            _browserDialogCanceled = true;
        }

        /// <summary>
        /// Gives the server URL box initial focus with its text selected, so typing replaces the
        /// value.
        /// </summary>
        void ListItemSettingsPage_Loaded(object sender, RoutedEventArgs e)
        {
            _k2TxtCrmServerUrl.Focus();
            _k2TxtCrmServerUrl.SelectAll();
            // Set the following Tab indices to enforce correct tabbing over the page if a field is disabled at a later point.
            _k2TxtCrmServerUrl.TabIndex = 0;
            _btnCrmServerUrl.TabIndex = 1;
            btnTestSiteURL.TabIndex = 2;
            _k2TxtOrganizationName.TabIndex = 3;
            _btnOrganizationName.TabIndex = 4;
            _k2TxtEntityType.TabIndex = 5;
            _chkProcessPart.TabIndex = 6;
            _k2TxtProcessField.TabIndex = 7;
            _k2TxtEntityId.TabIndex = 8;
            _btnEntityId.TabIndex = 9;
            _k2TxtEntityId.TabIndex = 10;
        }
        #endregion

        #region Private fields
        /// <summary>
        /// These controls are created in code rather than in XAML; InitPageLayout and
        /// InitCheckBoxControl place them in grdMain on each activation.
        /// </summary>
        private K2TextBox _k2TxtCrmServerUrl = new K2TextBox();
        private K2TextBox _k2TxtOrganizationName = new K2TextBox();
        private K2ComboBox _k2TxtEntityType = new K2ComboBox();
        private K2TextBox _k2TxtEntityId = new K2TextBox();
        private K2TextBox _k2TxtProcessField = new K2TextBox();
        private Button _btnCrmServerUrl = new Button();
        private Button _btnOrganizationName = new Button();
        private Button _btnEntityId = new Button();
        private Label _lblProcessField = new Label();
        private Label _lblEntityId = new Label();
        private CheckBox _chkProcessPart = new CheckBox();
        /// <summary>
        /// The _valid* flags are set to true at the start of OnValidate, set to false by a failing
        /// check, and ANDed by IsValidPage.
        /// </summary>
        private bool _validProcessField = true;
        private Label _lblItemID = new Label();
        /// <summary>
        /// Action being configured; None until InitScreen copies SelectedAction from the
        /// definition. Layout, population, validation and write-back all switch on it.
        /// </summary>
        private ActionTypes _state = ActionTypes.None;
        private string _errorMessage = "";
        private List<SourceCode.Workflow.Wizards.Crm.Common.CrmValidation.CrmEvaluationError>
            _evalErrorArray = new List<Common.CrmValidation.CrmEvaluationError>();

        private bool _validCrmServerUrl = true;
        private bool _validOrganizationName = true;
        private bool _validEntityType = true;
        private bool _validEntityId = true;
        private SourceCode.Workflow.Wizards.Crm.Common.CrmValidation _crmValidation;
        /// <summary>
        /// Starts as true so that the first read of CrmValidation builds an instance.
        /// </summary>
        private bool _isCrmValidationHostNull = true;
        /// <summary>
        /// URL that the test button resolved; empty makes the connection test fail at once.
        /// </summary>
        private string _testUrl = string.Empty;
        /// <summary>
        /// Server URL and organization for which the entity list last loaded successfully. Reloads
        /// are skipped while both still match and the list is not empty.
        /// </summary>
        private string _previousEntityURL = string.Empty;
        private string _previousEntityOrg = string.Empty;
        /// <summary>
        /// URL of the last successful organization lookup; TryLoadOrganizations does nothing while
        /// the URL is unchanged.
        /// </summary>
        private string _previousLoadUrl = string.Empty;
        private PropertyWizard _propertyWizard;
        private Window _controlParentWindow;
        private SourceCode.Workflow.WizardFramework.Localization.ResManager _resMngr;
        private WizardData _wizardData;
        private CrmWizardDefinition _crmWizardDefinition;
        private bool _browserDialogCanceled;
        private IModalWindow _modal;

        private SolriVo _modelSolriVo;
        private SolriVo _tmpSolriVo;

        private ControlContent.SingleTextBox _singleTextBoxPage;

        /// <summary>
        /// Temporaries that the validation methods and the design-time label use to read and write
        /// back the definition's design-time values.
        /// </summary>
        private SolriVo _tmpDesignCrmServerUrl;
        private SolriVo _tmpDesignOrganizationName;
        private SolriVo _tmpDesignEntityType;

        private CreateEntity _currentCreateItem;
        private UpdateEntity _currentUpdateItem;
        private DeleteEntity _currentDeleteItem;
        /// <summary>
        /// Result of the last server test, returned when the URL is empty.
        /// </summary>
        private bool _previousTestResult;
        #endregion

        #region Private methods

        /// <summary>
        /// Uses the URI's text as given when the helper resolved one, and the raw default
        /// otherwise. Example: if GetWebServiceUrl returns null for the typed text, the typed text
        /// itself is used.
        /// </summary>
        private string GetFromUrl(Uri uri, string @default)
        {
            if (uri != null)
            {
                return uri.OriginalString;
            }
            
            return @default;
        }

        /// <summary>
        /// Entities belong to an organization, so any text change empties the list and the selected
        /// type. Because Items.Count is then zero, the next drop-down opening or validation
        /// reloads.
        /// </summary>
        private void _k2TxtOrganizationName_TextChanged(object sender, TextChangedEventArgs e)
        {
            _k2TxtEntityType.Items.Clear();
            _k2TxtEntityType.SolriVo = new SolriVo(this.EventItem);
        }

        /// <summary>
        /// Same reset as the text-changed handler, for changes made by replacing the SolriVo
        /// instead of typing.
        /// </summary>
        private void _k2TxtOrganizationName_SolriVoChanged(SolriVo field)
        {
            _k2TxtEntityType.Items.Clear();
            _k2TxtEntityType.SolriVo = new SolriVo(this.EventItem);
        }

        /// <summary>
        /// Focus that reaches the combo box moves on to the next control, so the list is reached by
        /// mouse instead of by tabbing.
        /// </summary>
        private void _k2TxtEntityType_GotFocus(object sender, RoutedEventArgs e)
        {
            _k2TxtEntityType.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }

        /// <summary>
        /// When a dropped part is a CrmServerField that names an organization, the organization box
        /// is replaced by that name as a single value part. Every part is accepted.
        /// </summary>
        private bool _k2TxtCrmServerUrl_AddingFieldPart(object sender, SolriVoPart part)
        {
            var artPart = part as ArtifactLibraryFieldPart;
            if (artPart == null)
            {
                return true;
            }

            var field = artPart.Field as CrmServerField;
            if (field == null)
            {
                return true;
            }

            if (!String.IsNullOrEmpty(field.Organization))
            {
                // We cannot set an emptu value to the Organization as this is a read only textbox, so clearing the metadata.
                _k2TxtOrganizationName.SolriVo = null;
                _k2TxtOrganizationName.SolriVo = new SolriVo(new SolriVoPart[] { new ValueTypePart(field.Organization) });
            }

            return true;
        }

        /// <summary>
        /// An organization part replaces the box's contents. If it carries its own server part, the
        /// server URL box is replaced by that part too, which keeps server and organization in
        /// step. Every part is accepted.
        /// </summary>
        private bool _k2TxtOrganizationName_AddingFieldPart(object sender, SolriVoPart part)
        {
            var crmPart = part as CrmOrganizationValueTypePart;
            if (crmPart == null)
            {
                return true;
            }
            _k2TxtOrganizationName.Clear();
            if (crmPart.CrmServer != null)
            {
                _k2TxtCrmServerUrl.SolriVo = null;
                _k2TxtCrmServerUrl.SolriVo = new SolriVo(new[] { crmPart.CrmServer });
            }
            return true;
        }

        /// <summary>
        /// Reloads only when the list is empty or the resolved URL or organization changed. The
        /// cache is updated only after a successful load, so a failed load is tried again on the
        /// next opening.
        /// </summary>
        private void _k2TxtEntityType_DropDownOpened(object sender, EventArgs e)
        {
            string url = GetFromUrl(CrmEnvironmentSettingsHelper.GetWebServiceUrl(_k2TxtCrmServerUrl.DesignTimeValue), _k2TxtCrmServerUrl.DesignTimeValue);
            if (_k2TxtEntityType.Items.Count == 0 || _previousEntityOrg != _k2TxtOrganizationName.DesignTimeValue || _previousEntityURL != url)
            {
                if (TryLoadEntities(false, _k2TxtEntityType.DesignTimeValue))
                {
                    _previousEntityURL = url;
                    _previousEntityOrg = _k2TxtOrganizationName.DesignTimeValue;
                }
            }
        }

        private void InitializeResources()
        {
            ResMngr.InitializeResources(this);
        }

        /// <summary>
        /// Collapses the optional rows and removes every code-created control that is already in
        /// grdMain, because adding an element to a WPF panel while it is still a child there
        /// throws. The controls are then re-added at fixed cells: server URL in row 0, organization
        /// in row 2, entity type in row 4, each with its browse button in column 3.
        /// </summary>
        private void InitPageLayout()
        {
            rowCTSpace.Height = new GridLength(0);
            rowCT.Height = new GridLength(0);
            rowItemIDSpace.Height = new GridLength(0);
            rowItemID.Height = new GridLength(0);
            if (grdMain.Children.Contains(_k2TxtCrmServerUrl))
            {
                grdMain.Children.Remove(_k2TxtCrmServerUrl);
            }
            if (grdMain.Children.Contains(_btnCrmServerUrl))
            {
                grdMain.Children.Remove(_btnCrmServerUrl);
            }
            if (grdMain.Children.Contains(_btnOrganizationName))
            {
                grdMain.Children.Remove(_btnOrganizationName);
            }
            if (grdMain.Children.Contains(_k2TxtOrganizationName))
            {
                grdMain.Children.Remove(_k2TxtOrganizationName);
            }
            if (grdMain.Children.Contains(_k2TxtEntityType))
            {
                grdMain.Children.Remove(_k2TxtEntityType);
            }
            if (grdMain.Children.Contains(_lblEntityId))
            {
                grdMain.Children.Remove(_lblEntityId);
            }
            if (grdMain.Children.Contains(_k2TxtEntityId))
            {
                grdMain.Children.Remove(_k2TxtEntityId);
            }
            if (grdMain.Children.Contains(_btnEntityId))
            {
                grdMain.Children.Remove(_btnEntityId);
            }

            Grid.SetColumn(_k2TxtCrmServerUrl, 1);
            grdMain.Children.Add(_k2TxtCrmServerUrl);

            Grid.SetColumn(_btnCrmServerUrl, 3);
            grdMain.Children.Add(_btnCrmServerUrl);
            _btnCrmServerUrl.Style = (Style)this.FindResource("K2ContextBrowserButtonStyle");

            Grid.SetColumn(_k2TxtOrganizationName, 1);
            Grid.SetRow(_k2TxtOrganizationName, 2);
            grdMain.Children.Add(_k2TxtOrganizationName);

            Grid.SetColumn(_btnOrganizationName, 3);
            Grid.SetRow(_btnOrganizationName, 2);
            grdMain.Children.Add(_btnOrganizationName);
            _btnOrganizationName.Style = (Style)this.FindResource("K2ContextBrowserButtonStyle");

            Grid.SetColumn(_k2TxtEntityType, 1);
            Grid.SetRow(_k2TxtEntityType, 4);
            grdMain.Children.Add(_k2TxtEntityType);

            // Only Update and Delete open the entity id rows (spacer 6 pixels, row auto-sized) and
            // place label, box and button in row 8. Create and None leave those rows at zero
            // height.
            switch (_state)
            {
                case ActionTypes.Update:
                    rowItemIDSpace.Height = new GridLength(6);
                    rowItemID.Height = new GridLength(0, GridUnitType.Auto);
                    _lblEntityId.Content = Resource.lblEntityId;
                    Grid.SetColumn(_lblEntityId, 0);
                    Grid.SetRow(_lblEntityId, 8);
                    grdMain.Children.Add(_lblEntityId);

                    Grid.SetColumn(_k2TxtEntityId, 1);
                    Grid.SetRow(_k2TxtEntityId, 8);
                    grdMain.Children.Add(_k2TxtEntityId);

                    Grid.SetColumn(_btnEntityId, 3);
                    Grid.SetRow(_btnEntityId, 8);
                    grdMain.Children.Add(_btnEntityId);
                    _btnEntityId.Style = (Style)this.FindResource("K2ContextBrowserButtonStyle");
                    break;
                case ActionTypes.Delete:
                    rowItemIDSpace.Height = new GridLength(6);
                    rowItemID.Height = new GridLength(0, GridUnitType.Auto);
                    _lblEntityId.Content = Resource.lblEntityId;
                    Grid.SetColumn(_lblEntityId, 0);
                    Grid.SetRow(_lblEntityId, 8);
                    grdMain.Children.Add(_lblEntityId);

                    Grid.SetColumn(_k2TxtEntityId, 1);
                    Grid.SetRow(_k2TxtEntityId, 8);
                    grdMain.Children.Add(_k2TxtEntityId);

                    Grid.SetColumn(_btnEntityId, 3);
                    Grid.SetRow(_btnEntityId, 8);
                    grdMain.Children.Add(_btnEntityId);
                    _btnEntityId.Style = (Style)this.FindResource("K2ContextBrowserButtonStyle");
                    break;
                case ActionTypes.Create:
                    break;
                case ActionTypes.None:
                    break;
            }

            // Create-only controls and the title bar depend on _state as well, so they are set up
            // here after the shared rows.
            InitCheckBoxControl();
            SetBarDetails();
        }

        /// <summary>
        /// Runs on every activation after the layout. It links the browse buttons, resets each
        /// field to an empty SolriVo tied to EventItem so PopulatePage starts clean, and makes the
        /// entity type a required, read-only pick list.
        /// </summary>
        private void InitPageControls()
        {
            _k2TxtCrmServerUrl.ContextBrowserButton = _btnCrmServerUrl;
            _k2TxtCrmServerUrl.AddingFieldPart +=new AddingPartHandler(_k2TxtCrmServerUrl_AddingFieldPart);
            _k2TxtEntityId.ContextBrowserButton = _btnEntityId;
            _k2TxtOrganizationName.ContextBrowserButton = _btnOrganizationName;
            _k2TxtCrmServerUrl.SolriVo = new SolriVo(this.EventItem);
            _k2TxtOrganizationName.SolriVo = new SolriVo(this.EventItem);
            _k2TxtEntityType.SolriVo = new SolriVo(this.EventItem);
            _k2TxtEntityId.SolriVo = new SolriVo(this.EventItem);
            _k2TxtProcessField.SolriVo = new SolriVo(this.EventItem);
            _k2TxtProcessField.SingleField = true;
            // Required and enabled follow the check box as it stands now; InitCheckBoxControl has
            // already ticked it for Create.
            _k2TxtProcessField.IsRequired = _chkProcessPart.IsChecked.Value;
            _k2TxtProcessField.IsEnabled = _chkProcessPart.IsChecked.Value;
            lblSetupDesignTimeValues.Cursor = Cursors.Hand;
            _lblItemID.Content = Resource.labelSharePointItemID;
            _k2TxtOrganizationName.AddingFieldPart += new AddingPartHandler(_k2TxtOrganizationName_AddingFieldPart);
            _k2TxtOrganizationName.SolriVoChanged += new K2TextBox.SolriVoChangedHandler(_k2TxtOrganizationName_SolriVoChanged);
            _k2TxtOrganizationName.TextChanged += new TextChangedEventHandler(_k2TxtOrganizationName_TextChanged);
            _k2TxtOrganizationName.InfoMessage = Resource.Info_SelectOrganizationName;

            _k2TxtEntityType.IsRequired = true;
            _k2TxtEntityType.AllowUserInput = false;
            _k2TxtEntityType.AllowDrop = false;
            _k2TxtEntityType.IsEditable = false;
            _k2TxtEntityType.InfoMessage = Resource.Info_SelectEntityName;
            _k2TxtEntityType.DropDownOpened += new EventHandler(_k2TxtEntityType_DropDownOpened);
            _k2TxtEntityType.GotFocus += new RoutedEventHandler(_k2TxtEntityType_GotFocus);

            Common.Shared.SetK2TextboxProperties(_k2TxtCrmServerUrl, true);
            Common.Shared.SetK2TextboxProperties(_k2TxtOrganizationName, true);
            Common.Shared.SetK2TextboxProperties(_k2TxtEntityId, true);
            _k2TxtProcessField.IsRequired = true;
            Common.Shared.SetK2TextboxProperties(_k2TxtProcessField, _chkProcessPart.IsChecked.Value, SourceCode.Workflow.Wizards.SharePoint.Common.FieldFilters.ContentField);
            lblSetupDesignTimeValues.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// For Create, removes and then re-adds the check box, its label and the process field at
        /// rows 10 and 12, and takes the entity id button out. Other actions only remove the three
        /// process controls; removing an element that is not a child does nothing.
        /// </summary>
        private void InitCheckBoxControl()
        {
            if (_state.Equals(ActionTypes.Create))
            {
                if (grdMain.Children.Contains(_chkProcessPart))
                {
                    grdMain.Children.Remove(_chkProcessPart);
                }

                if (grdMain.Children.Contains(_lblProcessField))
                {
                    grdMain.Children.Remove(_lblProcessField);
                }

                if (grdMain.Children.Contains(_k2TxtProcessField))
                {
                    grdMain.Children.Remove(_k2TxtProcessField);
                }
                if (grdMain.Children.Contains(_btnEntityId))
                {
                    grdMain.Children.Remove(_btnEntityId);
                }

                // Ticking raises Checked if the box was unticked, which enables the process field.
                // PopulatePage later overwrites this with the item's SaveItemReference.
                _chkProcessPart.IsChecked = true;
                _chkProcessPart.Content = Resource.labelProcessPart;
                _chkProcessPart.Margin = new Thickness(6, 0, 0, 0);
                Grid.SetColumn(_chkProcessPart, 1);
                Grid.SetColumnSpan(_chkProcessPart, 4);
                Grid.SetRow(_chkProcessPart, 10);
                grdMain.Children.Add(_chkProcessPart);

                _lblProcessField.Content = Resource.lblProcessField;
                Grid.SetColumn(_lblProcessField, 0);
                Grid.SetRow(_lblProcessField, 12);
                grdMain.Children.Add(_lblProcessField);

                Grid.SetColumn(_k2TxtProcessField, 1);
                Grid.SetRow(_k2TxtProcessField, 12);
                grdMain.Children.Add(_k2TxtProcessField);
            }
            else
            {
                grdMain.Children.Remove(_chkProcessPart);
                grdMain.Children.Remove(_lblProcessField);
                grdMain.Children.Remove(_k2TxtProcessField);
            }
        }

        /// <summary>
        /// Sets the title, info text and help topic for the action; None leaves them unchanged.
        /// </summary>
        private void SetBarDetails()
        {
            switch (_state)
            {
                case ActionTypes.None:
                    break;
                case ActionTypes.Create:
                    TitleBarContent = Resource.labelSettingsPageTitle_Create;
                    InfoBarContent = Resource.InfoSettingsPage_Create;
                    PageHelpIndex = "63004";
                    break;
                case ActionTypes.Update:
                    TitleBarContent = Resource.labelSettingsPageTitle_Update;
                    InfoBarContent = Resource.InfoSettingsPage_Update;
                    PageHelpIndex = "63007";
                    break;
                case ActionTypes.Delete:
                    TitleBarContent = Resource.labelSettingsPageTitle_Delete;
                    InfoBarContent = Resource.InfoSettingsPage_Delete;
                    PageHelpIndex = "63008";
                    break;
            }
        }

        private void SetDesignTimeEditValue()
        {

        }

        /// <summary>
        /// Fills the current item's server URL and organization from the environment's default
        /// CrmServerField, but only where the item's value has no parts, so existing values are
        /// never overwritten. If the field names no organization, TryLoadOrganizations supplies one
        /// only when the server has exactly one. Every exception is swallowed, so a missing
        /// environment or an unreachable server just leaves the item as it was.
        /// </summary>
        private void PopulateEnvironmentFields()
        {
            try
            {
                SolriVo solriVo = DesignHelper.GetDefaultFieldFromEnvironment(typeof(CrmServerField));
                if (solriVo == null)
                {
                    return;
                }

                // A CurrentItem that is not an ItemBase throws InvalidCastException here, which
                // the empty catch absorbs.
                ItemBase currentItem = (ItemBase)_crmWizardDefinition.CurrentItem;
                CrmServerField settingsField = CrmServerField.GetCrmServerField(solriVo);
                if (settingsField == null)
                {
                    return;
                }

                if (currentItem.CrmServerUrl.Parts.Count == 0)
                {
                    currentItem.CrmServerUrl = solriVo;
                }

                string orgName = settingsField.Organization;
                if (string.IsNullOrEmpty(orgName))
                {
                    orgName = TryLoadOrganizations(false);
                }
                if (!string.IsNullOrEmpty(orgName))
                {
                    if (currentItem.OrganizationName.Parts.Count == 0)
                    {
                        currentItem.OrganizationName = new SolriVo(new [] { new ValueTypePart(orgName) });
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Environment defaults are applied to the item first, so the controls below show them. If
        /// the server URL is still empty, the last item in the matching collection on the event
        /// supplies server, organization and entity type, and entity id for update or delete. After
        /// that, a non-empty entity type either triggers a cached entity load or just selects the
        /// matching entry.
        /// </summary>
        private void PopulatePage()
        {
            PopulateEnvironmentFields();

            switch (_state)
            {
                case ActionTypes.Create:
                    _currentCreateItem = _crmWizardDefinition.CurrentItem as CreateEntity;
                    if (_currentCreateItem != null)
                    {
                        _k2TxtCrmServerUrl.SolriVo = _currentCreateItem.CrmServerUrl;
                        _k2TxtOrganizationName.SolriVo = _currentCreateItem.OrganizationName;
                        _k2TxtEntityType.SolriVo = _currentCreateItem.EntityType;
                        _chkProcessPart.IsChecked = _currentCreateItem.SaveItemReference;
                        _k2TxtProcessField.SolriVo = _currentCreateItem.ItemReference;
                    }
                    // Example: when a second create action starts with no server, the fields are
                    // copied from CreateColl[Count - 1], the last create item on the event.
                    if (_k2TxtCrmServerUrl.IsEmpty)
                    {
                        if (!EventItem.CreateColl.Count.Equals(0))
                        {
                            _k2TxtCrmServerUrl.SolriVo = EventItem.CreateColl[EventItem.CreateColl.Count - 1].CrmServerUrl;
                            _k2TxtOrganizationName.SolriVo = EventItem.CreateColl[EventItem.CreateColl.Count - 1].OrganizationName;
                            _k2TxtEntityType.SolriVo = EventItem.CreateColl[EventItem.CreateColl.Count - 1].EntityType;

                        }
                    }
                    break;
                case ActionTypes.Update:
                    _currentUpdateItem = _crmWizardDefinition.CurrentItem as UpdateEntity;
                    if (_currentUpdateItem != null)
                    {
                        _k2TxtCrmServerUrl.SolriVo = _currentUpdateItem.CrmServerUrl;
                        _k2TxtOrganizationName.SolriVo = _currentUpdateItem.OrganizationName;
                        _k2TxtEntityType.SolriVo = _currentUpdateItem.EntityType;
                        _chkProcessPart.IsChecked = _currentUpdateItem.SaveItemReference;
                        _k2TxtProcessField.SolriVo = _currentUpdateItem.ItemReference;
                        _k2TxtEntityId.SolriVo = _currentUpdateItem.EntityId;
                    }
                    if (_k2TxtCrmServerUrl.IsEmpty)
                    {
                        if (!EventItem.UpdateColl.Count.Equals(0))
                        {
                            _k2TxtCrmServerUrl.SolriVo = EventItem.UpdateColl[EventItem.UpdateColl.Count - 1].CrmServerUrl;
                            _k2TxtOrganizationName.SolriVo = EventItem.UpdateColl[EventItem.UpdateColl.Count - 1].OrganizationName;
                            _k2TxtEntityType.SolriVo = EventItem.UpdateColl[EventItem.UpdateColl.Count - 1].EntityType;
                            _k2TxtEntityId.SolriVo = EventItem.UpdateColl[EventItem.UpdateColl.Count - 1].EntityId;
                        }
                    }
                    break;
                case ActionTypes.Delete:
                    _currentDeleteItem = _crmWizardDefinition.CurrentItem as DeleteEntity;
                    if (_currentDeleteItem != null)
                    {
                        _k2TxtCrmServerUrl.SolriVo = _currentDeleteItem.CrmServerUrl;
                        _k2TxtOrganizationName.SolriVo = _currentDeleteItem.OrganizationName;
                        _k2TxtEntityType.SolriVo = _currentDeleteItem.EntityType;
                        _chkProcessPart.IsChecked = _currentDeleteItem.SaveItemReference;
                        _k2TxtProcessField.SolriVo = _currentDeleteItem.ItemReference;
                        _k2TxtEntityId.SolriVo = _currentDeleteItem.EntityId;
                    }
                    if (_k2TxtCrmServerUrl.IsEmpty)
                    {
                        if (!EventItem.DeleteColl.Count.Equals(0))
                        {
                            _k2TxtCrmServerUrl.SolriVo = EventItem.DeleteColl[EventItem.DeleteColl.Count - 1].CrmServerUrl;
                            _k2TxtOrganizationName.SolriVo = EventItem.DeleteColl[EventItem.DeleteColl.Count - 1].OrganizationName;
                            _k2TxtEntityType.SolriVo = EventItem.DeleteColl[EventItem.DeleteColl.Count - 1].EntityType;
                            _k2TxtEntityId.SolriVo = EventItem.DeleteColl[EventItem.DeleteColl.Count - 1].EntityId;
                        }
                    }
                    break;
            }

            if (!string.IsNullOrEmpty(_k2TxtEntityType.DesignTimeValue))
            {
                string url = GetFromUrl(CrmEnvironmentSettingsHelper.GetWebServiceUrl(_k2TxtCrmServerUrl.DesignTimeValue), _k2TxtCrmServerUrl.DesignTimeValue);
                // Same cache test as the drop-down handler: reload only if the list is empty or
                // the URL or organization changed since the last successful load.
                if (_k2TxtEntityType.Items.Count == 0 || _previousEntityOrg != _k2TxtOrganizationName.DesignTimeValue || _previousEntityURL != url)
                {
                    if (TryLoadEntities(false, _k2TxtEntityType.DesignTimeValue))
                    {
                        _previousEntityURL = url;
                        _previousEntityOrg = _k2TxtOrganizationName.DesignTimeValue;
                    }
                }
                else
                {
                    // Entities are already loaded. Just Select the Entity.
                    SelectEntityItem(_k2TxtEntityType.DesignTimeValue);
                }
            }
        }

        /// <summary>
        /// Selects by logical name, not display text. If several entries match, the last one wins;
        /// no match leaves the selection as it was.
        /// </summary>
        private void SelectEntityItem(string selectedEntity)
        {
            foreach (EntityDisplay item in _k2TxtEntityType.Items)
            {
                int index = _k2TxtEntityType.Items.IndexOf(item);
                if (selectedEntity == item.EntityMetadata.LogicalName)
                {
                    _k2TxtEntityType.SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// Fetches every entity of the organization at the resolved URL and keeps only those that
        /// have a user label, are not child entities, and are either customizable or in the named
        /// system set, minus the two excluded names. Example: non-customizable "subject" is kept, a
        /// child entity is dropped. Returns true once the list loads, even if selectedEntityType is
        /// not in it; in that case the entity type is reset to empty. Returns false for an empty
        /// URL or any exception.
        /// </summary>
        private bool TryLoadEntities(bool showError, string selectedEntityType)
        {
            bool ret = false;
            string url = GetFromUrl(CrmEnvironmentSettingsHelper.GetWebServiceUrl(_k2TxtCrmServerUrl.DesignTimeValue), _k2TxtCrmServerUrl.DesignTimeValue);
            if (!string.IsNullOrEmpty(url))
            {
                try
                {
                    _k2TxtEntityType.Items.Clear();
                    List<EntityDisplay> entDispList = CrmHelper.GetAllEntities(new Uri(url), _k2TxtOrganizationName.DesignTimeValue).Select(e => new EntityDisplay(e)).ToList();

                    // Iterates over an array copy because removing from entDispList while
                    // enumerating that same list would throw.
                    foreach (EntityDisplay ed in entDispList.ToArray())
                    {
                        bool added = false;
                        if (ed.EntityMetadata.DisplayName.UserLocLabel != null)
                        {
                            // IsChildEntity and IsCustomizable are read with .Value, so metadata
                            // where they are null throws, and the general catch below ends the
                            // load.
                            if (!ed.EntityMetadata.IsChildEntity.Value)
                            {
                                if (ed.EntityMetadata.IsCustomizable.Value ||
                                    ed.EntityMetadata.LogicalName == "contracttemplate" ||
                                    ed.EntityMetadata.LogicalName == "pricelevel" ||
                                    ed.EntityMetadata.LogicalName == "subject" ||
                                    ed.EntityMetadata.LogicalName == "businessunit" || 
                                    ed.EntityMetadata.LogicalName == "contracttemplate" ||
                                    ed.EntityMetadata.LogicalName == "pricelevel" ||
                                    ed.EntityMetadata.LogicalName == "subject"
                                    )
                                {
                                    // Compared in lower case, so these two names are excluded
                                    // whatever their casing.
                                    if (!((ed.EntityMetadata.LogicalName.ToLower() == "new_k2associations") ||
                                        (ed.EntityMetadata.LogicalName.ToLower() == "new_k2settings")))
                                    {
                                        added = true;
                                    }
                                }
                            }
                        }

                        if (!added)
                        {
                            entDispList.Remove(ed);
                        }
                    }

                    bool found = false;
                    if (entDispList != null)
                    {
                        ret = true;
                        foreach (EntityDisplay ed in entDispList)
                        {
                            // Items.Add returns the new index, which is used to select the entry
                            // that matches the stored logical name.
                            int i = _k2TxtEntityType.Items.Add(ed);
                            if (selectedEntityType == ed.EntityMetadata.LogicalName)
                            {
                                _k2TxtEntityType.SelectedIndex = i;
                                found = true;
                            }
                        }
                    }
                    if (!found)
                    {
                        _k2TxtEntityType.SolriVo = new SolriVo(this.EventItem);
                    }
                }
                catch (System.Web.Services.Protocols.SoapException sex)
                {
                    // The server's SOAP fault detail is searched for a description node, and any
                    // text found is appended to the message, which is shown on the organization
                    // box because entity loading depends on the organization.
                    _k2TxtEntityType.SolriVo = new SolriVo(this.EventItem);
                    StringBuilder sb = new StringBuilder();
                    sb.Append(sex.Message);
                    System.Xml.XmlNode node = sex.Detail.SelectSingleNode("//description");
                    if (node != null)
                    {
                        sb.Append(" " + node.InnerText);
                    }
                    ShowK2Error(_k2TxtOrganizationName, sb.ToString());
                }
                catch (System.Exception ex)
                {
                    ShowK2Error(_k2TxtOrganizationName, ex.Message);
                    _k2TxtEntityType.SolriVo = new SolriVo(this.EventItem);
                    if (showError)
                    {
                        ShowK2Error(_k2TxtOrganizationName, ex.Message);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// A URL counts as valid when its organizations can be listed. As a side effect, the entity
        /// list is cleared, so the next entity check reloads it. Any exception means invalid and is
        /// shown only when showError is true.
        /// </summary>
        private bool TestValidCrmServerUrl(bool showError)
        {
            bool ret = false;
            string url = GetFromUrl(CrmEnvironmentSettingsHelper.GetWebServiceUrl(_k2TxtCrmServerUrl.DesignTimeValue), _k2TxtCrmServerUrl.DesignTimeValue);
            if (!string.IsNullOrEmpty(url))
            {
                _k2TxtEntityType.Items.Clear();
                try
                {
                    CrmHelper.GetOrganizations(new Uri(url));

                    ret = true;
                    HideK2Error(_k2TxtCrmServerUrl);
                }
                catch (System.Exception ex)
                {
                    if (showError)
                    {
                        ShowK2Error(_k2TxtCrmServerUrl, ex.Message);
                    }
                }
            }
            else
            {
                // This handles scenario where the Site URL is removed. First time ret will be false and will return false.
                // For further calls ret will be true as _previousTestResult will be true.
                ret = _previousTestResult;
            }
            // Remembered so that a later call with an empty URL returns this result.
            _previousTestResult = ret;
            return ret;
        }

        /// <summary>
        /// Contacts the server only when the resolved URL is non-empty and differs from the last
        /// successful lookup. If exactly one organization exists, it fills the organization box and
        /// returns that name; zero or several return empty and leave the box alone. A failure
        /// leaves _previousLoadUrl unchanged, so the same URL is tried again next time.
        /// </summary>
        private string TryLoadOrganizations(bool showError)
        {
            string ret = string.Empty;
            string url = GetFromUrl(CrmEnvironmentSettingsHelper.GetWebServiceUrl(_k2TxtCrmServerUrl.DesignTimeValue), _k2TxtCrmServerUrl.DesignTimeValue);
            if (!string.IsNullOrEmpty(url) && _previousLoadUrl != url)
            {
                _k2TxtEntityType.Items.Clear();
                try
                {
                    OrganizationDetail[] orgDetails = CrmHelper.GetOrganizations(new Uri(url));

                    _previousLoadUrl = url;
                    HideK2Error(_k2TxtCrmServerUrl);
                    if (orgDetails != null && orgDetails.Length == 1)
                    {
                        ret = orgDetails[0].OrganizationName;
                        _k2TxtOrganizationName.SolriVo = new SolriVo(new SolriVoPart[] { new ValueTypePart(orgDetails[0].OrganizationName) });
                    }
                }
                catch (System.Exception ex)
                {
                    if (showError)
                    {
                        ShowK2Error(_k2TxtCrmServerUrl, ex.Message);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Checked only while the box is enabled, which follows the check box. The message puts the
        /// field label, without colons, into the {0} slot of the shared empty-field text.
        /// </summary>
        private bool IsValidProcessField()
        {
            if (_k2TxtProcessField.IsEnabled &&
                String.IsNullOrEmpty(_k2TxtProcessField.SolriVo.Text))
            {
                ShowK2Error(_k2TxtProcessField, CrmSharedResources.errorEmptyField.Replace("{0}", Resource.lblProcessField.Replace(":", "")));
                _validProcessField = false;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the process's default credentials and no caller id.
        /// </summary>
        public Microsoft.Crm.SdkTypeProxy.CrmService GetCrmService(string CRMServerUrl,
                                                                          string OrganizationName)
        {
            return GetCrmService(CRMServerUrl, OrganizationName, null, null, null, null);
        }
        /// <summary>
        /// Builds a CRM SDK web service proxy. The token carries the organization name and
        /// AuthenticationType 0, plus a caller id when userGuid is given (new Guid throws
        /// FormatException on invalid text). Setting UriBuilder.Path replaces any path in
        /// CRMServerUrl but keeps scheme, host and port. An admin user name selects explicit
        /// network credentials; otherwise the process's default credentials are used.
        /// </summary>
        public Microsoft.Crm.SdkTypeProxy.CrmService GetCrmService(string CRMServerUrl,
                                                                          string OrganizationName, string userGuid,
                                                                          string crmAdminDomain,
                                                                          string crmAdminUser,
                                                                          string crmAdminPwd)
        {

            Microsoft.Crm.Sdk.CrmAuthenticationToken token = new Microsoft.Crm.Sdk.CrmAuthenticationToken();
            token.OrganizationName = OrganizationName;
            token.AuthenticationType = 0;

            if (userGuid != null && userGuid.Trim().Length > 0)
            {
                token.CallerId = new Guid(userGuid);
            }

            Microsoft.Crm.SdkTypeProxy.CrmService cs = new Microsoft.Crm.SdkTypeProxy.CrmService();
            cs.PreAuthenticate = true;
            if (CRMServerUrl != null && CRMServerUrl.Length > 0)
            {
                UriBuilder url = new UriBuilder(CRMServerUrl);
                url.Path = "//MSCRMServices//2007//CrmService.asmx";
                cs.Url = url.Uri.ToString();
            }

            if (crmAdminUser != null && crmAdminUser.Trim().Length > 0)
            {
                cs.UseDefaultCredentials = false;
                cs.Credentials = new System.Net.NetworkCredential(crmAdminUser, crmAdminPwd, crmAdminDomain);
            }
            else
            {
                cs.UseDefaultCredentials = true;
                cs.Credentials = System.Net.CredentialCache.DefaultCredentials;
            }

            cs.CrmAuthenticationTokenValue = token;
            return cs;
        }

        /// <summary>
        /// Fails on an empty resolved URL, or when CrmValidation.IsSite rejects it, showing that
        /// validator's message. Otherwise it calls GetFormattedUri, which writes _errorMessage, and
        /// passes.
        /// </summary>
        private bool IsValidCrmServerUrl(bool isRequired)
        {
            string url = GetFromUrl(CrmEnvironmentSettingsHelper.GetWebServiceUrl(_k2TxtCrmServerUrl.DesignTimeValue), _k2TxtCrmServerUrl.DesignTimeValue);

            if (string.IsNullOrEmpty(url))
            {
                ShowK2Error(_k2TxtCrmServerUrl, CrmSharedResources.errorEmptySiteURL);
                _validCrmServerUrl = false;
                return false;
            }
            else if (!CrmValidation.IsSite(url))
            {
                ShowK2Error(_k2TxtCrmServerUrl, CrmValidation.ErrorMessage);
                _validCrmServerUrl = false;
                return false;
            }
            url = SourceCode.Workflow.Wizards.Validation.StandardValidation.GetFormattedUri(_k2TxtCrmServerUrl, out _errorMessage);

            return true;
        }

        /// <summary>
        /// Only checks that the organization text is non-empty. The design-time values are read
        /// into the temporaries and written back unchanged when the check passes.
        /// </summary>
        private bool IsValidOrganizationName(bool isRequired)
        {
            _tmpDesignCrmServerUrl = _crmWizardDefinition.DesignTimeCrmServerUrl;
            _tmpDesignOrganizationName = _crmWizardDefinition.DesignTimeOrganizationName;
            if (string.IsNullOrEmpty(_k2TxtOrganizationName.SolriVo.Text))
            {
                ShowK2Error(_k2TxtOrganizationName, Resource.InvalidOrganizationName);
                _validOrganizationName = false;
                return false;
            }
            _crmWizardDefinition.DesignTimeCrmServerUrl = _tmpDesignCrmServerUrl;
            _crmWizardDefinition.DesignTimeOrganizationName = _tmpDesignOrganizationName;
            return true;
        }

        /// <summary>
        /// Fails when the entity id is required and empty. An entity id whose first part is an
        /// XmlFieldPart with an XPath of at most one character selects no node: it shows an error
        /// and clears _validEntityId while still returning true, and OnValidate reports the failure
        /// through the flag.
        /// </summary>
        private bool IsValidEntityId(bool isRequired)
        {
            if (_k2TxtEntityId.IsRequired && _k2TxtEntityId.IsEmpty)
            {
                ShowK2Error(_k2TxtEntityId, CrmSharedResources.errorEmptyField.Replace("{0}", Resource.labelSharePointItemID.Replace(":", "")));
                _validEntityId = false;
                return false;
            }
            // Check that if entity id is xml field, then it should have atleast one node selected.
            else if (!_k2TxtEntityId.IsEmpty && _k2TxtEntityId.SolriVo.Parts[0].GetType().Equals(typeof(XmlFieldPart)) &&
                _k2TxtEntityId.SolriVo.Parts[0] as XmlFieldPart != null &&
                (_k2TxtEntityId.SolriVo.Parts[0] as XmlFieldPart).XPath.Length <= 1)
            {
                ShowK2Error(_k2TxtEntityId, CrmSharedResources.errorValueIsXmlField);
                _validEntityId = false;
            }

            return true;
        }

        /// <summary>
        /// Fails when the entity type text is empty after the possible reload, and then leaves the
        /// definition's design-time values as they were.
        /// </summary>
        private bool IsValidEntityType(bool isRequired)
        {
            string url = GetFromUrl(CrmEnvironmentSettingsHelper.GetWebServiceUrl(_k2TxtCrmServerUrl.DesignTimeValue), _k2TxtCrmServerUrl.DesignTimeValue);
            // Entities are reloaded before the emptiness check if the list is empty or the server
            // or organization changed since the last load. A stale selection is then cleared by
            // TryLoadEntities and reported as empty below.
            if (_k2TxtEntityType.Items.Count == 0 || _previousEntityOrg != _k2TxtOrganizationName.DesignTimeValue || _previousEntityURL != url)
            {
                if (TryLoadEntities(false, _k2TxtEntityType.DesignTimeValue))
                {
                    _previousEntityURL = url;
                    _previousEntityOrg = _k2TxtOrganizationName.DesignTimeValue;
                }
            }
            // Read before the emptiness check and written back only on success, in the same
            // pattern as IsValidOrganizationName.
            _tmpDesignCrmServerUrl = _crmWizardDefinition.DesignTimeCrmServerUrl;
            _tmpDesignOrganizationName = _crmWizardDefinition.DesignTimeOrganizationName;
            _tmpDesignEntityType = _crmWizardDefinition.DesignTimeEntityType;
            if (string.IsNullOrEmpty(_k2TxtEntityType.SolriVo.Text))
            {
                ShowK2Error(_k2TxtEntityType, Resource.InvalidEntityType);
                _validEntityType = false;
                return false;
            }
            _crmWizardDefinition.DesignTimeCrmServerUrl = _tmpDesignCrmServerUrl;
            _crmWizardDefinition.DesignTimeOrganizationName = _tmpDesignOrganizationName;
            _crmWizardDefinition.DesignTimeEntityType = _tmpDesignEntityType;
            return true;
        }

        /// <summary>
        /// True only when none of the checks run since OnValidate reset the flags has failed.
        /// </summary>
        private bool IsValidPage()
        {
            return _validCrmServerUrl && _validOrganizationName && _validEntityType && _validProcessField && _validEntityId;
        }
        #endregion

        #region Private events

        /// <summary>
        /// _state must be set first because layout, controls, title and population all switch on
        /// it. InitPageControls resets every field to empty before PopulatePage fills them, so
        /// running these two in the other order would discard the loaded values.
        /// </summary>
        public void InitScreen()
        {
            if (!_state.Equals(_crmWizardDefinition.SelectedAction))
            {
                _state = _crmWizardDefinition.SelectedAction;
            }
            InitializeResources();
            SetControlsPluginContext();
            InitPageLayout();
            InitPageControls();
            SetDesignTimeEditValue();
            PopulatePage();
        }

        /// <summary>
        /// Registers context browsing for the server URL, filtered to CrmServerField, and for
        /// organization and entity id. The entity type and process field get no context service
        /// here.
        /// </summary>
        private void SetControlsPluginContext()
        {
            if (PropertyWizard != null)
            {
                // Source URL.
                Common.Shared.AddContextService(_k2TxtCrmServerUrl, PropertyWizard, typeof(CrmServerField));
                // Organization Field.
                Common.Shared.AddContextService(_k2TxtOrganizationName, PropertyWizard);
                // Entity Id.
                Common.Shared.AddContextService(_k2TxtEntityId, PropertyWizard);
            }
        }

        /// <summary>
        /// An explicit ControlParentWindow takes precedence. Otherwise the host's native window
        /// handle is used when a host exists, and with neither nothing is set.
        /// </summary>
        private void SetK2TextBoxHandles()
        {
            if (ControlParentWindow == null)
            {
                if (PropertyWizard.Host != null)
                {
                    _k2TxtCrmServerUrl.ParentWindowHandle = PropertyWizard.Host.WindowHandle;
                    _k2TxtOrganizationName.ParentWindowHandle = PropertyWizard.Host.WindowHandle;
                    _k2TxtEntityType.ParentWindowHandle = PropertyWizard.Host.WindowHandle;
                    _k2TxtEntityId.ParentWindowHandle = PropertyWizard.Host.WindowHandle;
                    _k2TxtProcessField.ParentWindowHandle = PropertyWizard.Host.WindowHandle;
                }
            }
            else
            {
                _k2TxtCrmServerUrl.ParentWindow = ControlParentWindow;
                _k2TxtOrganizationName.ParentWindow = ControlParentWindow;
                _k2TxtEntityType.ParentWindow = ControlParentWindow;
                _k2TxtEntityId.ParentWindow = ControlParentWindow;
                _k2TxtProcessField.ParentWindow = ControlParentWindow;
            }
        }
        #endregion

        /// <summary>
        /// Unhooks the handlers the constructor attached and disposes the owned controls, SolriVos,
        /// resource manager and validator, but only when disposing. Removing with a new delegate
        /// works because delegates compare equal by target and method. The remaining references are
        /// cleared in both paths before the base class runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (btnTestSiteURL != null)
                    btnTestSiteURL.Click -= new RoutedEventHandler(btnTestSiteURL_Click);
                if (lblSetupDesignTimeValues != null)
                    lblSetupDesignTimeValues.MouseDown -= new MouseButtonEventHandler(lblSetupDesignTimeValues_MouseDown);
                if (_chkProcessPart != null)
                {
                    _chkProcessPart.Checked -= new RoutedEventHandler(_chkProcessPart_Checked);
                    _chkProcessPart.Unchecked -= new RoutedEventHandler(_chkProcessPart_Unchecked);
                }

                if (_k2TxtProcessField != null)
                {
                    _k2TxtProcessField.AddingFieldPart -= new AddingPartHandler(_k2TxtProcessField_AddingFieldPart);
                }

                Loaded -= new RoutedEventHandler(ListItemSettingsPage_Loaded);
                if (_modal != null)
                {
                    _modal.Dispose();
                    _modal = null;
                }
                if (_singleTextBoxPage != null)
                {
                    _singleTextBoxPage.Dispose();
                    _singleTextBoxPage = null;
                }
                // The scratch SolriVo is disposed here, and its field is cleared further down
                // outside the disposing block.
                if (_tmpSolriVo != null)
                {
                    _tmpSolriVo.Dispose();
                }

                if (_k2TxtProcessField != null)
                {
                    _k2TxtProcessField.Dispose();
                    _k2TxtProcessField = null;
                }

                if (_k2TxtEntityType != null)
                {
                    _k2TxtEntityType.Dispose();
                    _k2TxtEntityType = null;
                }

                if (_k2TxtEntityId != null)
                {
                    _k2TxtEntityId.Dispose();
                    _k2TxtEntityId = null;
                }

                if (_k2TxtOrganizationName != null)
                {
                    _k2TxtOrganizationName.Dispose();
                    _k2TxtOrganizationName = null;
                }

                if (_k2TxtCrmServerUrl != null)
                {
                    _k2TxtCrmServerUrl.Dispose();
                    _k2TxtCrmServerUrl = null;
                }

                if (_modelSolriVo != null)
                {
                    _modelSolriVo.Dispose();
                    _modelSolriVo = null;
                }

                if (_resMngr != null)
                    _resMngr.Dispose();
                if (_crmValidation != null)
                    _crmValidation.Dispose();
            }

            _crmValidation = null;
            _resMngr = null;
            _currentCreateItem = null;
            _currentUpdateItem = null;
            _currentDeleteItem = null;
            _tmpSolriVo = null;
            _tmpDesignCrmServerUrl = null;
            _tmpDesignOrganizationName = null;
            _tmpDesignEntityType = null;

            base.Dispose(disposing);
        }
    }
}
