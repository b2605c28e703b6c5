/*
 * Shows the additional SmartObject properties of the parent page's Active Directory event item as
 * an editable list. The user can assign, clear, filter and sort values, and the values are written
 * back to the event item. Setting ParentPage hooks the event item, subscribes to its property
 * changes and fills the observable collection behind the list view; a later "SmartObjectServer"
 * change rebuilds the rows. Column-header search stores filter text, applies CustomerFilter to the
 * default collection view and then highlights matches. SaveData copies the non-empty rows back, so
 * ParentPage must be set before SaveData or the populate methods run.
 */
namespace SourceCode.Workflow.Wizards.ActiveDirectory.Controls
{
    #region Using directives

    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using SourceCode.Workflow.Authoring;
    using SourceCode.Workflow.Design.ActiveDirectory;
    using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;
    using SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages;
    using SourceCode.Workflow.Wizards.Common.Controls;
    using SourceCode.Workflow.Wizards.Common.Extensions;
    using SourceCode.Workflow.Wizards.Controls;
    using SourceCode.Workflow.WizardFramework.Controls;
    using System.Drawing.Imaging;
    using System.Windows.Threading;

    #endregion

    /// <summary>
    /// Interaction logic for AdditionalPropertyControl.xaml
    /// </summary>
    public partial class AdditionalPropertyControl : UserControl, IDataControl
    {
        #region Public Constants

        /// <summary>
        /// Defines a string for the txtValue control.
        /// </summary>
        public const string TxtValue = "txtValue";

        /// <summary>
        /// Defines a string for the btnValueContextBrowser control.
        /// </summary>
        public const string BtnValueContextBrowser = "btnValueContextBrowser";

        /// <summary>
        /// Defines a string for a ComboBox control.
        /// </summary>
        public const string ComboName = "comboName";

        #endregion

        #region Private Fields

        /// <summary>
        /// Rows shown in the list. This same instance is the list's DataContext, so it is cleared
        /// and refilled in place rather than replaced.
        /// </summary>
        private ObservableCollection<AdditionalPropertyItem> _propertyDisplayValues;
        private ActiveDirectoryEventPage _parentPage;
        /// <summary>
        /// Set only by the ParentPage setter. SaveData dereferences it, so it must be assigned
        /// before saving.
        /// </summary>
        private IHasAdditionalProperties _eventItem;
        /// <summary>
        /// Current Name-column search text, written by K2ColumnHeader_OnSearching and read by
        /// CustomerFilter. Null or empty means no filter on that column.
        /// </summary>
        private string _displayName;
        /// <summary>
        /// Current Type-column search text, used the same way as _displayName.
        /// </summary>
        private string _type;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the page that parents this control.
        /// </summary>
        /// <value>The parent page.</value>
        public ActiveDirectoryEventPage ParentPage
        {
            get
            {
                return _parentPage;
            }

            set
            {
                _parentPage = value;
                // The event item must implement IHasAdditionalProperties; otherwise the cast gives
                // null and the subscription on the next line throws.
                _eventItem = _parentPage.ActiveDirectoryEvent.ActiveDirectoryEventItem as IHasAdditionalProperties;
                // Subscribing lets the rows be rebuilt when the SmartObject server of the event
                // item changes.
                _eventItem.PropertyChanged += eventItem_PropertyChanged;
                PopulateBindValues();
            }
        }

        private void eventItem_PropertyChanged(object sender, SourceCode.Framework.PropertyChangedEventArgs e)
        {
            // Only a server change repopulates the list. Repopulating reloads values from the
            // event item's AdditionalProperties, so unsaved assignments in the rows are replaced.
            if (e.PropertyName == "SmartObjectServer")
            {
                PopulateBindValues();
            }
        }

        /// <summary>
        /// Gets the currently selected item
        /// </summary>
        /// <value>The selected item.</value>
        protected AdditionalPropertyItem SelectedItem
        {
            get
            {
                return this.lstAdditionalProperties.SelectedItem as AdditionalPropertyItem;
            }
        }

