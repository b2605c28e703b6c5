/*
 * Hosts the process helper as a plugin page in the main Krypton navigator and fills its single
 * tree with the view that matches the active process. Load builds the page and subscribes to
 * solution-explorer project-item events; when a loaded item's root is a Process, LoadHelper walks
 * its property wizard definitions and hands the shared tree to a WorkflowIntegrationHelper or an
 * EventsIntegrationHelper. The last view type and site URL are kept so an unchanged SharePoint
 * site is not rebuilt, and property changes on the process can trigger a reload when a
 * workflow-integration site value changes.
 */
using System;
using SourceCode.MelneLin;
using SourceCode.Workflow.Authoring;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Drawing;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using System.Resources;
using System.Reflection;
using SourceCode.MelneLin.ProcessHelper.Resources;
using SourceCode.MelneLin.Common;
using SourceCode.Workflow.SharePoint.Common;
using SourceCode.Framework;
using SourceCode.Workflow.Design.SharePoint.WorkflowIntegration.Process;


namespace SourceCode.MelneLin.ProcessHelper
{
    /// <summary>
    /// Main Class that delegates the process helper treeviews based upon Workflow Type.
    /// </summary>
    public class ProcessHelper : IPlugin
    {
        #region Private Fields
        /// <summary>
        /// Starts as None so the first LoadHelper never skips a rebuild; afterwards records which
        /// helper last filled the tree.
        /// </summary>
        ProcessType _lastLoadedProcessType = ProcessType.None;
        KryptonPage _kryptonPage = null;
        TreeView _processHelperTree;
        Panel _mainPanel;
        Panel _toolBar;
        Process _process = null;
        K2ApplicationManager _applicationManager = null;
        /// <summary>
        /// Site URL of the last workflow-integration view, compared in LoadHelper to avoid
        /// rebuilding the same site.
        /// </summary>
        string _lastLoadedSiteUrl = string.Empty;
        #endregion
      
        #region SourceCode.MelneLin.Common.IPlugin Implementation

        #region Public Methods

