/*
 * A wizard page where the user names the event and chooses a create, update or delete action; the
 * choice is written into the shared CrmWizardDefinition and into the event item's SelectedAction
 * parts. ToggleActionSelectorItems builds the selector: three flat items in advanced mode,
 * otherwise a create item plus update and delete categories with two sub-items each, and
 * SetSelectedAction then reselects the stored choice. Setting the plugin context builds the page
 * content. OnActivate records the selection on entry, and OnValidate compares against it, clearing
 * the design-time server, organization and entity type when the action changed. OnDeactivate, the
 * double-click handlers and selection changes all call StoreSelectedAction.
 */
#region using

using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Crm;
using SourceCode.Workflow.Design.Crm.Common;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.WizardFramework.Localization;
using SourceCode.Workflow.Wizards.SharePoint.Common;
using SourceCode.Workflow.Wizards.Validation;

#endregion

namespace SourceCode.Workflow.Wizards.Crm
{
    public partial class ActionSelectionPage : WizardPage
    {
        #region Members

        private PropertyWizard _propertyWizard;
        private ResManager _resMngr;
        private WizardData _wizardData;
        /// <summary>
        /// Only assigned through the ListItemsCommon setter; it must be set before the selection
        /// changes while this page is current, because the selection handler calls it without a
        /// null check.
        /// </summary>
        private CrmCommon _listItemsCommon;
        /// <summary>
        /// Taken from Event.WizardDefinition in the constructor; it is null when the definition is
        /// not a CrmWizardDefinition, and most methods here dereference it directly.
        /// </summary>
        private CrmWizardDefinition _crmWizardDefintion;
        /// <summary>
        /// The selected item captured in OnActivate; OnValidate compares it with the current
        /// selection to detect that the user switched actions.
        /// </summary>
        private K2ActionItem _actionState;

        #region UI Controls

        private K2TextBox _k2TxtEventName = new K2TextBox();

        private K2ActionSelector _actionSelector = new K2ActionSelector();

        /// <summary>
        /// In non-advanced mode these two category items become the selector's Update and Delete
        /// nodes and hold the document and PF sub-items; in advanced mode they stay empty and
        /// unused.
        /// </summary>
        private K2ActionItem _k2ActionItemUpdateCategory = new K2ActionItem();
        private K2ActionItem _k2ActionItemDeleteCategory = new K2ActionItem();
        private K2ActionItem _createAction = new K2ActionItem();
        private K2ActionItem _updateAction = new K2ActionItem();
        private K2ActionItem _deleteAction = new K2ActionItem();
        private K2ActionItem _updateDocumentAction = new K2ActionItem();
        private K2ActionItem _updatePFAction = new K2ActionItem();
        private K2ActionItem _deleteDocumentAction = new K2ActionItem();
        private K2ActionItem _deletePFAction = new K2ActionItem();

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// The base constructor must run first because Event reads DataObject, which is the object
        /// passed to it. Every handler subscribed here is removed again in Dispose.
        /// </summary>
        public ActionSelectionPage(PersistableContainerObject obj, WizardData wizardData) : base(obj)
        {
            InitializeComponent();
            _crmWizardDefintion = Event.WizardDefinition as CrmWizardDefinition;
            _wizardData = wizardData;
            PageHelpIndex = "63002";

            _createAction.DoubleClick += createAction_DoubleClick;
            _updateAction.DoubleClick += updateAction_DoubleClick;
            _updateDocumentAction.DoubleClick += updateDocumentAction_DoubleClick;
            _updatePFAction.DoubleClick += updatePFAction_DoubleClick;
            _deleteAction.DoubleClick += deleteAction_DoubleClick;
            _deleteDocumentAction.DoubleClick += deleteDocumentAction_DoubleClick;
            _deletePFAction.DoubleClick += deletePFAction_DoubleClick;
            _actionSelector.SelectedItemChanged += _actionSelector_SelectedItemChanged;
            Loaded += ListItemActionPage_Loaded;
        }

