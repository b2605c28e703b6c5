using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Threading;
using System.Xml.Linq;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.ItemReferences.Base;
using Utilities = SourceCode.Workflow.ItemReferences.Base.Utilities;

namespace SourceCode.Workflow.SmartWizards.Framework
{
    /// <summary>The check a control's value must pass: its Validation regular expression and its ValidationMessage.</summary>
    public class ValidationItem
    {
        public ValidationItem(string regexString, string errorString)
        {
            RegexString = regexString;
            ErrorString = errorString;
        }

        public bool RequiresValidation
        {
            get { return !string.IsNullOrEmpty(RegexString); }
        }

        public string RegexString { get; private set; }

        public string ErrorString { get; private set; }
    }

    /// <summary>
    /// The rules of the layout's controls, which hold without the WPF controls: a control's value
    /// is the rendered control's when it is shown, else the one saved for it (myfields), else its
    /// Default. Attributes of a control element:
    /// Name, Label, Default, Required, Validation (regular expression), ValidationMessage,
    /// CreateField and SaveResultField (text boxes that create a process data field),
    /// ItemReference (a text box whose value names the item reference of that type it creates)
    /// with ItemReferenceDisplayName, ReferenceType (the item references a reference list offers),
    /// Toggles (a K2Toggle: the controls and pages shown only while it is on) and CheckBoxGroup.
    /// Values may name other controls as tokens: "{txtName} Result".
    /// </summary>
    public partial class SmartWizardRendering
    {
        /// <summary>Suffix of the saved field that records the item reference a control created.</summary>
        public const string CreatedItemReferenceSuffix = "_ItemReference";

        private static readonly Regex Token = new Regex(@"\{([^{}]+)\}");

        /// <summary>The rendered controls by name (WPF elements; untyped so that these rules load without WPF).</summary>
        public Dictionary<string, object> _controls = new Dictionary<string, object>();

        /// <summary>The values saved for the controls: the event item's myfields.</summary>
        public PersistableObjectDictionary<SolriVo> _myfields;

        /// <summary>The values saved for the rows of the grids: the event item's gridfields.</summary>
        public PersistableObjectDictionary<SolriVo> _gridfields;

        private string _currentPage;
        private bool _changeEventsEnabled = true;

        /// <summary>Raised when toggles showed or hid controls or pages.</summary>
        public event EventHandler ControlsToggled;

        /// <summary>Every page must have been shown before the wizard may finish (a new event).</summary>
        public bool MustCompleteAllPages { get; set; }

        /// <summary>The process's "ItemReferences" XML field, where the wizard's item references go.</summary>
        public XmlField ItemReferencesXmlField { get; set; }

        public void setCurrentPage(string pageName)
        {
            _currentPage = pageName;
        }

        /// <summary>Changes of the controls are saved again.</summary>
        public void EnableChangeEvent()
        {
            _changeEventsEnabled = true;
        }

        /// <summary>Changes of the controls are not saved (while saved values are shown again).</summary>
        public void DisableChangeEvent()
        {
            _changeEventsEnabled = false;
        }

        public string GetPageHelpIndex(string pageName)
        {
            XElement page = LayoutPage(pageName);
            return page == null ? null : (string)page.Attribute("HelpIndex");
        }

        private XElement LayoutPage(string pageName)
        {
            XElement page;
            return pageName != null && _layoutPages.TryGetValue(pageName, out page) ? page : null;
        }

        private static IEnumerable<XElement> Body(XElement page)
        {
            return page == null ? Enumerable.Empty<XElement>() : page.Elements("Body").Elements();
        }

        private XElement LayoutControl(string controlName)
        {
            return string.IsNullOrEmpty(controlName) ? null : _layoutPages.Values.SelectMany(Body).FirstOrDefault(c => (string)c.Attribute("Name") == controlName);
        }

        private string PageOf(string controlName)
        {
            return _layoutPages.Where(p => Body(p.Value).Any(c => (string)c.Attribute("Name") == controlName)).Select(p => p.Key).FirstOrDefault();
        }

        /// <summary>The attribute of the control's layout element; "" when it has none.</summary>
        private string Attribute(string controlName, string attributeName)
        {
            XElement control = LayoutControl(controlName);
            return control == null ? string.Empty : (string)control.Attribute(attributeName) ?? string.Empty;
        }

        private static bool IsTrue(string value)
        {
            bool result;
            return bool.TryParse(value, out result) && result;
        }

        private SolriVo SavedValue(string key)
        {
            return _myfields == null || !_myfields.ContainsKey(key) ? null : _myfields[key];
        }

        public bool controlOnCurrentPage(string controlName, Dispatcher dispatcher)
        {
            return _currentPage != null && PageOf(controlName) == _currentPage;
        }

        public ValidationItem getControlValidation(string controlName)
        {
            return new ValidationItem(Attribute(controlName, "Validation"), Attribute(controlName, "ValidationMessage"));
        }

