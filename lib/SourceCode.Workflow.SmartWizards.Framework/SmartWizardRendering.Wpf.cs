using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Xml.Linq;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using DatePicker = System.Windows.Controls.DatePicker;

namespace SourceCode.Workflow.SmartWizards.Framework
{
    /// <summary>
    /// The WPF side of the rendering: the controls of a layout page, built from their element
    /// names (TextBox, K2TextBox, K2TextBoxEx, CheckBox, K2Toggle, ComboBox, K2ComboBox, ListBox,
    /// DatePicker, K2Grid, K2ReferenceList, K2ReferencesComboBox, K2SmartObjectPicker, BreadCrumb,
    /// ModalDialog; anything else shows its Text), their values read and written, and their
    /// changes saved. Event handlers are named methods: a lambda of a WPF delegate type would
    /// make the rules of SmartWizardRendering.Values.cs need WPF to load.
    /// </summary>
    public partial class SmartWizardRendering
    {
        /// <summary>The labels beside the controls, by control name (untyped, as _controls).</summary>
        private readonly Dictionary<string, object> _labels = new Dictionary<string, object>();

        /// <summary>
        /// Builds the controls of the layout page into the page's body (cntBody), with the page's
        /// Title in its header and its Description below; ShowInfoBar="false" hides the info bar.
        /// The page shows itself busy meanwhile. The event item is untyped (its assembly references
        /// this one): its gridfields are found by name.
        /// </summary>
        public void RenderWizard(ISmartWizardPage page, Window parentWindow, object eventItem, string pageName, PersistableObjectDictionary<SolriVo> fields, ref bool displayInfoBar)
        {
            page.ShowBusy(string.Empty);
            try
            {
                _myfields = fields;
                PropertyInfo gridFields = eventItem == null ? null : eventItem.GetType().GetProperty("gridfields");
                _gridfields = gridFields == null ? null : gridFields.GetValue(eventItem, null) as PersistableObjectDictionary<SolriVo>;
                XElement layoutPage = LayoutPage(pageName);
                if (layoutPage == null)
                    return;

                Grid body = new Grid();
                body.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                body.ColumnDefinitions.Add(new ColumnDefinition());
                foreach (XElement element in Body(layoutPage))
                {
                    string name = (string)element.Attribute("Name");
                    string label = (string)element.Attribute("Label");
                    FrameworkElement control = CreateControl(element, label);
                    body.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                    int row = body.RowDefinitions.Count - 1;
                    control.Margin = new Thickness(0, 3, 0, 3);
                    control.ToolTip = (string)element.Attribute("ToolTip");
                    if (control is K2TextBox)
                        ((K2TextBox)control).IsRequired = IsTrue(ResolveTokenizedControlName((string)element.Attribute("Required"), true, null));
                    Grid.SetRow(control, row);
                    if (!string.IsNullOrEmpty(label) && !(control is ToggleButton))
                    {
                        TextBlock text = new TextBlock { Text = label, Margin = new Thickness(0, 3, 8, 3), VerticalAlignment = VerticalAlignment.Center };
                        Grid.SetRow(text, row);
                        body.Children.Add(text);
                        if (name != null)
                            _labels[name] = text;
                        Grid.SetColumn(control, 1);
                    }
                    else
                    {
                        Grid.SetColumnSpan(control, 2);
                    }
                    body.Children.Add(control);
                    if (!string.IsNullOrEmpty(name))
                    {
                        control.Name = name;
                        control.Tag = string.Join("&", element.Attributes().Select(a => a.Name.LocalName + "=" + a.Value));
                        _controls[name] = control;
                        HookChangeEvents(control, element);
                    }
                }

                FrameworkElement view = (FrameworkElement)page;
                ContentControl content = view.FindName("cntBody") as ContentControl;
                if (content != null)
                    content.Content = body;
                Label header = view.FindName("lblWizardHeader") as Label;
                if (header != null)
                    header.Content = (string)layoutPage.Attribute("Title") ?? pageName;
                TextBlock footer = view.FindName("txbWelcomePageFooterDescription") as TextBlock;
                if (footer != null)
                    footer.Text = (string)layoutPage.Attribute("Description");
                displayInfoBar = !string.Equals((string)layoutPage.Attribute("ShowInfoBar"), "false", StringComparison.OrdinalIgnoreCase);
            }
            finally
            {
                page.HideBusy();
            }
        }

