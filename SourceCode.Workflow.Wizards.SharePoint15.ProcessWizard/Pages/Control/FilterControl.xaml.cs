/*
 * Lets a user build a list of filter rows for a SharePoint conditional start rule. Each row holds
 * a left field, an operator, a right value and an AND/OR link to the row before it. The rows live
 * in _filters, which the list view shows. Activate loads the list's fields into _properties,
 * clears the rows and rebuilds them and their groups from a saved rule; SetExecutionContext must
 * come first, since Activate does nothing while the context is null. Ribbon buttons change rows
 * and groups through _groupContainer, then RefreshItems re-adds the rows and DrawGroupAdorners
 * draws the group lines. Validate reports errors per row, and Deactivate writes each row back to a
 * FilterLine, stores the group tree in Groups and releases the combo-box wrappers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using SharepointConditionalStartRules = SourceCode.SharePoint15.WorkflowIntegration.Objects.ConditionalStartRules;
using SmartFormat = SourceCode.Workflow.Design;
using SmartFormatFilters = SourceCode.Workflow.Design.Filters;
using SourceCode.SharePoint15.WorkflowIntegration.Objects.ConditionalStartRules;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.SmartObjects.Filter;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Pages.Control
{
    /// <summary>
    /// Interaction logic for FilterControl.xaml
    /// </summary>
    public partial class FilterControl : Grid, IDisposable
    {
        /// <summary>
        /// Used to indicate source is Item Updated
        /// </summary>
        public bool IsItemUpdatedEvent = false;
        /// <summary>
        /// Used as the Key of a FilterLine side in Deactivate whenever that side is a SharePoint
        /// field.
        /// </summary>
        public const string FieldInternalName = "FieldInternalName";
        /// <summary>
        /// Rows in display order. Group Start and End values in _groupContainer are positions in
        /// this collection, so every insert or remove also goes through the container.
        /// </summary>
        private ObservableCollection<FilterItem> _filters;
        ObservableCollection<string> _operations;
        /// <summary>
        /// Fields offered in every combo-box wrapper. Activate fills it only while it is empty, and
        /// it may hold a second "before" copy of a field with BeforeProperty set.
        /// </summary>
        ObservableCollection<SourceCode.SharePoint15.WorkflowIntegration.Objects.SharePointFieldData> _properties;
        /// <summary>
        /// The And and Or display strings; each row gets this same list as its LogicList.
        /// </summary>
        List<string> _logic;

        /// <summary>
        /// Ribbon buttons created in InitializeRibbons. RefreshRibbonStates switches them on and
        /// off, and DisposeRibbons unhooks them and sets them to null.
        /// </summary>
        K2RibbonItem _add;
        K2RibbonItem _insert;
        K2RibbonItem _remove;

        K2RibbonItem _group;
        K2RibbonItem _ungroup;

        /// <summary>
        /// Adorners currently on the layer, kept so the next DrawGroupAdorners call can take them
        /// off before drawing again.
        /// </summary>
        List<GroupLineAdorner> _groupAdorners;
        /// <summary>
        /// Holds the group tree whose ranges are row indexes. Activate replaces it, so groups from
        /// an earlier rule do not carry over.
        /// </summary>
        GroupContainer _groupContainer;

        /// <summary>
        /// Static, so one value is shared by every instance. ComboBox_Loaded reads it once two
        /// wrappers are registered, applies its operator to the RightValue box and then resets it
        /// to null.
        /// </summary>
        private static System.Windows.Controls.ComboBox cboOperations;
        /// <summary>
        /// Each combo-box wrapper is registered once in ComboBox_Loaded. The list is used to find a
        /// row's RightValue box and to unhook handlers in Deactivate and Dispose.
        /// </summary>
        List<K2ComboBoxWrapper> _wrappers;

        public ObservableCollection<FilterItem> Filters
        {
            get { return _filters; }
        }

        /// <summary>
        /// InitializeRibbons runs after InitializeComponent, so Ribbon already exists when the
        /// buttons are added.
        /// </summary>
        public FilterControl()
        {
            this.InitializeComponent();

            this.InitializeRibbons();

            _filters = new ObservableCollection<FilterItem>();
            // The list view's DataContext is the collection itself, so adding, inserting or
            // removing rows shows up in the view at once.
            lvwFilter.DataContext = _filters;

            _properties = new ObservableCollection<SourceCode.SharePoint15.WorkflowIntegration.Objects.SharePointFieldData>();

            _operations = new ObservableCollection<string>();

            _logic = new List<string>();
            _logic.Add(ProcessWizard.Resources.Resource.FilterAnd);
            _logic.Add(ProcessWizard.Resources.Resource.FilterOr);

            _groupAdorners = new List<GroupLineAdorner>();

            _groupContainer = new GroupContainer();

            _wrappers = new List<K2ComboBoxWrapper>();
        }

        /// <summary>
        /// Determines if the specified Before Property exists
        /// </summary>
        /// <param name="sharePointField"></param>
        /// <returns></returns>
        bool HasRelatedBeforeProperty(SharepointConditionalStartRules.SharePointField sharePointField)
        {
            // True when _properties holds an entry with the same internal name, compared
            // case-insensitively, that is marked BeforeProperty. That entry is the "before" copy
            // added in Activate.
            return _properties.Any(x => x.FieldInternalName.Equals(sharePointField.FieldInternalName, StringComparison.OrdinalIgnoreCase) && x.BeforeProperty);
        }

        /// <summary>
        /// Rebuilds a row's operator list from the field's type. Changed comes first when the field
        /// is a before version or has one. Numbers and dates get four comparisons, strings get five
        /// text operators, and every type ends with NotEquals and Equals. Example: an Int32 field
        /// with a before copy gives Changed, &gt;, &lt;, &gt;=, &lt;=, not equals, equals. A null
        /// field leaves the list as it was.
        /// </summary>
        void SetOperators(SharepointConditionalStartRules.SharePointField sharePointField, FilterItem filterItem)
        {
            if (sharePointField != null)
            {
                filterItem.Operations.Clear();

                if (sharePointField.BeforeProperty || HasRelatedBeforeProperty(sharePointField))
                {
                    filterItem.Operations.Add(ProcessWizard.Resources.Resource.FilterChanged);
                }

                // The type is held as a type name string and resolved with Type.GetType. A name
                // that does not resolve matches no branch, which leaves only Changed (if it
                // applies), NotEquals and Equals.
                string type = sharePointField.FieldSmartObjectPropertyType;
                if (IsNumeric(type) || IsDateTime(type))
                {
                    filterItem.Operations.Add(ProcessWizard.Resources.Resource.FilterGreaterThan);
                    filterItem.Operations.Add(ProcessWizard.Resources.Resource.FilterLessThan);
                    filterItem.Operations.Add(ProcessWizard.Resources.Resource.FilterGreaterThanOrEqualTo);
                    filterItem.Operations.Add(ProcessWizard.Resources.Resource.FilterLessThanOrEqualTo);
                }
                else if (IsString(type))
                {
                    filterItem.Operations.Add(ProcessWizard.Resources.Resource.FilterStartsWith);
                    filterItem.Operations.Add(ProcessWizard.Resources.Resource.FilterEndsWith);
                    filterItem.Operations.Add(ProcessWizard.Resources.Resource.FilterContains);
                    filterItem.Operations.Add(ProcessWizard.Resources.Resource.FilterIsEmpty);
                    filterItem.Operations.Add(ProcessWizard.Resources.Resource.FilterIsNotEmpty);
                }

                filterItem.Operations.Add(ProcessWizard.Resources.Resource.FilterNotEquals);
                filterItem.Operations.Add(ProcessWizard.Resources.Resource.FilterEquals);
                var o = filterItem.Operations.OrderBy(x => x.ToString());
            }
        }

        /// <summary>
        /// Exact match only. A name Type.GetType resolves, such as "System.String", gives true; a
        /// name it cannot resolve gives null and so false.
        /// </summary>
        private bool IsString(string typeAsString)
        {
            if (Type.GetType(typeAsString) == typeof(string))
            {
                return true;
            }
            return false;
        }

        private bool IsDateTime(string typeAsString)
        {
            if (Type.GetType(typeAsString) == typeof(DateTime))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines whether the type specified is numeric
        /// </summary>
        /// <param name="typeAsString"></param>
        /// <returns></returns>
        public static bool IsNumeric(string typeAsString)
        {
            var type = Type.GetType(typeAsString);

            if(type == null || type == typeof(DateTime))
            {
                return false;
            }

            if (type == typeof(short) || type == typeof(int) || type == typeof(long))
            {
                return true;
            }

            if (type == typeof(decimal) || type == typeof(float) || type == typeof(double))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Each row gets its own empty operator list but shares _logic. Window and Context take the
        /// property values at creation time, so those properties should be set before rows are
        /// made.
        /// </summary>
        FilterItem CreateFilterItem()
        {
            return new FilterItem() { Operations = new List<string>(), LogicList = _logic, Window = ParentWindow, Context = Context };
        }

        /// <summary>
        /// Initializes the Ribbon
        /// </summary>
        void InitializeRibbons()
        {
            this._add = new K2RibbonItem();
            this._add.SetContent("Add", ProcessWizard.Resources.Resource.AssignImage, ImageFormat.Png);
            this._add.Click += new RoutedEventHandler(Add_Click);
            this.Ribbon.Items.Add(_add);

            this._insert = new K2RibbonItem();
            this._insert.IsEnabled = false;
            this._insert.SetContent("Insert", ProcessWizard.Resources.Resource.Insert16, ImageFormat.Png);
            this._insert.Click += new RoutedEventHandler(Insert_Click);
            this.Ribbon.Items.Add(_insert);

            this._remove = new K2RibbonItem();
            this._remove.IsEnabled = false;
            this._remove.SetContent("Remove", ProcessWizard.Resources.Resource.ClearImage, ImageFormat.Png);
            this._remove.Click += new RoutedEventHandler(Remove_Click);
            this.Ribbon.Items.Add(_remove);

            this.Ribbon.Items.Add(new K2RibbonSeperator());

            this._group = new K2RibbonItem();
            this._group.SetContent("Group", ProcessWizard.Resources.Resource.Group16, ImageFormat.Png);
            this._group.IsEnabled = false;
            this._group.Click += new RoutedEventHandler(Group_Click);
            this.Ribbon.Items.Add(_group);

            this._ungroup = new K2RibbonItem();
            this._ungroup.SetContent("UnGroup", ProcessWizard.Resources.Resource.UnGroup16, ImageFormat.Png);
            this._ungroup.IsEnabled = false;
            this._ungroup.Click += new RoutedEventHandler(Ungroup_Click);
            this.Ribbon.Items.Add(_ungroup);
        }

        /// <summary>
        /// Each button is unhooked, disposed, taken off the Ribbon and set to null. The null checks
        /// make a second call do nothing. Unhooking with a new delegate instance works because
        /// delegates compare equal by target and method.
        /// </summary>
        void DisposeRibbons()
        {
            if (_add != null)
            {
                _add.Click -= new RoutedEventHandler(Add_Click);
                _add.Dispose();
                if (Ribbon != null)
                {
                    Ribbon.Items.Remove(_add);
                }
                _add = null;
            }
            if (_insert != null)
            {
                _insert.Click -= new RoutedEventHandler(Insert_Click);
                _insert.Dispose();
                if (Ribbon != null)
                {
                    Ribbon.Items.Remove(_insert);
                }
                _insert = null;
            }
            if (_remove != null)
            {
                _remove.Click -= new RoutedEventHandler(Remove_Click);
                _remove.Dispose();
                if (Ribbon != null)
                {
                    Ribbon.Items.Remove(_remove);
                }
                _remove = null;
            }
            if (_group != null)
            {
                _group.Click -= new RoutedEventHandler(Group_Click);
                _group.Dispose();
                if (Ribbon != null)
                {
                    Ribbon.Items.Remove(_group);
                }
                _group = null;
            }
            if (_ungroup != null)
            {
                _ungroup.Click -= new RoutedEventHandler(Ungroup_Click);
                _ungroup.Dispose();
                if (Ribbon != null)
                {
                    Ribbon.Items.Remove(_ungroup);
                }
                _ungroup = null;
            }
        }

        /// <summary>
        /// Button states by selection: none selected turns off all but Add; one row enables Remove
        /// and Insert; two or more enable Remove only and ask the group container about Group and
        /// UnGroup. The ribbon fields must not be null when this runs.
        /// </summary>
        void RefreshRibbonStates()
        {
            // Everything is switched off first, so the early returns below always leave Group and
            // UnGroup disabled.
            _remove.IsEnabled = false;
            _insert.IsEnabled = false;

            _group.IsEnabled = false;
            _ungroup.IsEnabled = false;

            if (lvwFilter.SelectedItems.Count == 0)
            {
                _remove.IsEnabled = false;
                _insert.IsEnabled = false;
                return;
            }

            if (lvwFilter.SelectedItems.Count == 1)
            {
                _remove.IsEnabled = true;
                _insert.IsEnabled = true;
                return;
            }

            _remove.IsEnabled = true;
            _insert.IsEnabled = false;

            CheckGroupStatus();
            CheckUnGroupStatus();
        }

        void RemoveSelectedItems()
        {
            if (lvwFilter.SelectedItems.Count > 0)
            {

                // The selection is copied first, because removing rows from _filters changes
                // SelectedItems while the loop runs.
                List<FilterItem> items = new List<FilterItem>((lvwFilter.SelectedItems.Cast<FilterItem>()));
                foreach (FilterItem obj in items)
                {
                    // The group container is told before the row leaves the list, while the row
                    // still has its index.
                    _groupContainer.ItemRemoved(_filters, obj);
                    _filters.Remove(obj);
                }

                // Re-adds the rows and clears Logic on the new first row.
                RefreshItems();
            }
        }

        void CheckGroupStatus()
        {
            List<FilterItem> filters = new List<FilterItem>();
            foreach (var item in lvwFilter.SelectedItems)
            {
                filters.Add((FilterItem)item);
            }
            // The container gets the whole list and the selected subset, and decides whether they
            // can form a group.
            _group.IsEnabled = _groupContainer.CanGroup(_filters, filters);
        }

        void CheckUnGroupStatus()
        {
            List<FilterItem> filters = new List<FilterItem>();
            foreach (var item in lvwFilter.SelectedItems)
            {
                filters.Add((FilterItem)item);
            }
            _ungroup.IsEnabled = _groupContainer.CanUnGroup(_filters, filters);
        }

        /// <summary>
        /// Pairs a group with its nesting depth, as produced by GetLevelGroups.
        /// </summary>
        class LevelGroup
        {
            public LevelGroup() { }
            public LevelGroup(int level, Group group)
            {
                this.Level = level;
                this.Group = group;
            }

            public int Level { get; set; }

            public Group Group { get; set; }
        }

        /// <summary>
        /// Orders groups by Level in descending order, so the deepest groups come first. Example:
        /// levels 0, 2, 1 sort to 2, 1, 0.
        /// </summary>
        class LevelGroupComparer : IComparer<LevelGroup>
        {
            public int Compare(LevelGroup x, LevelGroup y)
            {
                if (x.Level < y.Level)
                {
                    return 1;
                }
                else if (x.Level > y.Level)
                {
                    return -1;
                }
                return 0;
            }
        }

        /// <summary>
        /// Removes the previous lines, collects every group with its depth, drops groups with Start
        /// -1, sorts the deepest first and adds one vertical line per group. Nothing happens until
        /// the adorner layer exists, which is why AdornerContent_Loaded also calls this.
        /// </summary>
        void DrawGroupAdorners()
        {
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(AdornerContent);
            if (layer != null)
            {
                foreach (var adorner in _groupAdorners)
                {
                    layer.Remove(adorner);
                }
                _groupAdorners.Clear();

                List<LevelGroup> groups = new List<LevelGroup>();
                groups = GetLevelGroups(_groupContainer.Group, 0);
                // A top-level child with no filters and Start and End both -1 replaces the
                // collected list with that child's own subtree, starting again at level 0.
                foreach (var g in _groupContainer.Group.Groups)
                {
                    if (g.FilterCount == 0 && g.Start == -1 && g.End == -1)
                    {
                        groups = GetLevelGroups(g, 0);
                    }
                }

                for (int z = 0; z < groups.Count; z++)
                {
                    // Groups with Start -1 are tied to no rows and are not drawn.
                    if (groups[z].Group.Start == -1)
                    {
                        groups.Remove(groups[z]);
                    }
                }

                groups.Sort(new LevelGroupComparer());

                // The first SetOffset argument starts at 26 and drops by 6 at each level change.
                // Because the deepest groups come first, levels 2, 2, 1, 0 get 26, 26, 20, 14.
                double topPosition = 26;
                int level = -1;
                foreach (var group in groups)
                {

                    if (level == -1)
                    {
                        level = group.Level;
                    }
                    else
                    {
                        if (level != group.Level)
                        {
                            topPosition = topPosition - 6;
                        }

                        level = group.Level;

                    }

                    GroupLineAdorner vRule = new GroupLineAdorner(AdornerContent);
                    // Each row counts as 28 units high, and row 0 starts at 32. Example: Start 1,
                    // End 3 gives height 56 and a vertical offset of 32 + 28 = 60.
                    vRule.Height = (group.Group.End - group.Group.Start) * 28;
                    vRule.SetOffset(topPosition, 32 + (group.Group.Start * 28));
                    _groupAdorners.Add(vRule);

                    layer.Add(vRule);
                }
            }
        }

        /// <summary>
        /// The adorner layer is only found once the content is loaded, so the first drawing happens
        /// here.
        /// </summary>
        void AdornerContent_Loaded(object sender, RoutedEventArgs e)
        {
            DrawGroupAdorners();
        }

        /// <summary>
        /// Each wrapper is registered and hooked only once. The one named LeftValue gets the left
        /// handler and any other gets the right handler. The fields from _properties are added on
        /// every Loaded event, including repeat loads of a wrapper that is already registered.
        /// </summary>
        void ComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            K2ComboBoxWrapper wrapper = (K2ComboBoxWrapper)sender;
            if (!_wrappers.Contains(wrapper))
            {
                (wrapper.Child as K2ComboBox).InfoMessage = Resource.InfoMessage;
                if (wrapper.Name.Equals("LeftValue"))
                {
                    (wrapper.Child as K2ComboBox).SelectionChanged += FilterControl_LeftValueSelectionChanged;
                }
                else
                {
                    (wrapper.Child as K2ComboBox).SelectionChanged += FilterControl_RightValueSelectionChanged;
                }
                _wrappers.Add(wrapper);
            }

            foreach (var item in _properties)
            {
                SharePointCSRFieldPart part = new SharePointCSRFieldPart(item);
                wrapper.AddField(part);
            }

            // Applies a pending operator selection to the RightValue box once both boxes of a row
            // have loaded, then clears the pending value.
            if (_wrappers.Count == 2 && cboOperations != null)
            {
                EnsureDisabledFieldComboboxes(cboOperations);
                cboOperations = null;
            }
        }

        /// <summary>
        /// Works only for a document library event of type 10002 when the field's SourceId parses
        /// as a GUID equal to the context's ListId. It changes the field object passed in, setting
        /// BeforeProperty and adding the before text to Title, so the caller's field changes too.
        /// </summary>
        void AddPriorField(SharepointConditionalStartRules.SharePointField field, K2ComboBoxWrapper target)
        {
            if (sharePointExecutionContext.IsDocumentLibraryEvent && sharePointExecutionContext.RemoteEventType == 10002)
            {
                Guid sourceId = Guid.Empty;
                if (Guid.TryParse(field.SourceId, out sourceId) && sourceId.Equals(sharePointExecutionContext.ListId))
                {
                    field.BeforeProperty = true;
                    field.Title = field.FieldTitle + " " + Resource.FilterBeforePropertyDisplayText;
                    SharePointCSRFieldPart part = new SharePointCSRFieldPart(field);
                    target.AddField(part);
                }
            }
        }

        void FilterControl_LeftValueSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This handler uses the added item, the field that is now selected, to reset
            // operators.
            if (e.AddedItems.Count == 1 && e.AddedItems[0] is FieldPartRenderer && sender is ComboBox)
            {
                // The combo box's parent is its wrapper, and two visual levels above that is the
                // ContentPresenter whose Content is the row. If the row template's nesting
                // changes, this lookup finds nothing and the handler does nothing.
                DependencyObject item = VisualTreeHelper.GetParent(VisualTreeHelper.GetParent(((ComboBox)sender).Parent));
                if (item is ContentPresenter && ((ContentPresenter)item).Content is FilterItem)
                {
                    FilterItem filterItem = (FilterItem)((ContentPresenter)item).Content;
                    FieldPartRenderer renderer = e.AddedItems[0] as FieldPartRenderer;
                    // Only the first part of the selected expression is checked for a SharePoint
                    // field.
                    if (renderer.SolriVo != null && renderer.SolriVo.Parts.Count > 0 && renderer.SolriVo.Parts[0].Value is SharepointConditionalStartRules.SharePointField)
                    {
                        SharepointConditionalStartRules.SharePointField field = renderer.SolriVo.Parts[0].Value as SharepointConditionalStartRules.SharePointField;
                        SetOperators(field, filterItem);
                        filterItem.RightEnabled = true;
                        filterItem.OperationEnabled = true;

                        // Right is cleared only when the field's type string differs,
                        // case-insensitively, from the row's LastType. Picking another
                        // "System.String" field keeps the right value; switching to
                        // "System.DateTime" clears it. On the first pick LastType does not match,
                        // so Right is reset.
                        if (!field.FieldSmartObjectPropertyType.Equals(filterItem.LastType, StringComparison.OrdinalIgnoreCase))
                        {
                            filterItem.LastType = field.FieldSmartObjectPropertyType;
                            filterItem.Right = null;
                        }

                        // Re-adding the rows makes the list view show the new operator list and
                        // the enabled boxes.
                        this.RefreshItems();
                    }
                }
            }
        }

        void FilterControl_RightValueSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Here the combo box's direct visual parent is the row's ContentPresenter. The selected
        /// display string becomes an Operator. IsBlank and IsNotBlank replace Right with an empty
        /// expression, and the RightValue box is then enabled or disabled.
        /// </summary>
        void cboOperations_SelectionChanged(object sender, RoutedEventArgs e)
        {
            if (sender is ComboBox)
            {
                var cbo = (ComboBox)sender;
                if (cbo.SelectedItem != null && !string.IsNullOrEmpty(cbo.SelectedItem as string))
                {
                    DependencyObject item = VisualTreeHelper.GetParent(cbo);
                    if (item is ContentPresenter && ((ContentPresenter)item).Content is FilterItem)
                    {
                        FilterItem filterItem = (FilterItem)((ContentPresenter)item).Content;
                        if (cbo.SelectedItem is string)
                        {
                            filterItem.Operation = OperationConverter.ConvertStringToOperation((string)cbo.SelectedItem);

                            if (filterItem.Operation == Operator.IsBlank || filterItem.Operation == Operator.IsNotBlank)
                            {
                                filterItem.Right = new SolriVo();
                            }
                        }

                        EnsureDisabledFieldComboboxes(cbo);
                    }
                }
            }
        }

        /// <summary>
        /// This method ensures that if the Operator is either: IsEmpty or IsNotEmpty the
        /// screen binding Right combobox (RightValue) is disabled. 
        /// These two operators don't require a RightValue to be saved.
        /// </summary>
        /// <param name="comboBox"></param>
        private void EnsureDisabledFieldComboboxes(ComboBox comboBox)
        {
            // The cast needs a string as the selected item. Only IsEmpty and IsNotEmpty disable
            // the box; IsBlank and IsNotBlank leave it enabled.
            var operatorEnum = OperationConverter.ConvertStringToOperation((string)comboBox.SelectedItem);
            if (operatorEnum == Operator.IsEmpty || operatorEnum == Operator.IsNotEmpty)
            {
                ToggleEnableLefRightComboBox("RightValue", false, comboBox.DataContext);
            }
            else
            {
                ToggleEnableLefRightComboBox("RightValue", true, comboBox.DataContext);
            }
        }

        private void ToggleEnableLefRightComboBox(string name, bool isEnabled, object row)
        {
            // Only the wrapper with this name in the given row is toggled. RefreshItems rebuilds
            // the rows and their new wrappers are added after the old ones, so the last match is
            // the row's current box.
            var cmb = _wrappers.LastOrDefault(x => x.Name.Equals(name) && x.DataContext == row);
            // When no wrapper with that name belongs to the row, nothing changes. Rows are matched
            // by reference through DataContext.
            if (cmb != null)
            {
                cmb.IsEnabled = isEnabled;
            }
        }

        /// <summary>
        /// Appends a row. The first row keeps no Logic and later rows default to AND. Appending at
        /// the end shifts no existing index, and no group container call is made here, unlike
        /// Insert_Click.
        /// </summary>
        void Add_Click(object sender, RoutedEventArgs e)
        {
            var filter = CreateFilterItem();
            if (_filters.Count >= 1)
            {
                filter.Logic = SmartFormatFilters.FilterOperator.AND;
            }

            _filters.Add(filter);
        }

        void Insert_Click(object sender, RoutedEventArgs e)
        {
            // Inserts the new row in front of the selected one. Example: with row 2 selected, the
            // new row goes to 2 and the old row 2 moves to 3.
            if (lvwFilter.SelectedItem != null)
            {
                var filter = CreateFilterItem();

                // A row inserted at index 0 keeps Logic null. RefreshItems then gives the former
                // first row AND.
                if (lvwFilter.SelectedIndex > 0)
                {
                    filter.Logic = SmartFormatFilters.FilterOperator.AND;
                }

                // The container is told the insert position before the list changes, so it can
                // shift group ranges at or after that index.
                _groupContainer.ItemInserted(_filters, filter, lvwFilter.SelectedIndex);

                _filters.Insert(lvwFilter.SelectedIndex, filter);

                RefreshItems();

                DrawGroupAdorners();
            }
        }

        void Remove_Click(object sender, RoutedEventArgs e)
        {
            // Order: remove the rows, reset the buttons for the now empty selection, re-add the
            // rows, then redraw the group lines over the new positions.
            RemoveSelectedItems();
            RefreshRibbonStates();
            RefreshItems();
            DrawGroupAdorners();
        }

        /// <summary>
        /// Swaps the selected row with the next one. The selection is set again afterwards, because
        /// RefreshItems clears and re-adds every row.
        /// </summary>
        void MoveDown_Click(object sender, RoutedEventArgs e)
        {
            if (lvwFilter.SelectedItem != null)
            {
                var selectedItem = lvwFilter.SelectedItem as FilterItem;
                var index = _filters.IndexOf(selectedItem);
                if (index < _filters.Count - 1)
                {
                    _filters.Move(index, index + 1);
                    RefreshRibbonStates();
                    RefreshItems();
                    lvwFilter.SelectedIndex = index + 1;
                }
            }
        }

        /// <summary>
        /// Swaps the selected row with the one above it. The selection is set again afterwards,
        /// because RefreshItems re-adds every row.
        /// </summary>
        void MoveUp_Click(object sender, RoutedEventArgs e)
        {
            if (lvwFilter.SelectedItem != null)
            {
                var selectedItem = lvwFilter.SelectedItem as FilterItem;
                var index = _filters.IndexOf(selectedItem);
                if (index > 0)
                {
                    _filters.Move(index, index - 1);
                    RefreshRibbonStates();
                    RefreshItems();
                    lvwFilter.SelectedIndex = index - 1;
                }
            }
        }

        void Ungroup_Click(object sender, RoutedEventArgs e)
        {
            // Needs at least two selected rows. The container gets the whole list and the selected
            // subset.
            if (lvwFilter.SelectedItems.Count > 1)
            {
                List<FilterItem> filters = new List<FilterItem>();
                foreach (var sel in lvwFilter.SelectedItems)
                {
                    filters.Add((FilterItem)sel);
                }
                _groupContainer.UnGroupFilters(_filters, filters);
                RefreshRibbonStates();
                DrawGroupAdorners();
            }
        }

        void Group_Click(object sender, RoutedEventArgs e)
        {
            if (lvwFilter.SelectedItems.Count > 1)
            {
                List<FilterItem> filters = new List<FilterItem>();
                foreach (var sel in lvwFilter.SelectedItems)
                {
                    filters.Add((FilterItem)sel);
                }
                _groupContainer.GroupFilters(_filters, filters);
                RefreshRibbonStates();
                DrawGroupAdorners();
            }
        }

        /// <summary>
        /// Each selection change recomputes which ribbon buttons are enabled.
        /// </summary>
        void lvwFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RefreshRibbonStates();
        }

        /// <summary>
        /// Makes the first row's Logic null and gives each later row AND when it has none. It then
        /// clears and re-adds every row in the same order, so the bound view rebuilds its rows.
        /// Example: after row 0 is removed, the old row 1 becomes first and loses its AND.
        /// </summary>
        void RefreshItems()
        {
            for (int x = 0; x < _filters.Count; x++)
            {
                FilterItem filter = _filters[x];
                if (x == 0)
                {
                    filter.Logic = null;
                }
                else
                {
                    if (filter.Logic == null)
                    {
                        filter.Logic = SmartFormatFilters.FilterOperator.AND;
                    }
                }
            }

            List<FilterItem> filters = new List<FilterItem>(_filters);
            _filters.Clear();
            foreach (FilterItem item in filters)
            {
                _filters.Add(item);
            }
        }

        /// <summary>
        /// Preview events tunnel, so a Delete key released anywhere inside the control, including
        /// in a text box, removes the selected rows. This uses the same removal as the Remove
        /// button, without the ribbon and group-line refresh that Remove_Click adds.
        /// </summary>
        protected override void OnPreviewKeyUp(System.Windows.Input.KeyEventArgs e)
        {
            base.OnPreviewKeyUp(e);
            if (e.Key == System.Windows.Input.Key.Delete)
            {
                RemoveSelectedItems();
            }
        }

        /// <summary>
        /// Set through SetExecutionContext. Activate, AddPriorField and SetConditionalStartRule
        /// read its event type, list and site values.
        /// </summary>
        SharePointContextData sharePointExecutionContext;
        /// <summary>
        /// Sets the execution context
        /// </summary>
        /// <param name="executionContext"></param>
        public void SetExecutionContext(object executionContext)
        {
            // The as cast gives null for any other object type, and Activate then does nothing.
            this.sharePointExecutionContext = executionContext as SharePointContextData;
        }

        /// <summary>
        /// Sets the conditional start rule
        /// </summary>
        /// <param name="conditionalStartRule"></param>
        void SetConditionalStartRule(ConditionalStartRule conditionalStartRule)
        {
            if (conditionalStartRule != null)
            {
                // The rule's event type is overwritten with the current context's event type
                // before anything else is read.
                conditionalStartRule.EventType = sharePointExecutionContext.RemoteEventType;
                if (conditionalStartRule.EventType == 10002)
                    IsItemUpdatedEvent = true;

                foreach (IResolvable resolvable in conditionalStartRule.Filters)
                {
                    var filterLine = resolvable as FilterLine;

                    // Name is rebuilt from the line, using the before-property display text.
                    filterLine.Name = filterLine.GenerateTitle(Resource.FilterBeforePropertyDisplayText);

                    var filter = CreateFilterItem();
                    // Operators are mapped by enum name; a name missing from Operator makes
                    // Enum.Parse throw.
                    filter.Operation = (Operator)Enum.Parse(typeof(Operator), filterLine.Operator.ToString());

                    // A LogicalOperator of None leaves Logic null, as for a first row. Any other
                    // name, such as AND, is parsed into the matching FilterOperator.
                    if ((LogicalOperator)Enum.Parse(typeof(LogicalOperator), filterLine.LogicalOperator.ToString()) != LogicalOperator.None)
                    {
                        filter.Logic = (SmartFormatFilters.FilterOperator)Enum.Parse(typeof(SmartFormatFilters.FilterOperator), filterLine.LogicalOperator.ToString());
                    }

                    if (filterLine.Left.Source != null && filterLine.Left.Source is SharepointConditionalStartRules.SharePointField)
                    {
                        var leftPart = new SharePointCSRFieldPart(filterLine.Left.Source as SharepointConditionalStartRules.SharePointField);
                        var solriVo = new SolriVo();
                        solriVo.Parts.Add(leftPart);
                        filter.Left = solriVo;

                        // The operator list is only built when the left side is a SharePoint
                        // field; otherwise the row keeps its empty list.
                        this.SetOperators(filterLine.Left.Source as SharepointConditionalStartRules.SharePointField, filter);
                    }

                    if (filterLine.Right.Source != null && filterLine.Right.Source is SharepointConditionalStartRules.SharePointField)
                    {
                        var rightPart = new SharePointCSRFieldPart(filterLine.Right.Source as SharepointConditionalStartRules.SharePointField);
                        var solriVo = new SolriVo();
                        solriVo.Parts.Add(rightPart);
                        filter.Right = solriVo;
                    }
                    else
                    {
                        var rightPart = new SolriVo();
                        DateTime value;
                        // A plain right value that parses as a date is shown in current-culture
                        // format. A value saved by Deactivate ends in Z and is turned into local
                        // time: 22:00Z read at UTC+2 shows as 00:00 on the next day. Other values
                        // are kept as their text.
                        if (DateTime.TryParse(filterLine.Right.Value.ToString(), CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out value))
                        {
                            rightPart.Parts.Add(value.ToString());
                        }
                        else
                        {
                            rightPart.Parts.Add(filterLine.Right.Value.ToString());
                        }

                        filter.Right = rightPart;
                    }


                    // The saved line stays on the row, next to the rebuilt values.
                    filter.FilterLine = filterLine;

                    _filters.Add(filter);
                }

                ConditionalStartRule conditionalStartRule2 = new ConditionalStartRule();
                conditionalStartRule2.Filters = conditionalStartRule.Filters;
                conditionalStartRule2.Groups = conditionalStartRule.Groups;

                // Saved groups are applied one after another, each through the same GroupFilters
                // call that the Group button uses.
                if (conditionalStartRule.Groups.Count > 0)
                {
                    foreach (IResolvable obj in conditionalStartRule2.Groups)
                    {
                        FilterGroup sfGroup = obj as FilterGroup;
                        int index = 0;
                        List<FilterItem> itemsToGroup = new List<FilterItem>();
                        foreach (FilterItem filterItem in this._filters)
                        {
                            // StartIndex and StopIndex are 1-based and inclusive. StartIndex 2 and
                            // StopIndex 3 select the rows at positions 1 and 2.
                            if (index >= sfGroup.StartIndex - 1 && index <= sfGroup.StopIndex - 1)
                            {
                                itemsToGroup.Add(filterItem);
                            }
                            index++;
                        }

                        _groupContainer.GroupFilters(_filters, itemsToGroup);
                    }

                    if (_groupContainer.Group.Groups.Count > 0)
                    {
                        // Fills in the Parent links of the group tree that GroupFilters built.
                        SetGroupParent(_groupContainer.Group);
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the list's fields from the server on every call, but only copies them into
        /// _properties while it is empty. Then the rows and group container are reset and the rule
        /// is loaded. A null rule leaves an empty list.
        /// </summary>
        public void Activate(ConditionalStartRule conditionalStartRule)
        {
            if (this.sharePointExecutionContext != null)
            {
                var serverCalls = new ServerCalls();
                var sharePointFields = serverCalls.GetSharePointFields(sharePointExecutionContext.RootSiteUrl, sharePointExecutionContext.SiteRelativeUrl, sharePointExecutionContext.ListId);
                if (_properties.Count == 0)
                {
                    foreach (var field in sharePointFields.SharePointFieldsCollection)
                    {
                        _properties.Add(field);

                        // For a document library event of type 10002, each field whose SourceId
                        // GUID equals the ListId gets a "before" copy right after it, with the
                        // before text added to its title. These copies make
                        // HasRelatedBeforeProperty true and so offer Changed.
                        if (sharePointExecutionContext.IsDocumentLibraryEvent && sharePointExecutionContext.RemoteEventType == 10002)
                        {
                            Guid sourceId = Guid.Empty;
                            if (Guid.TryParse(field.SourceId, out sourceId) && sourceId.Equals(sharePointExecutionContext.ListId))
                            {
                                var sharePointField = new SourceCode.SharePoint15.WorkflowIntegration.Objects.SharePointFieldData();
                                sharePointField.BeforeProperty = true;
                                sharePointField.FieldInternalName = field.FieldInternalName;
                                sharePointField.FieldSmartObjectPropertyType = field.FieldSmartObjectPropertyType;
                                sharePointField.FieldTypeAsString = field.FieldTypeAsString;
                                sharePointField.IsReadOnly = field.IsReadOnly;
                                sharePointField.SourceId = field.SourceId;
                                sharePointField.FieldTitle = field.FieldTitle;
                                sharePointField.Title = field.FieldTitle + " " + Resource.FilterBeforePropertyDisplayText;
                                _properties.Add(sharePointField);
                            }
                        }
                    }
                }
                // Rows and groups are reset before loading, so a repeat activation does not add
                // the rule's rows twice.
                _filters.Clear();
                _groupContainer = new GroupContainer();
                this.SetConditionalStartRule(conditionalStartRule);
            }
        }

        /// <summary>
        /// Sets the group parent
        /// </summary>
        /// <param name="Parent"></param>
        void SetGroupParent(Group Parent)
        {
            foreach (var group in Parent.Groups)
            {
                if (group.Parent == null)
                {
                    group.Parent = Parent;

                    if (group.Groups.Count > 0)
                    {
                        foreach (var g in group.Groups)
                        {
                            if (g.Parent == null)
                            {
                                this.SetGroupParent(group);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a Group for the data, loads the current rows into it and adds it under the given
        /// group, then repeats for each child data. Start and End both 0 are changed to -1 in the
        /// data itself, marking a group with no rows.
        /// </summary>
        void CreateGroupContainerTree(Group group, SourceCode.Workflow.Design.SmartFormat.Filters.GroupData data)
        {
            if (data.Start == 0 && data.End == 0)
            {
                data.Start = -1;
                data.End = -1;
            }

            var newGroup = new Group(data.Start, data.End);
            newGroup.UpdateFilters(_filters);

            group.Groups.Add(newGroup);

            foreach (SourceCode.Workflow.Design.SmartFormat.Filters.GroupData subData in data.Groups)
            {
                CreateGroupContainerTree(newGroup, subData);
            }

            foreach (var g in group.Groups)
            {
                if (g.FilterCount == 0 && g.Start == -1 && g.End == -1)
                {
                    group = g;
                }
            }
        }

        /// <summary>
        /// Validates the control state against the right-hand-side
        /// </summary>
        /// <returns>True if validation passes, otherwise false</returns>
        public bool Validate()
        {
            // Any earlier error on the list is hidden first, so a passing check leaves none
            // showing.
            if (this.Page != null)
            {
                this.Page.HideK2Error(this.lvwFilter);
            }

            var messages = new List<string>();
            int index = 1;
            // Messages number rows from 1, matching what the user sees.
            foreach (var filter in this._filters)
            {
                if (filter.Left != null)
                {
                    // IsBlank and IsNotBlank need the left side to be exactly one
                    // SmartObjectPropertyFieldPart. Other operators need at least one part.
                    if (filter.Operation == Operator.IsBlank ||
                        filter.Operation == Operator.IsNotBlank)
                    {
                        if (!(filter.Left.Parts.Count == 1 && filter.Left.Parts[0] is SourceCode.Workflow.Design.SmartFormat.Filters.SmartObjectPropertyFieldPart))
                        {
                            messages.Add(String.Format(ProcessWizard.Resources.Resource.FilterViewSelectPropertyForLeftValue, index.ToString()));
                        }
                    }
                    else if (filter.Left.Parts.Count == 0)
                    {
                        messages.Add(String.Format(ProcessWizard.Resources.Resource.FilterViewSupplyLeftValue, index.ToString()));
                    }
                }
                else
                {
                    messages.Add(String.Format(ProcessWizard.Resources.Resource.FilterViewSupplyLeftValue, index.ToString()));
                }

                if (filter.Right != null)
                {
                    // This check changes the row: for IsEmpty, IsNotEmpty and LastRetrieved, any
                    // right value is dropped.
                    if (filter.Operation == Operator.IsEmpty ||
                        filter.Operation == Operator.IsNotEmpty ||
                        filter.Operation == Operator.LastRetrieved)
                        filter.Right = null;
                    else
                    {
                        if (filter.Right.Parts.Count == 0 &&
                            filter.Operation != Operator.IsEmpty &&
                            filter.Operation != Operator.IsNotEmpty &&
                            filter.Operation != Operator.LastRetrieved)
                        {
                            messages.Add(string.Format(ProcessWizard.Resources.Resource.FilterViewSupplyRightValue, index.ToString()));
                        }
                    }

                    if (filter.Right != null)
                    {
                        if (filter.Operation != null)
                        {
                            if (filter.Right.Parts != null)
                            {
                                if (filter.Right.Parts.Count > 0 && filter.Right.Parts[0].Value is SharepointConditionalStartRules.SharePointField)
                                {
                                    // Comparing a field with itself using ItemEquals is refused
                                    // unless one side is the before version. Title equals Title
                                    // fails, while Title equals Title before passes.
                                    if (filter.Operation == Operator.ItemEquals)
                                    {
                                        var rightField = filter.Right.Parts[0].Value as SharepointConditionalStartRules.SharePointField;
                                        var leftField = filter.Left.Parts[0].Value as SharepointConditionalStartRules.SharePointField;
                                        if (!leftField.BeforeProperty && !rightField.BeforeProperty && leftField.FieldInternalName.Equals(rightField.FieldInternalName, StringComparison.OrdinalIgnoreCase))
                                        {
                                            messages.Add(string.Format(ProcessWizard.Resources.Resource.NotEqualtoSelfNotPrior, index.ToString()));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A missing right value is only allowed for IsEmpty, IsNotEmpty and
                    // LastRetrieved.
                    if (filter.Operation != Operator.IsEmpty &&
                        filter.Operation != Operator.IsNotEmpty &&
                        filter.Operation != Operator.LastRetrieved)
                    {
                        messages.Add(string.Format(ProcessWizard.Resources.Resource.FilterViewSupplyRightValue, index.ToString()));
                    }
                }

                if (filter.Operation == null)
                {
                    messages.Add(String.Format(ProcessWizard.Resources.Resource.FilterViewSupplyConditionalOperator, index.ToString()));
                }

                // Every row after the first needs an AND or OR.
                if (filter.Logic == null && index > 1)
                {
                    messages.Add(String.Format(ProcessWizard.Resources.Resource.FilterViewSupplyLogicOperator, index.ToString()));
                }                

                index++;
            }

            // Messages are joined one per line and shown on the list only when Page is set. The
            // result is false either way.
            if (this.Page != null && messages.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (var msg in messages)
                {
                    sb.Append(msg);
                    sb.AppendLine();
                }

                this.Page.ShowK2Error(this.lvwFilter, sb.ToString(), SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resources.Resource.FilterViewError);
            }

            return messages.Count == 0;
        }

        /// <summary>
        /// Builds a new FilterLine for each row and stores it on the row, then copies the group
        /// tree into Groups and releases the wrappers. Each row needs a Left whose first part is a
        /// SharePointCSRFieldPart holding a SharePointField, and a non-null Operation, or the
        /// lookups below throw.
        /// </summary>
        public void Deactivate()
        {
            int index = 0;
            foreach (FilterItem item in _filters)
            {
                // Only the first row passes false to GetFilterTitle.
                bool blnIsPrior = true;

                if (index == 0)
                    blnIsPrior = false;

                FilterLine filterLine = new FilterLine(item.GetFilterTitle(blnIsPrior));

                if (item.Left.Parts[0] != null)
                {
                    SolriVoPart leftPart = item.Left.Parts[0];
                    if (leftPart is SharePointCSRFieldPart)
                    {
                        filterLine.Left.Source = (leftPart as SharePointCSRFieldPart).Value as IXmlParseable;
                        filterLine.Left.Key = FilterControl.FieldInternalName;
                    }
                }

                // The left field's type decides below whether a typed right value is saved as a
                // date.
                var fieldType = ((item.Left.Parts[0] as SharePointCSRFieldPart).Value as SharepointConditionalStartRules.SharePointField).FieldSmartObjectPropertyType;

                // No Logic maps to None. Otherwise the name carries over, so AND becomes AND.
                if (!item.Logic.HasValue)
                    filterLine.LogicalOperator = LogicalOperator.None;
                else
                    filterLine.LogicalOperator = (LogicalOperator)Enum.Parse(typeof(LogicalOperator), item.Logic.Value.ToString());

                // Operators are mapped by enum name between the row's type and the FilterLine's
                // type.
                filterLine.Operator = (SourceCode.SharePoint15.WorkflowIntegration.Objects.ConditionalStartRules.Operator)Enum.Parse(typeof(SourceCode.SharePoint15.WorkflowIntegration.Objects.ConditionalStartRules.Operator), item.Operation.ToString());

                // A missing right value, such as one Validate dropped for IsEmpty, is saved as an
                // empty key and value.
                if (item.Right != null && item.Right.Parts[0] != null)
                {
                    SolriVoPart rightPart = item.Right.Parts[0];
                    if (rightPart is SharePointCSRFieldPart && rightPart.Value is SharepointConditionalStartRules.SharePointField)
                    {
                        filterLine.Right.Source = (rightPart as SharePointCSRFieldPart).Value as IXmlParseable;
                        filterLine.Right.Key = FilterControl.FieldInternalName;
                    }
                    else if (IsDateTime(fieldType) && filterLine.Operator != Operator.IsEmpty)
                    {
                        if (string.IsNullOrWhiteSpace(item.Right.Text) == false)
                        {
                            // Date values typed on the right are parsed with the current culture
                            // and stored as UTC in round-trip ("o") format, so a local 2024-01-01
                            // 00:00 at UTC+2 is saved as the previous day 22:00Z. A text that does
                            // not parse throws here.
                            filterLine.Right.Value = TimeZoneInfo.ConvertTime(DateTime.Parse(item.Right.Text, CultureInfo.CurrentCulture), TimeZoneInfo.Utc).ToString("o");
                        }

                    }
                    else
                    {
                        // Any other right value is saved as its text, with an empty key.
                        filterLine.Right.Key = string.Empty;
                        filterLine.Right.Value = item.Right.Text;
                    }
                }
                else
                {
                    filterLine.Right.Key = string.Empty;
                    filterLine.Right.Value = string.Empty;
                }

                item.FilterLine = filterLine;
                index++;
            }

            // The root data holds no range itself; only its children mirror the container's
            // top-level groups.
            SourceCode.Workflow.Design.SmartFormat.Filters.GroupData data = new SourceCode.Workflow.Design.SmartFormat.Filters.GroupData();
            foreach (Group group in this._groupContainer.Group.Groups)
            {
                SourceCode.Workflow.Design.SmartFormat.Filters.GroupData subData = new SourceCode.Workflow.Design.SmartFormat.Filters.GroupData();
                CreateGroupDataTree(group, subData);
                data.Groups.Add(subData);
            }

            this.Groups = data;

            // After this, _wrappers is empty, so ComboBox_Loaded registers and hooks the boxes
            // again the next time they load.
            UnbindComboBoxSelectionChangedEvents();
        }

        /// <summary>
        /// Unhooks each wrapper's selection handler by its name, the same way Dispose(true) does,
        /// then disposes it.
        /// </summary>
        private void UnbindComboBoxSelectionChangedEvents()
        {
            foreach (var wrapper in this._wrappers)
            {
                if (wrapper.Child != null)
                {
                    var cmp = wrapper.Child as K2ComboBox;
                    if (cmp != null)
                    {
                        if (wrapper.Name.Equals("LeftValue"))
                        {
                            cmp.SelectionChanged -= FilterControl_LeftValueSelectionChanged;
                        }
                        else
                        {
                            cmp.SelectionChanged -= FilterControl_RightValueSelectionChanged;
                        }
                    }
                }
                wrapper.Dispose();
            }
            _wrappers.Clear();
        }

        /// <summary>
        /// Sets ParentPart on every SmartObjectPropertyFieldPart in the expression to SmartFormat;
        /// it becomes null when SmartFormat is not a SmartObjectFieldPart. Other parts are left as
        /// they are.
        /// </summary>
        void ParentValue(SolriVo field)
        {
            foreach (SolriVoPart part in field.Parts)
            {
                if (part is SourceCode.Workflow.Design.SmartFormat.Filters.SmartObjectPropertyFieldPart)
                {
                    ((SourceCode.Workflow.Design.SmartFormat.Filters.SmartObjectPropertyFieldPart)part).ParentPart = this.SmartFormat as SmartFormat.SmartObjectFieldPart;
                }
            }
        }

        /// <summary>
        /// Returns true when the index equals the given group's own Start.
        /// </summary>
        bool IsAtGroupStart(int index, Group group)
        {
            if (group.Start == index)
            {
                return true;
            }
            else
            {
                foreach (Group subGroup in group.Groups)
                {
                    IsAtGroupStart(index, subGroup);
                }
            }

            return false;
        }

        /// <summary>
        /// Adds one to level for each group in the tree, the given one included, whose
        /// ContainsIndex is true for the row. Example: a row inside a group and its subgroup adds
        /// 2.
        /// </summary>
        void GetLevel(int index, ref int level, Group group)
        {
            if (group.ContainsIndex(index))
            {
                level++;
            }

            foreach (Group subGroup in group.Groups)
            {
                GetLevel(index, ref level, subGroup);
            }
        }

        /// <summary>
        /// Copies Start and End, then repeats for each child, so the data tree has the same shape
        /// as the group tree. Values of -1 are copied as -1.
        /// </summary>
        void CreateGroupDataTree(Group group, SourceCode.Workflow.Design.SmartFormat.Filters.GroupData groupData)
        {
            groupData.Start = group.Start;
            groupData.End = group.End;
            foreach (var g in group.Groups)
            {
                SourceCode.Workflow.Design.SmartFormat.Filters.GroupData subData = new SourceCode.Workflow.Design.SmartFormat.Filters.GroupData();
                CreateGroupDataTree(g, subData);
                groupData.Groups.Add(subData);
            }
        }

        /// <summary>
        /// Lists the group and all its descendants in pre-order. Each child is one level deeper,
        /// and the increment and decrement keep siblings at the same level. Example: a root with
        /// child A, whose child is C, and child B gives (root,0), (A,1), (C,2), (B,1).
        /// </summary>
        List<LevelGroup> GetLevelGroups(Group group, int level)
        {
            List<LevelGroup> groups = new List<LevelGroup>();
            groups.Add(new LevelGroup(level, group));

            foreach (Group subGroup in group.Groups)
            {
                level++;
                groups.AddRange(GetLevelGroups(subGroup, level));
                level--;
            }

            return groups;
        }

        /// <summary>
        /// Read by ParentValue and set to null by Dispose.
        /// </summary>
        public SourceCode.Workflow.Design.ISmartFormat SmartFormat { get; set; }

        /// <summary>
        /// Copied into each new row by CreateFilterItem.
        /// </summary>
        public object Context { get; set; }

        /// <summary>
        /// Copied into each new row as its Window.
        /// </summary>
        public Window ParentWindow { get; set; }

        /// <summary>
        /// Validate shows and hides errors on this page; when it is null, errors are only reflected
        /// in the return value.
        /// </summary>
        public WizardFramework.WizardPage Page { get; set; }

        /// <summary>
        /// Written only by Deactivate, from the group container's tree.
        /// </summary>
        public SourceCode.Workflow.Design.SmartFormat.Filters.GroupData Groups { get; private set; }

        /// <summary>
        /// Dispose(false) releases nothing managed, so the finalizer only marks the object as
        /// disposed.
        /// </summary>
        ~FilterControl()
        {
            this.Dispose(false);
            _isDisposed = true;
        }

        #region IDisposable

        bool _isDisposed;

        /// <summary>
        /// A second call returns early. SuppressFinalize keeps the finalizer from running after a
        /// full dispose.
        /// </summary>
        public void Dispose()
        {
            if (_isDisposed)
                return;

            // Dispose of the class
            Dispose(true);

            GC.SuppressFinalize(this);

            _isDisposed = true;
        }

        /// <summary>
        /// Managed cleanup happens only when disposing is true. It removes the ribbon buttons,
        /// unhooks and disposes each wrapper, then drops the wrapper list, Page and SmartFormat.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeRibbons();

                if (_wrappers != null)
                {
                    foreach (var wrapper in _wrappers)
                    {
                        if (wrapper.Child != null)
                        {
                            var cmp = wrapper.Child as K2ComboBox;
                            if (cmp != null)
                            {
                                if (wrapper.Name.Equals("LeftValue"))
                                {
                                    cmp.SelectionChanged -= FilterControl_LeftValueSelectionChanged;
                                }
                                else
                                {
                                    cmp.SelectionChanged -= FilterControl_RightValueSelectionChanged;
                                }
                            }
                        }
                        wrapper.Dispose();
                    }
                    _wrappers.Clear();
                }
                _wrappers = null;
                Page = null;
                SmartFormat = null;
            }
        }

        /// <summary>
        /// Becomes true after Dispose or after the finalizer has run.
        /// </summary>
        public bool IsDisposed
        {
            get
            {
                return this._isDisposed;
            }
        }

        #endregion

        /// <summary>
        /// Every text input event is marked handled, so typed characters never reach the left box
        /// and a value can only be picked from its list.
        /// </summary>
        void LeftValue_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = true;
        }
    }
}