        #endregion

        #region Properties

        #region  InternalProperties

        /// <summary>
        /// Prefers the host's Wizard whenever it is present and caches it in _propertyWizard, so a
        /// value from the setter is used only while Wizard is null. It throws only when both are
        /// null.
        /// </summary>
        public PropertyWizard PropertyWizard
        {
            get
            {
                if (_propertyWizard == null && Wizard == null)
                    throw new NullReferenceException("PropertyWizard cannot be null.");
                if (Wizard != null) _propertyWizard = Wizard;
                return _propertyWizard;
            }
            set { _propertyWizard = value; }
        }

        public CrmEvent Event
        {
            get { return DataObject as CrmEvent; }
        }

        /// <summary>
        /// No null check: if DataObject is not a CrmEvent, this throws a NullReferenceException
        /// instead of returning null.
        /// </summary>
        public CrmEventItem EventItem
        {
            get { return (DataObject as CrmEvent).EventItem; }
        }

        /// <summary>
        /// Created lazily on first use and disposed in Dispose; later access after disposal creates
        /// a new manager, because the field is reset to null.
        /// </summary>
        public ResManager ResMngr
        {
            get
            {
                if (_resMngr == null)
                {
                    _resMngr = new ResManager("SourceCode.Workflow.Wizards.Crm.Resources.Resource");
                }
                return _resMngr;
            }
        }

        /// <summary>
        /// Read fresh on every access, so it follows a UI culture change instead of caching the
        /// first value.
        /// </summary>
        public CultureInfo CI
        {
            get { return CultureInfo.CurrentUICulture; }
        }

        public WizardData WizardData
        {
            get { return _wizardData; }
            set { _wizardData = value; }
        }

        public CrmCommon ListItemsCommon
        {
            get { return _listItemsCommon; }
            set { _listItemsCommon = value; }
        }

        #endregion

        #endregion

        #region Overridden Methods

        /// <summary>
        /// The page content depends on the plugin context, so the selector and event name box are
        /// built here instead of in the constructor.
        /// </summary>
        protected override void OnSetPluginContext()
        {
            base.OnSetPluginContext();
            InitializePageContent();
        }

        protected override bool OnActivate()
        {
            // Capturing the selection on entry lets OnValidate tell whether the user picked a
            // different action during this visit.
            _actionState = _actionSelector.SelectedItem as K2ActionItem;
            return true;
        }

        protected override bool OnDeactivate()
        {
            // The selection is stored before leaving so later pages see the current action, even
            // when the user used Next instead of double-clicking.
            StoreSelectedAction();
            _crmWizardDefintion.EventName = _k2TxtEventName.SolriVo;
            return true;
        }

        /// <summary>
        /// Both checks always run, so the event name error and the no-action error can appear
        /// together. The side effects at the end happen only when both pass and this page is the
        /// current page.
        /// </summary>
        protected override bool OnValidate()
        {
            bool isValid = true;

            string message = String.Empty;
            K2ActionItem selectedItem = _actionSelector.SelectedItem as K2ActionItem;
            if (!StandardValidation.IsValidK2ObjectName(Event, _k2TxtEventName.DesignTimeValue, out message))
            {
                ShowK2Error(_k2TxtEventName, message);
                isValid = false;
            }
            else
            {
                HideK2Error(_k2TxtEventName);
            }

            if (selectedItem == null)
            {
                ShowK2Error(_actionSelector, CrmSharedResources.errorNoActionSelected);
                isValid = false;
            }
            else
            {
                HideK2Error(_actionSelector);
            }


            if (isValid && PropertyWizard.CurrentPage.Equals(this))
            {
                // Switching to a different action invalidates the earlier connection choices, so
                // the server URL, organization name and entity type are replaced with new empty
                // values. If _actionState is null (nothing was selected on entry), they are kept.
                if (_actionState != null && !_actionState.Equals(_actionSelector.SelectedItem as K2ActionItem))
                {
                    _crmWizardDefintion.DesignTimeCrmServerUrl = new SolriVo();
                    _crmWizardDefintion.DesignTimeOrganizationName = new SolriVo();
                    _crmWizardDefintion.DesignTimeEntityType = new SolriVo();
                }
                EventItem.RemoveAllNonActiveActionItems();
            }
            return isValid;
        }