        private static FrameworkElement CreateControl(XElement element, string label)
        {
            switch (element.Name.LocalName.ToLowerInvariant())
            {
                case "textbox": return new TextBox();
                case "k2textbox": return new K2TextBox();
                case "k2textboxex": return new K2TextBoxEx();
                case "checkbox": return new CheckBox { Content = label };
                case "k2toggle": return new K2Toggle { Content = label };
                case "combobox": return new ComboBox();
                case "k2combobox": return new K2ComboBox();
                case "listbox": return new ListBox();
                case "datepicker": return new WizardFramework.Controls.K2DatePicker.DateControls.DatePicker();
                case "k2grid": return new K2Grid();
                case "k2referencelist": return new K2ReferenceList();
                case "k2referencescombobox": return new K2ReferencesComboBox();
                case "k2smartobjectpicker": return new K2SmartObjectPicker();
                case "breadcrumb": return new BreadCrumb();
                case "modaldialog": return new ModalDialog();
                default: return new TextBlock { Text = (string)element.Attribute("Text") ?? element.Value, TextWrapping = TextWrapping.Wrap };
            }
        }

        private void HookChangeEvents(FrameworkElement control, XElement element)
        {
            K2TextBox box = FieldBox(control);
            if (box != null)
                box.SolriVoChanged += delegate { Control_Changed(control, EventArgs.Empty); };
            else if (control is TextBox)
                ((TextBox)control).TextChanged += Control_Changed;
            else if (control is ToggleButton)
            {
                ((ToggleButton)control).Checked += Control_Changed;
                ((ToggleButton)control).Unchecked += Control_Changed;
            }
            else if (control is DatePicker)
                ((DatePicker)control).SelectedDateChanged += Control_Changed;
            else if (control is Selector)
                ((Selector)control).SelectionChanged += Control_Changed;
            else if (control is BreadCrumb)
                ((BreadCrumb)control).SelectionChanged += Control_Changed;
            else if (control is K2Grid)
                control.LostFocus += Control_Changed;
            if (IsTrue((string)element.Attribute("CreateField")))
                control.LostFocus += Control_LostFocus;
        }

        /// <summary>A user's change is saved; a toggle then shows or hides what it toggles.</summary>
        private void Control_Changed(object sender, EventArgs e)
        {
            FrameworkElement control = sender as FrameworkElement;
            if (!_changeEventsEnabled || control == null)
                return;
            K2Grid grid = control as K2Grid;
            if (grid != null)
            {
                grid.UpdateBindings();
                if (_gridfields != null && grid.ItemsSource != null)
                    foreach (FieldData row in grid.ItemsSource)
                        if (row.Value != null)
                            _gridfields[row.Name] = row.Value.Clone<SolriVo>();
            }
            else
            {
                SaveControlValue(control.Name, ControlField(control));
            }
            if (control is K2Toggle)
                DoControlVisibilityToggles((K2Toggle)control);
        }

        private void Control_LostFocus(object sender, RoutedEventArgs e)
        {
            CreateFieldsOf(((FrameworkElement)sender).Name);
        }

        /// <summary>The field box a control edits its value in (a field box itself, a dialog's, a SmartObject picker's); else null.</summary>
        private static K2TextBox FieldBox(object control)
        {
            if (control is ModalDialog)
                return ((ModalDialog)control).TxtInput;
            if (control is K2SmartObjectPicker)
                return ((K2SmartObjectPicker)control).txtInput;
            return control as K2TextBox;
        }

        /// <summary>The control's value as a field: a field box's with its parts, else its text.</summary>
        private SolriVo ControlField(object control)
        {
            K2TextBox box = FieldBox(control);
            return box != null ? box.SolriVo.Clone<SolriVo>() : new SolriVo(new ValueTypePart(ReadControlValue(control, string.Empty)));
        }

