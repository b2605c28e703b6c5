using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using SourceCode.Framework;
using SourceCode.SharePoint.WebServices;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.SharePoint.Shared.ControlContent;

namespace SourceCode.Workflow.Wizards.SharePoint.Controls
{
    /// <summary>
    /// The metadata of a SharePoint list item: one row per field of the list (title, type,
    /// required) with the value the designer assigns to it (typed or field parts). Show fills the
    /// rows from the list's fields and a value set; ResultSet gives the set back. A value set is
    /// a field of marker parts (see MetaDataFields).
    /// </summary>
    public class SharePointMetaDataView : Grid, IDisposable
    {
        private const string FileLeafRef = "FileLeafRef";

        private readonly K2FilterGridView _listview = new K2FilterGridView();
        private readonly TextBlock _error = new TextBlock { Foreground = Brushes.Red, TextWrapping = TextWrapping.Wrap, Visibility = Visibility.Collapsed };
        private readonly PersistableContainerObject _parentObj;
        private readonly IWizardHostService _host;
        private readonly WizardPage _parentWizardPage;
        private readonly Activity _activity;
        private SingleTextBox _valuePage;
        private IModalWindow _modal;
        private DataRowView _editedRow;

        public SharePointMetaDataView(PersistableContainerObject parentEvent, IWizardHostService host, WizardPage parentWizardPage, Activity activity)
        {
            _parentObj = parentEvent;
            _host = host;
            _parentWizardPage = parentWizardPage;
            _activity = activity;

            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            K2Ribbon ribbon = new K2Ribbon();
            ribbon.Items.Add(RibbonItem("Assign Value", (s, e) => AssignValue()));
            ribbon.Items.Add(new K2RibbonSeperator());
            ribbon.Items.Add(RibbonItem("Clear", (s, e) => ClearValue(_listview.SelectedItem as DataRowView)));
            ribbon.Items.Add(new K2RibbonSeperator());
            ribbon.Items.Add(RibbonItem("Clear All", (s, e) => { foreach (DataRow row in _listview.Table.Rows) row["Value"] = new SolriVo(_parentObj); }));
            Children.Add(ribbon);

            SetRow(_error, 1);
            Children.Add(_error);

            _listview.AddColumn("Title", "Title", 150, ControlType.Label, true);
            _listview.AddColumn("Type", "Type", 80, ControlType.Label, true);
            _listview.AddColumn("Required", "Required", 60, ControlType.Label, true);
            _listview.AddColumn("Value", "Value", 250, ControlType.SolriVo);
            _listview.AddDataTableColumn("Name");
            _listview.MouseDoubleClick += (s, e) => AssignValue();
            SetRow(_listview, 2);
            Children.Add(_listview);
        }

        /// <summary>Read-only fields of the list get a row too.</summary>
        public bool ShowReadOnlyFields { get; set; }

        /// <summary>Required fields must be given a value (ControlValid).</summary>
        public bool ValidateRequiredFields { get; set; }

        /// <summary>The file name field (FileLeafRef) of a library gets a row.</summary>
        public bool IncludeFileLeafRef { get; set; }

        public int TabIndex
        {
            get { return KeyboardNavigation.GetTabIndex(this); }
            set { KeyboardNavigation.SetTabIndex(this, value); }
        }

        /// <summary>Every row with its value, in the layout Show takes.</summary>
        public SolriVo ResultSet
        {
            get
            {
                return MetaDataFields.Write(_parentObj, _listview.Table.Rows.Cast<DataRow>().Select(r =>
                    new MetaDataField((string)r["Title"], (string)r["Name"], (string)r["Type"], (SolriVo)r["Value"])));
            }
        }

        /// <summary>False when a required field has no value (and required fields are checked).</summary>
        public bool ControlValid
        {
            get
            {
                return !ValidateRequiredFields || _listview.Table.Rows.Cast<DataRow>()
                    .All(r => (string)r["Required"] != "Yes" || !SolriVo.IsNullOrEmpty((SolriVo)r["Value"]));
            }
        }

        /// <summary>One row per field shown, with the value the set gives it by title (or none).</summary>
        public void Show(K2SPField[] fields, SolriVo values)
        {
            HideError();
            Dictionary<string, MetaDataField> given = MetaDataFields.Read(values).GroupBy(f => f.Title).ToDictionary(g => g.Key, g => g.Last());
            _listview.ClearRows();
            foreach (K2SPField field in fields ?? new K2SPField[0])
            {
                if (field.Hidden || (field.ReadOnlyField && !ShowReadOnlyFields) || (field.InternalName == FileLeafRef && !IncludeFileLeafRef))
                    continue;
                MetaDataField value;
                DataRow row = _listview.NewRow();
                row["Title"] = field.Title;
                row["Name"] = field.InternalName ?? string.Empty;
                row["Type"] = field.Type;
                row["Required"] = field.Required ? "Yes" : "No";
                row["Value"] = given.TryGetValue(field.Title, out value) ? value.Value.Clone<SolriVo>() : new SolriVo(_parentObj);
                _listview.AddRow(row);
            }
            _listview.DataBind();
        }

        public void ShowError(string error)
        {
            _listview.ClearRows();
            _error.Text = error;
            _error.Visibility = Visibility.Visible;
        }

        public void HideError()
        {
            _error.Text = string.Empty;
            _error.Visibility = Visibility.Collapsed;
        }

        private static K2RibbonItem RibbonItem(string text, RoutedEventHandler click)
        {
            K2RibbonItem item = new K2RibbonItem();
            item.SetContent(text, (System.Windows.Controls.Image)null);
            item.Click += click;
            return item;
        }