        /// <summary>
        /// The value of the control (or of one of its properties): the shown control's, unless
        /// savedValueOnly; else the saved one; else the layout's Default.
        /// </summary>
        public string getControlValue(string controlName, string propertyName, bool savedValueOnly)
        {
            object control;
            if (!savedValueOnly && _controls.TryGetValue(controlName, out control))
                return ReadControlValue(control, propertyName);
            SolriVo saved = SavedValue(controlName);
            return saved != null ? saved.DesignTimeValue : Attribute(controlName, "Default");
        }

        /// <summary>True when the control's value holds a field reference (a data field, an XML field, ...), not only text.</summary>
        public bool controlValueIsFieldPart(string controlName)
        {
            object control;
            SolriVo value = _controls.TryGetValue(controlName, out control) ? ControlField(control) : SavedValue(controlName);
            return value != null && value.Parts.Any(p => p != null && !(p is ValueTypePart));
        }

        /// <summary>
        /// Puts the value of each control named as a token ("{txtName}") in the text. A token whose
        /// control has no value (or that names no control) becomes "" when blankUnresolved, else stays.
        /// </summary>
        public string ResolveTokenizedControlName(string text, bool blankUnresolved, Dispatcher dispatcher)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            return Token.Replace(text, m =>
            {
                string value = LayoutControl(m.Groups[1].Value) == null ? null : getControlValue(m.Groups[1].Value, string.Empty, false);
                return !string.IsNullOrEmpty(value) ? value : blankUnresolved ? string.Empty : m.Value;
            });
        }

        /// <summary>The controls and pages a toggle shows while it is on (its Toggles attribute, comma separated).</summary>
        private static IEnumerable<string> ToggledNames(XElement toggle)
        {
            return ((string)toggle.Attribute("Toggles") ?? string.Empty).Split(',').Select(n => n.Trim()).Where(n => n.Length > 0);
        }

        private IEnumerable<XElement> Toggles()
        {
            return _layoutPages.Values.SelectMany(Body).Where(c => c.Name.LocalName == "K2Toggle");
        }

        /// <summary>A control or page is shown unless a toggle that governs it is off.</summary>
        public bool IsControlVisible(string name)
        {
            return Toggles().Where(t => ToggledNames(t).Contains(name)).All(t => IsTrue(getControlValue((string)t.Attribute("Name"), string.Empty, false)));
        }

        /// <summary>On the page's first showing, each control without a saved value gets its Default (tokens resolved).</summary>
        public void PageLoadHandler(string pageName, Dispatcher dispatcher)
        {
            foreach (XElement control in Body(LayoutPage(pageName)))
            {
                string name = (string)control.Attribute("Name");
                if (control.Attribute("Default") != null && name != null && _myfields != null && SavedValue(name) == null)
                    SaveControlValue(name, new SolriVo(new ValueTypePart(ResolveTokenizedControlName((string)control.Attribute("Default"), true, dispatcher))));
            }
        }

        /// <summary>Keeps a control's value in the saved fields.</summary>
        public void SaveControlValue(string controlName, SolriVo value)
        {
            if (_myfields != null && !string.IsNullOrEmpty(controlName))
                _myfields[controlName] = value;
        }

        /// <summary>
        /// Shows the value in the control when it is shown (its change is saved as an edit);
        /// else saves it as the control's value.
        /// </summary>
        public void setControlValue(string controlName, string propertyName, string value, Dispatcher dispatcher)
        {
            object control;
            if (_controls.TryGetValue(controlName, out control))
                WriteControlValue(control, propertyName, value);
            else if (string.IsNullOrEmpty(propertyName))
                SaveControlValue(controlName, new SolriVo(new ValueTypePart(value)));
        }

        /// <summary>A text box that creates a data field (CreateField="true") lets its page add the fields and outcome lines.</summary>
        private void CreateFieldsOf(string controlName)
        {
            ISmartWizardPage page;
            if (!IsTrue(Attribute(controlName, "CreateField")) || !_wizardpages.TryGetValue(PageOf(controlName) ?? string.Empty, out page))
                return;
            try
            {
                page.CreateDatafields();
                page.CreateOutcomes();
            }
            catch (Exception)
            {
                // The page has shown why it stopped (a data field name in use).
            }
        }

        private IEnumerable<XElement> ItemReferenceControls()
        {
            return _layoutPages.Values.SelectMany(Body).Where(c => c.Name.LocalName == "TextBox" && !string.IsNullOrEmpty((string)c.Attribute("ItemReference")));
        }

        private string ItemReferenceDisplayName(string controlName, string referenceName)
        {
            string displayName = ResolveTokenizedControlName(Attribute(controlName, "ItemReferenceDisplayName"), true, null);
            return string.IsNullOrEmpty(displayName) ? referenceName : displayName;
        }