        /// <summary>
        /// Handlers are detached before the controls are disposed, and each field is nulled so a
        /// repeated Dispose skips it. _resMngr is set to null even when disposing is false, but it
        /// is only disposed on the disposing path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_createAction != null)
                {
                    _createAction.DoubleClick -= createAction_DoubleClick;
                }
                if (_updateAction != null)
                {
                    _updateAction.DoubleClick -= updateAction_DoubleClick;
                }
                if (_updateDocumentAction != null)
                {
                    _updateDocumentAction.DoubleClick -= updateDocumentAction_DoubleClick;
                }
                if (_updatePFAction != null)
                {
                    _updatePFAction.DoubleClick -= updatePFAction_DoubleClick;
                }
                if (_deleteAction != null)
                {
                    _deleteAction.DoubleClick -= deleteAction_DoubleClick;
                }
                if (_deleteDocumentAction != null)
                {
                    _deleteDocumentAction.DoubleClick -= deleteDocumentAction_DoubleClick;
                }
                if (_deletePFAction != null)
                {
                    _deletePFAction.DoubleClick -= deletePFAction_DoubleClick;
                }
                if (_actionSelector != null)
                {
                    _actionSelector.SelectedItemChanged -= _actionSelector_SelectedItemChanged;
                }
                Loaded -= ListItemActionPage_Loaded;
                if (_actionSelector != null)
                {
                    _actionSelector.Dispose();
                    _actionSelector = null;
                }
                if (_createAction != null)
                {
                    _createAction.Dispose();
                    _createAction = null;
                }
                if (_deleteAction != null)
                {
                    _deleteAction.Dispose();
                    _deleteAction = null;
                }
                if (_deleteDocumentAction != null)
                {
                    _deleteDocumentAction.Dispose();
                    _deleteDocumentAction = null;
                }
                if (_deletePFAction != null)
                {
                    _deletePFAction.Dispose();
                    _deletePFAction = null;
                }
                if (_k2ActionItemDeleteCategory != null)
                {
                    _k2ActionItemDeleteCategory.Dispose();
                    _k2ActionItemDeleteCategory = null;
                }
                if (_k2ActionItemUpdateCategory != null)
                {
                    _k2ActionItemUpdateCategory.Dispose();
                    _k2ActionItemUpdateCategory = null;
                }
                if (_k2TxtEventName != null)
                {
                    _k2TxtEventName.Dispose();
                    _k2TxtEventName = null;
                }
                if (_updateAction != null)
                {
                    _updateAction.Dispose();
                    _updateAction = null;
                }
                if (_updateDocumentAction != null)
                {
                    _updateDocumentAction.Dispose();
                    _updateDocumentAction = null;
                }
                if (_updatePFAction != null)
                {
                    _updatePFAction.Dispose();
                    _updatePFAction = null;
                }
                if (_resMngr != null)
                {
                    _resMngr.Dispose();
                }
            }

            _resMngr = null;

