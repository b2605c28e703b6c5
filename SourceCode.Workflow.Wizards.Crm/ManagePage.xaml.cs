/*
 * Runs the wizard page that lists the CRM entity items set up for the create, update or delete
 * action chosen in the CRM wizard definition, and lets the user add, edit and remove them. Rows
 * are rebuilt from the event item's CreateColl, UpdateColl or DeleteColl, and each row keeps its
 * collection index in a hidden column that edit and remove read back. Adding or editing puts an
 * entity in the definition's CurrentItem and opens a modal made of settings, process-field and
 * attribute pages. When that modal closes through OK or the window, CrmCommon.StoreItem saves the
 * item and the list is rebuilt. The ribbon's button states follow the row count and the selection,
 * and validation needs at least one row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using SourceCode.Framework;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.Crm;
using SourceCode.Workflow.Design.Crm.Common;
using SourceCode.Workflow.VisualDesigners.WizardHost;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.WizardFramework.Localization;
using SourceCode.Workflow.Wizards.Controls;
using SourceCode.Workflow.Common;
using Resource=SourceCode.Workflow.Wizards.Crm.Resources.Resource;
using SourceCode.Workflow.Wizards.SharePoint.Common;


namespace SourceCode.Workflow.Wizards.Crm
{
	/// <summary>
	/// Interaction logic for ManagePage.xaml
	/// </summary>
    public partial class ManagePage : WizardPage
    {
        #region Member Variables

        /// <summary>
        /// Cached host wizard. The PropertyWizard getter replaces it with the base Wizard whenever
        /// that is set.
        /// </summary>
        PropertyWizard _propertyWizard;
        ResManager _resMngr;
        WizardData _wizardData;
        /// <summary>
        /// Taken from the owning CrmEvent in the constructor. It holds the selected action, the
        /// item being edited (CurrentItem, SelectedItemID, SubActionType) and the design-time
        /// values that removeAll_Click resets.
        /// </summary>
        CrmWizardDefinition _crmWizardDefinition;
        /// <summary>
        /// Recreated by InitRibbon. ToggleRibbonOptions reaches its buttons by position, so the
        /// item order set there must stay fixed.
        /// </summary>
        K2Ribbon _listRibbon;

        /// <summary>
        /// The modal that is open or was opened last. Each add or edit replaces it with a newly
        /// built window.
        /// </summary>
        IModalWindow _modal;
        /// <summary>
        /// Set to false before each modal opens and to true by modal_CancelClicked. It is passed to
        /// CrmCommon.StoreItem when the modal closes.
        /// </summary>
        bool _modalCanceled;

        /// <summary>
        /// Holds the entity objects in the same order as the rows. removeAll_Click uses its count
        /// to know how many collection entries to remove.
        /// </summary>
        ArrayList _list; //view items
        GenericListView _lstItemsView;

        /// <summary>
        /// The action the page content was last built for. Because it starts at None, the first
        /// OnActivate rebuilds for any real action. Add, edit and remove choose their collection
        /// from this value.
        /// </summary>
        ActionTypes _state = ActionTypes.None; // initialize the state to None

        FrameworkElementFactory _feTitle;
        DataTemplate _dtTitle;

        /// <summary>
        /// Scratch value that FormatItemIDDisplayValue reuses to build ID display values; it is
        /// disposed in Dispose.
        /// </summary>
        SolriVo _tmpSolriVo;

        /// <summary>
        /// Current sort property and direction, changed by header clicks and applied by
        /// SetListViewSorting. Example: with these defaults, clicking a header whose text is not
        /// "name" sorts that column ascending, and clicking it again flips it to descending.
        /// </summary>
        string _sortColumnName = "name";
        ListSortDirection _sortDirection = ListSortDirection.Ascending;

        #endregion

        #region Constructors

        /// <summary>
        /// The list view is created here rather than in InitializePageContent, so its handlers stay
        /// attached across rebuilds. Only its columns, rows and grid placement are redone.
        /// </summary>
        public ManagePage(PersistableContainerObject obj, WizardData wizardData)
            : base(obj)
        {
            InitializeComponent();

            // The event item's parent must be a CrmEvent. Its WizardDefinition supplies the
            // selected action and the state shared with the modal pages.
            _crmWizardDefinition = (this.EventItem.Parent as CrmEvent).WizardDefinition as CrmWizardDefinition;
            _wizardData = wizardData;
            _tmpSolriVo = new SolriVo(this.EventItem);

            // Each listed action sets the same help index, and any other action leaves it
            // unchanged.
            switch (_crmWizardDefinition.SelectedAction)
            {
                case ActionTypes.Create:
                    this.PageHelpIndex = "63009";
                    break;
                case ActionTypes.Update:
                    this.PageHelpIndex = "63009";
                    break;
                case ActionTypes.Delete:
                    this.PageHelpIndex = "63009";
                    break;
            }

            //Initialize List View
            _lstItemsView = new GenericListView();
            _lstItemsView.MouseDoubleClick += new MouseButtonEventHandler(lstItemsView_MouseDoubleClick);
            _lstItemsView.SelectionChanged += new SelectionChangedEventHandler(lstItemsView_SelectionChanged);
            // Header clicks are ButtonBase.Click events that bubble up from the GridView column
            // headers, so one handler on the list view catches them for every column.
            _lstItemsView.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(GridViewColumnHeader_Click));

            // The Loaded handler gives the list view keyboard focus and tab index 0.
            this.Loaded += new RoutedEventHandler(ListItemMaintainPage_Loaded);

        }//ctor
        #endregion

        #region Properties

        /// <summary>
        /// Provides a reference to the <see cref="PropertyWizard" /> instance that hosts this <see cref="WizardPage" />.
        /// Implements the <see cref="PropertyWizard" /> property.
        /// </summary>
        public PropertyWizard PropertyWizard
        {
            get
            {
                // Throws only when there is neither a cached wizard nor a base Wizard. Otherwise
                // the base Wizard wins and is cached, so a value given to the setter is used only
                // while Wizard is null.
                if (_propertyWizard == null && Wizard == null)
                    throw new NullReferenceException("PropertyWizard cannot be null.");

                if (Wizard != null)
                    _propertyWizard = Wizard;

                return _propertyWizard;
            }
            set { _propertyWizard = value; }
        }

        /// <summary>
        /// Provides a reference to the K2 event.
        /// </summary>
        public CrmEvent Event
        {
            // Null when DataObject is not a CrmEvent.
            get { return this.DataObject as CrmEvent; }
        }

        /// <summary>
        /// Provides a reference to the first event item encapsulated in this K2 event.
        /// </summary>
        public CrmEventItem EventItem
        {
            // Unlike Event, this uses the cast result directly, so DataObject must be a CrmEvent.
            get { return (this.DataObject as CrmEvent).EventItem; }
        }

        public SourceCode.Workflow.WizardFramework.Localization.ResManager ResMngr
        {
            get
            {
                // Created on first use from the resource class's full name and kept until Dispose.
                if (_resMngr == null)
                    _resMngr = new ResManager(typeof(Resource).FullName);

                return _resMngr;
            }
        }

        public CultureInfo CI
        {
            get { return System.Globalization.CultureInfo.CurrentUICulture; }
        }

        public WizardData WizardData
        {
            get { return _wizardData; }
            set { _wizardData = value; }
        }
        #endregion

        #region Page Overrides

        protected override void OnSetPluginContext()
        {
            // Page content is built as soon as the plugin context arrives, before _state is
            // recorded. OnActivate then builds it again once it stores the selected action.
            base.OnSetPluginContext();

            InitializePageContent();

        }//OnSetPluginContext

        protected override bool OnActivate()
        {

            // Rebuilds only when the selected action differs from the one the page was last built
            // for, for example a change from Create to Delete. Otherwise the list, ribbon and
            // titles are kept as they are.
            if (!_state.Equals(_crmWizardDefinition.SelectedAction))
            {
                // _state is updated before the rebuild so that it matches SelectedAction for the
                // rebuild and for every later click handler.
                _state = _crmWizardDefinition.SelectedAction;

                InitializePageContent();

                switch (_crmWizardDefinition.SelectedAction)
                {
                    case ActionTypes.Create:
                        this.PageHelpIndex = "63009";
                        break;
                    case ActionTypes.Update:
                        this.PageHelpIndex = "63009";
                        break;
                    case ActionTypes.Delete:
                        this.PageHelpIndex = "63009";
                        break;
                }
            }

            // Activation never blocks navigation.
            return true;
        }//OnActivate

        protected override bool OnDeactivate()
        {
            // Leaving the page is never blocked here; the row requirement is checked in
            // OnValidate.
            return true;
        }//OnDeactivate

        protected override bool OnValidate()
        {
            bool _isValid = true;

            //Validate List - at least one item should be added
            if (_lstItemsView.Items.Count.Equals(0))
            {
                // An empty list shows the shared one-value error on the list view. A later
                // validation with rows, or a repopulation that produces rows, hides it again.
                ShowK2Error(_lstItemsView, CrmSharedResources.errorRequireOneValue);
                _isValid = false;
            }
            else
            {
                HideK2Error(_lstItemsView);
            }

            return _isValid;
        }//OnValidate

        #region IDisposable Members

        /// <summary>
        /// Handlers are detached before the objects are disposed, so the modal and list view keep
        /// no references back to this page.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Get rid of managed resources.

                if (_modal != null)
                {
                    _modal.CancelClicked -= new EventHandler<ModalWindowButtonClickEventArgs>(modal_CancelClicked);
                    _modal.WindowClosed -= new EventHandler(_modal_WindowClosed);
                }

                if (_lstItemsView != null)
                {
                    _lstItemsView.MouseDoubleClick -= new MouseButtonEventHandler(lstItemsView_MouseDoubleClick);
                    _lstItemsView.SelectionChanged -= new SelectionChangedEventHandler(lstItemsView_SelectionChanged);
                }

                this.Loaded -= new RoutedEventHandler(ListItemMaintainPage_Loaded);

                if (_tmpSolriVo != null)
                {
                    _tmpSolriVo.Dispose();
                    _tmpSolriVo = null;
                }

                // Dispose of any objects
                if (_modal != null)
                {
                    _modal.Dispose();
                    _modal = null;
                }

                if (_resMngr != null)
                    _resMngr.Dispose();
                
            }

            // These references are cleared even when disposing is false, and no other managed
            // object is touched on that path.
            _resMngr = null;

            _list = null;
            _lstItemsView = null;

            _feTitle = null;
            _dtTitle = null;

            base.Dispose(disposing);
        }//Dispose

        #endregion

        #endregion

        #region Button Events

        /// <summary>
        /// Starts a new item. SelectedItemID -1 and SubActionType New mark that no existing entry
        /// is being edited, and CurrentItem gets a blank entity of the kind that matches _state.
        /// </summary>
        private void addItem_Click(object sender, RoutedEventArgs e)
        {
            //Configure modal form creation.
            _modalCanceled = false;

            _crmWizardDefinition.SelectedItemID = -1;
            _crmWizardDefinition.SubActionType = SubActionTypes.New;

            // Create and Update open the settings page followed by the attribute page, while
            // Delete opens only the settings page.
            switch (_state)
            {
                case ActionTypes.Create:
                    _crmWizardDefinition.CurrentItem = new CreateEntity(this.EventItem);
                    _modal = this.GetSettingsAndMetaDataModal();
                    break;
                case ActionTypes.Update:
                    _crmWizardDefinition.CurrentItem = new UpdateEntity(this.EventItem);
                    _modal = this.GetSettingsAndMetaDataModal();
                    break;
                case ActionTypes.Delete:
                    _crmWizardDefinition.CurrentItem = new DeleteEntity(this.EventItem);
                    _modal = this.GetSettingsModal();
                    break;
            }

            _modal.ShowButton(ModalWindowButtonTypes.Cancel);
            _modal.SetTitle(Resource.CrmDisplayName);
            
            // Handlers are attached to each newly built modal. _modal_WindowClosed then stores the
            // item and refreshes the list.
            _modal.CancelClicked += new EventHandler<ModalWindowButtonClickEventArgs>(modal_CancelClicked);
            _modal.WindowClosed += new EventHandler(_modal_WindowClosed);

            //Show modal.
            _modal.Show();
        }//addItem_Click

        /// <summary>
        /// Adds an item that points to a process field instead of fixed settings. Only the Update
        /// and Delete ribbons offer this menu entry.
        /// </summary>
        private void addProcessField_Click(object sender, RoutedEventArgs e)
        {
            object wizardHost = this.PropertyWizard.Host;

            //Configure modal form creation.
            _modalCanceled = false;

            _crmWizardDefinition.SelectedItemID = -1;
            _crmWizardDefinition.SubActionType = SubActionTypes.UseField;

            // Update pairs the process field page with the attribute page, while Delete shows the
            // process field page alone.
            switch (_state)
            {
                case ActionTypes.Update:
                    _crmWizardDefinition.CurrentItem = new UpdateEntity(this.EventItem);
                    _modal = this.GetProcessFieldAndMetaDataModal();
                    break;
                case ActionTypes.Delete:
                    _crmWizardDefinition.CurrentItem = new DeleteEntity(this.EventItem);
                    _modal = this.GetProcessFieldModal();
                    break;
            }

            _modal.ShowButton(ModalWindowButtonTypes.Cancel);
            _modal.SetTitle(Resource.CrmDisplayName);
            _modal.CancelClicked += new EventHandler<ModalWindowButtonClickEventArgs>(modal_CancelClicked);
            _modal.WindowClosed += new EventHandler(_modal_WindowClosed);

            //Show modal.
            _modal.Show();
        }//addProcessField_Click

        private void editItem_Click(object sender, RoutedEventArgs e)
        {
            EditListViewItem();
        }//editItem_Click

        private void removeSingle_Click(object sender, RoutedEventArgs e)
        {
            int selectedIndex = -1;

            if (_lstItemsView.SelectedItems.Count > 0)
            {
                //if multi-selected, remove selected items in reverse order
                if (_lstItemsView.SelectedItems.Count.Equals(1))
                {
                    // The collection index comes from the hidden second column, not from the row
                    // position, because header sorting can reorder rows. Example: with three rows
                    // sorted descending, the top row can hold index 2.
                    selectedIndex = int.Parse((_lstItemsView.Items[_lstItemsView.SelectedIndex] as DataRowView).Row.ItemArray[1].ToString());

                    RemoveSelectedItem(selectedIndex);
                }
                else
                {
                    List<int> selectedIndexes = new List<int>();
                    foreach (DataRowView selectedRow in _lstItemsView.SelectedItems)
                        selectedIndexes.Add(int.Parse(selectedRow.Row.ItemArray[1].ToString()));
                    // Removing the highest index first keeps the lower indexes valid. Example:
                    // with indexes 1 and 3 selected, removing 1 first would shift the old 3 down
                    // to 2, so 3 is removed first and then 1.
                    selectedIndexes.Sort();

                    //order backwards!
                    for (int i = selectedIndexes.Count - 1; i > -1; i--)
                    {
                        selectedIndex = selectedIndexes[i];
                        RemoveSelectedItem(selectedIndex);
                    }
                }

                // RemoveSelectedItem changes only the collection, so the rows and their stored
                // indexes are rebuilt here, numbered again from 0.
                PopulateListViewItems();
                ToggleRibbonOptions();

            }//if
        }//removeSingle_Click

        /// <summary>
        /// Empties the collection for _state by removing its first entry repeatedly, once for each
        /// object in _list. PopulateListViewItems filled _list with one object per collection
        /// entry.
        /// </summary>
        private void removeAll_Click(object sender, RoutedEventArgs e)
        {
            switch (_state)
            {

                case ActionTypes.Create:
                    while (!_list.Count.Equals(0))
                    {
                        this.EventItem.CreateColl.Remove(this.EventItem.CreateColl[0]);
                        _list.RemoveAt(0);
                    }
                    break;

                case ActionTypes.Update:
                    while (!_list.Count.Equals(0))
                    {
                        this.EventItem.UpdateColl.Remove(this.EventItem.UpdateColl[0]);
                        _list.RemoveAt(0);
                    }
                    break;

                case ActionTypes.Delete:
                    while (!_list.Count.Equals(0))
                    {
                        this.EventItem.DeleteColl.Remove(this.EventItem.DeleteColl[0]);
                        _list.RemoveAt(0);
                    }
                    break;

            }

            // Rows are cleared directly here instead of through PopulateListViewItems.
            _lstItemsView.RemoveAllRows();

            ToggleRibbonOptions();

            // With no items left, the definition's design-time server URL, organization name and
            // entity type are each replaced by a new SolriVo.
            _crmWizardDefinition.DesignTimeCrmServerUrl = new SolriVo();
            _crmWizardDefinition.DesignTimeOrganizationName = new SolriVo();
            _crmWizardDefinition.DesignTimeEntityType = new SolriVo();
        }//removeAll_Click

        private void modal_CancelClicked(object sender, ModalWindowButtonClickEventArgs e)
        {
            // Only records the cancel; whether to store is decided in _modal_WindowClosed.
            _modalCanceled = true;
        }//modal_CancelClicked

        #endregion

        #region List View Events

        private void lstItemsView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            EditListViewItem();

        }//lstItemsView_MouseDoubleClick

        #endregion

        #region Modal Events

        private void _modal_WindowClosed(object sender, EventArgs e)
        {
            // Stores the item when the last button was OK or Window, and passes StoreItem the
            // cancel flag. Any other button leaves both the collection and the list unchanged.
            if (_modal.MostRecentButtonClicked.Equals(ModalWindowButtonTypes.OK) ||
                _modal.MostRecentButtonClicked.Equals(ModalWindowButtonTypes.Window))
            {
                CrmCommon.StoreItem(this.Event, _modalCanceled);

                PopulateListViewItems();
                ToggleRibbonOptions();
            }
        }//_modal_WindowClosed

        #endregion

        #region Control Events

        private void ListItemMaintainPage_Loaded(object sender, RoutedEventArgs e)
        {
            _lstItemsView.Focus();
            _lstItemsView.TabIndex = 0;
        }//ListItemMaintainPage_Loaded

        private void lstItemsView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ToggleRibbonOptions();
        }//lstItemsView_SelectionChanged

        private void GridViewColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            // Ignores clicks from other buttons in the list, and from a header with no column,
            // such as the filler header that WPF places after the last column.
            if (e.OriginalSource == null || !(e.OriginalSource is GridViewColumnHeader) || (e.OriginalSource as GridViewColumnHeader).Column == null)
                return;

            // The header text is also used as the name of the sort property.
            string _newColumnName = (e.OriginalSource as GridViewColumnHeader).Column.Header.ToString();

            if (_newColumnName.Equals(_sortColumnName))
            {
                _sortDirection = _sortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            }
            else
            {
                _sortColumnName = _newColumnName;
                _sortDirection = ListSortDirection.Ascending;
            }

            SetListViewSorting();

        }//GridViewColumnHeader_Click

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the whole page in this order: resources, a new _list, the ribbon, columns, bar
        /// texts, layout, then rows and button states. ToggleRibbonOptions must come after
        /// InitRibbon and the rows, because it reads ribbon items by position and checks the row
        /// count.
        /// </summary>
        internal void InitializePageContent()
        {
            InitializeResources();

            _list = new ArrayList();

            InitRibbon();

            SetListViewHeadings();
            SetBarDetails();
            InitPageLayout();

            PopulateListViewItems();
            ToggleRibbonOptions();

        }//InitializePageContent

        private void InitializeResources()
        {
            ResMngr.InitializeResources(this);

        }//InitializeResources

        /// <summary>
        /// Initializes the K2 Ribbon and adds the ribbon and buttons to the parent table.
        /// </summary>
        private void InitRibbon()
        {
            // A new ribbon is created on each initialization, and the Contains check only looks
            // for this new instance. A ribbon added by an earlier call is removed from the grid
            // first.
            if (_listRibbon != null && grdMain.Children.Contains(_listRibbon))
                grdMain.Children.Remove(_listRibbon);

            // The ribbon sits in row 0, column 0 of grdMain.
            _listRibbon = new K2Ribbon();
            _listRibbon.SetValue(Grid.ColumnProperty, 0);
            _listRibbon.SetValue(Grid.RowProperty, 0);

            if (!grdMain.Children.Contains(_listRibbon))
            {
                grdMain.Children.Add(_listRibbon);
            }

            K2ContextMenu _contextMenu = new K2ContextMenu();
            K2MenuItem _contextMenuItem;

            // ADD ITEM  
            K2RibbonItem _ribbonAddItem = new K2RibbonItem();

            // Update and Delete get an Add button with a context menu that offers a plain item or
            // a process-field item. Clicking the button itself adds a plain item.
            if (_crmWizardDefinition.SelectedAction.Equals(ActionTypes.Update) ||
                _crmWizardDefinition.SelectedAction.Equals(ActionTypes.Delete))
            {
                _contextMenuItem = new K2MenuItem();
                _contextMenuItem.Header = CrmSharedResources.ribbonAddItem;
                _contextMenuItem.Click += new RoutedEventHandler(addItem_Click);
                _contextMenu.Items.Add(_contextMenuItem);

                _contextMenuItem = new K2MenuItem();
                _contextMenuItem.Header = CrmSharedResources.ribbonAddPrcessField;
                _contextMenuItem.Click += new RoutedEventHandler(addProcessField_Click);
                _contextMenu.Items.Add(_contextMenuItem);

                _ribbonAddItem.SetContent(CrmSharedResources.ribbonAdd, Common.Shared.GetImage(CrmSharedResources.Add));
                _ribbonAddItem.Click += new RoutedEventHandler(addItem_Click);
                _ribbonAddItem.ContextMenu = _contextMenu;

                _listRibbon.Items.Add(_ribbonAddItem);
            }
            else
            {
                // Create gets the Add button disabled and with no menu. ToggleRibbonOptions
                // enables it the next time it runs, and InitializePageContent calls it straight
                // away.
                _ribbonAddItem.SetContent(CrmSharedResources.ribbonAdd, Common.Shared.GetImage(CrmSharedResources.Add));
                _ribbonAddItem.IsEnabled = false;
                _ribbonAddItem.Click += new RoutedEventHandler(addItem_Click);
                _listRibbon.Items.Add(_ribbonAddItem);
            }

            // SEPARATOR
            K2RibbonSeperator _ribbonSeperator = new K2RibbonSeperator();
            // Item positions are Add 0, separator 1, Edit 2, separator 3, Remove 4, separator 5,
            // Remove All 6. ToggleRibbonOptions uses exactly these positions.
            _listRibbon.Items.Add(_ribbonSeperator);

            // EDIT ITEM
            K2RibbonItem _ribbonEditItem = new K2RibbonItem();
            _ribbonEditItem.SetContent(CrmSharedResources.ribbonEdit, Common.Shared.GetImage(CrmSharedResources.Edit));
            _ribbonEditItem.IsEnabled = false;
            _ribbonEditItem.Click += new RoutedEventHandler(editItem_Click);
            _listRibbon.Items.Add(_ribbonEditItem);

            // SEPARATOR
            K2RibbonSeperator _ribbonSeperator3 = new K2RibbonSeperator();
            _listRibbon.Items.Add(_ribbonSeperator3);

            // REMOVE ITEM
            K2RibbonItem _ribbonRemoveSingle = new K2RibbonItem();
            _ribbonRemoveSingle.SetContent(CrmSharedResources.ribbonRemoveSingle, Common.Shared.GetImage(CrmSharedResources.Delete));
            _ribbonRemoveSingle.IsEnabled = false;
            _ribbonRemoveSingle.Click += new RoutedEventHandler(removeSingle_Click);
            _listRibbon.Items.Add(_ribbonRemoveSingle);

            // SEPARATOR
            K2RibbonSeperator _ribbonSeperator2 = new K2RibbonSeperator();
            _listRibbon.Items.Add(_ribbonSeperator2);

            // REMOVE ALL
            K2RibbonItem _ribbonRemoveAll = new K2RibbonItem();
            _ribbonRemoveAll.SetContent(CrmSharedResources.ribbonRemoveAll, Common.Shared.GetImage(CrmSharedResources.DeleteAll));
            _ribbonRemoveAll.IsEnabled = false;
            _ribbonRemoveAll.Click += new RoutedEventHandler(removeAll_Click);
            _listRibbon.Items.Add(_ribbonRemoveAll);

        }//InitRibbon

        private void SetListViewHeadings()
        {
            // Both the list view's own columns and the GridView columns are cleared, so repeated
            // initialization does not pile up columns.
            _lstItemsView.RemoveAllColumns();
            (_lstItemsView.View as GridView).Columns.Clear();

            // Column 0 shows the item's SolriVo through FieldPartRenderer. Column 1 is hidden with
            // a width of 0 and carries the collection index used for edit and remove.
            _lstItemsView.AddColumn(Resource.listViewItemTitle, 508, typeof(SolriVo), false);
            _lstItemsView.AddColumn("ItemIndex", 0);

            // The cell template binds each FieldPartRenderer's SolriVo property to the row value
            // stored under the title column's name, so each title cell is drawn by a
            // FieldPartRenderer.
            _feTitle = new FrameworkElementFactory(typeof(FieldPartRenderer));
            _feTitle.SetValue(FieldPartRenderer.SolriVoProperty, new System.Windows.Data.Binding(Resource.listViewItemTitle));
            _dtTitle = new DataTemplate(typeof(FieldPartRenderer));
            _dtTitle.VisualTree = _feTitle;

            (_lstItemsView.View as GridView).Columns[0].CellTemplate = _dtTitle;

        }//SetListViewHeadings

        private void SetBarDetails()
        {
            // Any action other than these three leaves the title and info bar unchanged.
            switch (_crmWizardDefinition.SelectedAction)
            {
                case ActionTypes.Create:
                    this.TitleBarContent = Resource.labelManagePageTitle_Create;
                    this.InfoBarContent = Resource.infoManagePage_Create;
                    break;
                case ActionTypes.Update:
                    this.TitleBarContent = Resource.labelManagePageTitle_Update;
                    this.InfoBarContent = Resource.infoManagePage_Update;
                    break;
                case ActionTypes.Delete:
                    this.TitleBarContent = Resource.labelManagePageTitle_Delete;
                    this.InfoBarContent = Resource.infoManagePage_Delete;
                    break;
            }

        }//SetBarDetails

        private void InitPageLayout()
        {
            // A WPF element can have only one parent, so the list view is removed before it is
            // added again on each rebuild.
            if (grdMain.Children.Contains(_lstItemsView))
            {
                grdMain.Children.Remove(_lstItemsView);
            }

            // Placed in row 2 of grdMain, below the ribbon in row 0.
            _lstItemsView.SetValue(Grid.RowProperty, 2);
            grdMain.Children.Add(_lstItemsView);

        }//InitPageLayout

        private void PopulateListViewItems()
        {
            //First clear list
            _lstItemsView.RemoveAllRows();
            // _list is cleared together with the rows so both stay in step with the collection.
            _list.Clear();

            // Rows come from the collection for SelectedAction. Each row stores its loop index i
            // as text in the hidden column, which matches the entry's position in the collection.
            switch (_crmWizardDefinition.SelectedAction)
            {
                case ActionTypes.Create:
                    if (this.EventItem.CreateColl.Count > 0)
                    {
                        for (int i = 0; i < this.EventItem.CreateColl.Count; i++)
                        {
                            AddCreateItem(i);
                        }
                    }
                    break;
                case ActionTypes.Update:
                    if (this.EventItem.UpdateColl.Count > 0)
                    {
                        for (int i = 0; i < this.EventItem.UpdateColl.Count; i++)
                        {
                            AddUpdateItem(i);
                        }
                    }
                    break;
                case ActionTypes.Delete:
                    if (this.EventItem.DeleteColl.Count > 0)
                    {
                        for (int i = 0; i < this.EventItem.DeleteColl.Count; i++)
                        {
                            AddDeletionItem(i);
                        }
                    }
                    break;
            }

            // When there are rows, the selection is cleared so Edit and Remove start disabled, and
            // any earlier validation error is hidden.
            if (!_lstItemsView.Items.Count.Equals(0))
            {
                _lstItemsView.SelectedItems.Clear();
                HideK2Error(_lstItemsView);
            }

        }//PopulateListViewItems

        /// <summary>
        /// Determines when add options or when edit/remove items should be disabled/enabled
        /// </summary>
        private void ToggleRibbonOptions()
        {
            // Update Ribbon command states
            K2RibbonItem btnAdd = _listRibbon.Items[0] as K2RibbonItem;
            // Add is enabled whatever the row count or selection.
            btnAdd.IsEnabled = true;

            // Edit, Remove and Remove All first follow the row count, then the selection check
            // below overrides Edit and Remove. Example: three rows with none selected leaves
            // Remove All enabled and Edit and Remove disabled.
            if (_lstItemsView.Items.Count > 0)
            {
                // Enable Edit button
                K2RibbonItem btnEdit = _listRibbon.Items[2] as K2RibbonItem;
                btnEdit.IsEnabled = true;

                // Enable Remove Single button
                K2RibbonItem btnRemoveSingle = _listRibbon.Items[4] as K2RibbonItem;
                btnRemoveSingle.IsEnabled = true;

                // Enable Remove All button
                K2RibbonItem btnRemoveAll = _listRibbon.Items[6] as K2RibbonItem;
                btnRemoveAll.IsEnabled = true;
            }
            else
            {
                // Disable Edit button
                K2RibbonItem btnEdit = _listRibbon.Items[2] as K2RibbonItem;
                btnEdit.IsEnabled = false;

                // Disable Remove Single button
                K2RibbonItem btnRemoveSingle = _listRibbon.Items[4] as K2RibbonItem;
                btnRemoveSingle.IsEnabled = false;

                // Disable Remove All button
                K2RibbonItem btnRemoveAll = _listRibbon.Items[6] as K2RibbonItem;
                btnRemoveAll.IsEnabled = false;
            }

            if (!_lstItemsView.SelectedIndex.Equals(-1))
            {
                // Enable Edit button
                K2RibbonItem btnEdit = _listRibbon.Items[2] as K2RibbonItem;
                btnEdit.IsEnabled = true;

                // Enable Remove Single button
                K2RibbonItem btnRemoveSingle = _listRibbon.Items[4] as K2RibbonItem;
                btnRemoveSingle.IsEnabled = true;
            }
            else
            {
                // Disable Edit button
                K2RibbonItem btnEdit = _listRibbon.Items[2] as K2RibbonItem;
                btnEdit.IsEnabled = false;

                // Disable Remove Single button
                K2RibbonItem btnRemoveSingle = _listRibbon.Items[4] as K2RibbonItem;
                btnRemoveSingle.IsEnabled = false;
            }

        }//ToggleRibbonOptions

        /// <summary>
        /// Create rows show the entity type, and the hidden column gets the collection index.
        /// </summary>
        private void AddCreateItem(int itemIndex)
        {
            object[] _row = new object[2];

            _row[0] = this.EventItem.CreateColl[itemIndex].EntityType;

            _row[1] = itemIndex.ToString();

            _lstItemsView.AddRow(_row);

            _list.Add(this.EventItem.CreateColl[itemIndex]);

        }//AddCreateItem

        private void AddUpdateItem(int itemIndex)
        {
            object[] _row = new object[2];

            // Entries based on a reference show the reference itself; the others show "ID: "
            // followed by the parts of the entity ID.
            if (this.EventItem.UpdateColl[itemIndex].UseItemReference)
            {
                _row[0] = this.EventItem.UpdateColl[itemIndex].ItemReference;
            }
            else
            {
                _row[0] = this.FormatItemIDDisplayValue(this.EventItem.UpdateColl[itemIndex].EntityId);
            }
			
            _row[1] = itemIndex.ToString();
            _lstItemsView.AddRow(_row);
            _list.Add(this.EventItem.UpdateColl[itemIndex]);

        }//AddUpdateItem

        /// <summary>
        /// Same display rule as AddUpdateItem, applied to the delete collection.
        /// </summary>
        private void AddDeletionItem(int itemIndex)
        {
            object[] _row = new object[2];

            if (this.EventItem.DeleteColl[itemIndex].UseItemReference)
            {
                _row[0] = this.EventItem.DeleteColl[itemIndex].ItemReference;
            }
            else
            {
                _row[0] = this.FormatItemIDDisplayValue(this.EventItem.DeleteColl[itemIndex].EntityId);
            }

            _row[1] = itemIndex.ToString();
            _lstItemsView.AddRow(_row);
            _list.Add(this.EventItem.DeleteColl[itemIndex]);

        }//AddDeletionItem

        /// <summary>
        /// Looks up the entry at the index and removes that object. Rebuilding the rows is left to
        /// the caller.
        /// </summary>
        private void RemoveSelectedItem(int selectedIndex)
        {
            switch (_state)
            {
                case ActionTypes.Create:
                    this.EventItem.CreateColl.Remove(this.EventItem.CreateColl[selectedIndex]);
                    break;

                case ActionTypes.Update:
                    this.EventItem.UpdateColl.Remove(this.EventItem.UpdateColl[selectedIndex]);
                    break;

                case ActionTypes.Delete:
                    this.EventItem.DeleteColl.Remove(this.EventItem.DeleteColl[selectedIndex]);
                    break;
            }
        }//RemoveSelectedItem

        private void EditListViewItem()
        {
            // Does nothing when no row is selected.
            if (!_lstItemsView.SelectedIndex.Equals(-1))
            {
                //get the original item index
                DataRowView _row = (DataRowView)_lstItemsView.Items[_lstItemsView.SelectedIndex];

                //Configure modal form creation.
                _modalCanceled = false;

                // The index is read from the hidden column because the row position can differ
                // after sorting.
                _crmWizardDefinition.SelectedItemID = int.Parse(_row.Row.ItemArray[1].ToString());

                switch (_state)
                {
                    case ActionTypes.Create:
                        // CurrentItem is a clone, so the modal works on a copy rather than the
                        // stored entry, and the copy is given the original's ParentContainer.
                        _crmWizardDefinition.CurrentItem = this.EventItem.CreateColl[_crmWizardDefinition.SelectedItemID].Clone<CreateEntity>();
                        (_crmWizardDefinition.CurrentItem as CreateEntity).ParentContainer = this.EventItem.CreateColl[_crmWizardDefinition.SelectedItemID].ParentContainer;
                        _modal = this.GetSettingsAndMetaDataModal();
                        break;
                    case ActionTypes.Update:
                        _crmWizardDefinition.CurrentItem = this.EventItem.UpdateColl[_crmWizardDefinition.SelectedItemID].Clone<UpdateEntity>();
                        (_crmWizardDefinition.CurrentItem as UpdateEntity).ParentContainer = this.EventItem.UpdateColl[_crmWizardDefinition.SelectedItemID].ParentContainer;
                        // The modal and SubActionType follow how the entry was made: an entry
                        // based on a reference reopens the process field page, and any other entry
                        // reopens the settings page.
                        if (this.EventItem.UpdateColl[_crmWizardDefinition.SelectedItemID].UseItemReference)
                        {
                            _modal = this.GetProcessFieldAndMetaDataModal();
                            _crmWizardDefinition.SubActionType = SubActionTypes.UseField;
                        }
                        else
                        {
                            _modal = this.GetSettingsAndMetaDataModal();
                            _crmWizardDefinition.SubActionType = SubActionTypes.New;
                        }
                        break; 
                    case ActionTypes.Delete:
                        _crmWizardDefinition.CurrentItem = this.EventItem.DeleteColl[_crmWizardDefinition.SelectedItemID].Clone<DeleteEntity>();
                        (_crmWizardDefinition.CurrentItem as DeleteEntity).ParentContainer = this.EventItem.DeleteColl[_crmWizardDefinition.SelectedItemID].ParentContainer;
                        if (this.EventItem.DeleteColl[_crmWizardDefinition.SelectedItemID].UseItemReference)
                        {
                            _modal = this.GetProcessFieldModal();
                            _crmWizardDefinition.SubActionType = SubActionTypes.UseField;
                        }
                        else
                        {
                            _modal = this.GetSettingsModal();
                            _crmWizardDefinition.SubActionType = SubActionTypes.New;
                        }
                        break;
                }
                    
                _modal.SetTitle(Resource.CrmDisplayName);
                _modal.CancelClicked += new EventHandler<ModalWindowButtonClickEventArgs>(modal_CancelClicked);
                _modal.WindowClosed += new EventHandler(_modal_WindowClosed);

                //Show modal.
                _modal.Show();
            }
        }//EditListViewItem

        /// <summary>
        /// Builds a two-page modal, settings then attributes, owned by the host window at 560 by
        /// 380 with the host's help service. Only the settings page gets the modal's window as
        /// ControlParentWindow.
        /// </summary>
        private IModalWindow GetSettingsAndMetaDataModal()
        {
            IModalWindow _modalWindow = null;

            SettingsPage settingsPage = new SettingsPage(this.Event, this.WizardData);
            SetAttributesPage setAttrsPage = new SetAttributesPage(this.Event, this.WizardData);

            settingsPage.PropertyWizard = this.PropertyWizard;
            setAttrsPage.PropertyWizard = this.PropertyWizard;

            _modalWindow = VisualDesigners.WizardHost.ModalWindow.ShowModalWindow(PropertyWizard.Host.WindowHandle, new WizardPage[] { settingsPage, setAttrsPage }, new System.Windows.Size(560, 380), false, WizardHelper.GetHelpService(PropertyWizard.Host.ServiceProvider));
            settingsPage.ControlParentWindow = (Window)_modalWindow.AvalonWindowObject;

            return _modalWindow;
        }//GetSettingsAndMetaDataModal

        private T FindContainer<T>(object context) where T : class
        {
            if (context == null)
                return null;

            if (context is T)
                return context as T;

            if (context is ExecutableItem)
                return FindContainer<T>((context as ExecutableItem).Parent);

            if (context is PersistableObject)
            {
                ExecutableItem executableItem = (context as PersistableObject).FindContainerOfType<ExecutableItem>();
                if (executableItem != null)
                    return FindContainer<T>(executableItem);

                return (context as PersistableObject).FindContainerOfType<T>();
            }

            return null;
        }

        /// <summary>
        /// Same as GetSettingsAndMetaDataModal, except that the process field page comes first.
        /// </summary>
        private IModalWindow GetProcessFieldAndMetaDataModal()
        {
            IModalWindow _modalWindow = null;

            ProcessFieldPage processFieldPage = new ProcessFieldPage(this.Event, this.WizardData);
            SetAttributesPage setAttrsPage = new SetAttributesPage(this.Event, this.WizardData);

            processFieldPage.PropertyWizard = this.PropertyWizard;
            setAttrsPage.PropertyWizard = this.PropertyWizard;

            _modalWindow = VisualDesigners.WizardHost.ModalWindow.ShowModalWindow(PropertyWizard.Host.WindowHandle, new WizardPage[] { processFieldPage, setAttrsPage }, new System.Windows.Size(560, 380), false, WizardHelper.GetHelpService(PropertyWizard.Host.ServiceProvider));
            processFieldPage.ControlParentWindow = (Window)_modalWindow.AvalonWindowObject;

            return _modalWindow;
        }//GetProcessFieldAndMetaDataModal
        
        private IModalWindow GetProcessFieldAndSettingsModal()
        {
            IModalWindow _modalWindow = null;

            ProcessFieldPage processFieldPage = new ProcessFieldPage(this.Event, this.WizardData);
            SettingsPage settingsPage = new SettingsPage(this.Event, this.WizardData);

            processFieldPage.PropertyWizard = this.PropertyWizard;
            settingsPage.PropertyWizard = this.PropertyWizard;

            _modalWindow = VisualDesigners.WizardHost.ModalWindow.ShowModalWindow(PropertyWizard.Host.WindowHandle, new WizardPage[] { processFieldPage, settingsPage }, new System.Windows.Size(560, 380), false, WizardHelper.GetHelpService(PropertyWizard.Host.ServiceProvider));
            processFieldPage.ControlParentWindow = (Window)_modalWindow.AvalonWindowObject;
            settingsPage.ControlParentWindow = (Window)_modalWindow.AvalonWindowObject;

            return _modalWindow;
        }//GetProcessFieldAndSettingsModal
        
        private IModalWindow GetSettingsAndSettingsModal()
        {
            IModalWindow _modalWindow = null;

            SettingsPage settingsPage = new SettingsPage(this.Event, this.WizardData);

            settingsPage.PropertyWizard = this.PropertyWizard;

            _modalWindow = VisualDesigners.WizardHost.ModalWindow.ShowModalWindow(PropertyWizard.Host.WindowHandle, new WizardPage[] { settingsPage }, new System.Windows.Size(560, 380), false, WizardHelper.GetHelpService(PropertyWizard.Host.ServiceProvider));
            settingsPage.ControlParentWindow = (Window)_modalWindow.AvalonWindowObject;

            return _modalWindow;
        }//GetSettingsAndSettingsModal
        
        /// <summary>
        /// Single-page modal with the process field page, used for Delete items that are based on a
        /// reference.
        /// </summary>
        private IModalWindow GetProcessFieldModal()
        {
            IModalWindow _modalWindow = null;

            ProcessFieldPage processFieldPage = new ProcessFieldPage(this.Event, this.WizardData);

            processFieldPage.PropertyWizard = this.PropertyWizard;

            _modalWindow = VisualDesigners.WizardHost.ModalWindow.ShowModalWindow(PropertyWizard.Host.WindowHandle, new WizardPage[] { processFieldPage }, new System.Windows.Size(560, 380), false, WizardHelper.GetHelpService(PropertyWizard.Host.ServiceProvider));
            processFieldPage.ControlParentWindow = (Window)_modalWindow.AvalonWindowObject;

            return _modalWindow;
        }//GetProcessFieldModal
        
        /// <summary>
        /// Single-page modal with the settings page, used for Delete items that are given by ID.
        /// </summary>
        private IModalWindow GetSettingsModal()
        {
            IModalWindow _modalWindow = null;

            SettingsPage settingsPage = new SettingsPage(this.Event, this.WizardData);

            settingsPage.PropertyWizard = this.PropertyWizard;

            _modalWindow = VisualDesigners.WizardHost.ModalWindow.ShowModalWindow(PropertyWizard.Host.WindowHandle, new WizardPage[] { settingsPage }, new System.Windows.Size(560, 380), false, WizardHelper.GetHelpService(PropertyWizard.Host.ServiceProvider));
            settingsPage.ControlParentWindow = (Window)_modalWindow.AvalonWindowObject;

            return _modalWindow;
        }//GetSettingsModal

        /// <summary>
        /// The reused _tmpSolriVo is filled with "ID: " followed by the field's parts, then cloned.
        /// Each row therefore gets its own copy, and the next call can overwrite the temporary
        /// field without changing earlier rows.
        /// </summary>
        private SolriVo FormatItemIDDisplayValue(SolriVo selectedField)
        {
            //Clear the displayValues so they will be formatted later
            _tmpSolriVo.Parts.Clear();
            _tmpSolriVo.Parts.Add(new ValueTypePart("ID: "));
            _tmpSolriVo.Parts.AddRange(selectedField.Parts.ToArray());

            return _tmpSolriVo.Clone<SolriVo>();
        }//FormatItemIDDisplayValue

        private void SetListViewSorting()
        {
            // Replacing the sort descriptions keeps the sort on one column only, and Refresh
            // applies it to the rows at once.
            _lstItemsView.Items.SortDescriptions.Clear();
            _lstItemsView.Items.SortDescriptions.Add(new SortDescription(_sortColumnName, _sortDirection));
            _lstItemsView.Items.Refresh();
        }//SetListViewSorting

        #endregion
    }
}
