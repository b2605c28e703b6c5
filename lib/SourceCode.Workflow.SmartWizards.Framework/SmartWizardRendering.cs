using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.ItemReferences.Base;

namespace SourceCode.Workflow.SmartWizards.Framework
{
    /// <summary>
    /// A page of a SmartWizard: it shows itself busy while the rendering works, restores a
    /// control's value once the control has its items, and adds what the wizard creates in the process.
    /// </summary>
    public interface ISmartWizardPage
    {
        void ShowBusy(string busyText);

        /// <summary>Ends a ShowBusy; the page tells it is no longer busy when none is left.</summary>
        void HideBusy();

        /// <summary>The control got its items: the page shows its saved value again.</summary>
        void OnControlPopulated(object control);

        /// <summary>Adds the process data fields the page's controls create.</summary>
        void CreateDatafields();

        /// <summary>Adds the outcome lines of a for-each wizard.</summary>
        void CreateOutcomes();
    }

    /// <summary>
    /// The layout of a SmartWizard, read from the Wizard.xml of its folder:
    /// &lt;SmartWizard ForEach="..."&gt;&lt;WizardPages&gt;&lt;WizardPage Name="..."&gt;&lt;Body&gt;controls...&lt;/Body&gt;&lt;/WizardPage&gt;...&lt;/WizardPages&gt;&lt;/SmartWizard&gt;.
    /// A control with an ItemReference attribute creates the process item reference named by
    /// the value entered in it. The rules of the controls are in SmartWizardRendering.Values.cs,
    /// the WPF rendering of the pages in SmartWizardRendering.Wpf.cs.
    /// </summary>
    public partial class SmartWizardRendering
    {
        public const string LayoutFileName = "Wizard.xml";
        public const string ItemReferencesFieldName = "ItemReferences";

        /// <summary>The layout XML last loaded.</summary>
        public string _wizardXML;

        /// <summary>The wizard pages shown for the layout's pages, by page name (the wizards add them).</summary>
        public Dictionary<string, ISmartWizardPage> _wizardpages = new Dictionary<string, ISmartWizardPage>();

        /// <summary>The pages of the layout by name, in layout order.</summary>
        private readonly Dictionary<string, XElement> _layoutPages = new Dictionary<string, XElement>();

        /// <summary>True when the wizard runs once for each item of a list (ForEach="true").</summary>
        public bool isForEach;

        /// <summary>The folder of a wizard, without trailing separators.</summary>
        public string createWizardPath(string wizardPath)
        {
            return wizardPath.TrimEnd('\\', '/');
        }

        /// <summary>Loads the layout of the wizard folder (or of the layout file given).</summary>
        public bool LoadWizardFromFile(string path)
        {
            if (string.IsNullOrEmpty(path))
                return false;
            string file = Directory.Exists(path) ? Path.Combine(createWizardPath(path), LayoutFileName) : path;
            return File.Exists(file) && LoadWizardFromXml(File.ReadAllText(file));
        }

        /// <summary>Reads the pages of a layout; false when the XML is empty or not a layout.</summary>
        public bool LoadWizardFromXml(string xml)
        {
            _layoutPages.Clear();
            if (string.IsNullOrEmpty(xml))
                return false;
            XElement root;
            try
            {
                root = XElement.Parse(xml);
            }
            catch (XmlException)
            {
                return false;
            }
            _wizardXML = xml;
            isForEach = string.Equals((string)root.Attribute("ForEach"), "true", StringComparison.OrdinalIgnoreCase);
            foreach (XElement page in root.Elements("WizardPages").Elements("WizardPage"))
                _layoutPages[(string)page.Attribute("Name") ?? "Page" + (_layoutPages.Count + 1)] = page;
            return _layoutPages.Count > 0;
        }

        /// <summary>The names of the pages of the layout, in order.</summary>
        public IEnumerable<string> getPages()
        {
            return _layoutPages.Keys;
        }

        /// <summary>
        /// Removes from the process's item references those that the layout's controls created,
        /// as recorded under "control name" + CreatedItemReferenceSuffix (a name entered but refused
        /// as a duplicate names another wizard's reference and stays).
        /// </summary>
        public void DeleteAllCreatedItemReferences(Process process, PersistableObjectDictionary<SolriVo> fields)
        {
            if (process == null || fields == null || !process.XmlFields.Contains(ItemReferencesFieldName))
                return;
            XmlField itemReferences = process.XmlFields[ItemReferencesFieldName];
            foreach (XElement control in _layoutPages.Values.SelectMany(p => p.Descendants()))
            {
                string controlName = (string)control.Attribute("Name");
                if (string.IsNullOrEmpty((string)control.Attribute("ItemReference")) || controlName == null || fields[controlName + CreatedItemReferenceSuffix] == null)
                    continue;
                string name = fields[controlName + CreatedItemReferenceSuffix].DesignTimeValue;
                if (!string.IsNullOrEmpty(name) && Utilities.ItemReferenceExists(itemReferences.Value, name))
                    itemReferences.Value = Utilities.DeleteItemReference(itemReferences.Value, name);
            }
        }
    }
}
