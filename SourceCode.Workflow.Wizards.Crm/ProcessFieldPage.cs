/*
 * The page lets the user pick one CRM entity reference from those stored in the process's
 * "ItemReferences" XML field. When the page is left, it copies that choice and the reference's
 * connection settings onto the current Update or Delete item. Each activation runs InitScreen,
 * which places the combo box in grdMain and then calls PopulatePage. PopulatePage fills the list
 * and loads any saved reference, but only on its first call, guarded by _hasPopulatedPage. On
 * deactivation, SaveDesignTimeValues first refreshes the definition's DesignTime values, and the
 * switch then clones them onto the item.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Markup;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using System.Windows;
using SourceCode.Workflow.WizardFramework.Localization;
using SourceCode.Workflow.Design.Crm;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using System.Xml;
using System.Xml.Linq;
using System.Diagnostics;
using SourceCode.Framework;
using System.ComponentModel;
using SourceCode.Workflow.Wizards.SharePoint.Common;

namespace SourceCode.Workflow.Wizards.Crm
{
    /// <summary>
    /// Interaction logic for ProcessFieldPage.xaml
    /// </summary>
    public partial class ProcessFieldPage : WizardPage
    {
        /// <summary>
        /// Prefers the framework's Wizard whenever it is non-null, caching it into _propertyWizard.
        /// Otherwise it returns the value given through the setter, and it throws only when both
        /// are null.
        /// </summary>
        public PropertyWizard PropertyWizard
        {
            get
            {
                if (_propertyWizard is null && Wizard is null)
                {
                    throw new NullReferenceException("PropertyWizard cannot be null.");
                }

                if (Wizard != null)
                {
                    _propertyWizard = Wizard;
                }

                return _propertyWizard;
            }
            set { _propertyWizard = value; }
        }

        public Window ControlParentWindow
        {
            get { return _controlParentWindow; }
            set { _controlParentWindow = value; }
        }

        public CrmEvent Event
        {
            get
            {
                // Yields null when DataObject is not a CrmEvent. The constructor dereferences it
                // at once, so the page effectively requires a CrmEvent.
                return DataObject as CrmEvent;
            }
        }

        public CrmEventItem EventItem
        {
            get
            {
                // Unlike Event, this throws NullReferenceException instead of returning null when
                // DataObject is not a CrmEvent.
                return (DataObject as CrmEvent).EventItem;
            }
        }

        public ResManager ResMngr
        {
            get
            {
                // Created lazily. Dispose disposes it and sets the field to null, so a later
                // access would build a fresh manager.
                if (_resMngr == null)
                {
                    _resMngr = new ResManager("SourceCode.Workflow.Wizards.Crm.Resources.Resource");
                }
                return _resMngr;
            }
        }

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

        #region Private
        /// <summary>
        /// Built in code rather than markup and attached to grdMain in InitializeK2Controls, so it
        /// is not part of the page until the first activation.
        /// </summary>
        private SourceCode.Workflow.WizardFramework.Controls.K2ComboBox _k2TxtProcessField = new SourceCode.Workflow.WizardFramework.Controls.K2ComboBox();
        private PropertyWizard _propertyWizard;
        private Window _controlParentWindow;
        private ResManager _resMngr;
        private WizardData _wizardData;
        private CrmWizardDefinition _crmWizardDefinition;
        /// <summary>
        /// Set on the first PopulatePage call and never cleared here, so the item list and the
        /// stored reference load once per page instance.
        /// </summary>
        private bool _hasPopulatedPage;

        private UpdateEntity _currentUpdateItem;
        private DeleteEntity _currentDeletionItem;
        #endregion

        /// <summary>
        /// Initializes a new instance of the System.Windows.Controls.Page class.
        /// </summary>
        public ProcessFieldPage(PersistableContainerObject obj, WizardData wizardData)
            : base(obj)
        {
            InitializeComponent();
            _wizardData = wizardData;

            // An "as" cast: if the definition is not a CrmWizardDefinition, the SelectedAction
            // check below throws NullReferenceException.
            this._crmWizardDefinition = Event.WizardDefinition as CrmWizardDefinition;


            // All three actions get the same help index. Any other action leaves PageHelpIndex as
            // the base class set it.
            if (_crmWizardDefinition.SelectedAction == ActionTypes.GetFromEntity)
                PageHelpIndex = "63006";
            if (_crmWizardDefinition.SelectedAction == ActionTypes.Delete)
                PageHelpIndex = "63006";
            if (_crmWizardDefinition.SelectedAction == ActionTypes.Update)
                PageHelpIndex = "63006";

            // Both handlers are detached again in Dispose.
            this.Loaded += new RoutedEventHandler(ListItemProcessField_Loaded);
            _k2TxtProcessField.AddingFieldPart += _k2TxtProcessField_AddingFieldPart;

        }

        #region Abstract Methods
        /// <summary>
        /// Called when [set plugin context].
        /// </summary>
        protected override void OnSetPluginContext()
        {
            base.OnSetPluginContext();

            InitializeResources();
            SetControlsPluginContext();
        }
        
        /// <summary>
        /// Called when this wizard page is activated.
        /// </summary>
        /// <returns></returns>
        protected override bool OnActivate()
        {
            // Runs on every activation. Its helpers tolerate repeats: the combo box is removed
            // before being re-added, and populating happens only once.
            InitScreen();

            if (_crmWizardDefinition.SelectedAction == ActionTypes.GetFromEntity)
                PageHelpIndex = "63006";
            if (_crmWizardDefinition.SelectedAction == ActionTypes.Delete)
                PageHelpIndex = "63006";
            if (_crmWizardDefinition.SelectedAction == ActionTypes.Update)
                PageHelpIndex = "63006";

            return true;
        }

        /// <summary>
        /// Called when this wizard page is deactivated.
        /// </summary>
        /// <returns></returns>
        protected override bool OnDeactivate()
        {
            // Must run before the switch, because the switch clones the DesignTime values this
            // call refreshes. If no matching reference or settings are found, the previous
            // DesignTime values are cloned unchanged.
            SaveDesignTimeValues();

            // Only Update and Delete write anything back. For GetFromEntity or any other action,
            // the choice stays only in the combo box.
            switch (_crmWizardDefinition.SelectedAction)
            {
                case ActionTypes.Update:
                    // Each field is cloned, so the update item does not share SolriVo instances
                    // with the combo box or with the wizard definition.
                    _currentUpdateItem = _crmWizardDefinition.CurrentItem as UpdateEntity;
                    // If CurrentItem is not an UpdateEntity, the cast yields null and this
                    // assignment throws.
                    _currentUpdateItem.UseItemReference = true;
                    _currentUpdateItem.ItemReference = _k2TxtProcessField.SolriVo.Clone<SolriVo>();
                    _currentUpdateItem.CrmServerUrl = _crmWizardDefinition.DesignTimeCrmServerUrl.Clone<SolriVo>();
                    _currentUpdateItem.OrganizationName = _crmWizardDefinition.DesignTimeOrganizationName.Clone<SolriVo>();
                    _currentUpdateItem.EntityType = _crmWizardDefinition.DesignTimeEntityType.Clone<SolriVo>();
                    break;
                case ActionTypes.Delete:
                    // Same pattern as Update. A CurrentItem that is not a DeleteEntity makes the
                    // next line throw.
                    _currentDeletionItem = _crmWizardDefinition.CurrentItem as DeleteEntity;
                    _currentDeletionItem.UseItemReference = true;
                    _currentDeletionItem.ItemReference = _k2TxtProcessField.SolriVo.Clone<SolriVo>();
                    _currentDeletionItem.CrmServerUrl = _crmWizardDefinition.DesignTimeCrmServerUrl.Clone<SolriVo>();
                    _currentDeletionItem.OrganizationName = _crmWizardDefinition.DesignTimeOrganizationName.Clone<SolriVo>();
                    _currentDeletionItem.EntityType = _crmWizardDefinition.DesignTimeEntityType.Clone<SolriVo>();
                    break;
            }
            return true;
        }

        private void SaveDesignTimeValues()
        {
            // Both checks are needed: LoadXml on a missing or empty field would throw instead of
            // simply skipping the refresh.
            if (Event.Activity.Process.XmlFields.Contains("ItemReferences") &&
                !String.IsNullOrEmpty(Event.Activity.Process.XmlFields["ItemReferences"].Value))
            {
                var xdoc = new XmlDocument();
                xdoc.LoadXml(Event.Activity.Process.XmlFields["ItemReferences"].Value);

                XmlElement elem = null;
                // The combo box's design-time value is compared as a string against each
                // reference's name attribute.
                string selectedName = Convert.ToString(_k2TxtProcessField.DesignTimeValue);
                // The XPath keeps only CRMEntity references, matching the filter PopulatePage
                // applies when filling the list. If several share a name, the first in document
                // order wins.
                foreach (XmlElement candidate in xdoc.DocumentElement.SelectNodes("itemReference[@type='CRMEntity']"))
                {
                    if (candidate.GetAttribute("name") == selectedName)
                    {
                        elem = candidate;
                        break;
                    }
                }

                if (elem != null)
                {
                    // The match is replaced by its "settings" child. A reference without one
                    // leaves the DesignTime values untouched.
                    elem = (XmlElement)elem.SelectSingleNode("settings");
                    if (elem != null)
                    {
                        // A missing child yields an empty-text value rather than null, so each
                        // DesignTime property is non-null after this branch runs.
                        _crmWizardDefinition.DesignTimeCrmServerUrl = new SolriVo(new ValueTypePart(elem.SelectSingleNode("webServiceUrl") != null ? elem.SelectSingleNode("webServiceUrl").InnerText : String.Empty));
                        _crmWizardDefinition.DesignTimeOrganizationName = new SolriVo(new ValueTypePart(elem.SelectSingleNode("organizationName") != null ? elem.SelectSingleNode("organizationName").InnerText : String.Empty));
                        _crmWizardDefinition.DesignTimeEntityType = new SolriVo(new ValueTypePart(elem.SelectSingleNode("entityName") != null ? elem.SelectSingleNode("entityName").InnerText : String.Empty));
                    }
                }
            }
        }
    

        /// <summary>
        /// Called when this wizard page is being validated.
        /// </summary>
        /// <returns></returns>
        protected override bool OnValidate()
        {
            bool validResult = true;

            // Ensures the list and stored reference are loaded even if validation comes first.
            // After the first call it does nothing.
            PopulatePage();

            // Empty text means no reference was chosen. ShowK2Error marks the combo box, and the
            // page reports itself invalid.
            if (String.IsNullOrEmpty(_k2TxtProcessField.SolriVo.Text))
            {
                validResult = false;
                ShowK2Error(_k2TxtProcessField, CrmSharedResources.errorEmptyValue);
            }


            return validResult;
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup happens only when disposing, but the fields below are cleared in
            // both cases.
            if (disposing)
            {
                if (_k2TxtProcessField != null)
                {
                    // A new delegate instance still unsubscribes, because delegate equality
                    // compares target and method, not instance.
                    _k2TxtProcessField.AddingFieldPart -= new AddingPartHandler(_k2TxtProcessField_AddingFieldPart);
                }
                this.Loaded -= new RoutedEventHandler(ListItemProcessField_Loaded);
                if (_k2TxtProcessField != null)
                {
                    _k2TxtProcessField.Dispose();
                    // Nulled so a second Dispose call skips both combo box blocks.
                    _k2TxtProcessField = null;
                }
                if (_resMngr != null)
                {
                    _resMngr.Dispose();
                }
            }
            _resMngr = null;
            _currentUpdateItem = null;
            _currentDeletionItem = null;
            base.Dispose(disposing);
        }
        #endregion

        #region Events
        /// <summary>
        /// Handles the Loaded event of the ListItemProcessField control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        void ListItemProcessField_Loaded(object sender, RoutedEventArgs e)
        {
            // Gives the combo box keyboard focus as soon as the page is shown.
            _k2TxtProcessField.Focus();
            _k2TxtProcessField.TabIndex = 1;
        }

        /// <summary>
        /// Handles the AddingFieldPart event of the _k2TxtProcessField control.
        /// </summary>
        private bool _k2TxtProcessField_AddingFieldPart(object sender, SolriVoPart part)
        {
            // Returns true for every part the combo box reports, with no filtering.
            return true;
        }

        #endregion
        #region Helper Functions

        /// <summary>
        /// Initializes the screen.
        /// </summary>
        public void InitScreen()
        {            
            InitializeResources();
            SetControlsPluginContext();            
            InitializeK2Controls();
            PopulatePage();
        }

        /// <summary>
        /// Initializes the resources.
        /// </summary>
        private void InitializeResources()
        {
            ResMngr.InitializeResources(this);
        }

        /// <summary>
        /// Initializes the K2 controls.
        /// </summary>
        private void InitializeK2Controls()
        {
            // InitScreen runs on every activation, and WPF throws when an element already in a
            // panel is added again. Removing it first keeps re-activation safe.
            if (grdMain.Children.Contains(_k2TxtProcessField))
            {
                grdMain.Children.Remove(_k2TxtProcessField);
            }
            Grid.SetColumn(_k2TxtProcessField, 1);
            grdMain.Children.Add(_k2TxtProcessField);

            _k2TxtProcessField.SingleField = true;
            _k2TxtProcessField.IsRequired = true;
            // A new SolriVo is created only when none exists, so a value entered earlier survives
            // later activations.
            if (_k2TxtProcessField.SolriVo == null)
            {
                _k2TxtProcessField.SolriVo = new SolriVo(Event.EventItem);
            }
        }

        /// <summary>
        /// Populates the page.
        /// </summary>
        private void PopulatePage()
        {
            if (!_hasPopulatedPage)
            {
                _hasPopulatedPage = true;
                // Cleared before filling. This happens at most once per instance because of the
                // flag above.
                _k2TxtProcessField.Items.Clear();

                if (Event.Activity.Process.XmlFields.Contains("ItemReferences") &&
                    !String.IsNullOrEmpty(Event.Activity.Process.XmlFields["ItemReferences"].Value))
                {
                    var xdoc = XDocument.Parse(Event.Activity.Process.XmlFields["ItemReferences"].Value);

                    foreach (var item in xdoc.Root.Elements("itemReference"))
                    {
                        // Assumes every itemReference has "type" and "name" attributes; a missing
                        // one throws NullReferenceException here.
                        if (item.Attribute("type").Value == "CRMEntity")
                        {
                            _k2TxtProcessField.Items.Add(item.Attribute("name").Value);
                        }
                    }
                }

                // The combo box receives the item's own ItemReference instance, whereas
                // OnDeactivate writes back a clone. Because InitializeK2Controls runs first, its
                // freshly created SolriVo is replaced here when a matching item exists.
                switch (_crmWizardDefinition.SelectedAction)
                {
                    case ActionTypes.Update:
                        _currentUpdateItem = _crmWizardDefinition.CurrentItem as UpdateEntity;
                        if (_currentUpdateItem != null)
                            _k2TxtProcessField.SolriVo = _currentUpdateItem.ItemReference;
                        break;
                    case ActionTypes.Delete:
                        _currentDeletionItem = _crmWizardDefinition.CurrentItem as DeleteEntity;
                        if (_currentDeletionItem != null)
                            _k2TxtProcessField.SolriVo = _currentDeletionItem.ItemReference;
                        break;
                }

            }
        }

        /// <summary>
        /// Sets the controls plugin context.
        /// </summary>
        private void SetControlsPluginContext()
        {
        }

        /// <summary>
        /// Sets the K2 text box handles.
        /// </summary>
        private void SetK2TextBoxHandles()
        {
            // An explicit ControlParentWindow takes precedence. Otherwise the host's native window
            // handle is used.
            if (ControlParentWindow == null)
            {
                // If neither a parent window nor a host is available, the combo box gets no
                // parent. PropertyWizard itself throws if both Wizard and its backing field are
                // null.
                if (PropertyWizard.Host != null)
                {
                    IntPtr parentWindowHandle = PropertyWizard.Host.WindowHandle;
                    _k2TxtProcessField.ParentWindowHandle = PropertyWizard.Host.WindowHandle;
                }
            }
            else
            {
                _k2TxtProcessField.ParentWindow = ControlParentWindow;
            }
        }

        #endregion
    }
}