        private static string SelectorValue(object item)
        {
            FrameworkElement element = item as FrameworkElement;
            return element != null ? Convert.ToString(element.Tag ?? (element as ContentControl)?.Content, CultureInfo.InvariantCulture) : Convert.ToString(item, CultureInfo.InvariantCulture);
        }

        private string ReadControlValue(object control, string propertyName)
        {
            if (!string.IsNullOrEmpty(propertyName))
            {
                PropertyInfo property = control.GetType().GetProperty(propertyName);
                return property == null ? string.Empty : Convert.ToString(property.GetValue(control, null), CultureInfo.InvariantCulture) ?? string.Empty;
            }
            K2TextBox box = FieldBox(control);
            if (box != null)
                return box.DesignTimeValue;
            if (control is TextBox)
                return ((TextBox)control).Text;
            if (control is ToggleButton)
                return (((ToggleButton)control).IsChecked == true).ToString();
            if (control is DatePicker)
                return ((DatePicker)control).SelectedDate.HasValue ? ((DatePicker)control).SelectedDate.Value.ToString("s", CultureInfo.InvariantCulture) : string.Empty;
            if (control is Selector)
                return SelectorValue(((Selector)control).SelectedItem) ?? string.Empty;
            if (control is BreadCrumb)
                return ((BreadCrumb)control).SelectedItemId ?? string.Empty;
            return string.Empty;
        }

        private void WriteControlValue(object control, string propertyName, string value)
        {
            if (!string.IsNullOrEmpty(propertyName))
            {
                PropertyInfo property = control.GetType().GetProperty(propertyName);
                if (property != null && property.CanWrite)
                    property.SetValue(control, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(value), null);
                return;
            }
            K2TextBox box = FieldBox(control);
            if (box != null)
                box.SolriVo = new SolriVo(new ValueTypePart(value));
            else if (control is TextBox)
                ((TextBox)control).Text = value;
            else if (control is ToggleButton)
                ((ToggleButton)control).IsChecked = IsTrue(value);
            else if (control is DatePicker)
            {
                DateTime date;
                ((DatePicker)control).SelectedDate = DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : (DateTime?)null;
            }
            else if (control is Selector)
            {
                Selector list = (Selector)control;
                list.SelectedIndex = -1;
                foreach (object item in list.Items)
                    if (SelectorValue(item) == value)
                        list.SelectedItem = item;
            }
            else if (control is BreadCrumb)
                ((BreadCrumb)control).Select(value);
        }

        /// <summary>Shows or hides what the toggle toggles (controls with their labels, and pages).</summary>
        public void DoControlVisibilityToggles(K2Toggle toggle)
        {
            XElement element = LayoutControl(toggle.Name);
            if (element == null)
                return;
            foreach (string name in ToggledNames(element))
                ApplyVisibility(name);
            if (ControlsToggled != null)
                ControlsToggled(this, EventArgs.Empty);
        }

        private void ApplyVisibility(string name)
        {
            Visibility visibility = IsControlVisible(name) ? Visibility.Visible : Visibility.Collapsed;
            object control;
            object label;
            ISmartWizardPage page;
            if (_controls.TryGetValue(name, out control))
                ((UIElement)control).Visibility = visibility;
            if (_labels.TryGetValue(name, out label))
                ((UIElement)label).Visibility = visibility;
            if (_wizardpages.TryGetValue(name, out page) && page is WizardPage)
                ((WizardPage)page).Visible = visibility == Visibility.Visible;
        }

        /// <summary>Each time the page shows, whatever toggles govern is shown or hidden as they stand.</summary>
        public void PageActivate(string pageName, Dispatcher dispatcher)
        {
            foreach (XElement toggle in Toggles())
                foreach (string name in ToggledNames(toggle))
                    ApplyVisibility(name);
        }

