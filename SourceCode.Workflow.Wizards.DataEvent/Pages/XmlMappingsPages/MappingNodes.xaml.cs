using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Design.DataEvent;
using System.Xml;
using SourceCode.Workflow.Wizards.DataEvent.Xml.CodeDOM;
using SourceCode.Workflow.Wizards.DataEvent.Xml.XPath;
using System.IO;
using System.Xml.Schema;
using SourceCode.Workflow.Wizards.DataEvent.Properties;
using SourceCode.Workflow.WizardFramework.Controls;
using System.Drawing;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Framework;
using SourceCode.Workflow.WizardFramework.Localization;
using System.Windows.Media;

namespace SourceCode.Workflow.Wizards.DataEvent.Pages.XmlMappingsPages
{
    /// <summary>
    /// Interaction logic for MappingNodes.xaml.
    /// </summary>
    public partial class MappingNodes : WizardPage, IGetColorInformation
    {
        #region Members and Properties

        private MappingAdorner _mappingAdorner;

        /// <summary>
        /// Contains the source <see cref="SchemaObjectInfo"/> of the button click event.
        /// </summary>
        private SchemaObjectInfo sourceSchemaObjectInfo;

        /// <summary>
        /// Contains the destination <see cref="SchemaObjectInfo"/> of the button click event.
        /// </summary>
        private SchemaObjectInfo destinationSchemaObjectInfo;

        /// <summary>
        /// Provides persona specific resources for the Xml Mappings Page.
        /// </summary>
        private ResManager _resourceManager;

