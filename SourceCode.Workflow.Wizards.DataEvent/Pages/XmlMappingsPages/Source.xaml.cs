/*
 * Lets the user pick an XML field as a mapping's source, shows that field's schema as a tree, and
 * offers its repeating elements in a combo box. OnActivate calls Load, which puts
 * InternalMapping.Source into the text box, rebuilds the tree from the field's schema and
 * reselects a stored repeating XPath. OnDeactivate calls Save, which writes the text box value and
 * the chosen repeating section back to InternalMapping. RebuildTree gets the schema text and reads
 * it into a schema set, then VisitItem walks the set recursively, filling the tree and the combo
 * box together. The _visited list is shared across one walk, and InternalMapping must be set
 * before activation because Load reads it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Resources;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.DataEvent;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Wizards.DataEvent.Xml.CodeDOM;
using System.Xml;
using System.Windows.Media;
using SourceCode.Workflow.Wizards.DataEvent.Xml.XPath;
using SourceCode.Workflow.Wizards.SharePoint.Common;
using SourceCode.Workflow.WizardFramework.Localization;
using System.IO;
using SourceCode.Workflow.WizardFramework.Controls;
using System.Windows;
using System.Windows.Documents;
using System.Xml.Schema;
using System.Drawing;
using System.Drawing.Imaging;

namespace SourceCode.Workflow.Wizards.DataEvent.Pages.XmlMappingsPages
{
    /// <summary>
    /// Interaction logic for Source.xaml
    /// </summary>
    public partial class Source
    {

        //*************************************************************
        //
        // Private Member Variables
        //
        //*************************************************************

        ResManager _resourceManager;
        /// <summary>
        /// Created on first read with the named resource base and then reused for string lookups
        /// and InitializeResources.
        /// </summary>
        public ResManager ResourceManager
        {
            get
            {
                if (this._resourceManager == null)
                {
                    this._resourceManager = new ResManager ("SourceCode.Workflow.Wizards.DataEvent.NewResources");
                }
                return this._resourceManager;
            }
        }

        private IWizardHostService wizardHost;

        /// <summary>
        /// Used only when Wizard is null, as the fallback context provider in InitializeK2.
        /// </summary>
        public IWizardHostService WizardHost
        {
            get
            {
                return this.wizardHost;
            }
            set
            {
                this.wizardHost = value;
            }
        }

        /// <summary>
        /// Gets the item as a DataEvent.
        /// </summary>
        private SourceCode.Workflow.Design.DataEvent.DataEvent Event
        {
            get
            {
                // The as cast yields null when the item's event is not a DataEvent, and Load
                // passes that result on to the validity check.
                return EventItem.Event as SourceCode.Workflow.Design.DataEvent.DataEvent;
            }
        }

        DataEventItem _item;

        /// <summary>
        /// Gets the event item.
        /// </summary>
        private DataEventItem EventItem
        {
            get
            {
                return _item;
            }
        }

        public Mapping InternalMapping { get; set; }

        /// <summary>
        /// Keeps track of the schema objects that have 
        /// been visited while traversing the schema tree.
        /// </summary>
        private List<string> _visited = new List<string>();

        /// <summary>
        /// The container is cast directly to DataEventItem, so any other type throws an
        /// InvalidCastException before InitializeComponent runs.
        /// </summary>
        public Source(PersistableContainerObject theEvent) : base(theEvent)
        {
            this._item = (DataEventItem)theEvent;
            InitializeComponent();
        }

        #region events

        /// <summary>
        /// Load runs first so the text box and tree are filled, then resources are applied and the
        /// context service is wired; returning true lets the page activate.
        /// </summary>
        protected override bool OnActivate()
        {
            this.Load();
            this.InitializeResources();
            this.InitializeK2();

            return true;
        }

        /// <summary>
        /// The context comes from Wizard when one is present and from WizardHost otherwise; the
        /// part filter admits only XmlFieldPart, which the casts in Load and AddingFieldPart depend
        /// on.
        /// </summary>
        private void InitializeK2()
        {
            if ((this.Wizard != null))
            {
                Shared.AddContextService(this.standardMappingPage_sourceTextBox, this.Wizard);
            }
            else
            {
                Shared.AddContextService(this.standardMappingPage_sourceTextBox, this.WizardHost);
            }

            this.standardMappingPage_sourceTextBox.FieldPartFilter = new Type[] { typeof(XmlFieldPart) };
            this.standardMappingPage_sourceTextBox.ContextBrowserButton = this.standardMappingPage_sourceContextBrowser;
        }

        #endregion

        /// <summary>
        /// Saving on leave keeps InternalMapping in step with the UI before the wizard moves on.
        /// </summary>
        protected override bool OnDeactivate()
        {
            this.Save();

            return true;
        }

        /// <summary>
        /// The only rule is that the source text box is not empty; a localized error is shown on
        /// failure and cleared on success.
        /// </summary>
        protected override bool OnValidate()
        {
            bool valid = true;
            #region Validation #0

            if (this.standardMappingPage_sourceTextBox.IsEmpty)
            {
                this.ShowK2Error (this.standardMappingPage_sourceTextBox, this.ResourceManager.GetString ("standardMappingPage_sourceTextBoxEmpty"));
                valid = false;
            }
            else
            {
                this.HideK2Error (this.standardMappingPage_sourceTextBox);
            }

            #endregion

            return valid;
        }

        protected override void OnSetPluginContext()
        {
            base.OnSetPluginContext();
        }

        /// <summary>
        /// Intitalize all resource specific fields
        /// </summary>
        private void InitializeResources()
        {
            this.ResourceManager.InitializeResources(this);
        }

        /// <summary>
        /// Loads internal values into the UI
        /// </summary>
        private void Load()
        {
            this.standardMappingPage_sourceTextBox.SolriVo = this.InternalMapping.Source;

            // When the source has no valid XML reference for the event, RebuildTree is skipped, so
            // the tree and combo box keep whatever they held before.
            if (!Helpers.SolriVoContainsValidXmlReferences(this.InternalMapping.Source, this.Event))
            {
                return;
            }
            if (this.InternalMapping.Source.Parts.Count > 0)
            {
                // Only the first part drives the tree, and it is cast to XmlFieldPart without a
                // check.
                this.RebuildTree((XmlFieldPart)this.InternalMapping.Source.Parts[0]);
                // Combo entries are matched by comparing the tag's ToString with the stored XPath
                // string, which is the same form Save writes. The break leaves only the inner
                // loop, so if several entries match, the last one stays selected.
                foreach (ComboBoxItem comboboxitem in this.standardMappingPage_repeatingSectionComboBox.Items)
                {
                    foreach (RepeatingXPath xpath in this.InternalMapping.RepeatingXPaths)
                    {
                        // The leading "no repeating section" entry has no tag and is skipped here.
                        if (comboboxitem.Tag != null)
                        {
                            if (comboboxitem.Tag.ToString() == xpath.XPath.ToString())
                            {
                                this.standardMappingPage_repeatingSectionComboBox.SelectedItem = comboboxitem;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                // With no parts, the tree is empty and the combo box holds only the placeholder
                // entry.
                this.RebuildTree(null);
            }
        }

        /// <summary>
        /// Stores UI values internally
        /// </summary>
        private void Save()
        {
            // Both source XPaths are reset to the root "/" on every save.
            this.InternalMapping.SourceXPath = "/";
            this.InternalMapping.SourceExtendedXPath = "/";
            this.InternalMapping.Source = this.standardMappingPage_sourceTextBox.SolriVo;

            // A tagged selection is stored as the only RepeatingXPath: XPath from the tag's
            // ToString and ExtendedXPath from ToXPath(true). The untagged placeholder entry clears
            // the list, so at most one repeating path is ever kept.
            ComboBoxItem comboboxitem = (ComboBoxItem)this.standardMappingPage_repeatingSectionComboBox.SelectedItem;
            if (comboboxitem != null && comboboxitem.Tag != null)
            {
                RepeatingXPath xpath = new RepeatingXPath();
                xpath.XPath = comboboxitem.Tag.ToString();
                xpath.ExtendedXPath = ((AbstractXPath)comboboxitem.Tag).ToXPath(true);

                this.InternalMapping.RepeatingXPaths.Clear();
                this.InternalMapping.RepeatingXPaths.Add(xpath);
            }
            else
            {
                this.InternalMapping.RepeatingXPaths.Clear();
            }
        }

        /// <summary>
        /// A field part dropped into the box has both of its XPaths reset to the root, and the tree
        /// is rebuilt for that field; returning true lets the part be added.
        /// </summary>
        private bool standardMappingPage_sourceTextBox_AddingFieldPart(object sender, SolriVoPart part)
        {
            XmlFieldPart xmlPart = part as XmlFieldPart;
            if (xmlPart != null)
            {
                xmlPart.ExtendedXPath = "/";
                xmlPart.XPath = "/";

                this.RebuildTree(xmlPart);
            }
            return true;
        }

        #region IDisposable Members

        /// <summary>
        /// References are dropped and _visited is emptied. When disposing, the AddingFieldPart
        /// handler is unhooked before the text box reference is cleared, so the control no longer
        /// calls back into this page.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this._item = null;
            this._resourceManager = null;
            this._item = null;
            this.wizardHost = null;
            this.InternalMapping = null;

            if (this._visited != null)
            {
                this._visited.Clear();
                this._visited = null;
            }

            if (disposing)
            {
                if (this._resourceManager != null)
                {
                    this._resourceManager.Dispose();
                    this._resourceManager = null;
                }

                this.sourcePage = null;
                this.gridMapping = null;
                this.standardMappingPage_repeatingSectionComboBox = null;
                this.standardMappingPage_repeatingSectionLabel = null;
                this.standardMappingPage_sourceContextBrowser = null;
                this.standardMappingPage_sourceLabel = null;
                if (this.standardMappingPage_sourceTextBox != null)
                {
                    this.standardMappingPage_sourceTextBox.AddingFieldPart -= this.standardMappingPage_sourceTextBox_AddingFieldPart;
                    this.standardMappingPage_sourceTextBox = null;
                }
                this.standardMappingPage_sourceTreeView = null;
            }

            base.Dispose (disposing);
        }
        #endregion

        #region tree generation logic
        /// <summary>
        /// Rebuilds the tree.
        /// </summary>
        private void RebuildTree(XmlFieldPart part)
        {
            // Clearing _visited on every rebuild stops types seen in a previous tree from blocking
            // expansion in the new one.
            this._visited.Clear();
            this.standardMappingPage_sourceTreeView.Items.Clear();
            this.standardMappingPage_repeatingSectionComboBox.Items.Clear();

            // The untagged placeholder entry always sits first and is selected, so "no repeating
            // section" is the default that Save treats as an empty list.
            ComboBoxItem item = new ComboBoxItem();
            TextBlock block = new TextBlock(new Run(Properties.Resources.NoRepeatingSection));
            block.FontStyle = System.Windows.FontStyles.Italic;
            item.Content = block;
            this.standardMappingPage_repeatingSectionComboBox.Items.Add(item);
            this.standardMappingPage_repeatingSectionComboBox.SelectedIndex = 0;

            if (part == null)
            {
                return;
            }

            string schemaURI = "";

            // The schema comes from the part's own XmlField when present. Otherwise it is looked
            // up by XmlFieldName in the process or activity XmlFields, with Scope compared
            // case-insensitively; any other scope leaves schemaURI empty and the tree empty.
            if (part.XmlField == null)
            {
                if (part.Scope.ToUpper() == "PROCESS")
                {
                    schemaURI = this.EventItem.Event.Activity.Process.XmlFields[part.XmlFieldName].SchemaURI;
                }
                else if (part.Scope.ToUpper() == "ACTIVITY")
                {
                    schemaURI = this.EventItem.Event.Activity.XmlFields[part.XmlFieldName].SchemaURI;
                }
            }
            else
            {
                schemaURI = part.XmlField.SchemaURI;
            }

            // The value holds schema XML text rather than an address, which is why it is read
            // through StringReader.
            if (!string.IsNullOrEmpty(schemaURI))
            {
                using (StringReader reader = new StringReader(schemaURI))
                {
                    XmlSchemaSet schemaSet = new XmlSchemaSet();
                    XmlSchema schema = null;

                    // DTDs are parsed, but with no resolver, external references are not fetched;
                    // the same reader settings are used for each schema read.
                    XmlReaderSettings readerSettings = new XmlReaderSettings();
                    readerSettings.DtdProcessing = DtdProcessing.Parse;
                    readerSettings.XmlResolver = null;

                    // Text containing "<Schemas>" in any case is treated as a wrapper. The inner
                    // text of each //Schemas/Schema node's first child is parsed as its own
                    // schema; any other text is read as a single schema.
                    if (schemaURI.ToUpper().Contains("<SCHEMAS>"))
                    {
                        XmlDocument document = new XmlDocument();
                        document.XmlResolver = null;
                        document.LoadXml(schemaURI);

                        foreach (XmlNode pNode in document.SelectNodes("//Schemas/Schema"))
                        {
                            XmlDocument schemaNode = new XmlDocument();
                            schemaNode.XmlResolver = null;
                            schemaNode.LoadXml(pNode.ChildNodes[0].InnerText);
                            // Reading from the document element's OuterXml hands XmlSchema.Read
                            // only the schema element.
                            using (StringReader innerReader = new StringReader(schemaNode.DocumentElement.OuterXml))
                            {
                                schema = XmlSchema.Read(XmlReader.Create(innerReader, readerSettings), null);
                                schemaSet.Add(schema);
                            }
                        }
                    }
                    else
                    {
                        schema = XmlSchema.Read(XmlReader.Create(reader, readerSettings), null);
                        schemaSet.Add(schema);
                    }

                    // The Offical System XML
                    using (MemoryStream xmlReader = new MemoryStream(SourceCode.Workflow.Wizards.DataEvent.Properties.Resources.xml))
                    {
                        // The embedded schema is added in both branches, after the user schemas.
                        schemaSet.Add(XmlSchema.Read(xmlReader, null));
                    }

                    // The flags are set before the set is added, and the set info itself is the
                    // root passed to VisitItem.
                    SchemaSetInfo schemaSetInfo = new SchemaSetInfo();
                    schemaSetInfo.RootElementOnly = true;
                    schemaSetInfo.PrimarySchemaOnly = true;
                    schemaSetInfo.Add(schemaSet);
                    VisitItem(this.standardMappingPage_sourceTreeView.Items, schemaSetInfo);
                }
            }
        }

        /// <summary>
        /// Visits the item.
        /// </summary>
        /// <param name="itemCollection">The item collection.</param>
        /// <param name="schemaObjectInfo">The schema object info.</param>
        private void VisitItem(ItemCollection itemCollection, SchemaObjectInfo schemaObjectInfo)
        {
            // Builds one tree item for the node, offers it as a repeating section if it qualifies,
            // fills its children recursively, and only then adds it to the parent collection.
            TreeViewItem item;
            if (schemaObjectInfo == null)
            {
                // Empty item.
                item = new TreeViewItem();
                // A null child is shown as a visible "[null]" leaf instead of being dropped.
                item.Header = "[null]";
                itemCollection.Add(item);
                return;
            }
            // A parentless node is labelled with its Root's ToString rather than its own text.
            if (schemaObjectInfo.Parent == null)
            {
                // We don't want the text without the root, so we use ToString, not GetText()
                item = CreateTreeViewItem(schemaObjectInfo.Root.ToString(), schemaObjectInfo.ImageKey);
            }
            else
            {
                item = CreateTreeViewItem(schemaObjectInfo.ToString(), schemaObjectInfo.ImageKey);
            }

            item.Tag = schemaObjectInfo;

            AbstractXPath xpath = schemaObjectInfo.GetXPath();

            // A node is offered only when the last axis node of its path is repeating. Duplicates
            // are detected by ToXPath(true), while the visible text uses ToXPath(false), so two
            // nodes with the same extended path give one combo entry.
            AxisXPathNode node = xpath.GetLast<AxisXPathNode>();

            if (node != null && node.Repeating)
            {
                ComboBoxItem boxItem = new ComboBoxItem();

                string xpathString = xpath.ToXPath(true);

                bool exists = false;
                foreach (ComboBoxItem boxItemT in this.standardMappingPage_repeatingSectionComboBox.Items)
                {
                    if (boxItemT.Tag != null)
                    {
                        if (((AbstractXPath)boxItemT.Tag).ToXPath(true) == xpathString)
                        {
                            exists = true;
                            break;
                        }
                    }
                }

                if (!exists)
                {
                    boxItem.Content = xpath.ToXPath(false);
                    boxItem.Tag = xpath;

                    this.standardMappingPage_repeatingSectionComboBox.Items.Add(boxItem);
                }
            }

            // Items directly under the schema set info are selected.
            if (schemaObjectInfo.Parent is SchemaSetInfo)
            {
                item.IsSelected = true;
            }

            // We use LocalName and NamespaceURI since the type might be 
            // defined separately, and therefore have a different line number.
            string stamp = schemaObjectInfo.LocalName + '\0' + schemaObjectInfo.NamespaceUri;

            // Children are expanded only the first time a name and namespace pair is seen, and a
            // later occurrence appears as a leaf. As a result, an element that contains itself
            // stops recursing at its second appearance; the '\0' keeps the name and namespace from
            // running together.
            if (!this._visited.Contains(stamp))
            {
                this._visited.Add(stamp);

                foreach (SchemaObjectInfo childSchemaObjectInfo in schemaObjectInfo.Children)
                {
                    VisitItem(item.Items, childSchemaObjectInfo);
                }
            }
            itemCollection.Add(item);

            // Every item is expanded after it is added, so the whole tree opens fully.
            item.IsExpanded = true;
        }

        /// <summary>
        /// The image is looked up by name in the resources and cast to Icon at a height of 16. Any
        /// failure in the lookup, cast or conversion is swallowed, leaving a text-only header, and
        /// the two leading spaces separate the text from the icon.
        /// </summary>
        private TreeViewItem CreateTreeViewItem(string name, string imageName)
        {
            TreeViewItem item = new TreeViewItem();

            StackPanel pannel = new StackPanel();
            if (imageName != null)
            {
                pannel.Orientation = System.Windows.Controls.Orientation.Horizontal;
                try
                {
                    object image = Properties.Resources.ResourceManager.GetObject(imageName);

                    if (image != null)
                    {
                        System.Windows.Controls.Image i = new System.Windows.Controls.Image();
                        i.Height = 16;
                        Icon obj = (Icon)image;
                        i.Source = CommonMethods.CreateBitmapFromSource(obj.ToBitmap(), System.Drawing.Imaging.ImageFormat.Icon);
                        pannel.Children.Add(i);
                    }
                }
                catch { }
            }

            pannel.Children.Add(new TextBlock(new Run("  " + name)));
            item.Header = pannel;

            return item;
        }
        #endregion

    }
}