        private void ClearValue(DataRowView row)
        {
            if (row != null)
                row.Row["Value"] = new SolriVo(_parentObj);
        }

        /// <summary>Asks for the value of the selected field in a modal window; OK stores it in the row.</summary>
        private void AssignValue()
        {
            _editedRow = _listview.SelectedItem as DataRowView;
            if (_editedRow == null || _host == null)
                return;
            _valuePage = new SingleTextBox(_host, (SolriVo)_editedRow.Row["Value"], (string)_editedRow.Row["Title"], false, true, true,
                new[] { typeof(ValueTypePart), typeof(DataFieldPart), typeof(XmlFieldPart) }, (string)_editedRow.Row["Type"]);
            _modal = _host.ShowModalWindow(new IWizardPage[] { _valuePage }, new System.Drawing.Size(350, 70), false);
            _modal.ShowButton(ModalWindowButtonTypes.OK);
            _modal.ShowButton(ModalWindowButtonTypes.Cancel);
            _modal.SetTitle((string)_editedRow.Row["Title"]);
            _modal.WindowClosed += Modal_WindowClosed;
            _modal.Show();
        }

        private void Modal_WindowClosed(object sender, EventArgs e)
        {
            _modal.WindowClosed -= Modal_WindowClosed;
            if (_modal.MostRecentButtonClicked.Equals(ModalWindowButtonTypes.OK) && _editedRow != null)
                _editedRow.Row["Value"] = _valuePage.ReturnValue.Clone<SolriVo>();
            _valuePage.Dispose();
            _valuePage = null;
            _editedRow = null;
        }

        public void Dispose()
        {
            if (_valuePage != null)
                _valuePage.Dispose();
            _listview.ClearRows();
        }
    }

    /// <summary>A field of a list item with its value.</summary>
    public class MetaDataField
    {
        public MetaDataField(string title, string name, string type, SolriVo value)
        {
            Title = title;
            Name = name;
            Type = type;
            Value = value;
        }

        public string Title { get; private set; }
        public string Name { get; private set; }
        public string Type { get; private set; }
        public SolriVo Value { get; private set; }
    }

    /// <summary>
    /// The value set of a metadata view, as one field of parts: "&lt;Fields&gt;", then for each field
    /// "&lt;Field&gt;", "&lt;Title&gt;", title, "&lt;/Title&gt;", "&lt;Name&gt;", internal name, "&lt;/Name&gt;",
    /// "&lt;Type&gt;", type, "&lt;/Type&gt;", "&lt;Value&gt;", the value's parts, "&lt;/Value&gt;", "&lt;/Field&gt;",
    /// then "&lt;/Fields&gt;"; each marker is a value part of its own, so field parts keep their place.
    /// </summary>
    public static class MetaDataFields
    {
        private static readonly string[] Elements = { "Title", "Name", "Type", "Value" };

        public static SolriVo Write(PersistableObject parent, IEnumerable<MetaDataField> fields)
        {
            SolriVo set = new SolriVo(parent);
            set.Parts.Add(new ValueTypePart("<Fields>"));
            foreach (MetaDataField field in fields)
            {
                set.Parts.Add(new ValueTypePart("<Field>"));
                Element(set, "Title", new ValueTypePart(field.Title));
                Element(set, "Name", new ValueTypePart(field.Name ?? string.Empty));
                Element(set, "Type", new ValueTypePart(field.Type ?? string.Empty));
                Element(set, "Value", field.Value == null ? new SolriVoPart[0] : field.Value.Parts.Where(p => p != null).Select(p => p.Clone<SolriVoPart>()).ToArray());
                set.Parts.Add(new ValueTypePart("</Field>"));
            }
            set.Parts.Add(new ValueTypePart("</Fields>"));
            return set;
        }

        /// <summary>The fields of a value set; parts outside a field's elements are skipped.</summary>
        public static IEnumerable<MetaDataField> Read(SolriVo set)
        {
            List<MetaDataField> fields = new List<MetaDataField>();
            if (set == null)
                return fields;
            Dictionary<string, List<SolriVoPart>> field = null;
            List<SolriVoPart> open = null;
            foreach (SolriVoPart part in set.Parts)
            {
                string text = part == null ? null : part.Text;
                if (text == "<Field>")
                    field = Elements.ToDictionary(e => e, e => new List<SolriVoPart>());
                else if (text == "</Field>" && field != null)
                {
                    fields.Add(new MetaDataField(Text(field["Title"]), Text(field["Name"]), Text(field["Type"]), new SolriVo(field["Value"].Select(p => p.Clone<SolriVoPart>()))));
                    field = null;
                    open = null;
                }
                else if (field != null && text != null && text.Length > 2 && text[0] == '<' && Elements.Contains(text.Trim('<', '>', '/')))
                    open = text[1] == '/' ? null : field[text.Trim('<', '>')];
                else if (open != null && part != null)
                    open.Add(part);
            }
            return fields;
        }

        private static void Element(SolriVo set, string name, params SolriVoPart[] parts)
        {
            set.Parts.Add(new ValueTypePart("<" + name + ">"));
            foreach (SolriVoPart part in parts)
                set.Parts.Add(part);
            set.Parts.Add(new ValueTypePart("</" + name + ">"));
        }

        private static string Text(IEnumerable<SolriVoPart> parts)
        {
            return string.Concat(parts.Select(p => p.Text));
        }
    }
}