        /// <summary>
        /// Loads the Process Helper.
        /// </summary>
        /// <param name="AppManager">Pointer to MelneLin Application Manger.</param>
        public void Load(IApplicationManager AppManager)
        {
            // Must be set first: SolutionExplorer, K2Environment and KryptonNavigator below are
            // all resolved through it.
            ApplicationManager = (K2ApplicationManager)AppManager;
            // Hook up the solution explorer events here...
            SolutionExplorer.ProjectItemLoaded += new EventHandler(ApplicationManager_ProjectItemLoaded);
            SolutionExplorer.ProjectItemUnLoaded += new EventHandler(ApplicationManager_ProjectItemUnLoaded);
            _kryptonPage = new KryptonPage();            
            _kryptonPage.TextTitle = Resource.String_ProcessHelper_ProcessHelper;
            this._kryptonPage.Text = Resource.String_ProcessHelper_ProcessHelper;
            this._kryptonPage.MinimumSize = new System.Drawing.Size(200, 200);
            this.MainPanel = new System.Windows.Forms.Panel();
            this.MainPanel.BorderStyle = BorderStyle.None;           
            this.ProcessHelperTree = new System.Windows.Forms.TreeView();
            this.ProcessHelperTree.BorderStyle = BorderStyle.None;
            this.ToolBar = new System.Windows.Forms.Panel();
            this.ToolBar.BorderStyle = BorderStyle.None;
            // Hidden at load; only the workflow-integration helper is given the toolbar.
            this.ToolBar.Hide();
            // The tree fills the panel and the toolbar docks to its bottom edge at 30 pixels high.
            this.MainPanel.Controls.Add(this.ProcessHelperTree);
            this.MainPanel.Controls.Add(this.ToolBar);
            this.MainPanel.Dock = DockStyle.Fill;
            this.ProcessHelperTree.Dock = DockStyle.Fill;
            this.ToolBar.Dock = DockStyle.Bottom;
            this.ToolBar.Height = 30;
            this.ToolBar.BackColor = this.K2Environment.ApplicationManager.MainForm.BackColor;
            this.ProcessHelperTree.Font = new System.Drawing.Font(SourceCode.MelneLin.Resources.Resource2.String_Enviroment_FontType, 9.75F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._kryptonPage.Controls.Add(this.MainPanel);
            this._kryptonPage.ImageLarge = Resource.Image_Main_Process16;
            this._kryptonPage.ImageMedium = Resource.Image_Main_Process16;
            this._kryptonPage.ImageSmall = Resource.Image_Main_Process16;            
            this._kryptonPage.ToolTipTitle = Resource.String_ProcessHelper_ProcessHelper;
            this._kryptonPage.ToolTipBody = Resource.String_ProcessHelp_ToolTipBody;
            // Adding the page makes it selectable; LoadHelper switches to it once a view is built.
            this.KryptonNavigator.Pages.Add(this._kryptonPage);            
            
        }
        
        /// <summary>
        /// Does not currently do anything.
        /// </summary>
        public void Initialize()
        {
           
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the Name property of the Plugin. (Not Used)
        /// </summary>
        public string Name
        {
            get { return Resource.String_ProcessHelper; }
        }

        /// <summary>
        /// Gets the Text property of the Plugin. (Not Used)
        /// </summary>
        public string Text
        {
            get { return Resource.String_ProcessHelper; }
        }
        /// <summary>
        /// Gets/Sets the Process Helper Tree
        /// </summary>
        public TreeView ProcessHelperTree
        {
            get { return _processHelperTree; }
            set { _processHelperTree = value; }
        }

        /// <summary>
        /// Gets/Sets the main panel.
        /// </summary>
        public Panel MainPanel
        {
            get { return _mainPanel; }
            set { _mainPanel = value; }
        }

        /// <summary>
        /// Gets/Sets the toolbar panel
        /// </summary>
        public Panel ToolBar
        {
            get { return _toolBar; }
            set { _toolBar = value; }
        }

        /// <summary>
        /// Gets or Sets the Currrent Process.
        /// </summary>
        public Process Process
        {
            get { return _process; }
            set { _process = value; }
        }
        /// <summary>
        /// Gets the plugins ResourceManager
        /// </summary>
        public ResourceManager ResourceManager
        {
            get { return Resource.ResourceManager; }
        }        
        /// <summary>
        /// Gets the K2 Environment object.
        /// </summary>
        public K2Environment K2Environment
        {
            // Resolved from the application manager on each access and cast to the concrete type.
            get { return (K2Environment)ApplicationManager.GetService(typeof(IK2Environment)); }
        }

        /// <summary>
        /// Gets the Solution Explorer MelneLin Component.
        /// </summary>
        K2SolutionExplorer SolutionExplorer
        {
            get { return (K2SolutionExplorer)ApplicationManager.GetService(typeof(ISolutionExplorer)); }
        }

        /// <summary>
        /// Gets or Sets the Application Manager.
        /// </summary>
        public K2ApplicationManager ApplicationManager
        {
            get { return _applicationManager; }
            set { _applicationManager = value; }
        }

        /// <summary>
        /// Gets or sets the K2 Krypton Navigator.
        /// </summary>
        public KryptonNavigator KryptonNavigator {
            // Get and set both go through the toolbox-container service each time; the navigator
            // is not cached here.
            get { return ((IToolBoxContainer)ApplicationManager.GetService(typeof(IToolBoxContainer))).KryptonNavigator; } 
            set { ((IToolBoxContainer)ApplicationManager.GetService(typeof(IToolBoxContainer))).KryptonNavigator = value; }
        }


        #endregion

        #endregion

        #region Event Methods

        private void ApplicationManager_ProjectItemUnLoaded(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only items whose root component is a Process are handled; the process is stored before
        /// LoadHelper reads it.
        /// </summary>
        private void ApplicationManager_ProjectItemLoaded(object sender, EventArgs e)
        {
            if (this.K2Environment.ActiveItem != null && this.K2Environment.ActiveItem.RootComponent != null  && (this.K2Environment.ActiveItem.RootComponent is Process))
            {
                Process = (Process)this.K2Environment.ActiveItem.RootComponent;
                Process.AnyItemPropertyChanged +=new EventHandler<SourceCode.Framework.PropertyChangedEventArgs>(Process_AnyItemPropertyChanged);
                LoadHelper();
            }
        }
       
        
        #endregion

        #region Private Methods

        /// <summary>
        /// Clears all TreeViews, and Toolbar Buttons.
        /// </summary>
        private void ClearTreeView()
        {
            // Removes child controls as well as nodes, and empties the toolbar, so nothing from
            // the previous view remains.
            this.ProcessHelperTree.Controls.Clear();
            this.ProcessHelperTree.Nodes.Clear();
            this.ToolBar.Controls.Clear();
        }

        /// <summary>
        /// Initiates the Process Helper.
        /// </summary>
        private void LoadHelper()
        {
            // worked decides which navigator page is selected at the end; _loadNeeded is only
            // cleared by the workflow-integration branch.
            bool worked = false;
            bool _loadNeeded = true;
            if (Process != null)
            {
                foreach (PropertyWizardDefinition _Definition in Process.WizardDefinition.PropertyWizardDefinitions)
                {
                    if (_Definition is SourceCode.Workflow.Design.SharePoint.WorkflowIntegration.Process.WFIntegrationPropertyWizardDefinition)
                    {
                        SourceCode.Workflow.Design.SharePoint.WorkflowIntegration.Process.WFIntegrationPropertyWizardDefinition _Interop = _Definition as SourceCode.Workflow.Design.SharePoint.WorkflowIntegration.Process.WFIntegrationPropertyWizardDefinition;
                        if (_lastLoadedProcessType == ProcessType.SharePoint && _lastLoadedSiteUrl.ToLower().Trim() == _Interop.SiteURL.DesignTimeValue.ToLower().Trim())
                        {
                            _loadNeeded = false;
                        }
                       
                        if (_loadNeeded)
                        {
                            _applicationManager.Wait = "Loading process helper";
                            ClearTreeView();
                            this.ProcessHelperTree.Tag = Resource.String_ProcessHelper_WFI;
                            WorkflowIntegrationHelper _Helper = new WorkflowIntegrationHelper(this.ApplicationManager, this._processHelperTree, this.ToolBar, _Interop);
                            _Helper.LoadView();
                            // Stored as given; the next comparison trims and lower-cases both
                            // sides.
                            _lastLoadedSiteUrl = _Interop.SiteURL.DesignTimeValue;
                            _lastLoadedProcessType = ProcessType.SharePoint;
                            worked = true;
                        }
                    }
                    if (_Definition is SourceCode.Workflow.Design.SharePoint.Events.EventsPropertyWizardDefinition)
                    {
                        SourceCode.Workflow.Design.SharePoint.Events.EventsPropertyWizardDefinition _Interop = _Definition as SourceCode.Workflow.Design.SharePoint.Events.EventsPropertyWizardDefinition;
                        // No URL check applies here, so an events definition rebuilds the tree on
                        // each call unless an earlier workflow-integration definition in the same
                        // loop cleared _loadNeeded.
                        if (_loadNeeded)
                        {
                            _applicationManager.Wait = "Loeading process helper";
                            ClearTreeView();
                            // Must equal the tag EventsIntegrationHelper checks on mouse presses,
                            // or its presses are ignored.
                            this.ProcessHelperTree.Tag = Resource.String_PRocessHelper_EVENTS;
                            EventsIntegrationHelper _Helper = new EventsIntegrationHelper(this.ApplicationManager, this._processHelperTree, _Interop);
                            _Helper.LoadView();
                            _lastLoadedProcessType = ProcessType.Events;
                            worked = true;
                        }
                        
                    }
                    // Busy text is cleared after each definition, whether or not a view was built.
                    this._applicationManager.Wait = String.Empty;
                }
            }
            // Selects the helper page when any view was built; otherwise selects the page whose
            // text matches the solution explorer resource, or leaves the selection unchanged if
            // none matches.
            if (worked)
            {
                this.KryptonNavigator.SelectedPage = this._kryptonPage;
            }
            else
            {
                foreach (KryptonPage _Page in this.KryptonNavigator.Pages)
                {
                    if (_Page.Text == Resource.String_ProcessHelper_SolutionExplorer)
                    {
                        this.KryptonNavigator.SelectedPage = _Page;
                        break;
                    }
                }
            }

        }

        
        /// <summary>
        /// Notifies the control if an item has changed in the process.  
        /// Used to see if the user has changed the SharePoint site.
        /// </summary>
        /// <param name="sender">Object that sent the notification.</param>
        /// <param name="e">Parameters passed via the notification</param>
        void Process_AnyItemPropertyChanged(object sender, SourceCode.Framework.PropertyChangedEventArgs e)
        {
            // Reloads only when a workflow-integration definition gets a SolriVo whose value
            // contains "http", that is a site change. Other property changes are ignored.
            bool _s = false;
            if(e == null)
            {
                return;
            }
            if(e.Item == null)
            {
                return;
            }
            if(e.NewValue == null)
            {
                return;
            }
            // Changes on events definitions never reach the reload, and LoadHelper still compares
            // the definition's current site URL with the last loaded one, so a reload may still be
            // skipped.
            if (e != null && e.Item != null && (e.Item is SourceCode.Workflow.Design.SharePoint.WorkflowIntegration.Process.WFIntegrationPropertyWizardDefinition && e.NewValue is SolriVo))
            {
                string value = ((SolriVo)e.NewValue).DesignTimeValue;
                if (value != String.Empty && value.ToLower().Contains("http"))
                {
                    _s = true;
                }
            }
            if(_s)
                LoadHelper();
            
        }
        #endregion

        #region Enumerations

        /// <summary>
        /// Marks which helper last filled the tree; SharePoint stands for the workflow-integration
        /// view.
        /// </summary>
        public enum ProcessType
        {
            None,
            Events,
            SharePoint
        }
        public enum TreeViewOptions
        {
            Default ,
            Advanced,
            Basic
        }
        #endregion
    }
}