        /// <summary>
        /// Gets the resource manager for this page.
        /// </summary>
        /// <value>The resource manager.</value>
        public ResManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    _resourceManager = new ResManager("SourceCode.Workflow.Wizards.DataEvent.NewResources");
                }
                return _resourceManager;
            }
        }

        /// <summary>
        /// Handle to the wizard host used to launch the mini-wizard containing the
        /// <see cref="MappingNodeProperties"/>.
        /// </summary>
        private IWizardHostService _wizardHost;

        /// <summary>
        /// Gets or sets a handle to the wizard host used to launch the mini-wizard containing the
        /// <see cref="MappingNodeProperties"/>.
        /// </summary>
        /// <value>The wizard host.</value>
        public IWizardHostService WizardHost
        {
            get { return _wizardHost; }
            set { _wizardHost = value; }
        }

        private DataEventItem _item = null;

        /// <summary>
        /// Gets the <see cref="DataEventWizardDefinition"/>.
        /// </summary>
        /// <value>The wizard definition.</value>
        public DataEventWizardDefinition WizardDefinition
        {
            get { return Event.WizardDefinition as DataEventWizardDefinition; }
        }

        /// <summary>
        /// Gets the current <see cref="Design.DataEvent.DataEvent"/> event.
        /// </summary>
        /// <value>Current event.</value>
        private Design.DataEvent.DataEvent Event
        {
            get { return EventItem.Event as Design.DataEvent.DataEvent; }
        }

        /// <summary>
        /// Gets the internal event item.
        /// </summary>
        /// <value>The event item.</value>
        private DataEventItem EventItem
        {
            get { return _item; }
        }

        /// <summary>
        /// Gets or sets the internal mapping.
        /// </summary>
        /// <value>The internal mapping.</value>
        public Design.DataEvent.Mapping InternalMapping { get; set; }

        private DateTime _forceUpdateTimeout;

        private bool _waitForLoad;

        //contains the un-selected mapping lines data options.
        private Dictionary<string, MappingNode> _dataOptions = new Dictionary<string, MappingNode>();

        //contains the tree entries already visited.
        private List<string> _visited = new List<string>();

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="MappingNodes"/> class.
        /// </summary>
        public MappingNodes(PersistableContainerObject theEvent)
            : base(theEvent)
        {
            _item = (DataEventItem)theEvent;
            InitializeComponent();
            Loaded += new RoutedEventHandler(MappingNodes_Loaded);
        }

        /// <summary>
        /// Initializes the <see cref="MappingNodes"/> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        void MappingNodes_Loaded(object sender, RoutedEventArgs e)
        {
            _mappingAdorner = new MappingAdorner(gridMain);
            _mappingAdorner.ColorProvider = this;
            // The two boolean flags differ between the trees; their meaning is defined by
            // MappingAdorner.
            _mappingAdorner.AddTreeView(standardMappingPage_sourceTreeView, true, true);
            _mappingAdorner.AddTreeView(standardMappingPage_destinationTreeView, false, false);
            _mappingAdorner.LineThickness = 4;
            _mappingAdorner.UpdateLayout();

            _mappingAdorner.MappingCreated += new EventHandler<MappingEventArgs>(_mappingAdorner_MappingCreated);
            _mappingAdorner.MappingDeleted += new EventHandler<MappingEventArgs>(_mappingAdorner_MappingDeleted);
            _mappingAdorner.HandleClicked += new EventHandler<MappingEventArgs>(_mappingAdorner_HandleClicked);

            // Completes a Load that OnActivate had to put off because the adorner did not exist
            // yet.
            if (_waitForLoad)
            {
                _waitForLoad = false;
                Load();
            }
        }

        /// <summary>
        /// Cleanup Resources
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            //Dispatch to the UI thread if required.
            if (Dispatcher.Thread != System.Threading.Thread.CurrentThread)
            {
                // Dispose re-enters itself on the UI thread, since the WPF controls it touches may
                // only be used there.
                Dispatcher.Invoke(new Action<bool>(Dispose), disposing);
                return;
            }
            //Remove Event Handlers
            this.Loaded -= new RoutedEventHandler(MappingNodes_Loaded);
            
            //Free Memory
            InternalMapping = null;
            if (_dataOptions != null)
            {
                _dataOptions.Clear();
                _dataOptions = null;
            }
            _item = null;
            _mappingEvent = null;
            _resourceManager = null;
            if (_visited != null)
            {
                _visited.Clear();
                _visited = null;
            }
            _wizardHost = null;

            if (disposing)
            {
                //.NET Objects
                if (_resourceManager != null)
                {
                    _resourceManager.Dispose();
                    _resourceManager = null;
                }
                //WPF Controls
                mappingNodesPage = null;
                if (_mappingAdorner != null)
                {
                    _mappingAdorner.MappingCreated -= new EventHandler<MappingEventArgs>(_mappingAdorner_MappingCreated);
                    _mappingAdorner.MappingDeleted -= new EventHandler<MappingEventArgs>(_mappingAdorner_MappingDeleted);
                    _mappingAdorner.HandleClicked -= new EventHandler<MappingEventArgs>(_mappingAdorner_HandleClicked);
                    _mappingAdorner.Dispose();
                    _mappingAdorner = null;
                }
                destinationSchemaObjectInfo = null;
                gridMain = null;
                sourceSchemaObjectInfo = null;
                if (standardMappingPage_deleteAllButton != null)
                {
                    standardMappingPage_deleteAllButton.Click -= new RoutedEventHandler(standardMappingPage_deleteAllButton_Click);
                    standardMappingPage_deleteAllButton = null;
                }
                if (standardMappingPage_deleteButton != null)
                {
                    standardMappingPage_deleteButton.Click -= new RoutedEventHandler(standardMappingPage_deleteButton_Click);
                    standardMappingPage_deleteButton = null;
                }
                standardMappingPage_destinationLabel = null;
                standardMappingPage_destinationTreeView = null;
                if (standardMappingPage_propertiesButton != null)
                {
                    standardMappingPage_propertiesButton.Click -= new RoutedEventHandler(standardMappingPage_propertiesButton_Click);
                    standardMappingPage_propertiesButton = null;
                }
                standardMappingPage_sourceLabel = null;
                standardMappingPage_sourceTreeView = null;
                if (_timer != null)
                {
                    _timer.Dispose();
                    _timer = null;
                }
            }
            base.Dispose();
        }

        /// <summary>
        /// Starts the timer.
        /// </summary>
        private void StartTimer()
        {
            _timer = new System.Timers.Timer(100);
            _timer.AutoReset = false;
            _timer.Elapsed += new System.Timers.ElapsedEventHandler(_timer_Elapsed);
            _timer.Start();
        }
        private System.Timers.Timer _timer;

        /// <summary>
        /// Handles the Elapsed event of the _timer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Timers.ElapsedEventArgs"/> instance containing the event data.</param>
        void _timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // AutoReset is false, so each timer fires once. It is disposed here and a new one is
            // created in StartTimer when another tick is needed.
            _timer.Stop();
            _timer.Dispose();
            _timer = null;
            // The field is copied to a local because this runs on a timer thread, and OnDeactivate
            // or Dispose can null it on the UI thread in the meantime.
            MappingAdorner mapper = _mappingAdorner;
            if (mapper != null && !mapper.IsDisposed)
            {
                // ForceUpdate must run on the adorner's dispatcher because Elapsed fires on a
                // thread-pool thread.
                mapper.Dispatcher.Invoke(new Action(mapper.ForceUpdate));
                // With the adorner present, redraws repeat every 100 ms until the one-second
                // window set in OnActivate runs out.
                if (_forceUpdateTimeout > DateTime.Now)
                {
                    this.StartTimer();
                }
            }
            else if (mapper == null)
            {
                // With no adorner yet, the page has not loaded; the one-second window is reset and
                // polling continues until the adorner exists. A disposed, non-null adorner stops
                // polling.
                _forceUpdateTimeout = DateTime.Now + new TimeSpan(0, 0, 1);
                this.StartTimer();
            }
        }

        /// <summary>
        /// Called when the page is activated.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if the page can be activated; otherwise <c>false</c>.
        /// </returns>
        protected override bool OnActivate()
        {
            _forceUpdateTimeout = DateTime.Now + new TimeSpan(0, 0, 1);            
            StartTimer();
            Load();
            InitializeResources();
            return true;
        }

        /// <summary>
        /// Loads the current state from the definition.
        /// </summary>
        private void Load()
        {
            // OnActivate can run before the Loaded event creates the adorner; the flag makes
            // MappingNodes_Loaded call Load again once the trees can be attached.
            if (_mappingAdorner == null)
            {
                _waitForLoad = true;
                return;
            }

            // Existing lines are cleared before the trees are rebuilt, because saved lines refer
            // to tree items by index position.
            _mappingAdorner.Clear();
            
            //Load the source tree.
            if (Helpers.SolriVoContainsValidXmlReferences(InternalMapping.Source, Event))
            {
                // Only the first part of the field is used, and it is cast to XmlFieldPart. The
                // helper check guards the cast.
                RebuildTree(standardMappingPage_sourceTreeView, (XmlFieldPart)InternalMapping.Source.Parts[0]);
            }

            //Load the destination tree.
            if (Helpers.SolriVoContainsValidXmlReferences(InternalMapping.Destination, Event))
            {
                RebuildTree(standardMappingPage_destinationTreeView, (XmlFieldPart)InternalMapping.Destination.Parts[0]);
            }

            //Load the mapping lines.
            if (WizardDefinition.MappingLineCollection.Contains(InternalMapping.InternalID))
            {
                // Lines are restored only after both trees are rebuilt, because the index string
                // addresses items by position in those trees.
                if (!string.IsNullOrEmpty(WizardDefinition.MappingLineCollection[InternalMapping.InternalID].IndexCollection))
                {
                    if (_mappingAdorner != null)
                    {
                        _mappingAdorner.Load(WizardDefinition.MappingLineCollection[InternalMapping.InternalID].IndexCollection);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the current state in the definition.
        /// </summary>
        private bool Save()
        {
            //** Save to main MappingLineIndexer collection. **//
            if (WizardDefinition.MappingLineCollection.Contains(InternalMapping.InternalID))
            {
                WizardDefinition.MappingLineCollection[InternalMapping.InternalID].IndexCollection = _mappingAdorner.Save();
            }
            else
            {
                MappingLineIndexer m = new MappingLineIndexer(WizardDefinition);
                m.InternalID = InternalMapping.InternalID;
                m.IndexCollection = _mappingAdorner.Save();
                WizardDefinition.MappingLineCollection.Add(m);
            }

            //** Save to local MappingNodeMapping collection. **//
            if (!String.IsNullOrEmpty(WizardDefinition.MappingLineCollection[InternalMapping.InternalID].IndexCollection))
            {
                // Options already set on the existing mappings are kept in _dataOptions by source
                // extended XPath before the list is cleared, so a mapping line that still exists
                // gets its data options, mode and sense back below. If two mappings share a source
                // XPath, only the first is kept.
                foreach (MappingNode mapping in InternalMapping.MappingNodes)
                {
                    if (!this._dataOptions.ContainsKey(mapping.SourceExtendedXPath))
                    {
                        _dataOptions.Add(mapping.SourceExtendedXPath, mapping);
                    }
                }
                //Clear own MappingNodeMapping collection for rebuilding.
                InternalMapping.MappingNodes.Clear();

                foreach (string mnm in WizardDefinition.MappingLineCollection[InternalMapping.InternalID].IndexCollection.Split(new char[] { '!' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Each '!'-separated record is split on '|' and only its fourth field is read;
                    // that field holds the source index path before ':' and the destination index
                    // path after it. A record with fewer than four '|' fields throws
                    // IndexOutOfRangeException.
                    string[] indexData = mnm.Split(new char[] { '|' })[3].Split(new char[] { ':' });
                    TreeViewItem sourceNode = null;
                    TreeViewItem destinationNode = null;
                    // Only the first two ':' parts are used; anything past index 1 is ignored, and
                    // a record with a single part leaves destinationNode null so the line is
                    // skipped.
                    for (int counter = 0; counter < indexData.Length; counter++)
                    {
                        if (counter == 0)
                        {
                            sourceNode = FindTreeViewItemFromIndex(indexData[counter], standardMappingPage_sourceTreeView);
                        }
                        else if (counter == 1)
                        {
                            destinationNode = FindTreeViewItemFromIndex(indexData[counter], standardMappingPage_destinationTreeView);
                        }
                    }
                    //Make sure that both nodes are found.
                    if (sourceNode != null && destinationNode != null)
                    {
                        sourceSchemaObjectInfo = (SchemaObjectInfo)sourceNode.Tag;
                        destinationSchemaObjectInfo = (SchemaObjectInfo)destinationNode.Tag;

                        MappingNode mappingNodeMapping = new MappingNode(InternalMapping);
                        mappingNodeMapping.Source = new SolriVo(new ValueTypePart(sourceSchemaObjectInfo.ToString()));
                        mappingNodeMapping.SourceXMLOption = MappingNode.eDataOption.NA;
                        mappingNodeMapping.SourceXPath = sourceSchemaObjectInfo.GetXPath().ToXPath(false);
                        mappingNodeMapping.SourceExtendedXPath = sourceSchemaObjectInfo.GetXPath().ToXPath(true);
                        mappingNodeMapping.Destination = new SolriVo(new ValueTypePart(destinationSchemaObjectInfo.ToString()));
                        mappingNodeMapping.DestinationXMLOption = MappingNode.eDataOption.NA;
                        
                        MappingNode oldNode;
                        if (_dataOptions.TryGetValue(mappingNodeMapping.SourceExtendedXPath, out oldNode))
                        {
                            // Removing the entry once it is reused leaves in _dataOptions only
                            // options for sources that have no line.
                            _dataOptions.Remove(mappingNodeMapping.SourceExtendedXPath);
                            mappingNodeMapping.SourceXMLOption = oldNode.SourceXMLOption;
                            mappingNodeMapping.DestinationXMLOption = oldNode.DestinationXMLOption;
                            mappingNodeMapping.MappingMode = oldNode.MappingMode;
                            // Sense is cloned so the rebuilt node does not share its SolriVo with
                            // the discarded one.
                            mappingNodeMapping.Sense = oldNode.Sense.Clone<SolriVo>();
                        }

                        AbstractXPath xPathFull = destinationSchemaObjectInfo.GetXPath();
                        AbstractXPath xPathFragment = new AbstractXPath();

                        bool repeating = false;
                        foreach (XPathNode xpn in xPathFull)
                        {
                            if (xpn is AxisXPathNode)
                            {
                                repeating |= ((AxisXPathNode)xpn).Repeating;
                            }
                        }
                        
                        // Fragments are built only when the mapping has at least one repeating
                        // XPath and the destination path crosses a repeating axis step; otherwise
                        // DestinationXPathFragment is left as the constructor set it.
                        repeating &= (InternalMapping.RepeatingXPaths.Count > 0);
                        if (repeating)
                        {
                            // The loop walks backwards from the leaf, moving axis steps off the
                            // full destination path into the fragment until it passes the nearest
                            // repeating ancestor. A repeating step that is the leaf itself does
                            // not stop the walk.
                            LinkedListNode<XPathNode> node = xPathFull.Last;
                            bool keepGoing = true;
                            bool hitRepeating = false;
                            SchemaObjectInfo schemaObjectInfo = (SchemaObjectInfo)destinationNode.Tag;
                            bool isLast = true;
                            while (keepGoing)
                            {
                                LinkedListNode<XPathNode> current = node.Previous;
                                AxisXPathNode axisXPathNode = node.Value as AxisXPathNode;
                                if (axisXPathNode != null)
                                {
                                    hitRepeating |= axisXPathNode.Repeating;
                                    if (axisXPathNode.Repeating && isLast)
                                    {
                                    }
                                    else
                                    {
                                        // Once a repeating step other than the leaf has been met,
                                        // the walk stops; that step stays in xPathFull so the full
                                        // path ends at the repeating element.
                                        keepGoing = !hitRepeating;
                                    }
                                    isLast = false;
                                    if (keepGoing)
                                    {
                                        // Only steps below the repeating ancestor are removed. The
                                        // stopping step is still added to the fragment by the line
                                        // below, and the RemoveFirst after the loop takes it back
                                        // off, so the fragment is relative to the repeating
                                        // element.
                                        xPathFull.Remove(node);
                                    }
                                }
                                else
                                {
                                    // A non-axis step ends the walk; it is still added to the
                                    // fragment and then dropped by RemoveFirst if it ended up
                                    // first.
                                    keepGoing = false;
                                }
                                xPathFragment.AddFirst(node.Value);
                                node = current;
                                schemaObjectInfo = schemaObjectInfo.Parent;
                            }
                            if (xPathFragment.Count >= 1)
                            {
                                xPathFragment.RemoveFirst();
                            }
                            mappingNodeMapping.DestinationXPathFragment = xPathFragment.ToXPath(true);
                        }
                        mappingNodeMapping.DestinationXPath = xPathFull.ToXPath(false);
                        mappingNodeMapping.DestinationExtendedXPath = xPathFull.ToXPath(true);
                        InternalMapping.MappingNodes.Add(mappingNodeMapping);
                    }
                }

            }
            else
            {
                // Reached when the adorner saved no lines; both trees are flagged and deactivation
                // is refused.
                ShowK2Error(standardMappingPage_sourceTreeView, "");
                ShowK2Error(standardMappingPage_destinationTreeView, "");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the tree view item from index.
        /// </summary>
        /// <param name="ixdata">The ixdata.</param>
        /// <param name="treeView">The tree view.</param>
        /// <returns>returns the <see cref="TreeViewItem"/>.</returns>
        private TreeViewItem FindTreeViewItemFromIndex(string ixdata, TreeView treeView)
        {
            // An index path such as "0@2@1" means: item 0 of the tree root, then its child 2, then
            // that item's child 1. Empty segments are dropped, so an empty path returns null.
            string[] indexSequence = ixdata.Split(new char[] { '@' }, StringSplitOptions.RemoveEmptyEntries);
            //start at base index.
            ItemCollection parent = treeView.Items;
            TreeViewItem node = null;
            foreach (string seq in indexSequence)
            {
                // Int32.Parse throws on a non-numeric segment and the indexer throws when the
                // saved index is past the current item count, so the saved paths must match the
                // tree as it is rebuilt now.
                int index = Int32.Parse(seq);
                node = (TreeViewItem)parent[index];
                parent = node.Items;
            }
            return node;
        }

        /// <summary>
        /// Initializes the resources.
        /// </summary>
        private void InitializeResources()
        {
            ResourceManager.InitializeResources(this);
            SetRibbonItemContent(standardMappingPage_deleteButton, Properties.Resources.delete, System.Drawing.Imaging.ImageFormat.Png);
            SetRibbonItemContent(standardMappingPage_deleteAllButton, Properties.Resources.delete_all, System.Drawing.Imaging.ImageFormat.Png);
            SetRibbonItemContent(standardMappingPage_propertiesButton, Properties.Resources.edit, System.Drawing.Imaging.ImageFormat.Png);
        }

        /// <summary>
        /// Sets the content of the ribbon item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="image">The image.</param>
        /// <param name="format">The format.</param>
        void SetRibbonItemContent(K2RibbonItem item, Bitmap image, System.Drawing.Imaging.ImageFormat format)
        {
            System.Windows.Controls.Image image1 = new System.Windows.Controls.Image();
            image1.Source = CommonMethods.CreateBitmapFromSource(image, format);
            item.SetContent(ResourceManager.GetString(item.Name), image1);
        }

        #region MappingAdorner events

        /// <summary>
        /// Handles the HandleClicked event of the _mappingAdorner control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MappingEventArgs"/> instance containing the event data.</param>
        private void _mappingAdorner_HandleClicked(object sender, MappingEventArgs e)
        {
            standardMappingPage_deleteButton.IsEnabled = true;
            standardMappingPage_propertiesButton.IsEnabled = true;
            _mappingEvent = e;
        }
        private MappingEventArgs _mappingEvent = null;

        /// <summary>
        /// Handles the MappingDeleted event of the _mappingAdorner control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MappingEventArgs"/> instance containing the event data.</param>
        private void _mappingAdorner_MappingDeleted(object sender, MappingEventArgs e)
        {
            standardMappingPage_deleteAllButton.IsEnabled = _mappingAdorner.Count > 0;
            standardMappingPage_deleteButton.IsEnabled = false;
            standardMappingPage_propertiesButton.IsEnabled = false;
        }

        /// <summary>
        /// Handles the MappingCreated event of the _mappingAdorner control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MappingEventArgs"/> instance containing the event data.</param>
        private void _mappingAdorner_MappingCreated(object sender, MappingEventArgs e)
        {
            // The top schema-set node has no XPath, so lines to or from it are refused.
            if (e.Source.Tag is SchemaSetInfo || e.Destination.Tag is SchemaSetInfo)
            {
                e.Cancel = true;
                return;
            }

            string sourceXPath = ((SchemaObjectInfo)e.Source.Tag).GetXPath().ToXPath(true);
            // When repeating XPaths exist, only sources at or under the first one may be mapped.
            // The "/" suffix stops a sibling such as ".../ItemsX" from matching ".../Items".
            if (this.InternalMapping.RepeatingXPaths.Count > 0)
            {
                string limiter = this.InternalMapping.RepeatingXPaths[0].ExtendedXPath;
                if (sourceXPath != limiter && !sourceXPath.StartsWith(limiter + "/"))
                {
                    e.Cancel = true;
                    return;
                }
            }

            standardMappingPage_deleteAllButton.IsEnabled = true;
            bool isSourceAttribute = ((SchemaObjectInfo)e.Source.Tag).GetXPath().Last.Value is AttributeAxisXPathNode;
            bool isDestinationAttribute = ((SchemaObjectInfo)e.Destination.Tag).GetXPath().Last.Value is AttributeAxisXPathNode;

            // Options are looked up first on the saved mappings and then on the pending
            // _dataOptions, so the attribute flags set here reach Save through _dataOptions.
            MappingNode mapping = null;
            foreach (MappingNode mapping1 in this.InternalMapping.MappingNodes)
            {
                if (mapping1.SourceExtendedXPath == sourceXPath)
                {
                    mapping = mapping1;
                    break;
                }
            }
            if (mapping == null)
            {
                if (_dataOptions.ContainsKey(sourceXPath))
                {
                    mapping = _dataOptions[sourceXPath];
                }
                else
                {
                    mapping = new MappingNode();
                    mapping.SourceExtendedXPath = sourceXPath;
                    _dataOptions.Add(sourceXPath, mapping);
                }
            }
            if (isDestinationAttribute)
            {
                mapping.DestinationXMLOption = MappingNode.eDataOption.Attribute;
            }

            if (isSourceAttribute)
            {
                mapping.SourceXMLOption = MappingNode.eDataOption.Attribute;
            }
        }

        #endregion

        #region WizardPage Overrides

        /// <summary>
        /// Called when the page is deactivated.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if the page can be deactivated; otherwise <c>false</c>.
        /// </returns>
        protected override bool OnDeactivate()
        {
            bool saveSucceeded = Save();
            if (!saveSucceeded)
            {
                return false;
            }
            // The adorner is rebuilt in Loaded and the trees in Load on the next activation, so
            // both are dropped here after Save has read them.
            _mappingAdorner.Dispose();
            _mappingAdorner = null;
            this.standardMappingPage_destinationTreeView.Items.Clear();
            this.standardMappingPage_sourceTreeView.Items.Clear();
            return saveSucceeded;
        }

        /// <summary>
        /// Called when the host needs to know if the page can be deactivated or not.
        /// This method is also called after trying to activate the page.  If the <see cref="OnActivate"/> or
        /// <see cref="OnDeactivate"/> methods return false, the page is accepted by the host as being active
        /// / inactive, otherwise this method will determine the state.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> on success otherwise <c>false</c>.
        /// </returns>
        protected override bool OnValidate()
        {
            bool valid = true;
            if (_mappingAdorner.Count == 0)
            {
                ShowK2Error(standardMappingPage_destinationTreeView, ResourceManager.GetString(@"mappingNodesPage_noMappingsError"));
                valid = false;
            }
            else
            {
                HideK2Error(standardMappingPage_destinationTreeView);
            }
            return valid;
        }

        #endregion

        #region Button Events


        /// <summary>
        /// Called when the user presses the delete button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void standardMappingPage_deleteButton_Click(object sender, RoutedEventArgs e)
        {
            // _mappingEvent is set only by HandleClicked; the buttons that use it are enabled only
            // after a handle click.
            _mappingAdorner.RemoveMapping(_mappingEvent.Source, _mappingEvent.Destination);
        }

        /// <summary>
        /// Called when the user presses the delete all button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void standardMappingPage_deleteAllButton_Click(object sender, RoutedEventArgs e)
        {
            _mappingAdorner.Clear();
            standardMappingPage_deleteAllButton.IsEnabled = standardMappingPage_deleteButton.IsEnabled = standardMappingPage_propertiesButton.IsEnabled = false;
        }

        /// <summary>
        /// Called when the user presses the properties button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void standardMappingPage_propertiesButton_Click(object sender, RoutedEventArgs e)
        {
            MappingNodeProperties props = new MappingNodeProperties(Event);
            props.WizardHost = WizardHost;
            props.SelectedColor = _mappingAdorner.GetColor(_mappingEvent.Source, _mappingEvent.Destination);
            string sourceXPath = ((SchemaObjectInfo)this._mappingEvent.Source.Tag).GetXPath().ToXPath(true);
            // The source attribute flag is assigned to IsRightAttribute and the destination flag
            // to IsLeftAttribute.
            props.IsRightAttribute = ((SchemaObjectInfo)this._mappingEvent.Source.Tag).GetXPath().Last.Value is AttributeAxisXPathNode;
            props.IsLeftAttribute = ((SchemaObjectInfo)this._mappingEvent.Destination.Tag).GetXPath().Last.Value is AttributeAxisXPathNode;

            MappingNode mapping = null;
            foreach (MappingNode mapping1 in this.InternalMapping.MappingNodes)
            {
                if (mapping1.SourceExtendedXPath == sourceXPath)
                {
                    mapping = mapping1;
                    break;
                }
            }
            if (mapping == null)
            {
                if (_dataOptions.ContainsKey(sourceXPath))
                {
                    mapping = _dataOptions[sourceXPath];
                }
                else
                {
                    mapping = new MappingNode();
                    mapping.SourceExtendedXPath = sourceXPath;
                    _dataOptions.Add(sourceXPath, mapping);
                }
            }
            props.InternalMapping = mapping;
            props.SourceOption = mapping.SourceXMLOption;
            props.DestinationOption = mapping.DestinationXMLOption;
            if (SourceCode.Workflow.Design.DataEvent.Helpers.RunMiniWizard(WizardHost, ResourceManager.GetString(@"mappingNodePropertiesPage_title"), Event, props) == System.Windows.Forms.DialogResult.OK)
            {
                // On OK the line is added again with the chosen colour, and the data options are
                // copied back onto the shared MappingNode instance.
                _mappingAdorner.AddMapping(_mappingEvent.Source, _mappingEvent.Destination, props.SelectedColor);
                mapping.SourceXMLOption = props.SourceOption;
                mapping.DestinationXMLOption = props.DestinationOption;
            }
        }

        #endregion

        #region IGetColorInformation Members

        /// <summary>
        /// Gets the color.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>returns the <see cref="System.Windows.Media.Color"/>.</returns>
        public System.Windows.Media.Color GetColor(TreeViewItem item)
        {
            return System.Windows.Media.Colors.Red;
        }
        #endregion

        #region UI Utils and services
        /// <summary>
        /// Rebuilds the tree.
        /// </summary>
        /// <param name="treeView">The tree view.</param>
        /// <param name="part">The part.</param>
        private void RebuildTree(TreeView treeView, SourceCode.Workflow.Design.XmlFieldPart part)
        {
            // _visited is per tree, so a type seen in the source tree still expands in the
            // destination tree.
            _visited.Clear();
            treeView.Items.Clear();
            if (part == null)
            {
                return;
            }

            string schemaURI = "";
            if (part.XmlField == null)
            {
                // When the field part holds no field object, the schema is found by name in
                // process or activity scope; any other scope leaves schemaURI empty and no tree is
                // built.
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

            if (!string.IsNullOrEmpty(schemaURI))
            {
                using (StringReader sr = new StringReader(schemaURI))
                {
                    XmlSchemaSet xss = new XmlSchemaSet();
                    XmlSchema xs = null;
                    // A value containing a <Schemas> wrapper holds several schemas, each as the
                    // text of the single child of a Schema element; otherwise the whole value is
                    // one schema.
                    if (schemaURI.ToUpper().Contains("<SCHEMAS>"))
                    {

                        XmlDocument xDoc = new XmlDocument();
                        // A null XmlResolver stops the documents from resolving external DTDs or
                        // entities while loading.
                        xDoc.XmlResolver = null;
                        xDoc.LoadXml(schemaURI);
                        XmlNodeList XmlSchemaNodeCollection = xDoc.SelectNodes("//Schemas/Schema");
                        foreach (XmlNode childNode in XmlSchemaNodeCollection)
                        {
                            XmlDocument rootDoc = new XmlDocument();
                            rootDoc.XmlResolver = null;
                            rootDoc.LoadXml(childNode.ChildNodes[0].InnerText); //The Schema element is only allowed to have one child of type XmlSchemaNode.i.e Root.
                            using (StringReader reader = new StringReader(rootDoc.DocumentElement.OuterXml))
                            {
                                xs = XmlSchema.Read(reader, null);
                                xss.Add(xs);
                            }
                        }
                    }
                    else
                    {
                        xs = XmlSchema.Read(sr, null);
                        xss.Add(xs);
                    }
                    // An extra schema from the embedded resource is always added next to the user
                    // schemas.
                    using (MemoryStream stream = new MemoryStream(Properties.Resources.xml))
                    {
                        xss.Add(XmlSchema.Read(stream, null));
                    }

                    SchemaSetInfo vi = new SchemaSetInfo();
                    vi.RootElementOnly = true;
                    vi.PrimarySchemaOnly = true;
                    vi.Add(xss);

                    VisitItem(treeView.Items, vi);
                }
            }
        }

        /// <summary>
        /// Visitors the item.
        /// </summary>
        /// <param name="itemCollection">The item collection.</param>
        /// <param name="schemaObjectInfo">The schema object info.</param>
        private void VisitItem(ItemCollection itemCollection, SchemaObjectInfo schemaObjectInfo)
        {
            if (schemaObjectInfo == null)
            {
                TreeViewItem stub = new TreeViewItem();
                stub.Header = "[null]";
                itemCollection.Add(stub);
                return;
            }

            TreeViewItem t;

            if (schemaObjectInfo.Parent == null)
            {
                t = CreateTreeViewItem(schemaObjectInfo.Root.ToString(), schemaObjectInfo.ImageKey);
            }
            else
            {
                t = CreateTreeViewItem(schemaObjectInfo.ToString(), schemaObjectInfo.ImageKey);
            }
            t.Tag = schemaObjectInfo;
            schemaObjectInfo.GetXPath().GetLast<AxisXPathNode>();
            if (schemaObjectInfo.Parent is SchemaSetInfo)
            {
                t.IsSelected = true;
            }

            // Elements are keyed by local name and namespace, joined with a NUL that cannot occur
            // in either. An element already being expanded by an ancestor is not expanded again,
            // which stops endless recursion.
            string path = schemaObjectInfo.LocalName + '\0' + schemaObjectInfo.NamespaceUri;
            if (!_visited.Contains(path))
            {
                _visited.Add(path);
                foreach (SchemaObjectInfo child in schemaObjectInfo.Children)
                {
                    VisitItem(t.Items, child);
                }
                _visited.Remove(path);
            }

            // Children are added before the item itself is added to its parent collection.
            itemCollection.Add(t);
            t.IsExpanded = true;
        }

        private TreeViewItem CreateTreeViewItem(string name, string imageName)
        {
            TreeViewItem treeViewItem = new TreeViewItem();
            StackPanel sp = new StackPanel();
            if (imageName != null)
            {
                sp.Orientation = Orientation.Horizontal;
				try
				{
				    object o = Properties.Resources.ResourceManager.GetObject(imageName);

             		if (o != null)
             		{
             			System.Windows.Controls.Image image = new System.Windows.Controls.Image();

             			image.Height = 16;
             			// The resource is cast to Icon; any other resource type, or a failed
             			// conversion, is swallowed by the catch and the item shows text only.
             			Icon i = (Icon)o;
             			image.Source = CommonMethods.CreateBitmapFromSource(i.ToBitmap(), System.Drawing.Imaging.ImageFormat.Icon);
             			sp.Children.Add(image);
             		}
				}
 				catch{}
            }
            sp.Children.Add(new TextBlock(new Run("  " + name)));
            treeViewItem.Header = sp;

            return treeViewItem;
        }

        #endregion
    }
}
