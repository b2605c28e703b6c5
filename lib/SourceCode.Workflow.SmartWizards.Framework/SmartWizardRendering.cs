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
    /// <summary>A page of a SmartWizard, asked to add what the wizard creates in the process.</summary>
    public interface ISmartWizardPage
    {
        /// <summary>Adds the process data fields the page's controls create.</summary>
        void CreateDatafields();

        /// <summary>Adds the outcome lines of a for-each wizard.</summary>
        void CreateOutcomes();
    }

    /// <summary>
    /// The layout of a SmartWizard, read from the Wizard.xml of its folder:
    /// &lt;Wizard ForEach="..."&gt;&lt;Page Name="..."&gt;&lt;Body&gt;controls...&lt;/Body&gt;&lt;/Page&gt;...&lt;/Wizard&gt;.
    /// A control with an ItemReference attribute creates the process item reference named by
    /// the value entered in it.
    /// </summary>
    public class SmartWizardRendering
    {
        public const string LayoutFileName = "Wizard.xml";
        public const string ItemReferencesFieldName = "ItemReferences";

        /// <summary>The layout XML last loaded.</summary>
        public string _wizardXML;

        /// <summary>The pages of the layout by name, in layout order.</summary>
        public Dictionary<string, XElement> _wizardpages = new Dictionary<string, XElement>();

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
            _wizardpages.Clear();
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
            foreach (XElement page in root.Elements("Page"))
                _wizardpages[(string)page.Attribute("Name") ?? "Page" + (_wizardpages.Count + 1)] = page;
            return _wizardpages.Count > 0;
        }

        /// <summary>The pages of the layout, in order.</summary>
        public IEnumerable<XElement> getPages()
        {
            return _wizardpages.Values;
        }

        /// <summary>
        /// Removes from the process's item references those that the layout's controls created,
        /// named by the values entered for them.
        /// </summary>
        public void DeleteAllCreatedItemReferences(Process process, PersistableObjectDictionary<SolriVo> fields)
        {
            if (process == null || fields == null || !process.XmlFields.Contains(ItemReferencesFieldName))
                return;
            XmlField itemReferences = process.XmlFields[ItemReferencesFieldName];
            foreach (XElement control in _wizardpages.Values.SelectMany(p => p.Descendants()))
            {
                string controlName = (string)control.Attribute("Name");
                if (string.IsNullOrEmpty((string)control.Attribute("ItemReference")) || controlName == null || fields[controlName] == null)
                    continue;
                string name = fields[controlName].DesignTimeValue;
                if (!string.IsNullOrEmpty(name) && Utilities.ItemReferenceExists(itemReferences.Value, name))
                    itemReferences.Value = Utilities.DeleteItemReference(itemReferences.Value, name);
            }
        }
    }
}