            base.Dispose(disposing);
        }

        #endregion

        #region Events

        /// <summary>
        /// Each double-click handler stores the action first so the definition is current before
        /// the host moves to the next page; all seven follow the same two steps.
        /// </summary>
        private void createAction_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            StoreSelectedAction();
            Wizard.Host.ShowNextPage();
        }

        private void updateAction_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            StoreSelectedAction();
            Wizard.Host.ShowNextPage();
        }

        private void updateDocumentAction_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            StoreSelectedAction();
            Wizard.Host.ShowNextPage();
        }

        private void updatePFAction_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            StoreSelectedAction();
            Wizard.Host.ShowNextPage();
        }

        private void deleteAction_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            StoreSelectedAction();
            Wizard.Host.ShowNextPage();
        }

        private void deleteDocumentAction_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            StoreSelectedAction();
            Wizard.Host.ShowNextPage();
        }

        private void deletePFAction_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            StoreSelectedAction();
            Wizard.Host.ShowNextPage();
        }

        /// <summary>
        /// Reacts only while this page is current, so programmatic selection during page setup on
        /// another page does not trigger page reinitialization.
        /// </summary>
        private void _actionSelector_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (PropertyWizard.CurrentPage.Equals(this))
            {
                // The PropertyWizard getter on the line above refreshes _propertyWizard from
                // Wizard, which is why the field can be read directly here.
                if (_propertyWizard.WizardMode == WizardModes.Create)
                {
                    // In create mode a new action selection discards any previously chosen item ID
                    // by resetting it to -1.
                    _crmWizardDefintion.SelectedItemID = -1;
                }

                StoreSelectedAction();
                // Both initialization methods on ListItemsCommon are called, in this order, so the
                // following pages reflect the newly stored action before categories are collapsed.
                _listItemsCommon.InitializePagesForDisplay();
                _listItemsCommon.InitPagesForDisplay();
                CollapsAllButSelected();
            }
        }

        /// <summary>
        /// Gives the event name box the initial focus and puts it before the action selector in tab
        /// order.
        /// </summary>
        private void ListItemActionPage_Loaded(object sender, RoutedEventArgs e)
        {
            _k2TxtEventName.Focus();
            _k2TxtEventName.TabIndex = 0;
            _actionSelector.TabIndex = 1;
        }

        #endregion

        #region HelperMethods

        /// <summary>
        /// Removing the text box before adding it again keeps grdMain from holding it twice when
        /// the plugin context is set more than once.
        /// </summary>
        private void InitializePageContent()
        {
            InitializeResources();
            InitActionSelector();
            if (grdMain.Children.Contains(_k2TxtEventName))
            {
                grdMain.Children.Remove(_k2TxtEventName);
            }
            Grid.SetColumn(_k2TxtEventName, 1);
            grdMain.Children.Add(_k2TxtEventName);

            // Loads the stored event name into the box; OnDeactivate writes the edited value back
            // to the same definition property.
            _k2TxtEventName.SolriVo = _crmWizardDefintion.EventName;
            _k2TxtEventName.IsRequired = true;
            _k2TxtEventName.FieldPartFilter = FieldFilters.ValueTypeParts;
            _k2TxtEventName.OverrideInfoMessage = true;
            _k2TxtEventName.InfoMessage = "*text information";
        }

        private void InitializeResources()
        {
            ResMngr.InitializeResources(this);
        }

        /// <summary>
        /// Selector items are rebuilt before the control is placed; the same remove-then-add guard
        /// as for the event name box avoids a duplicate child. It sits in row 2 across four
        /// columns.
        /// </summary>
        private void InitActionSelector()
        {
            ToggleActionSelectorItems();
            if (grdMain.Children.Contains(_actionSelector))
            {
                grdMain.Children.Remove(_actionSelector);
            }
            Grid.SetColumnSpan(_actionSelector, 4);
            Grid.SetRow(_actionSelector, 2);
            grdMain.Children.Add(_actionSelector);
        }

        /// <summary>
        /// Restores the selection from the definition. An event whose SelectedAction has no parts
        /// is treated as new and defaults to Create.
        /// </summary>
        private void SetSelectedAction()
        {
            //Initial assignment
            if (Event.EventItem.SelectedAction.Parts.Count > 0)
            {
                switch (_crmWizardDefintion.SelectedAction)
                {
                    case ActionTypes.Create:
                        _createAction.IsSelected = true;
                        break;
                    case ActionTypes.Update:

                        // In advanced mode the single update item is selected; otherwise the
                        // update category is expanded and one of its two sub-items is chosen.
                        if (_crmWizardDefintion.RunAdvancedMode)
                        {
                            _updateAction.IsSelected = true;
                        }
                        else
                        {
                            _k2ActionItemUpdateCategory.IsExpanded = true;
                            // SubActionType is recomputed from the data instead of trusted: it
                            // starts as Advanced and becomes ProcessField only when the first
                            // UpdateColl entry uses an item reference. For example, an UpdateColl
                            // whose first entry has UseItemReference true selects _updatePFAction;
                            // an empty UpdateColl selects _updateDocumentAction.
                            _crmWizardDefintion.SubActionType = SubActionTypes.Advanced;
                            if (EventItem.UpdateColl.Count > 0 && EventItem.UpdateColl[0].UseItemReference)
                            {
                                _crmWizardDefintion.SubActionType = SubActionTypes.ProcessField;
                            }

                            switch (_crmWizardDefintion.SubActionType)
                            {
                                case SubActionTypes.ProcessField:
                                    _updatePFAction.IsSelected = true;
                                    break;
                                default:
                                    _updateDocumentAction.IsSelected = true;
                                    break;
                            }
                        }

                        break;
                    case ActionTypes.Delete:
                        if (_crmWizardDefintion.RunAdvancedMode)
                        {
                            _deleteAction.IsSelected = true;
                        }
                        else
                        {
                            _k2ActionItemDeleteCategory.IsExpanded = true;
                            // Same rule as for update, driven by the first DeleteColl entry.
                            _crmWizardDefintion.SubActionType = SubActionTypes.Advanced;
                            if (EventItem.DeleteColl.Count > 0 && EventItem.DeleteColl[0].UseItemReference)
                            {
                                _crmWizardDefintion.SubActionType = SubActionTypes.ProcessField;
                            }
                            switch (_crmWizardDefintion.SubActionType)
                            {
                                case SubActionTypes.ProcessField:
                                    _deletePFAction.IsSelected = true;
                                    break;
                                default:
                                    _deleteDocumentAction.IsSelected = true;
                                    break;
                            }
                        }
                        break;
                }
            }
            else
            {
                _createAction.IsSelected = true;
            }
        }

        /// <summary>
        /// Maps the selected item to an action type and sub-action. SubActionType is reset to
        /// Advanced first, so only the two PF items leave it as ProcessField. When a category node
        /// itself is selected, no branch matches, SelectedAction keeps its earlier value, and that
        /// value is still written back to the parts.
        /// </summary>
        private void StoreSelectedAction()
        {
            K2ActionItem selectedItem = _actionSelector.SelectedItem as K2ActionItem;
            if (selectedItem != null)
            {
                _crmWizardDefintion.SubActionType = SubActionTypes.Advanced;
                if (selectedItem.Equals(_createAction))
                {
                    _crmWizardDefintion.SelectedAction = ActionTypes.Create;
                }
                else if (selectedItem.Equals(_updateAction)
                         || selectedItem.Equals(_updateDocumentAction)
                         || selectedItem.Equals(_updatePFAction))
                {
                    _crmWizardDefintion.SelectedAction = ActionTypes.Update;
                    if (selectedItem.Equals(_updatePFAction))
                    {
                        _crmWizardDefintion.SubActionType = SubActionTypes.ProcessField;
                    }
                }
                else if (selectedItem.Equals(_deleteAction)
                         || selectedItem.Equals(_deleteDocumentAction)
                         || selectedItem.Equals(_deletePFAction))
                {
                    _crmWizardDefintion.SelectedAction = ActionTypes.Delete;
                    if (selectedItem.Equals(_deletePFAction))
                    {
                        _crmWizardDefintion.SubActionType = SubActionTypes.ProcessField;
                    }
                }

                // The event item's SelectedAction is replaced by a single part holding the enum
                // name, for example "Update"; SetSelectedAction relies on this part count being
                // non-zero to tell a stored choice from a new event.
                Event.EventItem.SelectedAction.Parts.Clear();
                Event.EventItem.SelectedAction.Parts.Add(new ValueTypePart(_crmWizardDefintion.SelectedAction.ToString()));
            }
        }

        /// <summary>
        /// Only acts in non-advanced mode, where categories exist. A category stays expanded when
        /// it or one of its own children is selected and collapses for any other selection; for
        /// example, picking the delete PF item collapses Update and leaves Delete as it was.
        /// </summary>
        private void CollapsAllButSelected()
        {
            K2ActionItem selectedItem = _actionSelector.SelectedItem as K2ActionItem;
            if (selectedItem != null)
            {
                if (!_crmWizardDefintion.RunAdvancedMode)
                {
                    if (selectedItem.Equals(_k2ActionItemUpdateCategory))
                    {
                        _k2ActionItemUpdateCategory.IsExpanded = true;
                    }
                    else if (!selectedItem.Equals(_updateDocumentAction)
                             && !selectedItem.Equals(_updatePFAction))
                    {
                        _k2ActionItemUpdateCategory.IsExpanded = false;
                    }

                    if (selectedItem.Equals(_k2ActionItemDeleteCategory))
                    {
                        _k2ActionItemDeleteCategory.IsExpanded = true;
                    }
                    else if (!selectedItem.Equals(_deleteDocumentAction)
                             && !selectedItem.Equals(_deletePFAction))
                    {
                        _k2ActionItemDeleteCategory.IsExpanded = false;
                    }
                }
            }
        }

        /// <summary>
        /// Public so the selector can be rebuilt when RunAdvancedMode changes. All three item lists
        /// are cleared first so rebuilding never leaves an item in two parents or adds it twice.
        /// </summary>
        public void ToggleActionSelectorItems()
        {
            _k2ActionItemUpdateCategory.Items.Clear();
            _k2ActionItemDeleteCategory.Items.Clear();
            _actionSelector.Items.Clear();
            if (_crmWizardDefintion.RunAdvancedMode)
            {
                _createAction.Text = Crm.Resources.Resource.actionCreate;
                _actionSelector.Items.Add(_createAction);
                _updateAction.Text = Crm.Resources.Resource.actionUpdate;
                _actionSelector.Items.Add(_updateAction);
                _deleteAction.Text = Crm.Resources.Resource.actionDelete;
                _actionSelector.Items.Add(_deleteAction);
            }
            else
            {
                // In non-advanced mode update and delete are reached only through their
                // categories, which start collapsed; SetSelectedAction then expands the category
                // holding the stored action.
                _createAction.Text = Crm.Resources.Resource.actionCreate;
                _actionSelector.Items.Add(_createAction);

                _k2ActionItemUpdateCategory.Text = Crm.Resources.Resource.actionUpdate;
                _k2ActionItemUpdateCategory.IsExpanded = false;
                _updateDocumentAction.Text = Crm.Resources.Resource.actionItem;
                _updatePFAction.Text = Crm.Resources.Resource.actionProcessField;

                _k2ActionItemUpdateCategory.Items.Add(_updateDocumentAction);
                _k2ActionItemUpdateCategory.Items.Add(_updatePFAction);
                _actionSelector.Items.Add(_k2ActionItemUpdateCategory);

                _k2ActionItemDeleteCategory.Text = Crm.Resources.Resource.actionDelete;
                _k2ActionItemDeleteCategory.IsExpanded = false;
                _deleteDocumentAction.Text = Crm.Resources.Resource.actionItem;
                _deletePFAction.Text = Crm.Resources.Resource.actionProcessField;

                _k2ActionItemDeleteCategory.Items.Add(_deleteDocumentAction);
                _k2ActionItemDeleteCategory.Items.Add(_deletePFAction);
                _actionSelector.Items.Add(_k2ActionItemDeleteCategory);
            }

            // Selection is restored after the items exist, since marking an item selected needs it
            // to be in the tree.
            SetSelectedAction();
        }

        #endregion
    }
}
