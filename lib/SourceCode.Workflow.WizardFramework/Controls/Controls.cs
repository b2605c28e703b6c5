using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.WizardFramework.Controls
{
    /// <summary>A combo box of field values: the selected or typed item is its SolriVo.</summary>
    public class K2ComboBox : ComboBox, IDisposable
    {
        private SolriVo _solriVo = new SolriVo();
        private readonly List<Type> _filters = new List<Type>();

        public event FieldPartAddedHandler FieldPartAdded;
        public event AddingPartHandler AddingFieldPart;

        public K2ComboBox()
        {
            AllowUserInput = true;
            SelectionChanged += (s, e) =>
            {
                SolriVoPart part = SelectedItem as SolriVoPart;
                if (part != null)
                    _solriVo = part as SolriVo ?? new SolriVo(part.Clone<SolriVoPart>());
            };
        }

        public SolriVo SolriVo
        {
            get { return _solriVo; }
            set
            {
                _solriVo = value ?? new SolriVo();
                Text = _solriVo.Text;
            }
        }

        public string DesignTimeValue
        {
            get { return _solriVo.DesignTimeValue; }
        }

        public bool IsEmpty
        {
            get { return _solriVo.Parts.Count == 0 && string.IsNullOrEmpty(Text); }
        }

        /// <summary>The parts offered in the list.</summary>
        public IList<SolriVoPart> FieldItems
        {
            get { return Items.OfType<SolriVoPart>().ToList(); }
        }

        public bool AllowUserInput { get; set; }
        public bool SingleField { get; set; }
        public bool IsRequired { get; set; }
        public bool CollapseRequiredVisualSpace { get; set; }
        public string InfoMessage { get; set; }
        public Type[] FieldPartFilter
        {
            get { return _filters.ToArray(); }
            set { _filters.Clear(); if (value != null) _filters.AddRange(value); }
        }
        public Window ParentWindow { get; set; }
        public IntPtr ParentWindowHandle { get; set; }
        public object PluginContext { get; set; }
        public IWizardHostService ContextService { get; private set; }
        public Button ContextBrowserButton { get; set; }

        public void AddContextService(PropertyWizard baseWizard)
        {
            if (baseWizard != null)
                AddContextService(baseWizard.Host);
        }

        public void AddContextService(IWizardHostService host)
        {
            ContextService = host;
            if (host == null)
                return;
            PluginContext = K2TextBox.ContextOf(host) ?? (object)host.ServiceProvider;
            if (ParentWindow == null)
                ParentWindowHandle = host.WindowHandle;
        }

        public void AddFieldPartFilter(Type type)
        {
            if (!_filters.Contains(type))
                _filters.Add(type);
        }

        public void AddFieldPartFilter(string fieldPartTypeName)
        {
            AddFieldPartFilter(FieldPartTypes.ByName(fieldPartTypeName));
        }

        public void AddFieldPartFilters(params Type[] types)
        {
            foreach (Type type in types)
                AddFieldPartFilter(type);
        }

        public Button FindContextButton(FrameworkElement container)
        {
            return K2TextBox.FindButton(this, container);
        }

        public bool IsNotEmpty(string message)
        {
            if (!IsEmpty)
                return true;
            K2TextBox.ShowError(this, message);
            return false;
        }

        /// <summary>Offers the part in the list, when the filters allow it.</summary>
        public bool AddField(SolriVoPart part)
        {
            if (part == null || (_filters.Count > 0 && !_filters.Any(t => t.IsInstanceOfType(part))))
                return false;
            if (AddingFieldPart != null && !AddingFieldPart(this, part))
                return false;
            Items.Add(part);
            if (FieldPartAdded != null)
                FieldPartAdded(this, part);
            return true;
        }

        public int GetPartIndex(SolriVoPart part)
        {
            return _solriVo.Parts.IndexOf(part);
        }

        public void Clear()
        {
            Items.Clear();
            SolriVo = new SolriVo();
        }

        public void Dispose()
        {
            ContextBrowserButton = null;
        }
    }

    /// <summary>The tree of actions a wizard offers.</summary>
    public class K2ActionSelector : TreeView, IDisposable
    {
        public void Dispose()
        {
            Items.Clear();
        }
    }

    /// <summary>An action of the action selector.</summary>
    public class K2ActionItem : TreeViewItem, IDisposable
    {
        public K2ActionItem()
        {
        }

        public K2ActionItem(string text)
        {
            Text = text;
        }

        public event MouseButtonEventHandler DoubleClick
        {
            add { MouseDoubleClick += value; }
            remove { MouseDoubleClick -= value; }
        }

        public string Text
        {
            get { return Header as string; }
            set { Header = value; }
        }

        public void Dispose()
        {
            Items.Clear();
        }
    }

    /// <summary>The tool strip of a page.</summary>
    public class K2Ribbon : ToolBar
    {
    }

    /// <summary>A button of a page's tool strip: an image and a caption.</summary>
    public class K2RibbonItem : Button, IDisposable
    {
        public void SetContent(string text, ImageSource image)
        {
            SetContent(text, image == null ? null : new Image { Source = image });
        }

        public void SetContent(string text, Image image)
        {
            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };
            if (image != null)
            {
                image.Width = image.Height = 16;
                image.Margin = new Thickness(0, 0, 4, 0);
                panel.Children.Add(image);
            }
            panel.Children.Add(new TextBlock { Text = text });
            Content = panel;
            ToolTip = text;
        }

        public void SetContent(string text, System.Drawing.Image image, ImageFormat format)
        {
            SetContent(text, CommonMethods.CreateBitmapFromSource(image, format));
        }

        /// <summary>Sets the caption, keeping an image set before.</summary>
        public void SetHeader(string text)
        {
            StackPanel panel = Content as StackPanel;
            TextBlock caption = panel == null ? null : panel.Children.OfType<TextBlock>().LastOrDefault();
            if (caption == null)
            {
                SetContent(text, (Image)null);
                return;
            }
            caption.Text = text;
            ToolTip = text;
        }

        /// <summary>The menu opens on click.</summary>
        public void SetContextMenu(ContextMenu menu)
        {
            ContextMenu = menu;
            Click += (s, e) =>
            {
                if (ContextMenu != null)
                {
                    ContextMenu.PlacementTarget = this;
                    ContextMenu.IsOpen = true;
                }
            };
        }

        public void Dispose()
        {
            ContextMenu = null;
        }
    }

    public class K2RibbonSeperator : Separator
    {
    }

    public class K2ContextMenu : ContextMenu
    {
    }

    /// <summary>A menu item; checkable ones raise CheckedChanged.</summary>
    public class K2MenuItem : MenuItem, IDisposable
    {
        public event RoutedEventHandler CheckedChanged;

        public void SetAsCheckable()
        {
            IsCheckable = true;
            Checked += (s, e) => CheckedChanged?.Invoke(this, e);
            Unchecked += (s, e) => CheckedChanged?.Invoke(this, e);
        }

        public void Dispose()
        {
            Items.Clear();
        }
    }

    /// <summary>A collapsible section (expander).</summary>
    public class K2Twisty : Expander
    {
    }

    public class K2GridViewColumn : GridViewColumn
    {
    }

    public class SearchEventArgs : EventArgs
    {
        public string DataField { get; set; }
        public string SearchValue { get; set; }
    }

    public class SortEventArgs : EventArgs
    {
        public string DataField { get; set; }
        public ListSortDirection SortDirection { get; set; }
    }

    /// <summary>
    /// A column header that sorts its column on click (alternating direction) and raises
    /// OnSearching with the text typed while it has the focus.
    /// </summary>
    public class K2ColumnHeader : GridViewColumnHeader
    {
        private ListSortDirection _direction = ListSortDirection.Descending;

        public event EventHandler<SearchEventArgs> OnSearching;
        public event EventHandler<SortEventArgs> OnSorting;

        public string DataField { get; set; }

        protected override void OnClick()
        {
            base.OnClick();
            _direction = _direction == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            OnSorting?.Invoke(this, new SortEventArgs { DataField = DataField, SortDirection = _direction });
        }

        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            base.OnTextInput(e);
            OnSearching?.Invoke(this, new SearchEventArgs { DataField = DataField, SearchValue = e.Text });
        }
    }

    /// <summary>How a column of a grid view shows its value.</summary>
    public enum ControlType
    {
        Label,
        SolriVo
    }

    /// <summary>
    /// A list view over a data table: columns bound to table columns, rows added through the
    /// table, a search that keeps the rows whose column holds the text, and a column header menu.
    /// </summary>
    public class K2FilterGridView : ListView
    {
        private readonly DataTable _table = new DataTable();
        private readonly GridView _view = new GridView();

        public K2FilterGridView()
        {
            View = _view;
        }

        /// <summary>The table behind the rows.</summary>
        public DataTable Table
        {
            get { return _table; }
        }

        public void AddColumn(string dataField, string header, double width, ControlType type)
        {
            AddColumn(dataField, header, width, type, false, null);
        }

        public void AddColumn(string dataField, string header, double width, ControlType type, bool searchable)
        {
            AddColumn(dataField, header, width, type, searchable, null);
        }

        /// <summary>A table column and the view column showing it; SolriVo columns show the field's text.</summary>
        public void AddColumn(string dataField, string header, double width, ControlType type, bool searchable, List<K2MenuItem> headerMenu)
        {
            if (!_table.Columns.Contains(dataField))
                _table.Columns.Add(dataField, type == ControlType.SolriVo ? typeof(SolriVo) : typeof(string));
            K2ColumnHeader columnHeader = new K2ColumnHeader { Content = header, DataField = dataField };
            if (headerMenu != null && headerMenu.Count > 0)
            {
                ContextMenu menu = new ContextMenu();
                foreach (K2MenuItem item in headerMenu)
                    menu.Items.Add(item);
                columnHeader.ContextMenu = menu;
            }
            if (searchable)
                columnHeader.OnSearching += (s, e) => Search(e.DataField, e.SearchValue);
            columnHeader.OnSorting += (s, e) => _table.DefaultView.Sort = e.DataField + (e.SortDirection == ListSortDirection.Ascending ? " ASC" : " DESC");
            string path = type == ControlType.SolriVo ? "[" + dataField + "].Text" : "[" + dataField + "]";
            _view.Columns.Add(new GridViewColumn { Header = columnHeader, Width = width, DisplayMemberBinding = new System.Windows.Data.Binding(path) });
        }

        public void AddDataTableColumn(string name)
        {
            AddDataTableColumn(name, typeof(string));
        }

        public void AddDataTableColumn(string name, Type type)
        {
            if (!_table.Columns.Contains(name))
                _table.Columns.Add(name, type);
        }

        public DataRow NewRow()
        {
            return _table.NewRow();
        }

        public void AddRow(DataRow row)
        {
            _table.Rows.Add(row);
        }

        public void ClearRows()
        {
            _table.Rows.Clear();
        }

        public void DataBind()
        {
            ItemsSource = _table.DefaultView;
        }

        /// <summary>Keeps the rows whose column contains the text (all rows for no text).</summary>
        public void Search(string dataField, string value)
        {
            _table.DefaultView.RowFilter = string.IsNullOrEmpty(value) ? string.Empty
                : string.Format(System.Globalization.CultureInfo.InvariantCulture, "Convert([{0}], 'System.String') LIKE '%{1}%'", dataField.Replace("]", "\\]"), value.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]"));
        }

        /// <summary>Highlights the search text in the text blocks under the element.</summary>
        public static void HighlightText(DependencyObject element, string searchText)
        {
            if (element == null)
                return;
            TextBlock block = element as TextBlock;
            if (block != null)
            {
                string text = block.Text;
                block.Inlines.Clear();
                int index = string.IsNullOrEmpty(searchText) ? -1 : text.IndexOf(searchText, StringComparison.OrdinalIgnoreCase);
                if (index < 0)
                {
                    block.Inlines.Add(new Run(text));
                    return;
                }
                block.Inlines.Add(new Run(text.Substring(0, index)));
                block.Inlines.Add(new Run(text.Substring(index, searchText.Length)) { Background = Brushes.Yellow });
                block.Inlines.Add(new Run(text.Substring(index + searchText.Length)));
                return;
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
                HighlightText(VisualTreeHelper.GetChild(element, i), searchText);
        }
    }
}

