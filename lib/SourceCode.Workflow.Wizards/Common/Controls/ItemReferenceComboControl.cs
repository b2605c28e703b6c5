using System;
using System.Linq;
using System.Windows.Controls;
using System.Xml.Linq;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Common.ItemReferences;
using SourceCode.Workflow.WizardFramework.Controls;

namespace SourceCode.Workflow.Wizards.Common.Controls
{
    /// <summary>
    /// A field combo box that also offers the process's item references of one type (the
    /// "ItemReferences" XML field): choosing one makes the step read its value from that item
    /// reference; typing or dropping a field makes it read the value given.
    /// </summary>
    public class ItemReferenceComboControl : K2ComboBox
    {
        public ItemReferenceComboControl()
        {
            DropDownOpened += (s, e) => LoadItemReferences();
            SelectionChanged += ItemReferenceSelected;
            AddingFieldPart += (s, part) => AllowedFieldPart == null || AllowedFieldPart(part);
        }

        /// <summary>The process's XML fields, which hold the item references.</summary>
        public XmlFieldCollection Fields { get; set; }

        /// <summary>The step that keeps whether (and which) item reference gives its value.</summary>
        public IFromReferenceEventItem FromReferenceEventItem { get; set; }

        /// <summary>The type of item reference offered (ADUser, ADGroup...).</summary>
        public string ItemReferenceType { get; set; }

        /// <summary>Which dropped field parts the box takes; all when not set.</summary>
        public Func<SolriVoPart, bool> AllowedFieldPart { get; set; }

        /// <summary>The names of the process's item references of ItemReferenceType.</summary>
        public string[] ItemReferenceNames()
        {
            if (Fields == null || !Fields.Contains(SourceCode.Workflow.Common.ItemReferences.ItemReferences.FieldName))
                return new string[0];
            string xml = Fields[SourceCode.Workflow.Common.ItemReferences.ItemReferences.FieldName].Value as string;
            if (string.IsNullOrEmpty(xml))
                return new string[0];
            return XElement.Parse(xml).Elements("itemReference")
                .Where(e => string.IsNullOrEmpty(ItemReferenceType) || (string)e.Attribute("type") == ItemReferenceType)
                .Select(e => (string)e.Attribute("name")).ToArray();
        }

        private void LoadItemReferences()
        {
            Items.Clear();
            foreach (string name in ItemReferenceNames())
                Items.Add(new SolriVo(new ValueTypePart(name)));
        }

        private void ItemReferenceSelected(object sender, SelectionChangedEventArgs e)
        {
            if (FromReferenceEventItem == null)
                return;
            SolriVo selected = SelectedItem as SolriVo;
            FromReferenceEventItem.UseItemReference = selected != null;
            FromReferenceEventItem.ItemReferenceName = selected == null ? null : selected.DesignTimeValue;
        }
    }
}