        /// <summary>
        /// Gets the resource canvas.
        /// </summary>
        /// <value>The resource canvas.</value>
        public System.Windows.Controls.Canvas ResourceCanvas
        {
            get
            {
                // Returns a new, empty canvas on each call, so this control contributes nothing to
                // a resource canvas.
                return new Canvas();
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AdditionalPropertyControl"/> class.
        /// Default constructor for instantiation of the component.
        /// </summary>
        public AdditionalPropertyControl()
        {
            this.InitializeComponent();
            _propertyDisplayValues = new ObservableCollection<AdditionalPropertyItem>();
            // The binding is made once here; later updates go through the collection's change
            // notifications.
            this.lstAdditionalProperties.DataContext = _propertyDisplayValues;
        }

        #endregion

        #region Event Handlers

        private void actAssign_Click(object sender, RoutedEventArgs e)
        {
            if (this.SelectedItem != null)
            {
                // The selected row is edited in a modal value dialog; with no selection the click
                // does nothing.
                AssignValue(this.SelectedItem);
            }
        }

        private void actClear_Click(object sender, RoutedEventArgs e)
        {
            if (this.SelectedItem != null)
            {
                // An empty SolriVo rather than null keeps the row's value object present. SaveData
                // then skips the row because it has no parts.
                this.SelectedItem.Value = new SolriVo();
            }
        }

        private void actClearAll_Click(object sender, RoutedEventArgs e)
        {
            foreach (var item in _propertyDisplayValues)
            {
                // Resets every row, including rows currently hidden by the filter, because it
                // iterates the backing collection rather than the view.
                item.Value = new SolriVo();
            }
        }

        /// <summary>
        /// Handles the DoubleClick event of the lstAdditionalProperties control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        protected void lstAdditionalProperties_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (this.SelectedItem != null)
            {
                // Double-click behaves exactly like the Assign button.
                AssignValue(this.SelectedItem);
            }
        }

        /// <summary>
        /// Case-insensitive view filter. Search text of one character matches as a prefix, and
        /// longer text as a substring; when both columns have text, both must match. Example:
        /// _displayName "u" and _type "str" keeps DisplayName "User Name" with Type "String" but
        /// drops "Full Name", because it does not start with "u".
        /// </summary>
        bool CustomerFilter(object item)
        {
            AdditionalPropertyItem val = item as AdditionalPropertyItem;

            // Both columns have text, so four combinations of prefix and substring matching are
            // checked.
            if (!string.IsNullOrEmpty(_displayName) && !string.IsNullOrEmpty(_type))
            {
                if (_displayName.Length == 1 && _type.Length == 1)
                {
                    if (val.DisplayName.ToLower().StartsWith(_displayName.ToLower()) && val.Type.ToLower().StartsWith(_type.ToLower()))
                    {
                        return true;
                    }

                    return false;
                }
                else if (_displayName.Length == 1)
                {
                    if (val.DisplayName.ToLower().StartsWith(_displayName.ToLower()) && val.Type.ToLower().Contains(_type.ToLower()))
                    {
                        return true;
                    }

                    return false;
                }
                else if (_type.Length == 1)
                {
                    if (val.Type.ToLower().StartsWith(_type.ToLower()) && val.DisplayName.ToLower().Contains(_displayName.ToLower()))
                    {
                        return true;
                    }

                    return false;
                }
                else
                {
                    if (val.DisplayName.ToLower().Contains(_displayName.ToLower()) && val.Type.ToLower().Contains(_type.ToLower()))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else if (!string.IsNullOrEmpty(_displayName))
            {
                if (_displayName.Length == 1)
                {
                    return val.DisplayName.ToLower().StartsWith(_displayName.ToLower());
                }
                else
                {
                    return val.DisplayName.ToLower().Contains(_displayName.ToLower());
                }
            }
            else if (!string.IsNullOrEmpty(_type))
            {
                if (_type.Length == 1)
                {
                    return val.Type.ToLower().StartsWith(_type.ToLower());
                }
                else
                {
                    return val.Type.ToLower().Contains(_type.ToLower());
                }
            }

            // With no search text in either column, every row passes.
            return true;
        }

        /// <summary>
        /// Toggled on each header click. The default value is Ascending, so the first click sorts
        /// descending.
        /// </summary>
        private ListSortDirection sortDirection;

        void K2ColumnHeader_OnClick(object sender, RoutedEventArgs e)
        {
            K2ColumnHeader ch = (K2ColumnHeader)sender;
            // This is the same default view that the search handler filters, so sorting and
            // filtering combine.
            ICollectionView dataView = CollectionViewSource.GetDefaultView(this.lstAdditionalProperties.ItemsSource);

            if (sortDirection == System.ComponentModel.ListSortDirection.Ascending)
                sortDirection = System.ComponentModel.ListSortDirection.Descending;
            else
                sortDirection = System.ComponentModel.ListSortDirection.Ascending;

            SortDescription sd = new SortDescription(ch.DataField, sortDirection);
            // Clearing first means only the clicked column sorts the view; earlier sort keys are
            // dropped.
            dataView.SortDescriptions.Clear();
            dataView.SortDescriptions.Add(sd);
            dataView.Refresh();
        }

        void K2ColumnHeader_OnSearching(object sender, SearchEventArgs args)
        {
            // Any exception raised while filtering or scheduling the highlight is caught and
            // ignored.
            try
            {
                // A null search value leaves both the stored texts and the current filter
                // untouched.
                if (args.SearchValue != null)
                {
                    if (args.DataField == "DisplayName")
                    {
                        _displayName = args.SearchValue.ToString();
                    }
                    else if (args.DataField == "Type")
                    {
                        // A search on any other field still reapplies the filter below using the
                        // unchanged stored texts.
                        _type = args.SearchValue.ToString();
                    }

                    // Assigning Filter makes the view re-evaluate CustomerFilter against the
                    // current texts.
                    CollectionViewSource.GetDefaultView(this.lstAdditionalProperties.ItemsSource).Filter = CustomerFilter;

                    if (args.SearchValue != null && args.SearchValue.ToString() != string.Empty)
                    {
                        // Deferring to ContextIdle lets the view refresh and generate its item
                        // containers first, so the visual tree holds the filtered rows when
                        // highlighting runs. Empty text skips highlighting.
                        this.Dispatcher.BeginInvoke(
                            new Action(() => FindListViewItem(this, args.SearchValue.ToString())),
                            DispatcherPriority.ContextIdle);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Depth-first walk of the visual tree under obj. Each ListViewItem encountered inside the
        /// child loop gets its matching text highlighted, and recursion continues into its children
        /// as well.
        /// </summary>
        private void FindListViewItem(DependencyObject obj, string searchText)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                ListViewItem listView = obj as ListViewItem;
                if (listView != null)
                {
                    K2FilterGridView.HighlightText(listView, searchText);
                }

                FindListViewItem(VisualTreeHelper.GetChild(obj, i), searchText);
            }
        }

        /// <summary>
        /// Uses the direction supplied by the header's own sort event. Unlike
        /// K2ColumnHeader_OnClick, it does not read or change the sortDirection field.
        /// </summary>
        void K2ColumnHeader_OnSorting(object sender, SortEventArgs args)
        {
            ICollectionView dataView = CollectionViewSource.GetDefaultView(this.lstAdditionalProperties.ItemsSource);

            SortDescription sd = new SortDescription(args.DataField, args.SortDirection);
            dataView.SortDescriptions.Clear();
            dataView.SortDescriptions.Add(sd);
            dataView.Refresh();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Saves the data that was entered by the user to the provided object.
        /// </summary>
        public void SaveData()
        {
            // The dictionary is rebuilt from scratch, so a row cleared by the user removes any
            // previously stored value for that key.
            _eventItem.AdditionalProperties.Clear();
            foreach (var viewItem in _propertyDisplayValues)
            {
                // Only rows with a key and a value holding at least one part are stored. For
                // example, a row reset by Clear has zero parts and is omitted.
                if (viewItem.Key != null && viewItem.Value != null && viewItem.Value.Parts.Count > 0)
                {
                    _eventItem.AdditionalProperties.Add(viewItem.Key, viewItem.Value);
                }
            }
        }

        /// <summary>
        /// Initializes the resources for this control.
        /// </summary>
        public void InitializeResources()
        {
            // Each action button gets its caption and a PNG icon built from the wizard resources.
            this.actAssign.SetContent(ActiveDirectoryWizardResources.btnAssign, CommonMethods.CreateBitmapFromSource(ActiveDirectoryWizardResources.Add, ImageFormat.Png));
            this.actClear.SetContent(ActiveDirectoryWizardResources.btnClear, CommonMethods.CreateBitmapFromSource(ActiveDirectoryWizardResources.Delete, ImageFormat.Png));
            this.actClearAll.SetContent(ActiveDirectoryWizardResources.btnClearAll, CommonMethods.CreateBitmapFromSource(ActiveDirectoryWizardResources.DeleteAll, ImageFormat.Png));

            this.NameColumn.Header = ActiveDirectoryWizardResources.columnName;
            this.TypeColumn.Header = ActiveDirectoryWizardResources.columnType;
            this.ValueColumn.Header = ActiveDirectoryWizardResources.columnValue;
        }

        /// <summary>
        /// Populates the data in the items in this list.  
        /// The items are populated from the event when the parent page is set.
        /// </summary>
        public void InitializeData()
        {
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Reads EventItem of the parent page's event, so ParentPage must already be set. If that
        /// item does not implement IHasAdditionalProperties, the list simply stays empty.
        /// </summary>
        private void PopulateBindValues()
        {
            this._propertyDisplayValues.Clear();
            if (ParentPage.ActiveDirectoryEvent.EventItem is IHasAdditionalProperties)
            {
                var meta = (IHasAdditionalProperties)ParentPage.ActiveDirectoryEvent.EventItem;
                foreach (var p in meta.GetAdditionalSmartObjectProperties())
                {
                    //Checking if the property exists to determine if there is a previous save.
                    SolriVo val = meta.AdditionalProperties.ContainsKey(p.Name) ? meta.AdditionalProperties[p.Name] : null;
                    // The property type is stored as its string form; the Type filter and sort
                    // work on that text.
                    AdditionalPropertyItem viewItem = new AdditionalPropertyItem(p.Name, p.Metadata.DisplayName, p.Type.ToString(), val, p);
                    this._propertyDisplayValues.Add(viewItem);
                }
            }
        }

        /// <summary>
        /// Opens the AdditionalPropertyValueControl to assign the value.
        /// </summary>
        /// <param name="item">The item that contains the related data.</param>
        private void AssignValue(AdditionalPropertyItem item)
        {
            AdditionalPropertyValueControl valueControl = new AdditionalPropertyValueControl(item);
            // The dialog is owned by the WizardHost found above ParentPage, which supplies both
            // the window handle and the service provider.
            var serviceProviderObject = ParentPage.GetParent<SourceCode.Workflow.DesignerFramework.WizardHost>();
            valueControl.Show(serviceProviderObject.WindowHandle, serviceProviderObject.ServiceProvider);
        }

        /// <summary>
        /// Not required at this stage.
        /// </summary>
        public void DoValidation()
        {
        }
        #endregion
    }
}
