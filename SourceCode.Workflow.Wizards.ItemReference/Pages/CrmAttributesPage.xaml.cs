/*
 * Lets the user assign values to the attributes of a CRM entity, choose a reference field and
 * choose between returning the first item or all items, all stored on the event's CrmEventItem. On
 * activation, InitializeData fetches the entity's attributes into the bound list, LoadData
 * overlays the values already saved on CrmEventItem and sets the reference box and radio buttons,
 * and InitializeK2Controls sets up the ribbon buttons. Deactivation and validation both call
 * SaveData, which rebuilds CrmEventItem.Attributes from the list. The list can be filtered through
 * column-header searches, whose text is kept in _displayName and _type and read by CustomerFilter,
 * and it can be sorted by three separate header handlers.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Common.ItemReference;
using SourceCode.Workflow.Design.ItemReference;
using SourceCode.Workflow.Wizards.ItemReference.Resources;
using SourceCode.Workflow.Wizards.SharePoint.Shared.ControlContent;
using Constants = SourceCode.Workflow.Wizards.ItemReference.Resources.Constants;
using Strings = SourceCode.Workflow.Wizards.ItemReference.Resources.Strings;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.Controls;

namespace SourceCode.Workflow.Wizards.ItemReference.Pages
{
   
    /// <summary>
    /// Page responsible for resolving the Crm attributes wizard.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506")]
    public partial class CrmAttributesPage : WizardPage
        {
            #region Private Fields

            /// <summary>
            /// Rows shown in the list view. The object is created once and then cleared and
            /// refilled on each activation, so anything bound to it keeps the same instance.
            /// Dispose sets it to null.
            /// </summary>
            private ObservableCollection<CrmAttributeValue> _crmAttributeValues;
            /// <summary>
            /// True only between OnActivate and OnDeactivate. LoadData sets the radio buttons
            /// before this flag turns true, so the Checked events those assignments raise do not
            /// write back into CrmEventItem.
            /// </summary>
            private bool _isWizardPageActivated;
            /// <summary>
            /// Used with _lastHeaderClicked by GridViewColumnHeaderClickedHandler, so that a
            /// repeated click on the same header flips the direction and a click on a new header
            /// starts Ascending.
            /// </summary>
            private ListSortDirection _lastDirection = ListSortDirection.Ascending;
            private GridViewColumnHeader _lastHeaderClicked;
            /// <summary>
            /// A separate toggle used only by header_Click. It starts Ascending, so the first click
            /// sorts Descending, and every column shares it.
            /// </summary>
            private ListSortDirection sortDirection;
            /// <summary>
            /// Search text for the FriendlyName column, and _type below is the same for
            /// AttributeType. Both are set by K2ColumnHeader_OnSearching and read by
            /// CustomerFilter, and each keeps its value across searches, so a search on one column
            /// is combined with the last text typed for the other.
            /// </summary>
            private string _displayName;
            private string _type;

            #endregion

            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="CrmAttributesPage"/> class.
            /// </summary>
            /// <param name="itemReferenceEvent">The event page that the page belongs to.</param>
            public CrmAttributesPage(ItemReferenceEvent itemReferenceEvent)
                            : base(itemReferenceEvent)
            {
                // Creates the XAML-declared controls, such as attributesListView and the ribbon
                // items, that the rest of the page uses.
                InitializeComponent();

                InitializePageContent();
            }

            #endregion

            #region Public Properties

            /// <summary>
            /// Gets the attribute values bound to the view.
            /// </summary>
            public ObservableCollection<CrmAttributeValue> CrmAttributeValues
            {
                get
                {
                    return _crmAttributeValues;
                }
            }

            /// <summary>
            /// Gets the CRM events item, where Event.EventItem is cast to the CrmEventItem.
            /// </summary>
            public CrmEventItem CrmEventItem
            {
                get
                {
                    // Returns null when the event item is of another type. Only SaveData and
                    // referenceFieldK2TextBox_TextChanged check for that.
                    return Event.EventItem as CrmEventItem;
                }
            }

            /// <summary>
            /// Gets the current event.
            /// </summary>
            public ItemReferenceEvent Event
            {
                get
                {
                    return DataObject as ItemReferenceEvent;
                }
            }

            /// <summary>
            /// Gets the property wizard that the page belongs to.
            /// </summary>
            public PropertyWizard PropertyWizard
            {
                get
                {
                    return Wizard;
                }
            }

            #endregion
            /// <summary>
            /// Filter predicate for the list's default collection view, matched without regard to
            /// case. Search text of one character must be a prefix of the field, and longer text
            /// only has to occur anywhere in it. When both texts are set, both fields must match.
            /// For example, with _displayName "a" and _type "str", the row "Account Name"/"String"
            /// is shown, while "Name"/"String" is hidden even though it contains an "a".
            /// </summary>
            private bool CustomerFilter(Object item)
            {
                var attribute = item as CrmAttributeValue;

                if (!string.IsNullOrEmpty(_displayName) && !string.IsNullOrEmpty(_type))
                {
                    if (_displayName.Length == 1 && _type.Length == 1)
                    {
                        if (attribute.FriendlyName.ToLower().StartsWith(_displayName.ToLower()) && attribute.AttributeType.ToLower().StartsWith(_type.ToLower()))
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                    else if (_displayName.Length == 1)
                    {
                        if (attribute.FriendlyName.ToLower().StartsWith(_displayName.ToLower()) && attribute.AttributeType.ToLower().Contains(_type.ToLower()))
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                    else if (_type.Length == 1)
                    {
                        if (attribute.AttributeType.ToLower().StartsWith(_type.ToLower()) && attribute.FriendlyName.ToLower().Contains(_displayName.ToLower()))
                        {
                            return true;
                        }
                        else
                            return false;
                    }

                    // Both texts are longer than one character here, so both fields use substring
                    // matching.
                    if (attribute.FriendlyName.ToLower().Contains(_displayName.ToLower()) && attribute.AttributeType.ToLower().Contains(_type.ToLower()))
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else if (!string.IsNullOrEmpty(_displayName))
                {
                    if (_displayName.Length == 1)
                    {
                        return attribute.FriendlyName.ToLower().StartsWith(_displayName.ToLower());
                    }
                    return attribute.FriendlyName.ToLower().Contains(_displayName.ToLower());
                }
                else if (!string.IsNullOrEmpty(_type))
                {
                    if (_type.Length == 1)
                    {
                        return attribute.AttributeType.ToLower().StartsWith(_type.ToLower());
                    }
                    return attribute.AttributeType.ToLower().Contains(_type.ToLower());
                }
                // With no search text at all, every row passes, so clearing both searches shows
                // the full list again.
                return true;
            }

            /// <summary>
            /// Flips the shared sortDirection and sorts by the header's DataField. Clearing the
            /// descriptions first leaves a single sort key.
            /// </summary>
            private void header_Click(object sender, RoutedEventArgs e)
            {
                 var k2ColumnHeader = (K2ColumnHeader)sender;
                 var view = CollectionViewSource.GetDefaultView(attributesListView.ItemsSource);
                if (sortDirection == ListSortDirection.Ascending)
                {
                    sortDirection = ListSortDirection.Descending;

                }
                else
                {
                    sortDirection = ListSortDirection.Ascending;
                }
                var sd = new SortDescription(k2ColumnHeader.DataField, sortDirection);
                view.SortDescriptions.Clear();
                view.SortDescriptions.Add(sd);
                view.Refresh();

             
            }

            /// <summary>
            /// A null SearchValue leaves the filter state unchanged. Other DataField values do not
            /// change either text, but the filter is still reassigned, and assigning it makes the
            /// view refilter. Any exception ends the handler at the point where it was thrown.
            /// </summary>
            private void K2ColumnHeader_OnSearching(object sender, SearchEventArgs args)
            {
                try
                {
                    if (args.SearchValue != null)
                    {
                        if (args.DataField == "FriendlyName")
                        {

                            _displayName = args.SearchValue.ToString();
                        }
                        else if (args.DataField == "AttributeType")
                        {
                            _type = args.SearchValue.ToString();
                        }
                        CollectionViewSource.GetDefaultView(attributesListView.ItemsSource).Filter = CustomerFilter;
                        if (args.SearchValue != null)
                        {
                            if (args.SearchValue.ToString() != String.Empty)
                            {
                                // Highlighting is queued at ContextIdle, which runs after layout
                                // and rendering, so the item containers for the refiltered rows
                                // exist when the visual tree is walked. Empty text refilters but
                                // highlights nothing.
                                Dispatcher.BeginInvoke((Action)(() => FindListViewItem(this, args.SearchValue.ToString())), System.Windows.Threading.DispatcherPriority.ContextIdle);
                            }
                            
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Walks the visual tree depth-first from the given node. Each ListViewItem reached
            /// that has children gets its matching text highlighted, and then every child is
            /// searched in the same way.
            /// </summary>
            private void FindListViewItem(DependencyObject obj, string searchText)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
                {
                    var item = obj as ListViewItem;
                    if (item != null)
                    {
                        K2FilterGridView.HighlightText(item, searchText);
                    }

                    FindListViewItem(VisualTreeHelper.GetChild(obj, i), searchText);
                }
            }

            /// <summary>
            /// The direction comes from the column header's own event args rather than from a
            /// stored toggle. Any earlier sort keys are replaced, so only one column sorts at a
            /// time.
            /// </summary>
            private void K2ColumnHeader_OnSorting(object sender, SortEventArgs args)
            {
                var view = CollectionViewSource.GetDefaultView( attributesListView.ItemsSource);
                var sd = new SortDescription(args.DataField, args.SortDirection);
                view.SortDescriptions.Clear();
                view.SortDescriptions.Add(sd);
                view.Refresh();
            }

            #region Protected Methods

            /// <summary>
            /// Releases unmanaged and, optionally, managed resources used by this instance.
            /// </summary>
            /// <param name="disposing">A value indicating whether to release managed resources.</param>
            protected override void Dispose(bool disposing)
            {
                // Disposes the four controls that are disposable. Then all fields are set to null
                // whatever the value of disposing, which drops the page's references before the
                // base class cleans up.
                if (disposing)
                {
                    if (assignK2RibbonItem != null)
                    {
                        assignK2RibbonItem.Dispose();
                    }
                    if (clearAllK2RibbonItem != null)
                    {
                        clearAllK2RibbonItem.Dispose();
                    }
                    if (clearK2RibbonItem != null)
                    {
                        clearK2RibbonItem.Dispose();
                    }
                    if (referenceFieldK2TextBox != null)
                    {
                        referenceFieldK2TextBox.Dispose();
                    }
                }

                _crmAttributeValues = null;
                _lastHeaderClicked = null;

                actionK2Ribbon = null;
                allRadioButton = null;
                assignK2RibbonItem = null;
                attributesListView = null;
                clearAllK2RibbonItem = null;
                clearK2RibbonItem = null;
                firstRadioButton = null;
                referenceFieldK2TextBox = null;
                crmAttributesPage = null;

                base.Dispose(disposing);
            }

            /// <summary>
            /// Activates the page.
            /// </summary>
            /// <returns>
            /// A value of True is returned if the control is to stay on the same
            /// page. A value of False is returned if the control is to move to the
            /// next page.
            /// </returns>
            protected override bool OnActivate()
            {
                // The order matters. InitializeData clears and refetches the rows, and LoadData
                // then copies saved values onto them, so running them the other way round would
                // wipe the loaded values. The flag is set last so that LoadData's radio changes
                // are ignored.
                InitializeData();

                LoadData();

                InitializeK2Controls();

                _isWizardPageActivated = true;

                return base.OnActivate();
            }

            /// <summary>
            /// Deactivates the page.
            /// </summary>
            /// <returns>
            /// A value of True is returned if the control is to stay on the same
            /// page. A value of False is returned if the control is to move to the
            /// next page.
            /// </returns>
            protected override bool OnDeactivate()
            {
                // Saves the list before the page is left, and clears the flag so that radio events
                // after deactivation do not touch CrmEventItem.
                SaveData();

                _isWizardPageActivated = false;

                return base.OnDeactivate();
            }

            /// <summary>
            /// Validates the page input.
            /// </summary>
            /// <returns>
            /// True if the page input is valid, otherwise false.
            /// </returns>
            protected override bool OnValidate()
            {
                // Both checks always run, so the missing-filter and missing-reference errors can
                // be shown together.
                bool retVal = true;

                if (CrmAttributeValues != null)
                {
                    // Saving first makes Attributes reflect the current list. Because rows with
                    // empty values are not added, a list where nothing has been assigned fails the
                    // count check below.
                    SaveData();
                }

                if (CrmEventItem.Attributes.Count == 0)
                {
                    ShowK2Error(actionK2Ribbon, Strings.validation_NoFilters);
                    retVal = false;
                }

                if (CrmEventItem.ItemReference == null || string.IsNullOrEmpty(CrmEventItem.ItemReference.DesignTimeValue))
                {
                    ShowK2Error(referenceFieldK2TextBox, Strings.Error_SupplyValue);
                    retVal = false;
                }

                return retVal;
            }

            #endregion

            #region Event Handlers

            /// <summary>
            /// Selecting "all" sets ReturnAllItems only while the page is active.
            /// firstRadioButton_Checked does the reverse.
            /// </summary>
            private void allRadioButton_Checked(object sender, RoutedEventArgs e)
            {
                if (_isWizardPageActivated)
                {
                    CrmEventItem.ReturnAllItems = true;
                }
            }

            /// <summary>
            /// Opens a modal single-text editor, 350 by 70, for the selected row, and does nothing
            /// when no row is selected. A null Value is replaced with a new SolriVo before the
            /// editor opens, so the editor always has an object and that replacement stays even
            /// after Cancel. On OK, the returned value is stored and the missing-filter error
            /// raised by OnValidate is hidden.
            /// </summary>
            private void AssignAttributeValue()
            {
                var crmAttributeValue = attributesListView.SelectedItem as CrmAttributeValue;

                if (crmAttributeValue == null)
                {
                    return;
                }

                if (crmAttributeValue.Value == null)
                {
                    crmAttributeValue.Value = new SolriVo();
                }

                using (var content = new SingleTextBox(Wizard.Host, crmAttributeValue.Value, crmAttributeValue.FriendlyName, false, true, true, null, string.Empty))
                {
                    using (var window = Wizard.Host.ShowModalWindow(new IWizardPage[] { content }, new System.Drawing.Size(350, 70), false))
                    {
                        // Gives the editor content the WPF window that hosts it.
                        content.ControlParentWindow = (Window)window.AvalonWindowObject;

                        window.SetTitle(Strings.SupplyAValueFor);
                        window.ShowButton(ModalWindowButtonTypes.OK);
                        window.ShowButton(ModalWindowButtonTypes.Cancel);
                        window.Show();

                        if (window.MostRecentButtonClicked == ModalWindowButtonTypes.OK)
                        {
                            HideK2Error(actionK2Ribbon);

                            crmAttributeValue.Value = content.ReturnValue;
                        }
                    }
                }
            }


            private void assignK2RibbonItem_Click(object sender, RoutedEventArgs e)
            {
                AssignAttributeValue();
        }

           

            /// <summary>
            /// Jumps to the first row, in current view order (after filtering and sorting), whose
            /// FriendlyName starts with the pressed key's name, compared without regard to case.
            /// For example, Key.A gives "A" and matches "Account", while keys such as D1 give names
            /// longer than one character and never match.
            /// </summary>
            private void attributesListView_KeyDown(object sender, KeyEventArgs e)
            {
               if (attributesListView== null || attributesListView.Items == null || attributesListView.Items.Count == 0)
                return;

            foreach (var att in attributesListView.Items)
            {
                if (String.Compare(((CrmAttributeValue)att).FriendlyName[0].ToString(), e.Key.ToString(), true, System.Globalization.CultureInfo.CurrentCulture) == 0)
                {
                    // Scrolling to the last row first and then back to the match makes
                    // ScrollIntoView bring the match in from below, placing it near the top of the
                    // viewport.
                    attributesListView.ScrollIntoView(attributesListView.Items[attributesListView.Items.Count - 1]);
                    attributesListView.ScrollIntoView(att);
                    attributesListView.SelectedItem = att;
                    return;
                }
            }
            }

            private void attributesListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
            {
                AssignAttributeValue();
        }

            /// <summary>
            /// Replaces every row's value with a new SolriVo, including rows hidden by the current
            /// filter.
            /// </summary>
            private void clearAllK2RibbonItem_Click(object sender, RoutedEventArgs e)
            {
                foreach (var attributeValue in CrmAttributeValues)
                {
                    attributeValue.Value = new SolriVo();
                }
        }

            /// <summary>
            /// Clears only the selected row, and does nothing when no row is selected.
            /// </summary>
            private void clearK2RibbonItem_Click(object sender, RoutedEventArgs e)
            {
                var attributeValue = attributesListView.SelectedItem as CrmAttributeValue;

                if (attributeValue == null)
                {
                    return;
                }

                attributeValue.Value = new SolriVo();
        }

        
            private void firstRadioButton_Checked(object sender, RoutedEventArgs e)
            {
                if (_isWizardPageActivated)
                {
                    CrmEventItem.ReturnAllItems = false;
                }
            }


            /// <summary>
            /// Title and Type headers sort by their property, and any other header, or a click on
            /// padding, is ignored. For example, clicking Title sorts Ascending with an up arrow,
            /// clicking Title again sorts Descending with a down arrow, and then clicking Type
            /// sorts Ascending and removes Title's arrow template.
            /// </summary>
            private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
            {
                var headerClicked = e.OriginalSource as GridViewColumnHeader;

                if (headerClicked == null ||
                     headerClicked.Role == GridViewColumnHeaderRole.Padding)
                {
                    return;
                }

                var attributeTypeColumn = string.Empty;

                if ((headerClicked.Column.Header as string) == Strings.Title)
                {
                    attributeTypeColumn = "FriendlyName";
                }
                else if ((headerClicked.Column.Header as string) == Strings.Type)
                {
                    attributeTypeColumn = "Type";
                }
                else
                {
                    return;
                }

                ListSortDirection direction;
                // Comparing against _lastHeaderClicked decides whether to toggle the direction or
                // restart at Ascending.
                if (headerClicked != _lastHeaderClicked)
                {
                    direction = ListSortDirection.Ascending;
                }
                else
                {
                    direction = _lastDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
                }

                Sort(attributeTypeColumn, direction);

                if (direction == ListSortDirection.Ascending)
                {
                    headerClicked.Column.HeaderTemplate = Resources["HeaderTemplateArrowUp"] as DataTemplate;
                }
                else
                {
                    headerClicked.Column.HeaderTemplate = Resources["HeaderTemplateArrowDown"] as DataTemplate;
                }

                if (_lastHeaderClicked != null && _lastHeaderClicked != headerClicked)
                {
                    _lastHeaderClicked.Column.HeaderTemplate = null;
                }

                _lastHeaderClicked = headerClicked;
                _lastDirection = direction;
            }


            #endregion

            #region Private Methods

            /// <summary>
            /// Fetches the attributes using the design-time values of WebServiceUrl,
            /// OrganizationName and EntityName, with the web service URL first passed through
            /// CrmEnvironmentSettingsHelper, and shows a wait cursor during the fetch. If the fetch
            /// fails, the message appears on the reference field and the list keeps only the rows
            /// added before the failure.
            /// </summary>
            private void InitializeData()
            {
                if (_crmAttributeValues == null)
                {
                    _crmAttributeValues = new ObservableCollection<CrmAttributeValue>();
                }

                CrmAttributeValues.Clear();
                Mouse.OverrideCursor = Cursors.Wait;
                try
                {
                    foreach (var crmAttribute in CrmWizardHelper.GetAttributes(CrmEnvironmentSettingsHelper.GetWebServiceUrl(CrmEventItem.WebServiceUrl.DesignTimeValue), CrmEventItem.OrganizationName.DesignTimeValue, CrmEventItem.EntityName.DesignTimeValue))
                    {
                        CrmAttributeValues.Add(new CrmAttributeValue(crmAttribute));
                    }
                }
                catch (Exception exc)
                {
                    // Resets the cursor before showing the error, so the error is not shown under
                    // the wait cursor. The finally block resets it again in every case.
                    Mouse.OverrideCursor = null;
                    ShowK2Error(referenceFieldK2TextBox, exc.Message);
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                }

                // The list is bound only after it has been filled.
                attributesListView.DataContext = CrmAttributeValues;
            }

            /// <summary>
            /// Sets the text label and PNG icon of each ribbon button. This runs on every
            /// activation.
            /// </summary>
            private void InitializeK2Controls()
            {
                assignK2RibbonItem.SetContent(Strings.Assign, CommonMethods.CreateBitmapFromSource(Images.Add, ImageFormat.Png));
                clearK2RibbonItem.SetContent(Strings.Clear, CommonMethods.CreateBitmapFromSource(Images.Clear, ImageFormat.Png));
                clearAllK2RibbonItem.SetContent(Strings.ClearAll, CommonMethods.CreateBitmapFromSource(Images.ClearAll, ImageFormat.Png));
            }

            private void InitializePageContent()
            {
                this.InitializeResources(false, Constants.CrmAttributesPage_HelpIndex);
            }

            /// <summary>
            /// Saved entries are matched to rows by UniqueName. Entries with no matching row are
            /// skipped, and because SaveData clears Attributes, they are lost on the next save. A
            /// saved value that is not a SolriVo becomes null through the as cast.
            /// </summary>
            private void LoadData()
            {
                foreach (PersistableObjectDictionaryEntry attributePersisted in CrmEventItem.Attributes)
                {
                    var foundAttribute = CrmAttributeValues.Where(a => a.UniqueName == attributePersisted.Key).FirstOrDefault();

                    if (foundAttribute != null)
                    {
                        foundAttribute.Value = attributePersisted.Value as SolriVo;
                    }
                }

                // When no reference has been set, the reference box shows EntityName as its
                // starting value.
                if ((CrmEventItem.ItemReference == null) || (string.IsNullOrEmpty(CrmEventItem.ItemReference.DesignTimeValue)))
                {
                    referenceFieldK2TextBox.SolriVo = CrmEventItem.EntityName;
                }
                else
                {
                    referenceFieldK2TextBox.SolriVo = CrmEventItem.ItemReference;
                }

                firstRadioButton.IsChecked = !CrmEventItem.ReturnAllItems;
                allRadioButton.IsChecked = CrmEventItem.ReturnAllItems;
            }

            /// <summary>
            /// Clears the error and copies the box's SolriVo into ItemReference straight away, so
            /// ItemReference follows edits even before SaveData runs.
            /// </summary>
            private void referenceFieldK2TextBox_TextChanged(object sender, TextChangedEventArgs e)
            {
                HideK2Error(referenceFieldK2TextBox);

                if (CrmEventItem != null)
                {
                    CrmEventItem.ItemReference = referenceFieldK2TextBox.SolriVo;
                }
            }

            /// <summary>
            /// Rebuilds Attributes from the rows. Rows whose value is null or reports IsNotEmpty
            /// false are left out. Since the dictionary is cleared first, the lookup finds an entry
            /// only when an earlier row in this same pass with the same UniqueName was added, and
            /// that entry's value is then replaced.
            /// </summary>
            private void SaveData()
            {
                if (CrmEventItem == null)
                {
                    return;
                }

                CrmEventItem.Attributes.Clear();

                foreach (var crmAttribute in CrmAttributeValues)
                {
                    var foundAttribute = CrmEventItem.Attributes.Cast<PersistableObjectDictionaryEntry>().Where(a => a.Key == crmAttribute.UniqueName).FirstOrDefault();
                    if (foundAttribute == null)
                    {
                        if (crmAttribute.Value != null && crmAttribute.Value.IsNotEmpty())
                        {
                            CrmEventItem.Attributes.Add(crmAttribute.UniqueName, crmAttribute.Value);
                        }
                    }
                    else
                    {
                        foundAttribute.Value = crmAttribute.Value;
                    }
                }

                // ItemReference is also saved here from the box, which covers a page that is left
                // without any text change.
                CrmEventItem.ItemReference = referenceFieldK2TextBox.SolriVo;
            }

            /// <summary>
            /// DeferRefresh holds back the view refresh until the using block ends, so clearing and
            /// adding the sort key cause one refresh instead of two.
            /// </summary>
            private void Sort(string sortBy, ListSortDirection direction)
            {
                ICollectionView dataView = CollectionViewSource.GetDefaultView(attributesListView.ItemsSource);

                using (dataView.DeferRefresh())
                {
                    dataView.SortDescriptions.Clear();
                    var sd = new SortDescription(sortBy, direction);
                    dataView.SortDescriptions.Add(sd);
                }
            }

            #endregion
        }
    }