namespace SourceCode.Workflow.WizardFramework.Controls
{
    /// <summary>A list view of plain rows (object arrays) under columns added by header.</summary>
    public class GenericListView : ListView
    {
        private readonly DataTable _table = new DataTable();

        public GenericListView()
        {
            View = new GridView();
            ItemsSource = _table.DefaultView;
        }

        public void AddColumn(string header, double width)
        {
            AddColumn(header, width, typeof(string), true);
        }

        /// <summary>A column of the given type (a zero width only carries data).</summary>
        public void AddColumn(string header, double width, Type type, bool readOnly)
        {
            DataColumn column = _table.Columns.Add("Column" + _table.Columns.Count, type);
            column.Caption = header;
            column.ReadOnly = readOnly;
            ((GridView)View).Columns.Add(new GridViewColumn { Header = header, Width = width, DisplayMemberBinding = new System.Windows.Data.Binding("[" + column.ColumnName + "]") });
        }

        public void AddRow(object[] values)
        {
            _table.Rows.Add(values);
        }

        public void RemoveAllRows()
        {
            _table.Rows.Clear();
        }

        public void RemoveAllColumns()
        {
            _table.Rows.Clear();
            _table.Columns.Clear();
            ((GridView)View).Columns.Clear();
        }
    }
}

namespace SourceCode.Workflow.WizardFramework.Controls.K2DatePicker.DateControls
{
    /// <summary>A date (and time) picker with a nullable value.</summary>
    public class DatePicker : System.Windows.Controls.DatePicker
    {
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble,
            typeof(RoutedPropertyChangedEventHandler<DateTime?>), typeof(DatePicker));

        public DatePicker()
        {
            SelectedDateChanged += (s, e) => RaiseEvent(new RoutedPropertyChangedEventArgs<DateTime?>(
                e.RemovedItems.Count > 0 ? (DateTime?)e.RemovedItems[0] : null, SelectedDate, ValueChangedEvent));
        }

        public event RoutedPropertyChangedEventHandler<DateTime?> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        public DateTime? Value
        {
            get { return SelectedDate; }
            set { SelectedDate = value; }
        }

        public bool IsValid
        {
            get { return SelectedDate.HasValue; }
        }
    }
}