        /// <summary>
        /// Whether the reference the control would create clashes with one it did not create
        /// itself: by name, or by display name (compared ignoring case).
        /// </summary>
        private bool IsDuplicateItemReference(string controlName, string referenceName, string displayName, out bool nameUsed, out bool displayNameUsed)
        {
            nameUsed = displayNameUsed = false;
            string xml = ItemReferencesXmlField == null ? null : ItemReferencesXmlField.Value;
            if (string.IsNullOrEmpty(xml) || string.IsNullOrEmpty(referenceName))
                return false;
            SolriVo created = SavedValue(controlName + CreatedItemReferenceSuffix);
            string own = created == null ? null : created.DesignTimeValue;
            nameUsed = referenceName != own && Utilities.ItemReferenceExists(xml, referenceName);
            displayNameUsed = Utilities.GetAllItemReferences(xml).Any(r => r.Name != own && string.Equals(r.DisplayName, displayName, StringComparison.OrdinalIgnoreCase));
            return nameUsed || displayNameUsed;
        }

        /// <summary>
        /// True when a shown item-reference text box holds a name (or display name) another item
        /// reference of the process already has; the clashing name and display name are given back,
        /// with which of the two clashed.
        /// </summary>
        public bool IsGoingToCreateDuplicateItemReference(Dispatcher dispatcher, ref string dataFieldName, ref string dataFieldDisplayName, ref bool checkedDataFieldDisplayName, ref bool checkedDataFieldName)
        {
            foreach (XElement control in ItemReferenceControls())
            {
                string controlName = (string)control.Attribute("Name");
                string referenceName = getControlValue(controlName, string.Empty, false);
                string displayName = ItemReferenceDisplayName(controlName, referenceName);
                bool nameUsed, displayNameUsed;
                if (IsControlVisible(controlName) && IsDuplicateItemReference(controlName, referenceName, displayName, out nameUsed, out displayNameUsed))
                {
                    dataFieldName = referenceName;
                    dataFieldDisplayName = displayName;
                    checkedDataFieldName = nameUsed;
                    checkedDataFieldDisplayName = displayNameUsed;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Creates the item reference an item-reference text box names (its ItemReference attribute
        /// is the type), replaces the one it created before under another name, or changes its
        /// display name; a name that clashes with another reference creates nothing.
        /// </summary>
        public void CheckItemReferenceUsage(string controlName, string referenceName)
        {
            string type = Attribute(controlName, "ItemReference");
            if (string.IsNullOrEmpty(type) || string.IsNullOrEmpty(referenceName) || ItemReferencesXmlField == null || _myfields == null)
                return;
            string displayName = ItemReferenceDisplayName(controlName, referenceName);
            bool nameUsed, displayNameUsed;
            if (IsDuplicateItemReference(controlName, referenceName, displayName, out nameUsed, out displayNameUsed))
                return;
            string xml = string.IsNullOrEmpty(ItemReferencesXmlField.Value) ? "<itemReferences></itemReferences>" : ItemReferencesXmlField.Value;
            SolriVo created = SavedValue(controlName + CreatedItemReferenceSuffix);
            string own = created == null ? null : created.DesignTimeValue;
            if (own == referenceName && Utilities.ItemReferenceExists(xml, own))
            {
                ItemReference reference = Utilities.GetItemReference(xml, own);
                if (reference.DisplayName == displayName)
                    return;
                reference.DisplayName = displayName;
                ItemReferencesXmlField.Value = Utilities.UpdateItemReference(xml, reference);
                return;
            }
            if (!string.IsNullOrEmpty(own) && Utilities.ItemReferenceExists(xml, own))
                xml = Utilities.DeleteItemReference(xml, own);
            ItemReferencesXmlField.Value = Utilities.CreateItemReference(xml, referenceName, displayName, type);
            _myfields[controlName + CreatedItemReferenceSuffix] = new SolriVo(new ValueTypePart(referenceName));
        }

        /// <summary>The names of the process's item references of the type ("" or null: all).</summary>
        private IEnumerable<string> ItemReferenceNames(string type)
        {
            string xml = ItemReferencesXmlField == null ? null : ItemReferencesXmlField.Value;
            return string.IsNullOrEmpty(xml) ? Enumerable.Empty<string>() : Utilities.GetItemReferences(xml, type ?? string.Empty).Select(r => r.Name);
        }

        /// <summary>The rows of a grid: its Field elements (Name, DisplayName, Required).</summary>
        private static List<FieldData> GridRows(XElement grid)
        {
            return grid.Elements("Field").Select(f => new FieldData((string)f.Attribute("Name"), (string)f.Attribute("DisplayName"), IsTrue((string)f.Attribute("Required")))).ToList();
        }
    }

    /// <summary>A row of a grid: a named value (a field with its parts) the user maps, required or not.</summary>
    public class FieldData
    {
        public FieldData(string name, string displayName, bool required)
        {
            Name = name;
            DisplayName = string.IsNullOrEmpty(displayName) ? name : displayName;
            Required = required;
        }

        public string Name { get; private set; }

        public string DisplayName { get; private set; }

        public bool Required { get; private set; }

        public SolriVo Value { get; set; }
    }
}
