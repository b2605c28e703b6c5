/*
 * Shows a grid of CRM attribute metadata and lets a wizard user give each attribute a value, then
 * returns the values for the values the user changed as an AttributesProperty. Show copies the
 * incoming values into a private CrmAttributes set keyed by attribute logical name, then fills the
 * grid rows from the metadata and those stored values. Opening a row, by double-click or the
 * ribbon, shows a modal page chosen by the row's type text. The shared modal_WindowClosed handler
 * reads that page's ReturnValue back into both the grid row and the value set. The map-all options
 * instead point every row at elements of one XML data field. Reading ResultSet emits the rows
 * flagged as modified; _tmpSolriVo is scratch space shared by several methods.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Data;
using System.ComponentModel;
using System.Linq;

using SourceCode.Workflow.Authoring;
using SourceCode.Framework;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.Controls;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Wizards;
using SourceCode.Workflow.Wizards.Crm.Controls.Resources;
using SourceCode.Workflow.Wizards.Crm.Common;
using Shared = SourceCode.Workflow.Wizards.Crm.Common.Shared;
using SourceCode.Workflow.Common;
using SourceCode.Workflow.Plugins;

using SourceCode.Workflow.Design.Crm;
using SourceCode.Workflow.Design.Crm.Common;
using SourceCode.Workflow.Wizards.Crm.ControlContent;

using Microsoft.Crm.Sdk.Metadata;


namespace SourceCode.Workflow.Wizards.Crm.Controls
{
	/// <summary>
	/// A WPF Grid holding a ribbon in row 0 and a filterable list in row 2. The list's DataTable
	/// columns are addressed by index everywhere in this class, in the order InitControlLayout adds
	/// them.
	/// </summary>
	public class CrmAttributesView : Grid, IDisposable
	 {
        #region Global Members

        /// <summary>
        /// Row cells by index: 0 title, 1 type text, 2 required label, 3 displayed SolriVo, 4
        /// logical name (the value-set key), 5 modified flag, 6 read-only flag, 7 choice
        /// properties, 8 percentage flag, 9 picklist options, 10 picklist id SolriVo or DBNull.
        /// </summary>
        private K2FilterGridView _listview;
        private K2Ribbon _ribbon;
        /// <summary>
        /// Owner object passed to each new SolriVo and CrmAttributeField created here.
        /// </summary>
        private PersistableContainerObject _parentObj;
        private WizardPage _parentWizardPage;
        private string _listViewK2Error = "";
        /// <summary>
        /// Working copy of the stored values, keyed by logical name. It stays null until Show runs,
        /// and GetListItemValueField returns null until then.
        /// </summary>
        private CrmAttributes _valueSet;
        /// <summary>
        /// Only the most recently opened modal is kept; modal_WindowClosed reads its last clicked
        /// button.
        /// </summary>
        private IModalWindow _modal;
        private IWizardHostService _controlHost;
        /// <summary>
        /// Value handed to the single-value page when it opens, and replaced by the page's
        /// ReturnValue when it closes with OK.
        /// </summary>
        private SolriVo _primaryValue;
        private Activity _activity;
        private Process _process;      
        /// <summary>
        /// Tells modal_WindowClosed which kind of dialog closed. ShowMapAllModal sets it to true
        /// and InitInputWindow sets it to false, so it must be set before each modal is shown.
        /// </summary>
        private bool _mapAllValues = false;
        /// <summary>
        /// Scope chosen by the map-all menu item clicked: Both picks an existing field, while
        /// Process or Activity creates a new field in that scope.
        /// </summary>
        private SolriVoScopeTypes _mapAllFieldScope = SolriVoScopeTypes.Both;
        /// <summary>
        /// Field chosen or named in the map-all dialog. It is created once in InitControl and
        /// reused for each map-all dialog.
        /// </summary>
        private SolriVo _xmlField;
        /// <summary>
        /// Scratch value that several methods clear and refill. It is cloned before being stored in
        /// most places, but ClearItems and ItemTitle hand out this instance itself, so later
        /// scratch writes change what they gave out.
        /// </summary>
        private SolriVo _tmpSolriVo;
        /// <summary>
        /// Row the dialogs act on. listview_SelectionChanged sets it, and InitInputWindow,
        /// modal_WindowClosed and SetSuppliedValue read and write its cells.
        /// </summary>
        private DataRowView _selectedRow;
        
        /// <summary>
        /// Sort column and direction applied by SetListViewSorting.
        /// </summary>
        private string _sortColumnName = "name";
        private ListSortDirection _sortDirection = ListSortDirection.Descending;

        /// <summary>
        /// The page opened last of each kind is kept so modal_WindowClosed can read its ReturnValue
        /// after the dialog closes.
        /// </summary>
        private SingleTextBox _singleTextBoxPage;
        private MultiLineTextBox _multiLineTextBoxPage;
        private DateSelector _dateSelectorPage;
        private HyperLink _hyperLinkPage;
        private Choice _choicePage;
        private DropDown _dropDownPage;

        /// <summary>
        /// Ribbon button whose click opens the single-value dialog and whose context menu holds the
        /// single-value and map-all items.
        /// </summary>
        private K2RibbonItem _assValue;
        K2MenuItem _singleValueK2MenuItem = new K2MenuItem();
        private K2MenuItem _mapAll = new K2MenuItem();
        private K2MenuItem _createProcess = new K2MenuItem();
        private K2MenuItem _createActivity = new K2MenuItem();

        private K2RibbonItem _clearSelValueRibbonItem = new K2RibbonItem();
        private K2RibbonItem _clearAllValuesRibbonItem = new K2RibbonItem();
        private string _pageHelpIndex = string.Empty;

        /// <summary>
        /// True only when the Process constructor was used. In that case _activity stays null,
        /// _process is used instead, and the activity-field menu item is not added.
        /// </summary>
        private bool _useProcessFieldsOnly = false;

        /// <summary>
        /// Starts at -1, meaning no selection. GenerateXMLValue saves the list's selection here,
        /// and the Loaded handler restores it.
        /// </summary>
        private int _selectedItemIndex = -1;

        /// <summary>
        /// A load action makes every row use a plain single text box, changes the menu captions,
        /// and turns on the at-least-one-value check.
        /// </summary>
        private bool _isLoadAction;
        /// <summary>
        /// An update action leaves the Required column blank and also turns on the
        /// at-least-one-value check.
        /// </summary>
        private bool _isUpdateAction;
        private SolriVo _mappedSolriVo;
      
        #endregion

        #region Public Members

        /// <summary>
        /// Read by SetGridItems: metadata default values fill rows that have no stored value.
        /// </summary>
        public bool ShowDefaultValues { get; set; }
        /// <summary>
        /// Read by the Loaded handler: when false, rows flagged read-only in column 6 are
        /// collapsed.
        /// </summary>
        public bool ShowReadOnlyFields { get; set; }
        /// <summary>
        /// Read by IsControlValid to check that every visible required row has a value.
        /// </summary>
        public bool ValidateRequiredFields { get; set; }

        public bool IsLoadAction
        {
            get { return _isLoadAction; }
            set { _isLoadAction = value; }
        }

        public bool IsUpdateAction
        {
            get { return _isUpdateAction; }
            set { _isUpdateAction = value; }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Looks up the stored entries keyed "Title" and then "URL" in the value set. If neither
        /// exists, it returns the shared scratch value filled with an error text, so a later use of
        /// the scratch value changes what was returned.
        /// </summary>
        public SolriVo ItemTitle {
            get
            {
                if (GetListItemValueField("Title") != null)
                {
                    return GetListItemValueField("Title").FieldSolriVo;
                }
                else if (GetListItemValueField("URL") != null)
                {
                    return GetListItemValueField("URL").FieldSolriVo;
                } else 
                {
                    _tmpSolriVo.Parts.Clear();
                    _tmpSolriVo.Parts.Add(new ValueTypePart(CrmSharedResources.errorNoTitle));
                    return _tmpSolriVo;               
                }
            }
        }

        /// <summary>
        /// Builds a new AttributesProperty on each read. As a side effect, each read also stores
        /// the list's current selection in SelectedItemIndex.
        /// </summary>
        public AttributesProperty ResultSet {
            get { return GenerateXMLValue(); }
        }

        /// <summary>
        /// Each read hides and may re-show the error on the parent page, so reading it changes the
        /// UI.
        /// </summary>
        public bool ControlValid
        {
            get { return IsControlValid(); }
        }

        public SolriVo SelectedContentType { get; set; }

        public bool HasExecuted { get; set; }

        /// <summary>
        /// Set to the map-all field after the map-all dialog closes with OK.
        /// </summary>
        public SolriVo MappedSolriVo
        {
            get { return _mappedSolriVo; }
            set { _mappedSolriVo = value; }
        }

        public int SelectedItemIndex
        {
            get { return _selectedItemIndex; }
            set { _selectedItemIndex = value; }
        }

        /// <summary>
        /// Copied to each value page opened from InitInputWindow, except the load-action single
        /// text box.
        /// </summary>
        internal string PageHelpIndex
        {
            get { return _pageHelpIndex; }
            set { _pageHelpIndex = value; }
        }
        #endregion

        #region Constructors / Destructor

        /// <summary>
        /// Activity variant. InitControlLayout must run before ClearItems, because the placeholder
        /// row built there needs the DataTable columns that InitControlLayout adds.
        /// </summary>
        public CrmAttributesView(PersistableContainerObject parentEvent, IWizardHostService host, WizardPage parentWizardPage, Activity activity)
        {
            _listview = new K2FilterGridView();
            _parentObj = parentEvent;
            _controlHost = host;
            _parentWizardPage = parentWizardPage;
            _activity = activity;
            // _tmpSolriVo must exist before ClearItems, which puts it in the placeholder row.
            _tmpSolriVo = new SolriVo(_parentObj);       
            InitControl();
            InitControlLayout();
            ClearItems();
        }

        /// <summary>
        /// Process variant. _useProcessFieldsOnly is set before InitControlLayout so the
        /// activity-field menu item is never added, and the field lookups use _process in place of
        /// _activity.
        /// </summary>
        public CrmAttributesView(PersistableContainerObject parentEvent, IWizardHostService host, WizardPage parentWizardPage, Process process)
        {
            _listview = new K2FilterGridView();
            _parentObj = parentEvent;
            _controlHost = host;
            _parentWizardPage = parentWizardPage;
            _process = process;
            _useProcessFieldsOnly = true;
            _tmpSolriVo = new SolriVo(_parentObj);       
            InitControl();
            InitControlLayout();
            ClearItems();
        }


        /// <summary>
        /// Dispose(false) does nothing here, because the whole body of Dispose(bool) runs only when
        /// disposing is true.
        /// </summary>
        ~CrmAttributesView()
        {
            Dispose(false);
            _isDisposed = true;
        }
        #endregion

        #region SharePointMetaDataView_Events

        /// <summary>
        /// Runs when the control is loaded. Row containers exist only after the list is shown,
        /// which is why hiding rows and restoring the selection happen here.
        /// </summary>
        void SharePointMetaDataView_Loaded(object sender, RoutedEventArgs e)
        {
            _listview.Focus();
            _listview.TabIndex = 0;
            ToggleRibbonOptions();

            if (!ShowReadOnlyFields)
            {
                bool readonlyCheck = false;
                foreach (DataRowView lvItem in _listview.Items)
                {
                    // TryParse guards against non-boolean text in column 6 before bool.Parse reads
                    // the same text.
                    bool.TryParse(lvItem[6].ToString(), out readonlyCheck);
                    if (readonlyCheck && bool.Parse(lvItem[6].ToString())) {
                        // Set Visibility Collapsed
                        ((ListViewItem)_listview.ItemContainerGenerator.ContainerFromItem(lvItem)).Visibility = Visibility.Collapsed;
                    }                   
                }
            }

            // Restores the selection that a previous ResultSet read saved.
            if (!SelectedItemIndex.Equals(-1) && _listview.Items.Count >= SelectedItemIndex)
            {
                _listview.SelectedIndex = SelectedItemIndex;
            }
        }

        void listview_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // ContainsValidItems rejects the lone "no results" placeholder row, so that row never
            // becomes _selectedRow.
            if (!_listview.SelectedIndex.Equals(-1) && ContainsValidItems())
            {
                _selectedRow = (DataRowView)_listview.Items[_listview.SelectedIndex];
                ToggleRibbonOptions();
            }
        }

        /// <summary>
        /// Handles both the ribbon button and the single-value menu item. It does nothing without a
        /// selected row.
        /// </summary>
        void assValue_Click(object sender, RoutedEventArgs e)
        {
            if (!_listview.SelectedIndex.Equals(-1))
            {

                InitInputWindow();          
            }
        }

        /// <summary>
        /// With one row selected, the existing SolriVo in column 3 is emptied in place. With
        /// several, each row gets a new empty field. In both cases the row is marked unmodified and
        /// its value-set entry is emptied, so GenerateXMLValue skips it.
        /// </summary>
        void clearSelValue_Click(object sender, RoutedEventArgs e)
        {
            if (_listview.SelectedItems.Count > 0) {
                if (_listview.SelectedItems.Count.Equals(1)) {
                    (_selectedRow[3] as SolriVo).Parts.Clear();
                    _selectedRow[5] = false;

                    // The value-set entry is looked up by the row's logical name in column 4; its
                    // parts are cleared but the entry is kept.
                    if (GetListItemValueField(_selectedRow[4].ToString()) != null)
                    {
                        GetListItemValueField(_selectedRow[4].ToString()).FieldSolriVo.Parts.Clear();
                    }

                } else {
                    foreach(DataRowView row in _listview.SelectedItems)
                    {
                        row[3] = new SolriVo(_parentObj);
                        row[5] = false;
                        if (GetListItemValueField(row[4].ToString()) != null)
                        {
                            GetListItemValueField(row[4].ToString()).FieldSolriVo.Parts.Clear();
                        }
                    }
                }
            }

            // Refreshes the ribbon's enabled states after the values change.
            ToggleRibbonOptions();
        }

        /// <summary>
        /// Resets every row, hidden ones included, to an empty, unmodified value. Value-set entries
        /// are kept but left without parts.
        /// </summary>
        void clearAllValues_Click(object sender, RoutedEventArgs e)
        {
            if (_listview.Items.Count > 0)
            {
                 for (int a=0; a < _listview.Items.Count; a++)
                {
                    DataRowView row = (DataRowView)_listview.Items[a];
                    row[3] = new SolriVo(_parentObj);
                    row[5] = false;
                    if (GetListItemValueField(row[4].ToString()) != null)
                    {
                        GetListItemValueField(row[4].ToString()).FieldSolriVo.Parts.Clear();
                    }
                }
            }

            ToggleRibbonOptions();
        }

        /// <summary>
        /// Both scope opens a picker for an existing XML field whose structure must match the grid.
        /// </summary>
        void mapAll_Click(object sender, RoutedEventArgs e)
        {
            _mapAllFieldScope = SolriVoScopeTypes.Both;
            ShowMapAllModal();
        }

        /// <summary>
        /// Process scope asks for a new process field name, which Shared.CreateNewMetaDataXMLField
        /// then creates.
        /// </summary>
        void createProcess_Click(object sender, RoutedEventArgs e)
        {
            _mapAllFieldScope = SolriVoScopeTypes.Process;
            ShowMapAllModal();
        }

        /// <summary>
        /// Activity scope asks for a new activity field name. The menu item is only wired when an
        /// activity exists.
        /// </summary>
        void createActivity_Click(object sender, RoutedEventArgs e)
        {
            _mapAllFieldScope = SolriVoScopeTypes.Activity;
            ShowMapAllModal();
        }

        /// <summary>
        /// Shared close handler for every modal opened by this view. Only OK applies a value; any
        /// other button leaves the rows and the value set unchanged.
        /// </summary>
        void modal_WindowClosed(object sender, EventArgs e)
        {
            if (_modal.MostRecentButtonClicked.Equals(ModalWindowButtonTypes.Ok))
            {
                // Stays null except when a picklist or multi-choice option is selected.
                int? pickListId = null;

                if (_mapAllValues)
                {
                    _xmlField = _singleTextBoxPage.ReturnValue;
                    // The map-all page is expected to return the chosen field as its first part,
                    // an XmlFieldPart.
                    XmlFieldPart tmpXmlFieldPart = (_xmlField.Parts[0] as XmlFieldPart); //Single field part

                    // For an existing field, its stored MetaData text must equal the structure
                    // built from the grid rows; only then are the rows mapped to it.
                    if (_mapAllFieldScope.Equals(SolriVoScopeTypes.Both))
                    {
                        // Ensure that process field definition matches MetaData structure.
                        string mappingStructure = Shared.BuildMetaDataXMLStructure(_listview);
                        string xmlFieldName = (_xmlField.Parts[0] as XmlFieldPart).XmlFieldName;
                        string structureResult = string.Empty;

                        // A scope of "Process", in any letter case, reads the process field list;
                        // any other scope is treated as an activity field.
                        if (tmpXmlFieldPart.Scope.Equals("Process", StringComparison.OrdinalIgnoreCase))
                        {
                            if (_useProcessFieldsOnly)
                            {
                                structureResult = _process.XmlFields[xmlFieldName].MetaData;
                            }
                            else
                            {
                                structureResult = _activity.Process.XmlFields[xmlFieldName].MetaData;
                            }
                        }
                        else
                        {
                            if (_useProcessFieldsOnly)
                            {
                                _parentWizardPage.ShowK2Error(_listview, "Activity fields not valid.");
                            }
                            else
                            {
                                structureResult = _activity.XmlFields[xmlFieldName].MetaData;
                            }
                        }

                        // The comparison is an exact, case-sensitive string match of the two
                        // structure texts.
                        if (!structureResult.Equals(mappingStructure))
                        {
                            _parentWizardPage.ShowK2Error(_listview, CrmSharedResources.errorIncorrectStructure);
                        }
                        else
                        {
                            _parentWizardPage.HideK2Error(_listview);
                            //use this XMLFieldName and Scope to create a SolriVo and set the design value on all items
                            AssignProcessFieldToValueSet(xmlFieldName, tmpXmlFieldPart.Scope);
                        }

                    }
                    else
                    {
                        // For a new field, the field is created in the chosen scope first and then
                        // every row is pointed at it, with no structure check.
                        if (_useProcessFieldsOnly)
                        {
                            Shared.CreateNewMetaDataXMLField(_xmlField, _process, _listview); //this will create the field in the defined scope
                        }
                        else
                        {
                            Shared.CreateNewMetaDataXMLField(_xmlField, _activity, _listview, _mapAllFieldScope); //this will create the field in the defined scope
                        }

                        // The part is read again after creation, and its name and scope drive the
                        // mapping.
                        tmpXmlFieldPart = (_xmlField.Parts[0] as XmlFieldPart);
                        AssignProcessFieldToValueSet(tmpXmlFieldPart.XmlFieldName, tmpXmlFieldPart.Scope);
                    }

                    // MappedSolriVo is set whether or not the structure check passed.
                    MappedSolriVo = _xmlField;
                }
                else
                {
                    // In a load action every row opened with the single text box, so its value is
                    // read from there.
                    if (_isLoadAction)
                    {
                        _primaryValue = _singleTextBoxPage.ReturnValue;
                    }
                    else
                    {
                        // This switch must match the one in InitInputWindow, so the value is read
                        // from the same page that was opened. Column 1 holds the metadata type
                        // name, for example "DateTime" upper-cased to "DATETIME", and types
                        // without a case use the single text box.
                        switch (_selectedRow[1].ToString().ToUpper())
                        {
                            case "DATETIME":
                                _primaryValue = _dateSelectorPage.ReturnValue;
                                break;
                            case "NOTE":
                                _primaryValue = _multiLineTextBoxPage.ReturnValue;
                                break;
                            case "URL":
                                _primaryValue = _hyperLinkPage.ReturnValue;
                                break;
                            case "CHOICE":
                                // Column 7 holds "|"-separated choice properties. A first segment
                                // of "DropDown" means the drop-down page was used.
                                if (_selectedRow[7].ToString().Split('|')[0].Equals("DropDown"))
                                {
                                    _primaryValue = _dropDownPage.ReturnValue;
                                }
                                else
                                {
                                    _primaryValue = _choicePage.ReturnValue;
                                }
                                break;
                            case "PICKLIST":
                            case "MULTICHOICE":
                                // Column 9 holds "id;label" pairs joined by "|". For example, with
                                // "1;Hot|2;Cold" and index 1 selected, the text before ';' gives
                                // the id 2.
                                string[] options = ((string)_selectedRow[9]).Split('|');

                                if (_choicePage.SelectedItemIndex > -1)
                                {
                                    pickListId = int.Parse(options[_choicePage.SelectedItemIndex].Split(';')[0]);
                                }
                                _primaryValue = _choicePage.ReturnValue;
                                break;
                            case "BOOLEAN":
                            case "YESNO":
                                _primaryValue = _dropDownPage.ReturnValue;
                                break;
                            default:
                                _primaryValue = _singleTextBoxPage.ReturnValue;
                                break;
                        }
                    }
                    // Writes the value to the grid row and the value set, and marks the row as
                    // modified.
                    SetSuppliedValue(_primaryValue, pickListId);
                }         
                ToggleRibbonOptions();
            }       
        }

        /// <summary>
        /// Opens the value dialog only when Shared.IsK2GridViewItemSelected accepts the event and a
        /// row is selected.
        /// </summary>
        void listview_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (Shared.IsK2GridViewItemSelected(e))
            {
                if (!_listview.SelectedIndex.Equals(-1))
                {
                    InitInputWindow();
                } 
            }
        }

        void GridViewColumnHeader_Click(object sender, RoutedEventArgs e)
        {
        }
        #endregion 

        #region Methods
        /// <summary>
        /// Wires the control's Loaded event and the list events, and makes sure a map-all field
        /// object exists before any dialog uses it.
        /// </summary>
        private void InitControl()
        {
            //Events
            this.Loaded += new RoutedEventHandler(SharePointMetaDataView_Loaded);

            //list view
            _listview.SelectionChanged += new SelectionChangedEventHandler(listview_SelectionChanged);
            _listview.MouseDoubleClick += new MouseButtonEventHandler(listview_MouseDoubleClick);

            //Data
            if (_xmlField == null)
            {
                _xmlField = new SolriVo(_parentObj);
            }

        }

        /// <summary>
        /// Four columns (0.4*, 1*, a 5-pixel gap, auto) and three rows (auto header, a 4-pixel
        /// spacer, star body). The ribbon and the list each span all four columns.
        /// </summary>
        private void InitControlLayout()
        {
            //Columns
            ColumnDefinition cd1 = new ColumnDefinition();
            cd1.Width = new GridLength(0.4, GridUnitType.Star);
            this.ColumnDefinitions.Add(cd1);

            ColumnDefinition cd2 = new ColumnDefinition();
            cd2.Width = new GridLength(1, GridUnitType.Star);
            this.ColumnDefinitions.Add(cd2);

            ColumnDefinition cd3 = new ColumnDefinition();
            cd3.Width = new GridLength(5);
            this.ColumnDefinitions.Add(cd3);

            ColumnDefinition cd4 = new ColumnDefinition();
            cd4.Width = GridLength.Auto;
            this.ColumnDefinitions.Add(cd4);

            ////Rows
            //  Header
            RowDefinition rd1 = new RowDefinition();
            rd1.Height = GridLength.Auto;
            this.RowDefinitions.Add(rd1);

            //  Spacer
            RowDefinition rd2 = new RowDefinition();
            rd2.Height = new GridLength(4);
            this.RowDefinitions.Add(rd2);

            //  Body
            RowDefinition rd3 = new RowDefinition();
            rd3.Height = new GridLength(1, GridUnitType.Star);
            this.RowDefinitions.Add(rd3);

            //  Header
            K2ContextMenu cmAssValue = new K2ContextMenu();
            _ribbon = new K2Ribbon();


            _singleValueK2MenuItem.Click += new RoutedEventHandler(assValue_Click);
            cmAssValue.Items.Add(_singleValueK2MenuItem);
            _mapAll.Click += new RoutedEventHandler(mapAll_Click);
            cmAssValue.Items.Add(_mapAll);
            _createProcess.Click += new RoutedEventHandler(createProcess_Click);
            cmAssValue.Items.Add(_createProcess);
            // The activity-field option is offered only when an activity was supplied.
            if (!_useProcessFieldsOnly)
            {

                _createActivity.Click += new RoutedEventHandler(createActivity_Click);
                cmAssValue.Items.Add(_createActivity);
            }

            _assValue = new K2RibbonItem();
            _assValue.SetContent(CrmSharedResources.ribbonAssValue, Shared.GetImage(CrmSharedResources.Add));
            _assValue.Click += new RoutedEventHandler(assValue_Click);
            _assValue.ContextMenu = cmAssValue;
            _ribbon.Items.Add(_assValue);

            K2RibbonSeperator rs = new K2RibbonSeperator();
            _ribbon.Items.Add(rs);

            _clearSelValueRibbonItem.SetContent(CrmSharedResources.ribbonClearSelValue, Shared.GetImage(CrmSharedResources.Delete));
            _clearSelValueRibbonItem.Click += new RoutedEventHandler(clearSelValue_Click);
            _ribbon.Items.Add(_clearSelValueRibbonItem);

            K2RibbonSeperator rs2 = new K2RibbonSeperator();
            _ribbon.Items.Add(rs2);

            _clearAllValuesRibbonItem.SetContent(CrmSharedResources.ribbonClearAllValue, Shared.GetImage(CrmSharedResources.DeleteAll));
            _clearAllValuesRibbonItem.Click += new RoutedEventHandler(clearAllValues_Click);
            _ribbon.Items.Add(_clearAllValuesRibbonItem);

            // Places the ribbon in the header row across all columns.
            _ribbon.SetValue(Grid.ColumnSpanProperty, 4);
            _ribbon.SetValue(Grid.RowProperty, 0);
            this.Children.Add(_ribbon);

            //  Body

            _listview.SetValue(Grid.ColumnSpanProperty, 4);
            _listview.SetValue(Grid.RowProperty, 2);
            // Only the Title column gets the "required only" filter menu.
            _listview.AddColumn("Title", "Title", 120, ControlType.Label, true, GetRequiredAction());  
            _listview.AddColumn("Type", "Type", 60, ControlType.Label, true);
            _listview.AddColumn("Required", "Required", 60, ControlType.Label);
            _listview.AddColumn("Value", "Value", 250, ControlType.SolriVo);
            _listview.AddDataTableColumn("StaticName");
            _listview.AddDataTableColumn("IsModified");
            _listview.AddDataTableColumn("IsReadonly", typeof(bool));
            _listview.AddDataTableColumn("ChoicesProp", typeof(string));
            _listview.AddDataTableColumn("IsNumberPercentage", typeof(bool));
            _listview.AddDataTableColumn("ChoicesOptions");
            _listview.AddDataTableColumn("PickListId",typeof(SolriVo));


            this.Children.Add(_listview);
        }

        /// <summary>
        /// Builds the checkable menu for the Title column header. Each check change toggles the
        /// Required-column filter.
        /// </summary>
        List<K2MenuItem> GetRequiredAction()
        {
            List<K2MenuItem> contextMenu = new List<K2MenuItem>();
            K2MenuItem contentMenu = new K2MenuItem();
            contentMenu.Header = "Show required fields only";
            contentMenu.SetAsCheckable(); 
            contentMenu.CheckedChanged += new RoutedEventHandler(required1_CheckedChanged);
            contextMenu.Add(contentMenu);
            return contextMenu;
        }

        private string _requiredText = string.Empty;
        /// <summary>
        /// Each toggle switches the search text for the Required column between "yes" and an empty
        /// string.
        /// </summary>
        void required1_CheckedChanged(object sender, RoutedEventArgs e)
        {
            if (_requiredText == string.Empty)
                _requiredText = "yes";
            else
                _requiredText = string.Empty;
            _listview.Search("Required", _requiredText);
        }

        /// <summary>
        /// Opens the map-all dialog for the scope set by the clicked menu item. It sets
        /// _mapAllValues first so modal_WindowClosed takes the map-all branch.
        /// </summary>
        private void ShowMapAllModal()
        {
            _mapAllValues = true;

            switch (_mapAllFieldScope)
            {
                case SolriVoScopeTypes.Both:
                    // Both scope keeps the current _xmlField as the starting value and filters the
                    // picker to XML field parts.
                    _singleTextBoxPage = new SingleTextBox(_controlHost, _xmlField, CrmSharedResources.ProcessFieldName, true, false, true, FieldFilters.XmlFieldParts,"");
                    break;
                case SolriVoScopeTypes.Process:
                    // The new-field scopes clear the previous field first, so the dialog starts
                    // empty and checks the typed name against the process or activity.
                    _xmlField.Parts.Clear();
                    _singleTextBoxPage = new SingleTextBox(_controlHost, _xmlField, CrmSharedResources.ProcessFieldName, true, true, false, FieldFilters.Empty,"");
                    _singleTextBoxPage.ShowContextButton = false;
                    if (_useProcessFieldsOnly)
                    {
                        _singleTextBoxPage.CurrentProcessForProcessFieldNameValidation = _process;
                    }
                    else
                    {
                        _singleTextBoxPage.CurrentProcessForProcessFieldNameValidation = _activity.Process;
                    }
                    break;
                case SolriVoScopeTypes.Activity:
                    _xmlField.Parts.Clear();
                    _singleTextBoxPage = new SingleTextBox(_controlHost, _xmlField, CrmSharedResources.ActivityFieldName, true, true, false, FieldFilters.DataAndXMLFieldParts,"");
                    _singleTextBoxPage.ShowContextButton = false;
                    _singleTextBoxPage.CurrentActivityForActivityFieldNameValidation = _activity;
                    break;
            }

            _modal = _controlHost.ShowModalWindow(new IWizardPage[] { _singleTextBoxPage }, new System.Drawing.Size(350, 70), false);
            _singleTextBoxPage.ControlParentWindow = (Window)_modal.AvalonWindowObject;
            _modal.ShowButton(ModalWindowButtonTypes.Ok);
            _modal.ShowButton(ModalWindowButtonTypes.Cancel);
            _modal.SetTitle(CrmSharedResources.DialogHeading);
            _modal.WindowClosed += new EventHandler(modal_WindowClosed);
            _modal.Show();


        }

        /// <summary>
        /// Replaces the value set with clones of the incoming entries, so edits made in the grid do
        /// not change the caller's AttributesProperty until ResultSet is read.
        /// </summary>
        private void BuildMetaDataValuesObj(AttributesProperty inputValueSet)
        {

            _valueSet = new CrmAttributes(_parentObj);
            foreach (PersistableObjectDictionaryEntry dictonaryEntry in inputValueSet.Cast<PersistableObjectDictionaryEntry>())
            {
                CrmAttributeField returnValue = new CrmAttributeField(_parentObj);
                returnValue.FieldTitle = dictonaryEntry.Key;
                returnValue.FieldSolriVo = dictonaryEntry.Value.Clone<SolriVo>();
                _valueSet.Add(returnValue);
            }
        }

        /// <summary>
        /// Rebuilds all rows from the metadata. Unsupported types are skipped, and each remaining
        /// attribute gives one row keyed by its logical name.
        /// </summary>
        private void SetGridItems(List<AttributeMetadata> availableAttributes)
        {
            int count = 0;
            _listview.ClearRows();
            foreach (AttributeMetadata item in availableAttributes)
            {
                if (IsSupportedType(item))
                {
                    DataRow lvItem = _listview.NewRow();

                    // Uses the user-locale display label when there is one, otherwise the logical
                    // name.
                    string itemText = (item.DisplayName != null && item.DisplayName.UserLocLabel != null) ? item.DisplayName.UserLocLabel.Label : item.LogicalName;
                    lvItem[0] = itemText;
                    lvItem[1] = item.AttributeType.Value.ToString();
                    // Marks the row "Yes" only for Required or SystemRequired attributes, and
                    // never during an update action.
                    lvItem[2] = !_isUpdateAction && (item.RequiredLevel.Value == AttributeRequiredLevel.Required || item.RequiredLevel.Value == AttributeRequiredLevel.SystemRequired) ? Resource.labelYes : "";
                    lvItem[9] = string.Empty; //This is used to store the pick list options.
                    // DBNull in column 10 means no picklist id is stored; GenerateXMLValue then
                    // reads the value set.
                    lvItem[10] = DBNull.Value;

                    bool isModified = false;
                    // Fills the picklist options in column 9 without choosing one.
                    if (item.AttributeType.Value == AttributeType.Picklist)
                    {
                        LoadPickListItems(lvItem, item, null);
                    }

                    // Defaults apply only to attributes without a stored value, and only when
                    // ShowDefaultValues is on.
                    if (GetListItemValueField(item.LogicalName) == null)
                    {
                        if (ShowDefaultValues && item.DefaultValue != null && !item.DefaultValue.Equals(""))
                        {
                            _tmpSolriVo.Parts.Clear();
                            switch (item.AttributeType.Value)
                            {
                                case AttributeType.Picklist:
                                    // A picklist default gets an empty id value and an empty
                                    // display part. The row is still left unmodified.
                                    lvItem[10] = new SolriVo(new SolriVoPart[] { new ValueTypePart() });
                                    LoadPickListItems(lvItem, item, null);
                                    _tmpSolriVo.Parts.Add(new ValueTypePart());
                                    break;
                                case AttributeType.DateTime:
                                    DateTime tmpDate = DateTime.MinValue;
                                    bool defaultValExist = false;
                                    if (item.DefaultValue != null)
                                    {
                                        defaultValExist = true;
                                        // The default is read as a CrmDateTimeProperty and its
                                        // text is parsed into a DateTime.
                                        tmpDate = DateTime.Parse(((Microsoft.Crm.Sdk.CrmDateTimeProperty)item.DefaultValue).Value.Value);
                                    }
                                    _tmpSolriVo.Parts.Add(defaultValExist ? new ValueTypePart(tmpDate) : new ValueTypePart());
                                    break;
                                case AttributeType.Decimal:
                                case AttributeType.Float:
                                case AttributeType.Integer:
                                    _tmpSolriVo.Parts.Add(new ValueTypePart());
                                    break;
                                case AttributeType.Money:
                                    _tmpSolriVo.Parts.Add(new ValueTypePart());
                                    break;
                                case AttributeType.Boolean:
                                    if (!item.DefaultValue.Equals(""))
                                    {
                                        // A default of "1" shows the Yes label; any other
                                        // non-empty default shows No.
                                        _tmpSolriVo.Parts.Add(new ValueTypePart(item.DefaultValue.Equals("1") ? Resource.labelYes : Resource.labelNo));
                                    }
                                    break;
                                default:
                                    _tmpSolriVo.Parts.Add(new ValueTypePart(item.DefaultValue.ToString()));
                                    break;
                            }

                            // A clone is stored because _tmpSolriVo is cleared again for the next
                            // attribute.
                            lvItem[3] = _tmpSolriVo.Clone<SourceCode.Workflow.Authoring.SolriVo>();
                        }
                    }
                    else
                    {
                        // For a stored picklist value, a numeric design value is treated as an
                        // option id and shown as its label. For example, a stored "2" with options
                        // "1;Hot|2;Cold" shows "Cold".
                        if (item.AttributeType.Value == AttributeType.Picklist)
                        {
                            lvItem[10] = GetListItemValueField(item.LogicalName).FieldSolriVo.Clone<SourceCode.Workflow.Authoring.SolriVo>();
                            int pickListId = 0;
                            if (int.TryParse((lvItem[10] as SolriVo).DesignTimeValue, out pickListId))
                            {
                                LoadPickListItems(lvItem, item, pickListId);
                            }
                            else
                            {
                                LoadPickListItems(lvItem, item, null);
                                // A stored value that is not a number is shown as it is.
                                lvItem[3] = GetListItemValueField(item.LogicalName).FieldSolriVo;
                            }
                        }
                        else
                        {
                            lvItem[3] = GetListItemValueField(item.LogicalName).FieldSolriVo;
                        }
                        // Rows with a stored value are marked modified, so ResultSet returns them
                        // again even if unchanged.
                        isModified = true;
                    }

                    if (lvItem[3] is SolriVo)
                    {
                        // Multi-line values are flattened to one line for display only.
                        if ((lvItem[3] as SolriVo).DesignTimeValue.Contains("\r\n"))
                        {
                            lvItem[3] = GetFormattedMultilineValue(lvItem[3] as SolriVo);
                        }
                    }
                    lvItem[4] = item.LogicalName;
                    lvItem[5] = isModified;
                    // Column 6 is set to false, so the Loaded handler collapses none of these
                    // rows.
                    lvItem[6] = false;
                    lvItem[8] = false;

                    _listview.AddRow(lvItem);
                    count++;
                }
            }
            _listview.DataBind();
        }

        /// <summary>
        /// Writes the options to column 9 as "id;label" pairs joined by "|", for example
        /// "1;Red|2;Blue". The Substring drops the final "|". When selectedItemId matches an id,
        /// column 3 shows that label; when nothing matches, column 3 is left as it was.
        /// </summary>
        private void LoadPickListItems(DataRow items, AttributeMetadata item, int? selectedItemId)
        {
            string itemOptions = string.Empty;
            foreach (Option v in ((PicklistAttributeMetadata)item).Options)
            {
                itemOptions = itemOptions + v.Value.Value.ToString() + ";" + v.Label.UserLocLabel.Label.ToString() + "|";
            }
            itemOptions = itemOptions.Substring(0, itemOptions.Length - 1);


            items[9] = itemOptions;

            if (selectedItemId != null)
            {
                string[] allOptions = ((string)items[9]).Split(new char[] { '|' });
                foreach (string option in allOptions)
                {
                    string[] keyPair = option.Split(';');
                    if (int.Parse(keyPair[0]) == selectedItemId.Value)
                    {
                        items[3] = new SolriVo(new SolriVoPart[] { new ValueTypePart(keyPair[1]) });
                        return;
                    }
                }      
            }
        }

        /// <summary>
        /// Whitelist of attribute types the grid can edit; every other type returns false and is
        /// skipped by SetGridItems.
        /// </summary>
        internal static bool IsSupportedType(AttributeMetadata item)
        {
            switch (item.AttributeType.Value)
            {
                case AttributeType.Boolean:
                case AttributeType.Customer:
                case AttributeType.DateTime:
                case AttributeType.Decimal:
                case AttributeType.Float:
                case AttributeType.Integer:
                case AttributeType.Lookup:
                case AttributeType.Memo:
                case AttributeType.Money:
                case AttributeType.Picklist:
                case AttributeType.Status:
                case AttributeType.String:
                case AttributeType.UniqueIdentifier:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Emits one entry per row flagged modified in column 5, keyed by logical name. Rows are
        /// skipped while _valueSet is null, which also skips the placeholder row whose column 5 is
        /// empty text.
        /// </summary>
        private AttributesProperty GenerateXMLValue()
        {
            AttributesProperty result = new AttributesProperty();

            if (_valueSet != null)
            {
                //Generate Values
                foreach (DataRowView lvItem in _listview.Items)
                {
                    SolriVo expValue = new SolriVo(_parentObj);
                    // Column 5 is read as text and parsed, so it must hold a boolean value's text.
                    if (bool.Parse((string)lvItem[5]))
                    {
                        //check that the entity has a value set specified. if is doesn't then create it
                        if (GetListItemValueField(lvItem[4].ToString()) == null)
                        {
                            CrmAttributeField valueSetItem = new CrmAttributeField(_parentObj);
                            valueSetItem.FieldTitle = lvItem[4].ToString();
                            if (lvItem[3] is SolriVo)
                            {
                                if (!(lvItem[3] as SolriVo).Parts.Count.Equals(0))
                                {
                                    valueSetItem.FieldSolriVo = (lvItem[3] as SolriVo).Clone<SolriVo>();
                                }
                                else
                                {
                                    valueSetItem.FieldSolriVo = new SolriVo();
                                }
                            }
                            else
                            {
                                valueSetItem.FieldSolriVo = new SolriVo();
                            }
                            _valueSet.Add(valueSetItem);
                        }

                        //now we'll want to store the value in the valueset unless a picklist has been selected then we'll want to only store the design time value
                        if (lvItem[10] != DBNull.Value)
                        {
                            expValue = lvItem[10] as SolriVo;
                        }
                        else
                        {
                            expValue = GetListItemValueField(lvItem[4].ToString()).FieldSolriVo;
                        }

                        // A clone is emitted, so the caller's result is separate from the working
                        // values.
                        result.Add(lvItem[4].ToString(),expValue.Clone<SolriVo>());
                    }
                }
            }

            // Saves the selection so the Loaded handler can restore it the next time the control
            // is loaded.
            if (!_listview.SelectedIndex.Equals(-1))
            {
                SelectedItemIndex = _listview.SelectedIndex;
            }

            return result;
        }

        /// <summary>
        /// Turns the single-value item and the clear-selected button off when nothing is selected.
        /// The clear-all button depends on Shared.ListViewItemsHasValue over column 3.
        /// </summary>
        private void ToggleRibbonOptions()
        {
            if (_listview.SelectedIndex.Equals(-1))
            {
                _singleValueK2MenuItem.IsEnabled = false;
                _clearSelValueRibbonItem.IsEnabled = false;
            }
            else
            {
                _singleValueK2MenuItem.IsEnabled = true;
                _clearSelValueRibbonItem.IsEnabled = !Shared.SelectedListViewItemHasValue(_listview, 3);
            }

            _clearAllValuesRibbonItem.IsEnabled = Shared.ListViewItemsHasValue(_listview, 3);
        }

        /// <summary>
        /// Opens the value dialog for the selected row. The starting value is taken first from the
        /// value set, then from a non-empty SolriVo in column 3, and otherwise is a new empty
        /// field. The modal is wired to modal_WindowClosed, which reads the value back from the
        /// same page field.
        /// </summary>
        private void InitInputWindow()
        {
            _primaryValue = new SolriVo(_parentObj);
            _mapAllValues = false;

            if (GetListItemValueField(_selectedRow[4].ToString()) != null)
            {
                _primaryValue = GetListItemValueField(_selectedRow[4].ToString()).FieldSolriVo;
            }
            else if (_selectedRow[3] is SolriVo)
            {
                if (!(_selectedRow[3] as SolriVo).Parts.Count.Equals(0))
                {
                    _primaryValue = _selectedRow[3] as SolriVo;
                }
            }

            string[] keyPairList = null;

           
            // A load action ignores the type and always uses a single text box labelled with the
            // title.
            if (_isLoadAction)
            {
                _singleTextBoxPage = new SingleTextBox(_controlHost, _primaryValue, _selectedRow[0].ToString(), true, false, false, null, _selectedRow[1].ToString());
                _modal = _controlHost.ShowModalWindow(new IWizardPage[] { _singleTextBoxPage }, new System.Drawing.Size(350, 70), false);
                _singleTextBoxPage.ControlParentWindow = (Window)_modal.AvalonWindowObject;
            }
            else
            {
                // The type text in column 1 chooses the page; this switch must match the one in
                // modal_WindowClosed.
                switch (_selectedRow[1].ToString().ToUpper())
                {
                    case "DATETIME":
                        _dateSelectorPage = new DateSelector(_controlHost, _primaryValue, _selectedRow[0].ToString());
                        _dateSelectorPage.PageHelpIndex = PageHelpIndex;
                        _modal = _controlHost.ShowModalWindow(new IWizardPage[] { _dateSelectorPage }, new System.Drawing.Size(350, 120), false);
                        _dateSelectorPage.ControlParentWindow = (Window)_modal.AvalonWindowObject;
                        break;
                    case "NOTE":
                        _multiLineTextBoxPage = new MultiLineTextBox(_controlHost, _primaryValue, _selectedRow[0].ToString());
                        _multiLineTextBoxPage.PageHelpIndex = PageHelpIndex;
                        _modal = _controlHost.ShowModalWindow(new IWizardPage[] { _multiLineTextBoxPage }, new System.Drawing.Size(350, 130), false);
                        _multiLineTextBoxPage.ControlParentWindow = (Window)_modal.AvalonWindowObject;
                        break;
                    case "URL":
                        _hyperLinkPage = new HyperLink(_controlHost, _primaryValue, _selectedRow[0].ToString());
                        _hyperLinkPage.PageHelpIndex = PageHelpIndex;
                        _modal = _controlHost.ShowModalWindow(new IWizardPage[] { _hyperLinkPage }, new System.Drawing.Size(350, 130), false);
                        _hyperLinkPage.ControlParentWindow = (Window)_modal.AvalonWindowObject;
                        break;
                    case "CHOICE":
                        // Choice pages receive the raw column 9 entries.
                        keyPairList = _selectedRow[9].ToString().Split('|');
                        if (_selectedRow[7].ToString().Split('|')[0].Equals("DropDown"))
                        {
                            _dropDownPage = new DropDown(_controlHost, _primaryValue, _selectedRow[0].ToString(), keyPairList);
                            _dropDownPage.PageHelpIndex = PageHelpIndex;
                            // The second segment of column 7 equal to "FillIn" lets the user type
                            // a value that is not in the list.
                            _dropDownPage.AllowsFillInValue = _selectedRow[7].ToString().Split('|')[1].Equals("FillIn");
                            _modal = _controlHost.ShowModalWindow(new IWizardPage[] { _dropDownPage }, new System.Drawing.Size(350, 70), false);
                        }
                        else
                        {
                            _choicePage = new Choice(_controlHost, _primaryValue, _selectedRow[0].ToString(), keyPairList);
                            _choicePage.PageHelpIndex = PageHelpIndex;
                            _choicePage.AllowsFillInValue = _selectedRow[7].ToString().Split('|')[1].Equals("FillIn");
                            _modal = _controlHost.ShowModalWindow(new IWizardPage[] { _choicePage }, new System.Drawing.Size(350, 140), false);
                            _choicePage.ControlParentWindow = (Window)_modal.AvalonWindowObject;
                        }
                        break;
                    case "PICKLIST":
                    case "MULTICHOICE":
                        // Shows labels only. If the current design value equals an option id, the
                        // starting value becomes that label so the page preselects it; for
                        // example, "2" with "2;Cold" becomes "Cold".
                        List<string> displayOptions = new List<string>();
                        string[] allOptions = _selectedRow[9].ToString().Split(new char[] { '|' });
                        for (int i = 0; i < allOptions.Length; i++)
                        {
                            string option = allOptions[i];
                            if (!string.IsNullOrEmpty(_primaryValue.DesignTimeValue) && option.Split(new char[] { ';' })[0] == _primaryValue.DesignTimeValue)
                            {
                                _primaryValue = new SolriVo(new SolriVoPart[] { new ValueTypePart(option.Split(new char[] { ';' })[1]) });
                            }
                            displayOptions.Add(option.Split(new char[] { ';' })[1]);
                        }
                        keyPairList = displayOptions.ToArray();
                        _choicePage = new Choice(_controlHost, _primaryValue, _selectedRow[0].ToString(), keyPairList);
                        _choicePage.IsMultiChoice = true;
                        _choicePage.PageHelpIndex = PageHelpIndex;
                        _modal = _controlHost.ShowModalWindow(new IWizardPage[] { _choicePage }, new System.Drawing.Size(350, 140), false);
                        _choicePage.ControlParentWindow = (Window)_modal.AvalonWindowObject;
                        break;
                    case "BOOLEAN":
                    case "YESNO":
                        // Yes/no types offer only the Yes and No labels.
                        keyPairList = new string[] { Resource.labelYes, Resource.labelNo };
                        _dropDownPage = new DropDown(_controlHost, _primaryValue, _selectedRow[0].ToString(), keyPairList);
                        _dropDownPage.PageHelpIndex = PageHelpIndex;
                        _modal = _controlHost.ShowModalWindow(new IWizardPage[] { _dropDownPage }, new System.Drawing.Size(350, 70), false);
                        break;
                    default:
                        _singleTextBoxPage = new SingleTextBox(_controlHost, _primaryValue, _selectedRow[0].ToString(), false, true, false, null, _selectedRow[1].ToString());
                        _singleTextBoxPage.PageHelpIndex = PageHelpIndex;
                        _modal = _controlHost.ShowModalWindow(new IWizardPage[] { _singleTextBoxPage }, new System.Drawing.Size(350, 70), false);
                        _singleTextBoxPage.ControlParentWindow = (Window)_modal.AvalonWindowObject;
                        break;
                }

            }
            // Every branch above sets _modal, so the buttons, title and close handler are applied
            // to whichever page was opened.
            _modal.ShowButton(ModalWindowButtonTypes.Ok);
            _modal.ShowButton(ModalWindowButtonTypes.Cancel);
            _modal.SetTitle(CrmSharedResources.DialogHeading);
            _modal.WindowClosed += new EventHandler(modal_WindowClosed);
            _modal.Show();
        }

        /// <summary>
        /// Marks the selected row modified, shows the value (flattened if multi-line), stores the
        /// picklist id in column 10 or DBNull, and creates or replaces the value-set entry. The
        /// value set always gets a clone of the unflattened value.
        /// </summary>
        private void SetSuppliedValue(SolriVo suppliedValue, int? pickListId)  
        {
            _selectedRow[5] = true;
            if (suppliedValue.DesignTimeValue.Contains("\r\n"))
            {
                _selectedRow[3] = GetFormattedMultilineValue(suppliedValue);
            }
            else
            {
                _selectedRow[3] = suppliedValue.Clone<SolriVo>();
            }
            if (pickListId != null)
            {
                _selectedRow[10] = new SolriVo(new SolriVoPart[] { new ValueTypePart(pickListId.Value) });
            }
            else
            {
                _selectedRow[10] = DBNull.Value;
            }

            if (GetListItemValueField(_selectedRow[4].ToString()) == null)
            {
                CrmAttributeField crmEntity = new CrmAttributeField(_parentObj);
                crmEntity.FieldTitle = _selectedRow[4].ToString();
                crmEntity.FieldSolriVo = suppliedValue.Clone<SolriVo>();
                this._valueSet.Add(crmEntity);
            }
            else
            {
                GetListItemValueField(_selectedRow[4].ToString()).FieldSolriVo = suppliedValue.Clone<SolriVo>();
            }
        }

        /// <summary>
        /// Wraps a plain string as a single part. It requires a value-set entry for the row's
        /// logical name to exist already.
        /// </summary>
        private void SetSuppliedValue(string suppliedValue)
        {
            _tmpSolriVo.Parts.Clear();
            _tmpSolriVo.Parts.Add(new ValueTypePart(suppliedValue));
            _selectedRow[3] = _tmpSolriVo.Clone<SolriVo>();
            _valueSet[_selectedRow[4].ToString()].FieldSolriVo = _tmpSolriVo.Clone<SolriVo>();
        }

        /// <summary>
        /// Returns null both before Show has created the value set and when the key has no entry.
        /// </summary>
        private CrmAttributeField GetListItemValueField(string key)
        {
            if (_valueSet != null)
            {
                CrmAttributeField valueSetItem = _valueSet[key];
                if (valueSetItem != null)
                {
                    return valueSetItem;
                }
            }
            return null;
        }

        /// <summary>
        /// The local wizardPageValid is true when an error has been found and shown, and the method
        /// returns its negation. First, every visible row marked required must hold a SolriVo with
        /// at least one part. Then, for load or update actions only, at least one visible row must
        /// hold a value.
        /// </summary>
        private bool IsControlValid()
        {
            bool wizardPageValid = false;

            if (_parentWizardPage != null)
            {
                _parentWizardPage.HideK2Error(_listview);
            }

            if (ValidateRequiredFields)
            {
                for (int i = 0; i < _listview.Items.Count; i++)
                {
                    // Rows that are not visible, such as collapsed read-only rows, are not
                    // checked.
                    if (((ListViewItem)_listview.ItemContainerGenerator.ContainerFromItem(_listview.Items[i])).Visibility.Equals(Visibility.Visible))
                    {
                        DataRowView lvItem = (DataRowView)_listview.Items[i];
                        // Compares the Required cell against "YES" after upper-casing it.
                        if (lvItem[2].ToString().ToUpper().Equals("YES"))
                        {
                            if (lvItem[3] is SolriVo)
                            {
                                if (!(lvItem[3] as SolriVo).Parts.Count.Equals(0))
                                {
                                    continue;
                                }
                            }
                            // The same error is shown once for each failing row; the last call
                            // leaves the message in place.
                            _parentWizardPage.ShowK2Error(_listview, CrmSharedResources.errorSupplyFields);
                            wizardPageValid = true;
                        }
                    }
                }
            }

            if (!wizardPageValid)
            {
                if (IsLoadAction || IsUpdateAction)
                {
                    int enabledItems = 0;
                    // Starts by assuming no value is present and clears that on the first visible
                    // row with at least one part. For example, three visible rows all empty give
                    // the errorRequireOneValue error.
                    wizardPageValid = true;
                    //lets make sure we dont save it off empty
                    for (int i = 0; i < _listview.Items.Count; i++)
                    {
                        DataRowView lvItem = (DataRowView)_listview.Items[i];
                        if (((ListViewItem)_listview.ItemContainerGenerator.ContainerFromItem(_listview.Items[i])).Visibility.Equals(Visibility.Visible))
                        {
                            enabledItems++;
                            if (lvItem[3] is SolriVo)
                            {
                                if (!(lvItem[3] as SolriVo).Parts.Count.Equals(0) && !wizardPageValid.Equals(false))
                                {
                                    wizardPageValid = false;
                                }
                            }
                        }
                    }
                    // With no visible rows, no error is reported.
                    if (enabledItems.Equals(0))
                    {
                        wizardPageValid = false;
                    }
                    if (wizardPageValid)
                    {
                        _parentWizardPage.ShowK2Error(_listview, CrmSharedResources.errorRequireOneValue);
                    }
                }
            }

            return !wizardPageValid;
        }

        /// <summary>
        /// Points every row at one element inside a single XML data field. The path is built from
        /// the row's logical name. For example, "name" gives "MetaData/Items/Item/name". Both
        /// branches mark the row modified, so GenerateXMLValue returns it. Each row gets its own
        /// clone, because _tmpSolriVo is rewritten on every pass.
        /// </summary>
        private void AssignProcessFieldToValueSet(string xmlFieldName, string xmlFieldScope)
        {
            CrmAttributeField valueSetItem = null;
            CrmAttributeField newValueSetItem = null;

            foreach (DataRowView lvItem in _listview.Items)
            {
                valueSetItem = GetListItemValueField(lvItem[4].ToString());
                if(valueSetItem == null)
                {
                    newValueSetItem = new CrmAttributeField(_parentObj);
                    newValueSetItem.FieldTitle = lvItem[4].ToString();
                    _tmpSolriVo.Parts.Clear();
                    _tmpSolriVo.Parts.Add(new XmlFieldPart(xmlFieldScope,xmlFieldName, "MetaData/Items/Item/" + lvItem[4].ToString()));       
                    newValueSetItem.FieldSolriVo = _tmpSolriVo.Clone<SolriVo>();
                    this._valueSet.Add(newValueSetItem);
                    // The row and its value-set entry share the same SolriVo instance after this
                    // assignment.
                    lvItem[3] = newValueSetItem.FieldSolriVo;
                    lvItem[5] = true;
                }
                else
                {
                    _tmpSolriVo.Parts.Clear();
                    _tmpSolriVo.Parts.Add(new XmlFieldPart(xmlFieldScope,xmlFieldName, "MetaData/Items/Item/" + lvItem[4].ToString()));       
                    valueSetItem.FieldSolriVo = _tmpSolriVo.Clone<SolriVo>();
                    lvItem[3] = valueSetItem.FieldSolriVo;
                    lvItem[5] = true;
                }
            }
        }

        /// <summary>
        /// A list with more than one row counts as real data. A single row is checked for the "no
        /// results" label, and if it matches the selection is cleared and false is returned.
        /// </summary>
        private bool ContainsValidItems()
        {
            if (_listview.Items.Count > 1)
            {
                return true;
            }
            else
            {
                DataRowView lvItem = (DataRowView)_listview.Items[0];
                if (lvItem[0].ToString().Equals(CrmSharedResources.labelNoResults))
                {
                    _listview.SelectedItems.Clear();
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Replaces any sort with the stored column and direction, then refreshes the view.
        /// </summary>
        private void SetListViewSorting()
        {
            _listview.Items.SortDescriptions.Clear();
            _listview.Items.SortDescriptions.Add(new SortDescription(_sortColumnName, _sortDirection));
            _listview.Items.Refresh();
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Sets the menu captions for load or set actions, then builds the value set before the
        /// rows, because SetGridItems looks up stored values.
        /// </summary>
        public void Show(List<AttributeMetadata> availableAttributes, AttributesProperty inputValueSet)
        {
            _singleValueK2MenuItem.Header = IsLoadAction ? Resource.ribbonItemSingleValue_GetAction : Resource.ribbonItemSingleValue_SetAction;
            _mapAll.Header = IsLoadAction ? Resource.ribbonItemMapFields_GetAction : Resource.ribbonItemMapFields_SetAction;
            _createProcess.Header = IsLoadAction ? Resource.ribbonItemCreateProcessField_GetAction : Resource.ribbonItemCreateProcessField_SetAction;
            _createActivity.Header = IsLoadAction ? Resource.ribbonItemCreateActivityField_GetAction : Resource.ribbonItemCreateActivityField_SetAction;

            BuildMetaDataValuesObj(inputValueSet);
            SetGridItems(availableAttributes);

            HasExecuted = true;
        }

        /// <summary>
        /// Replaces all rows with one "no results" placeholder row. Its column 3 is the shared
        /// scratch instance, and ContainsValidItems detects the row by its title.
        /// </summary>
        public void ClearItems()
        {
            _listview.ClearRows();
            DataRow lvItem = _listview.NewRow();
            lvItem[0] = CrmSharedResources.labelNoResults;
            lvItem[1] = "";
            lvItem[2] = "";
            lvItem[3] = _tmpSolriVo;
            lvItem[4] = "";
            lvItem[5] = "";

            _listview.AddRow(lvItem);
        }

        #endregion


        /// <summary>
        /// Shows the error against the list on the parent wizard page.
        /// </summary>
        public void ShowError(string error)
        {
            _parentWizardPage.ShowK2Error(_listview, error);
        }

        public void HideError()
        {
            _parentWizardPage.HideK2Error(_listview);
        }

        /// <summary>
        /// Flattens a multi-line value onto one line for the grid cell. Each run of "\r\n" parts
        /// becomes a single ", " part. For example, parts "a", "\r\n", "\r\n", "b" become "a", ",
        /// ", "b". A break at the very start (i == 0) or after an empty part adds no separator, and
        /// a separator left at the end is removed. The result is a clone because _tmpSolriVo is
        /// shared scratch that other methods clear.
        /// </summary>
        private SolriVo GetFormattedMultilineValue(SolriVo suppliedValue)
        {
            // The scratch value is cleared here, so any earlier holder of the uncloned instance
            // sees it change.
            _tmpSolriVo.Parts.Clear();

            //Used to introduce some sort of seperator between lines.
            bool recentlyConverted = false;
            for (int i = 0; i < suppliedValue.Parts.Count; i++)
            {
                if (suppliedValue.Parts[i].DesignTimeValue.Equals("\r\n"))
                {
                    if (!recentlyConverted && (i > 0 && !suppliedValue.Parts[i - 1].DesignTimeValue.Equals("")))
                    {
                        _tmpSolriVo.Parts.Add(new ValueTypePart(", "));
                        recentlyConverted = true;
                    }
                }
                else
                {
                    _tmpSolriVo.Parts.Add(suppliedValue.Parts[i]);
                    recentlyConverted = false;
                }
            }
            //remove the trailing separator
            if (_tmpSolriVo.Parts.Count > 0 && _tmpSolriVo.Parts[_tmpSolriVo.Parts.Count - 1].DesignTimeValue.Equals(", "))
            {
                _tmpSolriVo.Parts.RemoveAt(_tmpSolriVo.Parts.Count - 1);
            }

            return _tmpSolriVo.Clone<SolriVo>();

        }


        #region IDisposable Members

        /// <summary>
        /// Set by both Dispose and the finalizer; Dispose returns early once it is true.
        /// </summary>
        bool _isDisposed = false;
        public bool IsDisposed { get { return _isDisposed; } }


        /// <summary>
        /// Runs the disposal once and suppresses the finalizer, since everything has already been
        /// released.
        /// </summary>
        public void Dispose()
        {
            if (_isDisposed) // don't dispose multiple times
                return;

            Dispose(true);
            GC.SuppressFinalize(this);

            _isDisposed = true;

        }

        /// <summary>
        /// Detaches each handler and then disposes the owned values, pages and menu items and drops
        /// the references. Removing a newly created delegate works because delegates compare equal
        /// by target and method. After this runs, any use of the view meets null fields.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Main UI
                this.Loaded -= new RoutedEventHandler(SharePointMetaDataView_Loaded);

                if (_modal != null)
                {
                    _modal.WindowClosed -= new EventHandler(modal_WindowClosed);
                }

                if (_clearAllValuesRibbonItem != null)
                {
                    _clearAllValuesRibbonItem.Click -= new RoutedEventHandler(clearAllValues_Click);
                }

                if (_modal != null)
                {
                    _modal.WindowClosed -= new EventHandler(modal_WindowClosed);
                }

                if (_clearSelValueRibbonItem != null)
                {
                    _clearSelValueRibbonItem.Click -= new RoutedEventHandler(clearSelValue_Click);
                }

                if (_createActivity != null)
                {
                    _createActivity.Click -= new RoutedEventHandler(createActivity_Click);
                }

                if (_mapAll != null)
                {
                    _mapAll.Click -= new RoutedEventHandler(mapAll_Click);
                }

                if (_singleValueK2MenuItem != null)
                {
                    _singleValueK2MenuItem.Click -= new RoutedEventHandler(assValue_Click);
                }

                if (_assValue != null)
                {
                    _assValue.Click -= new RoutedEventHandler(assValue_Click);
                }

                if (_listview != null)
                {
                    _listview.SelectionChanged -= new SelectionChangedEventHandler(listview_SelectionChanged);
                    _listview.MouseDoubleClick -= new MouseButtonEventHandler(listview_MouseDoubleClick);
                }

                if (_createProcess != null) 
                {
                    _createProcess.Click -= new RoutedEventHandler(createProcess_Click);
                }

                _modal = null;
                _listview = null;
                _parentObj = null;
                _parentWizardPage = null;
                _ribbon = null;
                _mappedSolriVo = null;

                if (_tmpSolriVo != null)
                {
                    _tmpSolriVo.Dispose();
                    _tmpSolriVo = null;
                }
                if (_primaryValue != null)
                {
                    _primaryValue.Dispose();
                    _primaryValue = null;
                }

                if (this.SelectedContentType != null)
                {
                    this.SelectedContentType.Dispose();
                    this.SelectedContentType = null;
                }

                if (_xmlField != null)
                {
                    _xmlField.Dispose();
                    _xmlField = null;
                }

                if (_assValue != null)
                {
                    _assValue.Dispose();
                    _assValue = null;
                }

                if (_clearAllValuesRibbonItem != null)
                {
                    _clearAllValuesRibbonItem.Dispose();
                    _clearAllValuesRibbonItem = null;
                }

                if (_clearSelValueRibbonItem != null)
                {
                    _clearSelValueRibbonItem.Dispose();
                    _clearSelValueRibbonItem = null;
                }

                if (_valueSet != null)
                {
                    // The entries are cleared before the set itself is disposed.
                    _valueSet.Clear();
                    _valueSet.Dispose();
                    _valueSet = null;
                }

                _controlHost = null;
                _activity = null;
                _process = null;
                _selectedRow = null;

                if (_singleTextBoxPage != null)
                {
                    _singleTextBoxPage.Dispose();
                    _singleTextBoxPage = null;
                }

                if (_multiLineTextBoxPage != null)
                {
                    _multiLineTextBoxPage.Dispose();
                    _multiLineTextBoxPage = null;
                }

                if (_dateSelectorPage != null)
                {
                    _dateSelectorPage.Dispose();
                    _dateSelectorPage = null;
                }

                if (_hyperLinkPage != null)
                {
                    _hyperLinkPage.Dispose();
                    _hyperLinkPage = null;
                }

                if (_choicePage != null)
                {
                    _choicePage.Dispose();
                    _choicePage = null;
                }

                if (_dropDownPage != null)
                {
                    _dropDownPage.Dispose();
                    _dropDownPage = null;
                }

                if (_singleValueK2MenuItem != null)
                {
                    _singleValueK2MenuItem.Dispose();
                    _singleValueK2MenuItem = null;
                }

                if (_mapAll != null)
                {
                    _mapAll.Dispose();
                    _mapAll = null;
                }

                if (_createProcess != null)
                {
                    _createProcess.Dispose();
                    _createProcess = null;
                }

                if (_createActivity != null)
                {
                    _createActivity.Dispose();
                    _createActivity = null;
                }


            }
            // Release unmanaged resources. If disposing is false, 
            // only the following code is executed.

        }

        #endregion          
    }
}