        /// <summary>The shown controls of the layout page, in layout order.</summary>
        public IEnumerable<FrameworkElement> GetControlsOnPage(string pageName)
        {
            List<FrameworkElement> controls = new List<FrameworkElement>();
            object control;
            foreach (XElement element in Body(LayoutPage(pageName)))
                if ((string)element.Attribute("Name") != null && _controls.TryGetValue((string)element.Attribute("Name"), out control))
                    controls.Add((FrameworkElement)control);
            return controls;
        }

        public string GetControlAttribute(FrameworkElement control, string attributeName)
        {
            return Attribute(control.Name, attributeName);
        }

        /// <summary>A control of the layout whose value counts: named in the layout, and not hidden by a toggle.</summary>
        public bool MustSaveControl(FrameworkElement control)
        {
            return LayoutControl(control.Name) != null && IsControlVisible(control.Name);
        }

        public void CheckTextControlForItemReferenceUsage(TextBox textBox)
        {
            CheckItemReferenceUsage(textBox.Name, textBox.Text);
        }

        /// <summary>
        /// Fills a control that is still empty with what the layout gives it: the Item elements of
        /// a list (Value attribute, the text shown), the Field rows of a grid, the Item tree (Id,
        /// Name) of a bread crumb, the Item values of a dialog. The page then shows its saved value.
        /// </summary>
        public void ControlLoadHandler(string pageName, string controlName)
        {
            object control;
            XElement element = LayoutControl(controlName);
            if (element == null || !_controls.TryGetValue(controlName, out control))
                return;
            bool populated = false;
            if (control is K2Grid && ((K2Grid)control).ItemsSource == null)
            {
                ((K2Grid)control).ItemsSource = GridRows(element);
                populated = true;
            }
            else if (control is ItemsControl && !(control is K2ReferenceList) && !(control is K2ReferencesComboBox) && ((ItemsControl)control).Items.Count == 0 && element.Elements("Item").Any())
            {
                foreach (XElement item in element.Elements("Item"))
                {
                    ListBoxItem listItem = control is ComboBox ? new ComboBoxItem() : new ListBoxItem();
                    listItem.Content = item.Value;
                    listItem.Tag = (string)item.Attribute("Value") ?? item.Value;
                    ((ItemsControl)control).Items.Add(listItem);
                }
                populated = true;
            }
            else if (control is BreadCrumb && ((BreadCrumb)control).Root == null)
            {
                ((BreadCrumb)control).Root = CrumbTree(element);
                populated = true;
            }
            else if (control is ModalDialog && ((ModalDialog)control).Choices.Count == 0)
            {
                foreach (XElement item in element.Elements("Item"))
                    ((ModalDialog)control).Choices.Add((string)item.Attribute("Value") ?? item.Value);
                populated = true;
            }
            ISmartWizardPage page;
            if (populated && _wizardpages.TryGetValue(pageName, out page))
                page.OnControlPopulated(control);
        }

        private static BreadCrumbItem CrumbTree(XElement element)
        {
            BreadCrumbItem item = new BreadCrumbItem((string)element.Attribute("Id"), (string)element.Attribute("Name") ?? (string)element.Attribute("Label"));
            foreach (XElement child in element.Elements("Item"))
                item.Items.Add(CrumbTree(child));
            return item;
        }

        /// <summary>
        /// Fills an item-reference list with the process's item references (of its ReferenceType)
        /// as they stand now; the page then shows its saved value.
        /// </summary>
        public void ControlRefLoadHandler(string pageName, string controlName)
        {
            object control;
            if (!_controls.TryGetValue(controlName, out control) || !(control is K2ReferenceList || control is K2ReferencesComboBox))
                return;
            ItemsControl list = (ItemsControl)control;
            bool enabled = _changeEventsEnabled;
            DisableChangeEvent();
            list.Items.Clear();
            foreach (string name in ItemReferenceNames(Attribute(controlName, "ReferenceType")))
                list.Items.Add(name);
            _changeEventsEnabled = enabled;
            ISmartWizardPage page;
            if (_wizardpages.TryGetValue(pageName, out page))
                page.OnControlPopulated(control);
        }
    }
}
