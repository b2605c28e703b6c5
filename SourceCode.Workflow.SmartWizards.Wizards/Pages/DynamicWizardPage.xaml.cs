/*
 * Drives one page of a wizard whose controls are built from XML by a shared SmartWizardRendering
 * object, which holds the control set, page order and change-event switch for all pages.
 * ActivateFirstTime renders the page once, and each later OnActivate restyles the controls, loads
 * saved values from the event item's myfields and gridfields, and applies queued values from
 * ValuesToSet. OnValidate checks required controls, regex rules and duplicate item references
 * before the wizard may move on. ShowBusy and HideBusy keep a nesting count behind a busy overlay.
 * CreateDatafields and then CreateOutcomes add process data fields and two rule-driven lines; they
 * share the _resultField result, so they must run in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Linq;
using System.Xml.XPath;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.SmartWizards.Design;
using SourceCode.Workflow.SmartWizards.Framework;
using SourceCode.Workflow.SmartWizards.Wizards.Resources;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using DatePicker = SourceCode.Workflow.WizardFramework.Controls.K2DatePicker.DateControls.DatePicker;

namespace SourceCode.Workflow.SmartWizards.Wizards.Pages
{
    public partial class DynamicWizardPage : WizardPage, ISmartWizardPage
    {
        /// <summary>
        /// Raised by HideBusy each time the busy count drops to zero, so listeners can resume once
        /// every pending ShowBusy call has been matched.
        /// </summary>
        public event EventHandler NotBusyAnymore;

        /// <summary>
        /// The overlay element now in grdRoot: either the bare animated image or the Border that
        /// wraps it with a caption. It is null while the page is not busy.
        /// </summary>
        FrameworkElement _busyIndicatorRoot;
        /// <summary>
        /// Shared with the owning event and every other page; it holds the controls, the wizard XML
        /// and the handlers that this page calls by page name.
        /// </summary>
        SmartWizardRendering _rendering;
        string _pageName;
        /// <summary>
        /// The process's "ItemReferences" XML field, set on the first render. The
        /// duplicate-reference checks skip their lookup while this is still null.
        /// </summary>
        XmlField _itemrefxml;
        bool _displayInfoBar = true;
        /// <summary>
        /// Guards ActivateFirstTime so that RenderWizard builds the controls only once per page
        /// instance.
        /// </summary>
        bool _activated;
        /// <summary>
        /// Set on the first OnActivate. It limits PageLoadHandler to one call, and OnValidate fails
        /// a never-shown page when MustCompleteAllPages is on.
        /// </summary>
        bool _hasActivatedOnce;
        bool _deactivated;
        /// <summary>
        /// Result of the most recent OnValidate. It is reset to false at the start of each run, so
        /// it also stays false when that run returns early.
        /// </summary>
        bool _previousValidate;
        /// <summary>
        /// Nesting depth of ShowBusy calls. The overlay is built when this goes from 0 to 1 and
        /// removed when HideBusy brings it back to 0.
        /// </summary>
        int _busyCounter;
        bool _itemReferenceError;
        bool _itemReferenceDisplayNameError;
        /// <summary>
        /// Scratch state for the recursive getLineName; CreateOutcomes resets these four fields
        /// before each call.
        /// </summary>
        string _lineName = string.Empty;
        string _origanalLineName = string.Empty;
        /// <summary>
        /// Yes/No result field picked by CreateDatafields in for-each mode. CreateOutcomes compares
        /// it with true and false in the two line rules, and leaves the lines without rules while
        /// it is null.
        /// </summary>
        DataField _resultField;
        int _lineNameCounter;
        bool _isCurrentActivityLine;
        /// <summary>
        /// Scratch state for the recursive getDataFieldName; the caller resets all three fields
        /// before each call.
        /// </summary>
        string _dataFieldName = string.Empty;
        string _origanalDataFieldName = string.Empty;
        int _dataFieldNameCounter;


        /// <summary>
        /// Takes the rendering from the event, so all pages of one event share a single control
        /// set. The help index is looked up by page name.
        /// </summary>
        public DynamicWizardPage(K2SmartWizardEvent theEvent, string pageName)
            : base(theEvent)
        {
            _rendering = theEvent._rendering;
            _pageName = pageName;
            InitializeComponent();
            this.PageHelpIndex = _rendering.GetPageHelpIndex(pageName);

            // The subscription is never removed, so the rendering keeps a reference to this page
            // for as long as it lives.
            _rendering.ControlsToggled += _rendering_ControlsToggled;
        }

        /// <summary>
        /// Forces the host window to lay out again after controls have been shown or hidden, and
        /// does nothing when the host is not a WPF Window.
        /// </summary>
        private void _rendering_ControlsToggled(object sender, EventArgs e)
        {
            if (this.Wizard != null && this.Wizard.Host != null && this.Wizard.Host is Window)
            {
                // The 50 ms delay lets the visibility change reach the visual tree first. A new
                // timer is made on each toggle, and stopping it in the first tick makes it fire
                // only once.
                DispatcherTimer resizeTimer = new DispatcherTimer();
                resizeTimer.Interval = TimeSpan.FromMilliseconds(50);
                resizeTimer.Tick += (sender1, e1) =>
                {
                    resizeTimer.Stop();
                    //Triggers a render layout of the wizard.
                    object oldContent = (this.Wizard.Host as Window).Content;
                    (this.Wizard.Host as Window).Content = null;
                    (this.Wizard.Host as Window).Content = oldContent;
                };
                resizeTimer.Start();
            }
        }

        /// <summary>
        /// Returns the process-level "ItemReferences" XML field. If it is missing, it creates the
        /// field with an empty itemReferences root, local scope and a minimal schema, and adds it
        /// to the process. Later calls then find that field instead of adding a second one.
        /// </summary>
        protected XmlField GetItemRefXML()
        {
            XmlField itemRefField = null;

            if (!((K2SmartWizardEvent)this.DataObject).EventItem.Event.Activity.Process.XmlFields.Contains("ItemReferences"))
            {
                itemRefField = new XmlField("ItemReferences", "");
                itemRefField.Category = "None";
                itemRefField.Scope = FieldScope.Local;
                itemRefField.XslDocument = "";
                itemRefField.SchemaURI = "<?xml version=\"1.0\"?><xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"XmlDocument\"><xs:complexType><xs:sequence /></xs:complexType></xs:element></xs:schema>";
                itemRefField.Value = "<itemReferences></itemReferences>";
                itemRefField.Hidden = false;
                ((K2SmartWizardEvent)this.DataObject).EventItem.Event.Activity.Process.XmlFields.Add(itemRefField);
            }
            else
            {
                itemRefField = ((K2SmartWizardEvent)this.DataObject).EventItem.Event.Activity.Process.XmlFields["ItemReferences"];
            }

            return itemRefField;
        }


        /// <summary>
        /// Renders the page the first time it is shown. It marks the page as current and copies the
        /// rendering's wizard XML onto the event item before anything is built.
        /// </summary>
        internal void ActivateFirstTime()
        {
            // Activate the first page
            _rendering.setCurrentPage(_pageName);

            // The parent window and the event item are handed to RenderWizard for the dialogs and
            // pickers it builds; the event item also serves as their plugin context.
            Window avalonParentWindow = (Window)this.Wizard.Host.AvalonWindowObject;
            object theEvent = ((K2SmartWizardEvent)this.DataObject).EventItem;
            ((K2SmartWizardEvent)this.DataObject).EventItem.WizardXML = _rendering._wizardXML;

            if (!_activated)
            {
                // The item-reference field must be in place on the rendering before RenderWizard
                // runs, because the rendered controls can record item references in it.
                _itemrefxml = GetItemRefXML();
                _rendering.ItemReferencesXmlField = _itemrefxml;
                // RenderWizard decides through the ref flag whether the info bar is shown; it
                // starts out true.
                _rendering.RenderWizard(this, avalonParentWindow, theEvent, _pageName, ((K2SmartWizardEvent)this.DataObject).EventItem.myfields, ref _displayInfoBar);
                this.IsInfoBarVisible = _displayInfoBar;
            }

            _activated = true;
        }

        public void Activate()
        {
            OnActivate();
        }

        /// <summary>
        /// Runs on every visit to the page. After the one-time page-load handler, it refreshes
        /// every control in _rendering._controls (which can include other pages' controls), then
        /// toggle-driven visibility, then queued value assignments. It always returns true.
        /// </summary>
        protected override bool OnActivate()
        {
            if (_hasActivatedOnce == false)
            {
                // PageLoadHandler fires only on the first visit; PageActivate below fires on every
                // visit.
                _rendering.PageLoadHandler(_pageName, this.Dispatcher);
            }
            _hasActivatedOnce = true;

            this.Wizard.Host.ShowObjectBrowser();
            _rendering.setCurrentPage(_pageName);
            _rendering.PageActivate(_pageName, this.Dispatcher);

            Window avalonParentWindow = (Window)this.Wizard.Host.AvalonWindowObject;
            object theEvent = ((K2SmartWizardEvent)this.DataObject).EventItem;

            SourceCode.Framework.PersistableObjectDictionary<SolriVo> myFields = ((K2SmartWizardEvent)this.DataObject).EventItem.myfields;
            SourceCode.Framework.PersistableObjectDictionary<SolriVo> gridFields = ((K2SmartWizardEvent)this.DataObject).EventItem.gridfields;

            List<K2Toggle> masterToggles = new List<K2Toggle>();
            // Each control first gets its style and load handlers, and then its saved value.
            // Toggles are collected for the pass below.
            foreach (FrameworkElement ctrl in _rendering._controls.Values)
            {
                if (ctrl is K2Toggle)
                {
                    masterToggles.Add(ctrl as K2Toggle);
                }
                SetControlBasics(ctrl);
                SetControlValueNow(ctrl, gridFields, myFields, avalonParentWindow, theEvent);

            }

            // Visibility toggles run only after every saved value is loaded, so a toggle that was
            // saved as checked shows or hides its dependants with the loaded state in place.
            // Unchecked toggles are not applied here.
            foreach (K2Toggle toggle in masterToggles)
            {
                if (toggle.IsChecked.Value)
                {
                    _rendering.DoControlVisibilityToggles(toggle);
                }
            }
            masterToggles.Clear();

            Tuple<string, string, string> valueSetter = null;
            // ValuesToSet is filled by addItemsToValuesToSet, which inserts at index 0. Walking
            // from the last index down applies the oldest entry first, and RemoveAt(i) leaves the
            // indices still to visit unchanged. Entries whose control is not on this page stay
            // queued for a later page.
            if (((K2SmartWizardEvent)this.DataObject).EventItem.ValuesToSet.Count > 0)
            {
                for (int i = ((K2SmartWizardEvent)this.DataObject).EventItem.ValuesToSet.Count - 1; i > -1; i--)
                {
                    valueSetter = ((K2SmartWizardEvent)this.DataObject).EventItem.ValuesToSet[i];
                    if (_rendering.controlOnCurrentPage(valueSetter.Item1, this.Dispatcher))
                    {
                        _rendering.setControlValue(valueSetter.Item1, valueSetter.Item2, valueSetter.Item3, this.Dispatcher);
                        ((K2SmartWizardEvent)this.DataObject).EventItem.ValuesToSet.RemoveAt(i);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Applies page-resource styles by control kind, wires a SmartObject picker's text box to
        /// the host, and then runs the rendering's control and reference load handlers for the
        /// control's name.
        /// </summary>
        private void SetControlBasics(FrameworkElement ctrl)
        {

            string cName = ctrl.Name;

            if (ctrl is CheckBox)
            {
                (ctrl as CheckBox).Style = (Style)this.Resources["SmartWizardsCheckBox"];
            }
            else if (ctrl is SourceCode.Workflow.SmartWizards.Framework.K2ReferenceList)
            {
                (ctrl as K2ReferenceList).Style = (Style)this.Resources["SmartWizardsK2ComboBox"];
            }
            else if (ctrl is SourceCode.Workflow.WizardFramework.Controls.K2SmartObjectPicker)
            {
                (ctrl as K2SmartObjectPicker).btnEllipses.Style = (Style)this.Resources["K2ContextBrowserButtonStyle"];

                // The plugin context is refreshed before the host's service provider is copied
                // into the picker's text box.
                this.OnSetPluginContext();
                if (this.Wizard != null && this.Wizard.Host != null)
                {
                    (ctrl as K2SmartObjectPicker).txtInput.PluginContext = this.Wizard.Host.ServiceProvider;
                    // The host's window handle is used only when no WPF parent window has been
                    // set. SetControlValueNow sets ParentWindow later in OnActivate.
                    if ((ctrl as K2SmartObjectPicker).txtInput.ParentWindow == null)
                    {
                        (ctrl as K2SmartObjectPicker).txtInput.ParentWindowHandle = this.Wizard.Host.WindowHandle;
                    }
                }
                (ctrl as K2SmartObjectPicker).txtInput.ContextBrowserButton = (ctrl as K2SmartObjectPicker).btnEllipses;
                (ctrl as K2SmartObjectPicker).txtInput.FieldPartFilter = new Type[] { typeof(SourceCode.Workflow.Design.SmartObjectFieldPart) };
            }

            _rendering.ControlLoadHandler(_pageName, cName);
            _rendering.ControlRefLoadHandler(_pageName, cName);
        }

        /// <summary>
        /// Shows the saved value in the control as the controls keep it: a field box (also the box
        /// of a dialog or of a SmartObject picker) the saved field with its parts, a grid each row's
        /// field from gridFields (by row name), any other control the saved text. Change events are
        /// off meanwhile, so showing a value is not saved back as an edit.
        /// </summary>
        private void SetControlValueNow(FrameworkElement ctrl, SourceCode.Framework.PersistableObjectDictionary<SolriVo> gridFields, SourceCode.Framework.PersistableObjectDictionary<SolriVo> myFields, Window avalonParentWindow, object theEvent)
        {
            // The try/finally turns change events back on even if loading a value throws.
            _rendering.DisableChangeEvent();
            try
            {
                // Finds the text box to fill: the inner box of a ModalDialog or a SmartObject
                // picker, or the control itself if it is a K2TextBox. It is null for every other
                // control.
                K2TextBox box = ctrl is ModalDialog ? ((ModalDialog)ctrl).TxtInput : ctrl is K2SmartObjectPicker ? ((K2SmartObjectPicker)ctrl).txtInput : ctrl as K2TextBox;
                if (box != null)
                {
                    box.ParentWindow = avalonParentWindow;
                    if (box.PluginContext == null)
                        box.PluginContext = theEvent;
                }

                if (ctrl is K2Grid)
                {
                    K2Grid grid = (K2Grid)ctrl;
                    if (grid.ItemsSource != null)
                    {
                        // Grid rows are matched by FieldData.Name. Each text box in a matching row
                        // gets its own clone, so later edits in a cell do not change the stored
                        // gridFields entry.
                        foreach (FieldData row in grid.ItemsSource)
                        {
                            if (gridFields.ContainsKey(row.Name))
                            {
                                foreach (K2TextBox cell in grid.GetItemK2TextBoxes(row))
                                    cell.SolriVo = gridFields[row.Name].Clone<SolriVo>();
                            }
                        }
                        grid.UpdateBindings();
                    }
                }
                else if (myFields.ContainsKey(ctrl.Name))
                {
                    // Text boxes take the whole saved value with its parts. Other controls get
                    // only the saved DesignTimeValue through the rendering.
                    if (box != null)
                        box.SolriVo = myFields[ctrl.Name].Clone<SolriVo>();
                    else
                        _rendering.setControlValue(ctrl.Name, string.Empty, myFields[ctrl.Name].DesignTimeValue, this.Dispatcher);
                }
            }
            finally
            {
                _rendering.EnableChangeEvent();
            }
        }

        /// <summary>
        /// Reloads the saved value into a control whose items have just been filled, for example
        /// after an asynchronous load.
        /// </summary>
        public void OnControlPopulated(object control)
        {
            _rendering.DisableChangeEvent();
            SourceCode.Framework.PersistableObjectDictionary<SolriVo> myFields = ((K2SmartWizardEvent)this.DataObject).EventItem.myfields;
            SourceCode.Framework.PersistableObjectDictionary<SolriVo> gridFields = ((K2SmartWizardEvent)this.DataObject).EventItem.gridfields;

            Window avalonParentWindow = (Window)this.Wizard.Host.AvalonWindowObject;
            object theEvent = ((K2SmartWizardEvent)this.DataObject).EventItem;
            SetControlValueNow((FrameworkElement)control, gridFields, myFields, avalonParentWindow, theEvent);

            _rendering.EnableChangeEvent();

            // A combo box with exactly one item and nothing selected gets that item selected. This
            // happens after change events are enabled again, so the selection is not muted like
            // the reload above.
            if (control is ComboBox && (control as ComboBox).Items.Count == 1 && (control as ComboBox).SelectedIndex == -1)
            {
                (control as ComboBox).SelectedIndex = 0;
            }
        }


        /// <summary>
        /// Builds a prefixed name from a mapping's parts: "DF_" for a data field, "XF_" for an XML
        /// field and "WF_" for a workflow context field. If several parts match, the last one wins.
        /// For example, one DataFieldPart with text "Amount" gives "DF_Amount"; no matching part
        /// gives "".
        /// </summary>
        protected string ResolveReturnMappingType(SolriVo returnmapping)
        {
            string returnmappingvalue = "";
            foreach (SolriVoPart part in returnmapping.Parts)
            {
                Type partType = part.GetType();
                if (partType == typeof(DataFieldPart))
                {
                    returnmappingvalue = "DF_" + part.Text;
                }
                else if (partType == typeof(XmlFieldPart))
                {
                    returnmappingvalue = "XF_" + part.Text;
                }
                else if (partType == typeof(WorkflowContextFieldPart))
                {
                    returnmappingvalue = "WF_" + part.Text;
                }
            }

            return returnmappingvalue;
        }

        public bool PreviousValidate
        {
            get
            {
                return _previousValidate;
            }
        }

        public bool Validate()
        {
            return OnValidate();
        }

        /// <summary>
        /// Returns false while busy or while a must-complete page has never been shown. Otherwise
        /// it checks every savable control on the page, shows an error on each failing control and
        /// then clears the flag. The result is also stored in _previousValidate.
        /// </summary>
        protected override bool OnValidate()
        {
            _previousValidate = false;

            // wait if busy
            if (_busyCounter > 0)
            {
                return false;
            }

            // check if required field is empty and show an error if needed
            if (_rendering.MustCompleteAllPages && _hasActivatedOnce == false)
            {
                return false;
            }
            bool returnValue = true;

            // Branches compare exact runtime types, so a control whose type derives from one of
            // these gets only the regex check below.
            foreach (FrameworkElement control in _rendering.GetControlsOnPage(_pageName))
            {
                if (_rendering.MustSaveControl(control))
                {
                    Type cType = control.GetType();


                    // The "Required" tag value may contain a control-name token, which is resolved
                    // first. A missing value, or one that is not "true" or "false", leaves
                    // required false.
                    string requiredString = _rendering.GetControlAttribute(control, "Required");
                    requiredString = _rendering.ResolveTokenizedControlName(requiredString, true, this.Dispatcher);

                    bool required = false;
                    if (!string.IsNullOrEmpty(requiredString))
                        bool.TryParse(requiredString, out required);

                    // The text-box branches use the box's own IsRequired instead of the tag
                    // attribute. They are the only branches that clear an earlier error when the
                    // check passes.
                    if (cType == typeof(K2TextBox))
                    {
                        K2TextBox tb = (K2TextBox)control;
                        if (tb.IsRequired && tb.IsEmpty)
                        {
                            ShowK2Error(tb, Resource.Required_Field);
                            returnValue = false;
                        }
                        else
                        {
                            HideK2Error(tb);
                        }
                    }
                    else if (cType == typeof(K2TextBoxEx))
                    {
                        K2TextBoxEx tb = (K2TextBoxEx)control;
                        if (tb.IsRequired && tb.IsEmpty)
                        {
                            ShowK2Error(tb, Resource.Required_Field);
                            returnValue = false;
                        }
                        else
                        {
                            HideK2Error(tb);
                        }
                    }
                    else if (cType == typeof(K2Grid))
                    {
                        K2Grid dg = control as K2Grid;
                        // Bindings are pushed before the cells are read, so values typed but not
                        // yet committed are counted.
                        dg.UpdateBindings();
                        if (dg.ItemsSource != null)
                        {
                            foreach (object item in dg.ItemsSource)
                            {
                                List<K2TextBox> items = dg.GetItemK2TextBoxes(item);
                                foreach (K2TextBox tb in items)
                                {
                                    // A cell is required if either the box or its row's FieldData
                                    // says so. A failing cell skips HideK2Error through continue,
                                    // so its error stays visible.
                                    if (tb.IsRequired || (item as FieldData).Required)
                                    {
                                        if (tb.IsEmpty)
                                        {
                                            ShowK2Error(tb, Resource.Required_Field);
                                            returnValue = false;
                                            continue;
                                        }
                                    }

                                    HideK2Error(tb);
                                }
                            }
                            if (returnValue == false)
                            {
                                ShowK2Error(dg, Resource.Required_K2Grid);
                            }
                        }
                        else
                        {
                            // A required grid that has no ItemsSource fails without showing an
                            // error on any control.
                            if (required)
                            {
                                returnValue = false;
                            }
                        }
                    }
                    else if (cType == typeof(TextBox))
                    {
                        TextBox tb = control as TextBox;
                        if (required && string.IsNullOrEmpty(tb.Text))
                        {
                            ShowK2Error(tb, Resource.Required_Field);
                            returnValue = false;
                        }

                        // Plain text boxes are also scanned for item-reference usage, whether or
                        // not they passed.
                        _rendering.CheckTextControlForItemReferenceUsage(tb);
                    }
                    else if (cType == typeof(CheckBox))
                    {
                        CheckBox cb = control as CheckBox;
                        // A CheckBox can have a null IsChecked only when it is three-state, so a
                        // required two-state box never fails here.
                        if (required && !cb.IsChecked.HasValue)
                        {
                            ShowK2Error(cb, Resource.Required_Field);
                            returnValue = false;
                        }
                        //Need to check here if there're other checkboxes with same value which are checked, don't bother with this
                        //check if IsEnabled false
                        else if (cb.IsEnabled)
                        {
                            //no sense to continue the check if the current one is checked
                            if (cb.IsChecked != true)
                            {
                                // An unchecked, enabled check box fails only when it belongs to a
                                // CheckBoxGroup in which no other member is checked; see
                                // IsAnyCheckboxesInGroupChecked.
                                if (!IsAnyCheckboxesInGroupChecked(cb))
                                {
                                    ShowK2Error(cb, Resource.Required_Checkbox_Group);
                                    returnValue = false;
                                }
                            }
                        }
                    }
                    else if (cType == typeof(K2Toggle))
                    {
                        K2Toggle tg = control as K2Toggle;
                        if (required)
                        {
                            if (!tg.IsChecked.HasValue)
                            {
                                ShowK2Error(tg, Resource.Required_Field);
                                returnValue = false;
                            }
                        }
                    }
                    else if (cType == typeof(ListBox))
                    {
                        ListBox lb = control as ListBox;
                        if (required && (lb.SelectedItem == null || lb.SelectedIndex <= -1))
                        {
                            ShowK2Error(lb, Resource.Required_Field);
                            returnValue = false;
                        }
                    }
                    else if (cType == typeof(ComboBox))
                    {
                        ComboBox cb = control as ComboBox;
                        if (required && (cb.SelectedItem == null || cb.SelectedIndex <= -1))
                        {
                            ShowK2Error(cb, Resource.Required_Field);
                            returnValue = false;
                        }
                    }
                    else if (cType == typeof(BreadCrumb))
                    {
                        BreadCrumb bz = control as BreadCrumb;
                        // A required crumb fails when nothing is selected, when the selected crumb
                        // id equals the selected item id, or when the selected item has no id.
                        if (required && (bz.SelectedItem == null || bz.SelectedCrumbId == bz.SelectedItemId || bz.SelectedItem.Id == null))
                        {
                            ShowK2Error(bz, Resource.Required_Field);
                            returnValue = false;
                        }
                    }
                    else if (cType == typeof(ModalDialog))
                    {
                        ModalDialog modal = control as ModalDialog;
                        if (required && modal.TxtInput.IsEmpty)
                        {
                            ShowK2Error(modal, Resource.Required_Field);
                            returnValue = false;
                        }
                    }
                    else if (cType == typeof(K2ComboBox))
                    {
                        K2ComboBox k2cb = control as K2ComboBox;
                        if (required && (k2cb.SelectedItem == null || k2cb.SelectedIndex <= -1))
                        {
                            ShowK2Error(k2cb, Resource.Required_Field);
                            returnValue = false;
                        }
                    }
                    else if (cType == typeof(K2ReferenceList))
                    {
                        K2ReferenceList k2cb = control as K2ReferenceList;
                        if (required && (k2cb.SelectedItem == null || k2cb.SelectedIndex <= -1))
                        {
                            ShowK2Error(k2cb, Resource.Required_Field);
                            returnValue = false;
                        }
                    }
                    else if (cType == typeof(K2ReferencesComboBox))
                    {
                        K2ReferencesComboBox k2cb = control as K2ReferencesComboBox;
                        if (required && (k2cb.SelectedItem == null || k2cb.SelectedIndex <= -1))
                        {
                            ShowK2Error(k2cb, Resource.Required_Field);
                            returnValue = false;
                        }
                    }
                    else if (cType == typeof(DatePicker))
                    {
                        DatePicker dp = control as DatePicker;
                        if (required && !dp.IsValid)
                        {
                            ShowK2Error(dp, Resource.Required_Field);
                            returnValue = false;
                        }
                    }
                    else if (cType == typeof(K2SmartObjectPicker))
                    {
                        K2SmartObjectPicker k2cb = control as K2SmartObjectPicker;
                        // A required picker fails only while SmartObjectName is null.
                        if (required && k2cb.SmartObjectName == null)
                        {
                            ShowK2Error(k2cb, Resource.Required_Field);
                            returnValue = false;
                        }
                    }

                    #region Checks RegEx

                    // The regex runs against the control's text value and is skipped when the
                    // value is empty or is a field reference. A required control is checked even
                    // when disabled; an optional one only when enabled.
                    ValidationItem valitm = _rendering.getControlValidation(control.Name);
                    if (valitm.RequiresValidation)
                    {
                        string regexString = valitm.RegexString;

                        string controlValue = _rendering.getControlValue(control.Name, string.Empty, false);

                        if (required && !string.IsNullOrEmpty(controlValue))
                        {
                            if (!_rendering.controlValueIsFieldPart(control.Name) && !Regex.IsMatch(controlValue, regexString))
                            {
                                returnValue = false;
                                ShowK2Error(control, valitm.ErrorString);
                            }
                        }
                        else if (!required && !_rendering.controlValueIsFieldPart(control.Name) && !string.IsNullOrEmpty(controlValue) && control.IsEnabled)
                        {
                            if (!Regex.IsMatch(controlValue, regexString))
                            {
                                returnValue = false;
                                ShowK2Error(control, valitm.ErrorString);
                            }
                        }
                    }

                    #endregion
                }
            }

            #region Checks for missing datafields

            string dataFieldName = "";
            string dataFieldDisplayName = "";
            bool checkedDataFieldName = false;
            bool checkedDataFieldDisplayName = false;
            // Asks the rendering whether saving would create an item reference whose name or
            // display name is already used. The two checked flags report which one clashed.
            if (_rendering.IsGoingToCreateDuplicateItemReference(this.Dispatcher, ref dataFieldName, ref dataFieldDisplayName, ref checkedDataFieldDisplayName, ref checkedDataFieldName))
            {
                // A name clash shows only the name warning, even when the display name clashes as
                // well. Any clash makes the validation fail.
                if (checkedDataFieldName)
                {
                    SourceCode.Workflow.VisualDesigners.WizardHost.ModalWindow.ShowMessage(
                            this.Wizard.Host.WindowHandle,
                            ModalWindowIconTypes.Warning,
                            Properties.Resources.ItemReferenceNameUsedDialogTitle,
                            string.Format(Properties.Resources.ItemReferenceNameUsedDialogDescription, dataFieldName, dataFieldDisplayName),
                            ModalWindowButtonTypes.OK);
                }

                if (checkedDataFieldDisplayName && !checkedDataFieldName)
                {
                    SourceCode.Workflow.VisualDesigners.WizardHost.ModalWindow.ShowMessage(
                            this.Wizard.Host.WindowHandle,
                            ModalWindowIconTypes.Warning,
                            Properties.Resources.ItemReferenceDisplayNameUsedDialogTitle,
                            string.Format(Properties.Resources.ItemReferenceDisplayNameUsedDialogDescription, dataFieldName, dataFieldDisplayName),
                            ModalWindowButtonTypes.OK);

                    returnValue = false;
                }

                returnValue = false;
            }
            #endregion

            _previousValidate = returnValue;
            return returnValue;
        }

        /// <summary>
        /// Returns true when the check box has no CheckBoxGroup, when no other check box on the
        /// page shares its group (compared without case), or when another member is checked. For
        /// example, boxes A and B in group "G1" with only B checked make A pass.
        /// </summary>
        bool IsAnyCheckboxesInGroupChecked(FrameworkElement control)
        {
            string checkboxGroup = _rendering.GetControlAttribute(control, "CheckBoxGroup");
            if (string.IsNullOrEmpty(checkboxGroup))
            {
                return true;
            }

            List<CheckBox> groupCheckBoxes = new List<CheckBox>();
            //lets get all the check boxes from the same group, need to check the values
            foreach (FrameworkElement ctrl in _rendering.GetControlsOnPage(_pageName))
            {
                if (ctrl is CheckBox)
                {
                    string groupValue = _rendering.GetControlAttribute(ctrl, "CheckBoxGroup");
                    if (!string.IsNullOrEmpty(groupValue) && groupValue.Equals(checkboxGroup, StringComparison.OrdinalIgnoreCase) && !ctrl.Name.Equals((control as CheckBox).Name))
                    {
                        groupCheckBoxes.Add(ctrl as CheckBox);
                    }
                }
            }
            if (groupCheckBoxes.Count == 0)
            {
                return true;
            }

            foreach (CheckBox cb in groupCheckBoxes)
            {
                if (cb.IsChecked.Value == true)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Reads one attribute from a Tag string shaped like "Required=true&amp;CheckBoxGroup=G1".
        /// For "Required" that example gives "true". Names are matched with case. A segment with no
        /// '=' or with more than one '=' is skipped, and a missing or empty Tag gives an empty
        /// string.
        /// </summary>
        public string GetControlAttribute(FrameworkElement control, string attributeName)
        {
            string tag = (string)control.Tag;
            if (!string.IsNullOrEmpty(tag))
            {

                string[] tags = tag.Split('&');

                if (tags.Length > 0)
                {
                    for (int i = 0; i < tags.Length; i++)
                    {
                        string[] tagAttributes = tags[i].Split('=');
                        if (tagAttributes.Length == 2 && tagAttributes[0] == attributeName)
                        {
                            return tagAttributes[1];
                        }
                    }
                }
            }

            return string.Empty;
        }

        #region ISmartWizardPage Members



        /// <summary>
        /// Undoes one ShowBusy. For example, two ShowBusy calls followed by one HideBusy leave the
        /// count at 1 and the overlay in place; the second HideBusy removes it. A call at zero is
        /// clamped back to 0 and still runs the teardown and raises NotBusyAnymore.
        /// </summary>
        public void HideBusy()
        {
            _busyCounter -= 1;
            if (_busyCounter <= 0)
            {
                _busyCounter = 0;
                if (_busyIndicatorRoot != null)
                {
                    this.grdRoot.Children.Remove(_busyIndicatorRoot);
                }
                this.cntBody.IsEnabled = true;
                _busyIndicatorRoot = null;

                base.Wizard.Host.ResetMouseCursor();

                if (NotBusyAnymore != null)
                {
                    NotBusyAnymore(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Inserts at the front of the queue. OnActivate reads from the back, so entries are
        /// applied in the order they were added.
        /// </summary>
        public void addItemsToValuesToSet(string outputControl, string outputProperty, string inputValue)
        {
            ((K2SmartWizardEvent)this.DataObject).EventItem.ValuesToSet.Insert(0, new Tuple<string, string, string>(outputControl, outputProperty, inputValue));
        }

        /// <summary>
        /// Only the first of nested calls builds the overlay, turns off cntBody and sets the wait
        /// cursor. Later calls only raise the count. A non-empty text wraps the 76×76 image in a
        /// half-transparent bordered box with the text under it.
        /// </summary>
        public void ShowBusy(string busyText)
        {

            if (_busyCounter == 0)
            {
                base.Wizard.Host.ChangeMouseCursorToWaiting();
                // Clears any overlay still attached, so that grdRoot never holds two of them.
                if (_busyIndicatorRoot != null)
                {
                    this.grdRoot.Children.Remove(_busyIndicatorRoot);
                }
                this.cntBody.IsEnabled = false;
                _busyIndicatorRoot = new GifImage();
                (_busyIndicatorRoot as GifImage).Bitmap = Properties.Resources.loader_black;
                _busyIndicatorRoot.Width = 76;
                _busyIndicatorRoot.Height = 76;
                _busyIndicatorRoot.SnapsToDevicePixels = true;
                _busyIndicatorRoot.HorizontalAlignment = HorizontalAlignment.Center;
                _busyIndicatorRoot.VerticalAlignment = VerticalAlignment.Center;
                // The high z-index keeps the overlay above the page body in grdRoot.
                Panel.SetZIndex(_busyIndicatorRoot, 1000);

                if (!string.IsNullOrEmpty(busyText))
                {
                    Border container = new Border() { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center, Child = new Grid(), BorderThickness = new Thickness(1), CornerRadius = new CornerRadius(2), Background = new SolidColorBrush(Color.FromArgb(100, 255, 255, 255)), BorderBrush = new SolidColorBrush(Color.FromArgb(100, 100, 100, 100)), Padding = new Thickness(10) };
                    Panel.SetZIndex(container, 1000);
                    (container.Child as Grid).RowDefinitions.Add(new RowDefinition() { Height = new GridLength(0, GridUnitType.Auto) });
                    (container.Child as Grid).RowDefinitions.Add(new RowDefinition() { Height = new GridLength(0, GridUnitType.Auto) });
                    Grid.SetRow(_busyIndicatorRoot, 0);
                    (container.Child as Grid).Children.Add(_busyIndicatorRoot);
                    TextBlock xHeader = new TextBlock() { Text = busyText };
                    Grid.SetRow(xHeader, 1);
                    (container.Child as Grid).Children.Add(xHeader);

                    // From here on the field holds the Border, so HideBusy removes the image and
                    // its caption together.
                    _busyIndicatorRoot = container;
                    this.grdRoot.Children.Add(_busyIndicatorRoot);
                }
                else
                {
                    this.grdRoot.Children.Add(_busyIndicatorRoot);
                }

                // Forces a layout pass so the overlay can appear before the long-running work
                // starts.
                this.UpdateLayout();
            }
            _busyCounter++;
        }

        /// <summary>
        /// Routes busy on and off to ShowBusy or HideBusy and sets ShowLoading on every modal
        /// dialog on this page to match.
        /// </summary>
        public void onBusyChanged(bool isBusy, string busyText)
        {
            if (isBusy)
            {
                ShowBusy(busyText);
            }
            else
            {
                HideBusy();
            }
            //Resourceful dude. Figured out a way to tell the modal that is it now busy..or that the busy is done
            foreach (FrameworkElement fe in _rendering.GetControlsOnPage(_pageName))
            {
                if (fe is ModalDialog)
                {
                    (fe as ModalDialog).ShowLoading = isBusy;
                }
            }
        }

        /// <summary>
        /// Exposes the element's dispatcher through this public property so the rendering can run
        /// handlers on this page's thread.
        /// </summary>
        public new Dispatcher Dispatcher
        {
            get { return base.Dispatcher; }
        }

        /// <summary>
        /// Returns false when the name already exists in the item-reference XML. It returns true
        /// when it does not, or when the page has not yet loaded that XML.
        /// </summary>
        public bool ContinueWithItemReferenceName(string itemReferenceName)
        {
            if (_itemrefxml != null && SourceCode.Workflow.ItemReferences.Base.Utilities.ItemReferenceExists(_itemrefxml.Value, itemReferenceName))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same lookup as ContinueWithItemReferenceName with the result reversed. It also records
        /// the outcome in _itemReferenceError, which DuplicateItemReferenceError reads.
        /// </summary>
        public bool PreventedDuplicateItemReferenceName(string itemReferenceName)
        {
            _itemReferenceError = false;
            if (_itemrefxml != null && SourceCode.Workflow.ItemReferences.Base.Utilities.ItemReferenceExists(_itemrefxml.Value, itemReferenceName))
            {
                _itemReferenceError = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The two conditions differ only in whether the names match, so any existing reference
        /// whose display name equals displayName (without case) counts as a clash. It stops at the
        /// first clash and records the result in DuplicateItemReferenceDisplayNameError.
        /// </summary>
        public bool PreventedDuplicateItemReferenceDisplayName(string displayName, string itemReferenceName)
        {
            _itemReferenceDisplayNameError = false;
            if (_itemrefxml != null)
            {
                foreach (SourceCode.Workflow.ItemReferences.Base.ItemReference itemref in SourceCode.Workflow.ItemReferences.Base.Utilities.GetAllItemReferences(_itemrefxml.Value))
                {
                    if (itemref.DisplayName.Equals(displayName, StringComparison.InvariantCultureIgnoreCase) && itemref.Name.Equals(itemReferenceName, StringComparison.InvariantCultureIgnoreCase)
                        || itemref.DisplayName.Equals(displayName, StringComparison.InvariantCultureIgnoreCase) && !itemref.Name.Equals(itemReferenceName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        _itemReferenceDisplayNameError = true;
                        return true;
                    }
                }
            }
            return false;
        }

        public bool DuplicateItemReferenceError
        {
            get { return _itemReferenceError; }
        }

        public bool DuplicateItemReferenceDisplayNameError
        {
            get { return _itemReferenceDisplayNameError; }
            set { _itemReferenceDisplayNameError = value; }
        }

        /// <summary>
        /// Shows a Yes/No question and returns true only when Yes is chosen.
        /// </summary>
        public bool GetConfirmation(string message)
        {
            if (VisualDesigners.WizardHost.ModalWindow.ShowMessage(
                    this.Wizard.Host.WindowHandle,
                    ModalWindowIconTypes.Question,
                    Properties.Resources.GetConfirmationTitle,
                    message,
                    ModalWindowButtonTypes.Yes,
                    ModalWindowButtonTypes.No) == ModalWindowButtonTypes.Yes)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only shows an error dialog; it does not throw. Callers that must abort throw on their
        /// own, as CreateDatafields does.
        /// </summary>
        public void ThrowError(string message)
        {
            VisualDesigners.WizardHost.ModalWindow.ShowMessage(
                this.Wizard.Host.WindowHandle,
                ModalWindowIconTypes.Error,
                Properties.Resources.WizardLoadErrorHeading,
                message,
                ModalWindowButtonTypes.OK);
        }

        public void CancelWizard()
        {
            this.Wizard.Host.CancelWizard();
        }

        public void ShowWarningMessage(string message)
        {
            VisualDesigners.WizardHost.ModalWindow.ShowMessage(
                this.Wizard.Host.WindowHandle,
                ModalWindowIconTypes.Warning,
                Properties.Resources.WizardLoadErrorHeading,
                message,
                ModalWindowButtonTypes.OK);
        }

        /// <summary>
        /// For each textbox or k2textbox element on this page in the wizard XML whose CreateField
        /// is true, it makes a Text data field named after the control's saved text. In for-each
        /// mode it also makes a Yes/No "&lt;text&gt; Result" field. Companion entries in myfields
        /// record which field was made before, so that a changed text renames that field instead of
        /// adding a new one.
        /// </summary>
        void ISmartWizardPage.CreateDatafields()
        {

            // The page is found by its Name attribute through XPath. No matching page means
            // nothing is created.
            XElement wpage = XElement.Parse(_rendering._wizardXML).XPathSelectElement("WizardPages/WizardPage[@Name='" + _pageName + "']");
            if (wpage != null)
            {
                foreach (XElement control in wpage.Element("Body").Elements())
                {
                    if (control.Name.ToString().ToLowerInvariant().Equals("k2textbox") || control.Name.ToString().ToLowerInvariant().Equals("textbox"))
                    {
                        // bool.Parse accepts only true or false without regard to case; any other
                        // non-empty value throws a FormatException.
                        if (control.Attribute("CreateField") != null && !string.IsNullOrEmpty(control.Attribute("CreateField").Value) && bool.Parse(control.Attribute("CreateField").Value))
                        {

                            if (((K2SmartWizardEvent)this.DataObject).EventItem.myfields.ContainsKey(control.Attribute("Name").Value)
                                 && !string.IsNullOrEmpty(((K2SmartWizardEvent)this.DataObject).EventItem.myfields[control.Attribute("Name").Value].Text))
                            {
                                string value = ((K2SmartWizardEvent)this.DataObject).EventItem.myfields[control.Attribute("Name").Value].Text;
                                // Example: control "Title" with saved text "Order" gives the data
                                // field "Order", the result field "Order Result" and the companion
                                // key "Title_DataField".
                                string valuee = value + " Result";
                                string fieldName = control.Attribute("Name").Value + "_DataField";
                                DataField df = new DataField();
                                df.Name = value;
                                df.Type = SourceCode.Workflow.Authoring.DataTypes.Text;
                                df.Audit = false;

                                if (!((K2SmartWizardEvent)this.DataObject).Activity.Process.DataFields.Contains(value))
                                {
                                    // The companion entry holds the name of the field made last
                                    // time. If the user changed the text, that field is renamed to
                                    // the new name. Only when there is no companion is a new field
                                    // added. The companion is then updated to the current name
                                    // either way.
                                    if (((K2SmartWizardEvent)this.DataObject).EventItem.myfields.ContainsKey(fieldName) && !String.IsNullOrEmpty(((K2SmartWizardEvent)this.DataObject).EventItem.myfields[fieldName].Text))
                                    {
                                        ((K2SmartWizardEvent)this.DataObject).Activity.Process.DataFields[((K2SmartWizardEvent)this.DataObject).EventItem.myfields[fieldName].Text].Name = df.Name;
                                        ((K2SmartWizardEvent)this.DataObject).EventItem.myfields[fieldName] = new SolriVo(new ValueTypePart(df.Name));
                                    }
                                    else
                                    {
                                        ((K2SmartWizardEvent)this.DataObject).Activity.Process.DataFields.Add(df);
                                        ((K2SmartWizardEvent)this.DataObject).EventItem.myfields[fieldName] = new SolriVo(new ValueTypePart(value));
                                    }


                                }
                                else
                                {
                                    // The name is already taken. It counts as ours only if the
                                    // companion records exactly this name; otherwise the user is
                                    // told and an exception aborts the rest of the creation.
                                    bool isInternal = false;
                                    if (((K2SmartWizardEvent)this.DataObject).EventItem.myfields.ContainsKey(fieldName) &&
                                        !string.IsNullOrEmpty(((K2SmartWizardEvent)this.DataObject).EventItem.myfields[fieldName].Text) &&
                                        ((K2SmartWizardEvent)this.DataObject).EventItem.myfields[fieldName].Text.Equals(df.Name))
                                    {
                                        isInternal = true;
                                    }

                                    if (!isInternal)
                                    {
                                        ThrowError(Resource.DataFieldName_Duplicate);
                                        throw new Exception();
                                    }
                                }

                                if (_rendering.isForEach)
                                {
                                    string saveResultFieldName = string.Empty;
                                    // The SaveResultField attribute names the myfields entry that
                                    // tracks the result field. It may hold a control-name token;
                                    // without the attribute the key is an empty string.
                                    if (control.Attribute("SaveResultField") != null && !string.IsNullOrEmpty(control.Attribute("SaveResultField").Value))
                                        saveResultFieldName = _rendering.ResolveTokenizedControlName(control.Attribute("SaveResultField").Value, false, this.Dispatcher);


                                    if (!((K2SmartWizardEvent)this.DataObject).Activity.Process.DataFields.Contains(valuee))
                                    {
                                        df = new DataField();
                                        df.Name = valuee;
                                        df.Type = SourceCode.Workflow.Authoring.DataTypes.YesNo;
                                        df.Value = true;
                                        df.Audit = false;
                                        // Same rename-or-add step as for the main field, using the
                                        // SaveResultField entry as the companion.
                                        if (((K2SmartWizardEvent)this.DataObject).EventItem.myfields.ContainsKey(saveResultFieldName) && !String.IsNullOrEmpty(((K2SmartWizardEvent)this.DataObject).EventItem.myfields[saveResultFieldName].Text))
                                        {
                                            ((K2SmartWizardEvent)this.DataObject).Activity.Process.DataFields[((K2SmartWizardEvent)this.DataObject).EventItem.myfields[saveResultFieldName].Text].Name = df.Name;
                                            ((K2SmartWizardEvent)this.DataObject).EventItem.myfields[saveResultFieldName] = new SolriVo(new ValueTypePart(df.Name));
                                        }
                                        else
                                        {
                                            ((K2SmartWizardEvent)this.DataObject).Activity.Process.DataFields.Add(df);
                                            ((K2SmartWizardEvent)this.DataObject).EventItem.myfields[saveResultFieldName] = new SolriVo(new ValueTypePart(df.Name));
                                        }
                                    }
                                    else
                                    {
                                        df = new DataField();
                                        df.Name = valuee;
                                        df.Type = SourceCode.Workflow.Authoring.DataTypes.YesNo;
                                        df.Value = true;
                                        df.Audit = false;
                                        bool isInternal = false;
                                        if (((K2SmartWizardEvent)this.DataObject).EventItem.myfields.ContainsKey(saveResultFieldName) &&
                                        !string.IsNullOrEmpty(((K2SmartWizardEvent)this.DataObject).EventItem.myfields[saveResultFieldName].Text) &&
                                        ((K2SmartWizardEvent)this.DataObject).EventItem.myfields[saveResultFieldName].Text.Equals(df.Name))
                                        {
                                            isInternal = true;
                                        }

                                        // A foreign field already has the result name, so a free
                                        // numbered name is chosen, for example "Order Result 1".
                                        // The three scratch fields are reset first because
                                        // getDataFieldName builds on them.
                                        if (!isInternal)
                                        {
                                            _origanalDataFieldName = valuee;
                                            _dataFieldNameCounter = 0;
                                            _dataFieldName = String.Empty;
                                            df.Name = getDataFieldName(valuee);
                                            ((K2SmartWizardEvent)this.DataObject).Activity.Process.DataFields.Add(df);
                                            ((K2SmartWizardEvent)this.DataObject).EventItem.myfields[saveResultFieldName] = new SolriVo(new ValueTypePart(df.Name));
                                        }
                                    }
                                    // Kept for CreateOutcomes, which uses it as the left side of
                                    // both line rules.
                                    _resultField = df;
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Only on the last page and in for-each mode, it adds two lines from the current activity:
        /// "Next Item", taken when the result field is true, and "No more Items", taken when it is
        /// false. Each line has its label set in the process view and is marked completed.
        /// </summary>
        void ISmartWizardPage.CreateOutcomes()
        {
            if (_rendering._wizardpages.Last().Key == _pageName && _rendering.isForEach)
            {
                SourceCode.Workflow.Design.DefaultLine defaultEventLine = new DefaultLine();
                defaultEventLine.Name = "Next Item";
                defaultEventLine.WizardDefinition = new DefaultLineWizardDefinition(ConfigurationManager.Wizards["Default Line Wizard"]);
                defaultEventLine.StartActivity = ((K2SmartWizardEvent)this.DataObject).Activity;
                // Makes sure the process has a view, then labels the new line with its name.
                EnsureProcessView(((K2SmartWizardEvent)this.DataObject).Activity.Process).LineLayoutData(defaultEventLine).Label = defaultEventLine.Name;

                if (_resultField != null)
                {
                    SourceCode.Workflow.Design.SimpleRules.SimpleLineRule lineRule = new SourceCode.Workflow.Design.SimpleRules.SimpleLineRule();
                    SourceCode.Workflow.Design.SimpleRules.ComparisonExpression lrExp = new SourceCode.Workflow.Design.SimpleRules.ComparisonExpression();
                    SourceCode.Workflow.Design.SimpleRules.ComparisonOperator lrCompOp = SourceCode.Workflow.Design.SimpleRules.ComparisonOperator.Equal;
                    SourceCode.Workflow.Authoring.SolriVo lrLeftExp = new SourceCode.Workflow.Authoring.SolriVo();
                    // The rule compares the data field itself with the literal "true".
                    lrLeftExp.Parts.Add(_resultField);
                    lrExp.Left = new SourceCode.Workflow.Design.SimpleRules.ValueExpression(lrLeftExp);
                    lrExp.Operator = lrCompOp;
                    lrExp.Right = new SourceCode.Workflow.Design.SimpleRules.ValueExpression(new SourceCode.Workflow.Authoring.SolriVo(new SourceCode.Workflow.Authoring.SolriVoPart[] { new ValueTypePart("true") }));
                    lineRule.Rule.Expressions.Add(new SourceCode.Workflow.Design.SimpleRules.ExpressionLevelPair(lrExp));
                    defaultEventLine.LineRule = lineRule;
                }

                // A name not yet used is added only if lineCreatedByActivity finds no line of this
                // activity already covering it.
                if (!((K2SmartWizardEvent)this.DataObject).EventItem.Event.Activity.Process.Lines.Contains(defaultEventLine.Name))
                {
                    if (!lineCreatedByActivity(defaultEventLine))
                    {
                        ((K2SmartWizardEvent)this.DataObject).EventItem.Event.Activity.Process.Lines.Add(defaultEventLine);
                    }
                }
                else
                {
                    // The name is taken: getLineName either finds that this activity already owns
                    // the line, in which case nothing is added, or it produces a free numbered
                    // name such as "Next Item 1". The four scratch fields are reset first.
                    _origanalLineName = defaultEventLine.Name;
                    _lineNameCounter = 0;
                    _lineName = string.Empty;
                    _isCurrentActivityLine = false;
                    defaultEventLine.Name = getLineName(defaultEventLine.Name);
                    if (!_isCurrentActivityLine)
                        ((K2SmartWizardEvent)this.DataObject).EventItem.Event.Activity.Process.Lines.Add(defaultEventLine);
                }

                // The status is set even when the line was not added to the process.
                defaultEventLine.WizardDefinition.Status = WizardStatus.Completed;


                // set done line
                defaultEventLine = new DefaultLine();
                defaultEventLine.Name = "No more Items";
                defaultEventLine.WizardDefinition = new DefaultLineWizardDefinition(ConfigurationManager.Wizards["Default Line Wizard"]);
                defaultEventLine.StartActivity = ((K2SmartWizardEvent)this.DataObject).Activity;
                EnsureProcessView(((K2SmartWizardEvent)this.DataObject).Activity.Process).LineLayoutData(defaultEventLine).Label = defaultEventLine.Name;

                if (_resultField != null)
                {
                    SourceCode.Workflow.Design.SimpleRules.SimpleLineRule lineRule = new SourceCode.Workflow.Design.SimpleRules.SimpleLineRule();
                    SourceCode.Workflow.Design.SimpleRules.ComparisonExpression lrExp = new SourceCode.Workflow.Design.SimpleRules.ComparisonExpression();
                    SourceCode.Workflow.Design.SimpleRules.ComparisonOperator lrCompOp = SourceCode.Workflow.Design.SimpleRules.ComparisonOperator.Equal;
                    SourceCode.Workflow.Authoring.SolriVo lrLeftExp = new SourceCode.Workflow.Authoring.SolriVo();
                    lrLeftExp.Parts.Add(_resultField);
                    lrExp.Left = new SourceCode.Workflow.Design.SimpleRules.ValueExpression(lrLeftExp);
                    lrExp.Operator = lrCompOp;
                    lrExp.Right = new SourceCode.Workflow.Design.SimpleRules.ValueExpression(new SourceCode.Workflow.Authoring.SolriVo(new SourceCode.Workflow.Authoring.SolriVoPart[] { new ValueTypePart("false") }));
                    lineRule.Rule.Expressions.Add(new SourceCode.Workflow.Design.SimpleRules.ExpressionLevelPair(lrExp));
                    defaultEventLine.LineRule = lineRule;
                }

                if (!((K2SmartWizardEvent)this.DataObject).EventItem.Event.Activity.Process.Lines.Contains(defaultEventLine.Name))
                {
                    if (!lineCreatedByActivity(defaultEventLine))
                    {                        
                        ((K2SmartWizardEvent)this.DataObject).EventItem.Event.Activity.Process.Lines.Add(defaultEventLine);
                    }
                }
                else
                {
                    _origanalLineName = defaultEventLine.Name;
                    _lineNameCounter = 0;
                    _lineName = string.Empty;
                    _isCurrentActivityLine = false;
                    defaultEventLine.Name = getLineName(defaultEventLine.Name);
                    if (!_isCurrentActivityLine)
                        ((K2SmartWizardEvent)this.DataObject).EventItem.Event.Activity.Process.Lines.Add(defaultEventLine);
                }

                defaultEventLine.WizardDefinition.Status = WizardStatus.Completed;


            }

        }

        /// <summary>
        /// Recursive search for a free line name, using the scratch fields as shared state. A line
        /// with this name that starts at the current activity, or whose CreatedFrom setting equals
        /// the activity's Guid, counts as owned: the original name is kept and
        /// _isCurrentActivityLine is set. Otherwise the counter grows and the suffixed name is
        /// checked again, for example "Next Item" then "Next Item 1".
        /// </summary>
        string getLineName(string lineName)
        {
            foreach (Line line in ((K2SmartWizardEvent)this.DataObject).EventItem.Event.Activity.Process.Lines)
            {
                if (line.Name.Equals(lineName))
                {
                    if (line.StartActivity.Name == ((K2SmartWizardEvent)this.DataObject).Activity.Name || line.CustomConfigurationSettings.ContainsKey("CreatedFrom") && line.CustomConfigurationSettings["CreatedFrom"].Text.Equals(((K2SmartWizardEvent)this.DataObject).Activity.Guid.ToString()))
                    {
                        _lineName = _origanalLineName;
                        _isCurrentActivityLine = true;
                        break;
                    }
                    else
                    {
                        _lineNameCounter++;
                        _lineName = _origanalLineName + " " + _lineNameCounter;
                        getLineName(_lineName);
                    }
                }
            }

            // _lineName stays empty when no line matched, and the original name is returned.
            if (!string.IsNullOrEmpty(_lineName))
            {
                return _lineName;
            }
            else
            {
                return _origanalLineName;
            }
        }

        /// <summary>
        /// Looks only at lines starting at the current activity. It returns true for one with the
        /// same name, and also for any such line whose CreatedFrom setting equals this activity's
        /// Guid, whatever its name.
        /// </summary>
        bool lineCreatedByActivity(Line evalLine)
        {
            foreach (Line line in ((K2SmartWizardEvent)this.DataObject).EventItem.Event.Activity.Process.Lines)
            {
                if (line.StartActivity.Name == ((K2SmartWizardEvent)this.DataObject).Activity.Name)
                {
                    if (line.Name.Equals(evalLine.Name))
                    {
                        //Found a line, but it might not have been made by this activity
                        return true;
                    }
                    else
                    {
                        //Couldn't find the line with the normal name so lets look for one made by this activity
                        if (line.CustomConfigurationSettings.ContainsKey("CreatedFrom") &&
                            line.CustomConfigurationSettings["CreatedFrom"].Text.Equals(((K2SmartWizardEvent)this.DataObject).Activity.Guid.ToString()))
                        {
                            return true;
                        }
                    }

                }
            }
            return false;

        }


        /// <summary>
        /// Recursive counterpart of getLineName for data fields, without an ownership test. Each
        /// match raises the counter and checks the suffixed name again. For example, if "Order
        /// Result" and "Order Result 1" both exist, the result is "Order Result 2".
        /// </summary>
        string getDataFieldName(string dataFieldName)
        {
            foreach (DataField dataField in ((K2SmartWizardEvent)this.DataObject).EventItem.Event.Activity.Process.DataFields)
            {
                if (dataField.Name.Equals(dataFieldName))
                {
                    _dataFieldNameCounter++;
                    _dataFieldName = _origanalDataFieldName + " " + _dataFieldNameCounter;
                    getDataFieldName(_dataFieldName);
                }
            }

            if (!string.IsNullOrEmpty(_dataFieldName))
            {
                return _dataFieldName;
            }
            else
            {
                return _origanalDataFieldName;
            }

        }

        /// <summary>
        /// Returns the process's first ProcessView and adds a new one when there is none, so that
        /// line layout data always has a place to go.
        /// </summary>
        private static ProcessView EnsureProcessView(Process process)
        {
            ProcessView result = FindOfType<ProcessView>(process.Views);
            if (result == null)
            {
                result = new ProcessView();
                process.Views.Add(result);
            }
            return result;
        }

        /// <summary>
        /// Returns the first item that is a T, in collection order. With no match it returns
        /// default(T), which is null for reference types.
        /// </summary>
        public static T FindOfType<T>(System.Collections.ICollection collection)
        {
            foreach (object item in collection)
            {
                if (item is T)
                {
                    return (T)item;
                }
            }
            return default(T);
        }

        #endregion
    }
}
