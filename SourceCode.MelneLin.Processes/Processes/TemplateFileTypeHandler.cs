/*
 * Plugs a process-template item type into the host application: it finds template folders on disk,
 * creates and opens process project files, and shows their designer inside the host's content
 * panel. Load must run first, because it stores the application manager from which every service
 * property below is resolved. Create or OpenProjectItem adds the file and sets
 * ProjectItemDesignerLoader. ActivateProjectItem then loads a DesignSurface from that loader and
 * hosts the editor view in a ContentHolder, which a timer lays out again after resizes. Selection
 * changes fill the Activity and Event ribbon groups with wizard buttons whose Tag holds the
 * definition run on click.
 */
namespace SourceCode.MelneLin.Processes
{
	using System;
	using System.IO;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.ComponentModel.Design.Serialization;
	using System.Drawing;
	using System.Windows;
	using System.Windows.Interop;
    using System.Windows.Markup;
    using System.Windows.Input;
    using ComponentFactory.Krypton.Navigator;
	using ComponentFactory.Krypton.Ribbon;
	using ComponentFactory.Krypton.Toolkit;
	using SourceCode.MelneLin.Environment;
	using SourceCode.MelneLin.Common;
	using SourceCode.MelneLin.Resources;
	using SourceCode.Framework;
	using SourceCode.Framework.Design;
	using SourceCode.Workflow.Authoring;
	using SourceCode.Workflow.Design;
    using SourceCode.Workflow.VisualDesigners;
    using SourceCode.ProjectSystem;
    using SP = SourceCode.Workflow.Design.SharePoint;
    using K2 = SourceCode.MelneLin.Environment.Project;

	/// <summary>
	/// Serves as both the file-type handler and the plugin. Nearly every member goes through
	/// ApplicationManager, so it is unusable until Load has assigned it.
	/// </summary>
	internal class TemplateFileTypeHandler : IFileTypeHandler, IPlugin
	{
       
        /// <summary>
        /// The single hosting control for the designer view. It is created once, on the first
        /// ActivateProjectItem, and reused afterwards.
        /// </summary>
        private ContentHolder _contentHolder;
        private DesignSurface _designerSurface;
        /// <summary>
        /// Running key-tip suffix for wizard buttons. AddWizards resets it to 0 and AddButton
        /// increments it once per button.
        /// </summary>
        private int count;
        /// <summary>
        /// The triple currently being filled with wizard buttons. It is null when the next
        /// AddButton must start a new triple.
        /// </summary>
        private KryptonRibbonGroupTriple CurrentCluster;
        /// <summary>
        /// One-shot layout timer. Resize handlers enable it, and timer1_Tick disables it again
        /// after re-laying out the content holder.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Latch set when Ctrl is pressed. The key handler uses it to recognize Ctrl+S, Ctrl+Z and
        /// Ctrl+Y.
        /// </summary>
        private bool controlkey;
        private ProjectFolder _prjfolder;

        /// <summary>
        /// Registers a new process file and sets up the ribbon for editing it. On return,
        /// ProjectItemDesignerLoader refers to a fresh KprxFileType bound to the active project.
        /// OpenProjectItem calls this first and then rebinds that loader to the real file.
        /// </summary>
        public bool Create(string Name, string ItemLocation, ProjectFolder folder)
        {
            _projectItemName = Name;
            KprxFileType cF = null;

            // The project file name is the item name plus the process extension resource.
            ProjectFile newprjFile = new ProjectFile(Name + Resource2.String_Enviroment_ProcessExt);
            // With no folder, the file goes into the active project's root file list. The Contains
            // check stops a repeat add of a file the list already holds.
            if (folder != null)
            {
                if (!folder.Files.Contains(newprjFile)) { folder.Files.Add(newprjFile); };
            }
            else
            {
                if (!K2Environment.ActiveProject.Files.Contains(newprjFile)) { K2Environment.ActiveProject.Files.Add(newprjFile); };
            }

            // HideAllTabs keeps tab 0 and hides every other tab. The next lines show the process
            // and format tabs by caption. GetKryptonRibbon returns null for an unknown caption, so
            // both tabs must already exist on the ribbon.
            HideAllTabs();
            this.GetKryptonRibbon(Resource2.String_Process_DefualtProcessName).Visible = true;
            this.GetKryptonRibbon(Resource2.String_Process_Format).Visible = true;
            this.K2RibbonService.KryptonRibbon.SelectedTab = this.GetKryptonRibbon(Resource2.String_Process_DefualtProcessName);

            // Now add the designer loader to the solution explorer project.
            cF = new KprxFileType(ApplicationManager);
            // Binds the loader to the active project and the newly added file before it is
            // published as the current loader.
            cF.Create(K2Environment.ActiveProject, newprjFile);
            ApplicationManager.AddService(typeof(IEnvironment), K2Environment.ActiveProject.Environment);
            
            ApplicationManager.AddService(typeof(IEnvironment), K2Environment.ActiveProject.Environment);

            
            // ProjectProcess, Guid, FullFileName and ProjectFile all read through this loader.
            // They fail until it is set here or in ActivateProjectItem.
            this.ProjectItemDesignerLoader = cF;
                      

            return true;
        }   

        public string Name
        {
            get { return Resource2.String_Process_Template; }
        }

        public string Text
        {
            get { return Resource2.String_Process_Template; }
        }

        public string ProjectItemExtension
        {
            get { return ""; }
        }

        public List<IFileTypeTemplateHandler> Templates { get; set; }        

        public Image LargeImage
        {
            get { return Resource2.Image_K2Process_64x64; }
        }

        public System.Resources.ResourceManager ResourceManager
        {
            get
            {
                return Resource2.ResourceManager;
            }
        }

        private string _projectItemName;
        public string ProjectItemName
        {
            get{ return _projectItemName;}
            set { _projectItemName = value; }
        }
       
        /// <summary>
        /// Only a Process component gets the KPREditor designer. Every other component yields null.
        /// </summary>
        public Type DesignerType(object component1, bool runbase)
        {
            if (component1 is Process)
                return typeof(KPREditor);

            return null;
        }

        /// <summary>
        /// Resolves the undo manager through the active item's root Process. If the environment,
        /// active item, root component or service container is missing, the result is null. The
        /// casts require the root component to be a Process.
        /// </summary>
        public IOleUndoManager OleUndoManager
        {
            get
            {
                IOleUndoManager undoManager = null;
                if (K2Environment != null && K2Environment.ActiveItem != null && (Process)K2Environment.ActiveItem.RootComponent != null)
                {
                    IServiceContainer serviceContainer = ((Process)K2Environment.ActiveItem.RootComponent).GetService(typeof(IServiceContainer)) as IServiceContainer;
                    if (serviceContainer != null)
                    {
                        undoManager = (IOleUndoManager)serviceContainer.GetService(typeof(IOleUndoManager));
                    }
                }
                return undoManager;
            }
        }

        public void DeActivate()
        {

        }

        /// <summary>
        /// Removes every control from the shared content panel, including the content holder. The
        /// next ActivateProjectItem finds the holder missing and adds it back.
        /// </summary>
        public bool Close()
        {
            K2Host.ContentPanel.Controls.Clear();

             return true;

        }

        /// <summary>
        /// Delegates to Close() and rethrows any exception it raises.
        /// </summary>
        public void Close(bool CancelSave)
        {
            try
            {
                this.Close();


            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// Removing the item only detaches the hosted controls from the content panel, in the same
        /// way as Close.
        /// </summary>
        public void Remove()
        {

            K2Host.ContentPanel.Controls.Clear();
            

        }

        /// <summary>
        /// Taken from the root Process of the current loader, so a loader must already be assigned.
        /// </summary>
        public Guid Guid
        {
            get
            {
                return this.ProjectProcess.Guid;
            }
        }

        public string FullFileName
        {
            get { return this.ProjectProcess.FullFileName; }
        }

        /// <summary>
        /// True only after ActivateProjectItem has created a DesignSurface and that surface reports
        /// it has finished loading.
        /// </summary>
        public bool IsActive
        {
            get { return _designerSurface != null && _designerSurface.IsLoaded; }
        }

        public string Order
        {
            get { return "c"; }
        }

        /// <summary>
        /// This and the following service properties look the service up on each access and cast it
        /// directly. A missing service gives null, and the properties that dereference the result
        /// then throw.
        /// </summary>
        public K2ExceptionManager K2ExceptionManager
        {
            get { return (K2ExceptionManager)ApplicationManager.GetService(typeof(Common.IExceptionManager)); }
        }
        public ProjectFolder ProjectFolder
        {
            get { return _prjfolder; }
            set { _prjfolder = value; }
        }
        
        public IProjectFile ProjectFile
        {
            get { return this.ProjectProcess.ProjectFile; }
        }

        public SourceCode.Workflow.Plugins.UI.ObjectBrowserTreeView ObjectBrowserTreeView
        {
            get { return ((IObjectBrowser)ApplicationManager.GetService(typeof(IObjectBrowser))).ObjectBrowserTreeView; }
        }

        private K2ApplicationManager _applicationManager;
        public K2ApplicationManager ApplicationManager
        {
            get
            {
                return _applicationManager;
            }
            set
            {
                _applicationManager = value;
            }
        }

        public KryptonForm MainKryptonForm
        {
            get
            {
                return ApplicationManager.MainForm;
            }
        }

        private K2.ProjectItemDesignerLoader _projectItem;
        public K2.ProjectItemDesignerLoader ProjectItemDesignerLoader { get { return _projectItem; } set { _projectItem = value; } }

        /// <summary>
        /// Recomputed on each access by casting the loader's root component. It throws if no loader
        /// is set or the root is not a Process.
        /// </summary>
        public Process ProjectProcess { get { return (Process)this.ProjectItemDesignerLoader.RootComponent; } }
		
        public K2ToolBoxContainer K2ToolBoxContainer
        {
            get { return (K2ToolBoxContainer)ApplicationManager.GetService(typeof(IToolBoxContainer)); }
        }

        public K2StatusStrip K2StatusStrip
        {
            get { return (K2StatusStrip)ApplicationManager.GetService(typeof(IStatusStrip)); }
        }

        public K2Host K2Host
        {
            get { return (K2Host)ApplicationManager.GetService(typeof(IPanelHost)); }
        }
        public K2DesignerHost K2DesignerHost
        {
            get { return (K2DesignerHost)ApplicationManager.GetService(typeof(ICanvasHost)); }
        }
        public KryptonHeaderGroup KryptonPanel
        {
            get
            {
                return ((K2Host)ApplicationManager.GetService(typeof(IPanelHost))).KryptonHeaderGroup;
            }
        }

        public K2Environment K2Environment
        {
            get { return (K2Environment)ApplicationManager.GetService(typeof(IK2Environment)); }
        }
        public System.Drawing.Image SolutionIncludeImage
        {
            get { return Resource2.Image_K2Process_16x16; }
        }

        public System.Drawing.Image SolutionExcludeImage
        {
            get { return Resource2.Image_ProcessExclude_16x16; }
        }

        public K2Ribbon K2RibbonService { get { return (K2Ribbon)ApplicationManager.GetService(typeof(Common.IRibbon)); } }

        private void chkDoc_Click(object sender, EventArgs e)
        {
            
        }

        private void chkProc_Click(object sender, EventArgs e)
        {
           

        }

        /// <summary>
        /// Resizes only enable the timer. A burst of resize events therefore leads to one relayout
        /// on the next tick. timer1 exists only after ActivateProjectItem has run.
        /// </summary>
        void KryptonNavigator_Resize(object sender, EventArgs e)
        {
           
            this.timer1.Enabled = true;
            
        }

        void KryptonHeaderGroup_Resize(object sender, EventArgs e)
        {
           
            this.timer1.Enabled = true;

        }



        /// <summary>
        /// Subscribes to selection changes and then calls the handler once directly, so the ribbon
        /// matches the current selection at once. The handler ignores its sender and event
        /// arguments, which makes passing nulls acceptable.
        /// </summary>
        void activatedProjectItem_ComponentLoaded(object sender, EventArgs e)
        {
            this.K2Environment.ActiveItem.SelectionService.SelectionChanged += new EventHandler(SelectionService_SelectionChanged);
            SelectionService_SelectionChanged(null, null);
        }

        /// <summary>
        /// Returns the first ribbon tab whose caption equals Name exactly, or null when none
        /// matches.
        /// </summary>
        KryptonRibbonTab GetKryptonRibbon(string Name)
        {
            foreach (KryptonRibbonTab tab in K2RibbonService.KryptonRibbon.RibbonTabs)
            {
                if (tab.Text == Name)
                {
                    return tab;
                }
            }
            return null;
        }

        /// <summary>
        /// Starts at index 1, so tab 0 always stays visible. With 5 tabs, indices 1 to 4 are
        /// hidden.
        /// </summary>
        void HideAllTabs()
        {
            for (int loop = 1; loop <= K2RibbonService.KryptonRibbon.RibbonTabs.Count - 1; loop++)
            {
                K2RibbonService.KryptonRibbon.RibbonTabs[loop].Visible = false;
            }
        }

        /// <summary>
        /// Searches only the groups of the tab captioned with the default process name. It matches
        /// on the group's first text line and returns null when nothing matches.
        /// </summary>
        private KryptonRibbonGroup GetKryptonGroup(string Name)
        {
            foreach (KryptonRibbonTab tab in K2RibbonService.KryptonRibbon.RibbonTabs)
            {
                if (tab.Text == Resource2.String_Process_DefualtProcessName)
                {
                    foreach (KryptonRibbonGroup grp in tab.Groups)
                    {
                        if (grp.TextLine1 == Name)
                        {
                            return grp;
                        }
                    }
                }
            }
            return null;
        }

		/// <summary>
		/// Keeps the Activity and Event groups in step with the primary selection. Each group is
		/// visible only when the selection is of its type, and then it is refilled with that
		/// selection's wizards. Both groups must exist, because their Visible flags are set without
		/// a null check.
		/// </summary>
		void SelectionService_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.K2Environment.ActiveItem == null)
                    return;
                K2Object k2 = this.K2Environment.ActiveItem.SelectionService.PrimarySelection as K2Object;

                KryptonRibbonGroup activityGroup = this.GetKryptonGroup(Resource2.String_Process_Activity);
                KryptonRibbonGroup eventGroup = this.GetKryptonGroup(Resource2.String_Process_Event);
                bool isActivity = this.K2Environment.ActiveItem.SelectionService.PrimarySelection is Activity;
                bool isEvent = this.K2Environment.ActiveItem.SelectionService.PrimarySelection is Event;
                activityGroup.Visible = isActivity;
                eventGroup.Visible = isEvent;

                // A selection that is not a K2Object keeps the visibility just set but gets no
                // wizard buttons.
                if (k2 == null)
                {
                    return;
                }
                // A start activity is an Activity, yet both groups are hidden for it, overriding
                // the flags set above.
                if (k2 is StartActivity) {
                    activityGroup.Visible = false;
                    eventGroup.Visible = false; 
                    return;
                }
                //set the wizards on the ribbon.
                IWizardConfigurable wizConf = k2 as IWizardConfigurable;
                if (wizConf != null)
                {
                    if (isActivity)
                    {
                        // The isAct flag tells AddWizards to keep the trailing rule and escalation
                        // triples of the activity group.
                        AddWizards(activityGroup, wizConf, true);

                    }
                    else if (isEvent)
                    {
                        AddWizards(eventGroup, wizConf, false);

                    }
                }

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// The button's Tag must be a PropertyWizardDefinition. AddButton sets it for added
        /// wizards, and the AddWizards switch sets it for the fixed buttons.
        /// </summary>
        void wizardButton_Click(object senderObj, EventArgs e)
        {
            KryptonRibbonGroupButton button = senderObj as KryptonRibbonGroupButton;
            PropertyWizardDefinition def = button.Tag as PropertyWizardDefinition;
            IPropertyWizard wiz = def.CreateInstance();
            RunWizard(wiz);
        }

        /// <summary>
        /// Runs the wizard against the current primary selection, with the main form's handle as
        /// owner and the active root component as service provider. When no IWizardService is
        /// registered, nothing runs and the freshly built arguments are returned unchanged.
        /// </summary>
        WizardInitializeArgs RunWizard(IPropertyWizard wiz)
        {
            WizardInitializeArgs WiArgs = new WizardInitializeArgs(this.K2Environment.ActiveItem.SelectionService.PrimarySelection, false, 0);
            try {

                IWizardService service = (IWizardService)ApplicationManager.GetService(typeof(IWizardService));
                if (service != null)
                {
                    service.RunWizard(this.ApplicationManager.MainForm.Handle,
                        wiz, WiArgs, (System.IServiceProvider)this.K2Environment.ActiveItem.RootComponent, false, null);
                }
            }
            catch (Exception Ex) {
                throw Ex;
            }

            return WiArgs;
        }

        /// <summary>
        /// Lays out the content holder relative to the header group while it is hidden. Afterwards
        /// it disables the timer, so each enable yields one layout pass.
        /// </summary>
        void timer1_Tick(object sender, EventArgs e)
            {
            _contentHolder.Visible = false;
            _contentHolder.Refresh();
            // Moves the holder above and to the left of the header group's area. It is made 9
            // pixels wider and 63 pixels taller than the group. For an 800 by 600 group, the
            // holder is 809 by 663 at (-3, -32), reaching x 806 and y 631.
            _contentHolder.Top = -32;
            _contentHolder.Left = -3;
            _contentHolder.Size = K2Host.KryptonHeaderGroup.Size;
            _contentHolder.Height = _contentHolder.Height + 63;
            _contentHolder.Width = K2Host.KryptonHeaderGroup.Width + 9;
            _contentHolder.Refresh();
            _contentHolder.Visible = true;
            this.timer1.Enabled = false;
            }

        /// <summary>
        /// Stores the application manager and rebuilds Templates from scratch. Each subdirectory of
        /// the templates folder under the user's Personal folder becomes one TemplateTemplate. If
        /// that folder does not exist, Templates stays empty.
        /// </summary>
        public void Load(SourceCode.MelneLin.Common.IApplicationManager AppManager)
        {

            this.ApplicationManager = (K2ApplicationManager)AppManager;
            this.Templates = new List<IFileTypeTemplateHandler>();

            string folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Resource2.String_Enviroment_MelneLinPath;
            folder = folder + Resource2.String_Enviroment_TemplatesPath;

            if (Directory.Exists(folder))
            {
                foreach (string subdir in Directory.GetDirectories(folder))
                {
                    var nT = new TemplateTemplate(ApplicationManager);
                    // The template path is the subdirectory path with the file name returned by
                    // GetTemplateFileFromDirectory appended directly.
                    nT.TemplatePath = subdir + SourceCode.MelneLin.Shared.GetTemplateFileFromDirectory(subdir, false);
                    this.Templates.Add(nT);

                }
            }
        }


        /// <summary>
        /// Shows the given item's designer in the content panel. It loads a new DesignSurface
        /// unless the process's project file already reports being open. It then attaches the
        /// shared ContentHolder, wires resize-driven relayout and keyboard handling, and updates
        /// the object browser and the SharePoint ribbon controls.
        /// </summary>
        public void ActivateProjectItem(K2.ProjectItemDesignerLoader activatedProjectItem)
        {
            this.ApplicationManager.Wait = "Loading project item";

            this.ProjectItemDesignerLoader = activatedProjectItem;
            bool FileOpen = true;
            // A missing process or project file counts as not open, so loading still starts.
            if (ProjectItemDesignerLoader != null)
            {
                if (this.ProjectProcess != null && this.ProjectProcess.ProjectFile != null && this.ProjectProcess.ProjectFile.IsOpen)
                {
                    FileOpen = false;
                }
                if (FileOpen)
                {
                    this._designerSurface = new DesignSurface();
                    this._designerSurface.BeginLoad(this.ProjectItemDesignerLoader);
                }
            }
            // The holder is created once. It is added again only when Close or Remove has cleared
            // it out of the panel.
            if (this._contentHolder == null)
            {
                this._contentHolder = new ContentHolder(this.ApplicationManager.ServiceProvider);
            }

            if (!K2Host.ContentPanel.Controls.Contains(this._contentHolder))
            {
                // The holder is added hidden. The timer tick gives it its real bounds and makes it
                // visible.
                this._contentHolder.Visible = false;
                this._contentHolder.Width = 100000;
                K2Host.ContentPanel.Controls.Add(this._contentHolder);
            }
            // Dereferences ProjectProcess, so this step needs a non-null loader whose root
            // component is a Process.
            IDesignerHost designerHost= (IDesignerHost)this.ProjectProcess.GetService(typeof(IDesignerHost));

			this._contentHolder.AllowDrop = true;
            this._contentHolder.View = designerHost.GetDesigner(this.ProjectProcess);

            // Only a KPREditor view gets the main form as parent window and the Delete, Ctrl+S,
            // Ctrl+Z and Ctrl+Y key handling.
            if (this._contentHolder.View is KPREditor)
            {
                this._editor = this._contentHolder.View as KPREditor;
                ((IDesignerHostView)this._editor).SetParentHandle((this.MainKryptonForm).Handle);


                this._editor.KeyDown +=new KeyEventHandler(TemplateFileTypeHandler_KeyDown);
                
            }

            this.K2Host.KryptonHeaderGroup.Resize += new EventHandler(KryptonHeaderGroup_Resize);
			this.K2ToolBoxContainer.KryptonNavigator.Resize += new EventHandler(KryptonNavigator_Resize);
            K2DesignerHost.Element = _contentHolder.View;

            // A new timer is created on every activation. The direct tick call below lays the
            // holder out at once, and that tick also disables the timer.
            this.timer1 = new System.Windows.Forms.Timer();
            this.timer1.Tick += new EventHandler(timer1_Tick);
            this.timer1.Enabled = true;
            this.timer1.Interval = 1;
            this.timer1_Tick(null, null);

			// Points the object browser at the active process when the browser service and an
			// active Process root are both present.
			SourceCode.Workflow.Plugins.ObjectBrowserService obs = _applicationManager.ServiceProvider.GetService(
				typeof(SourceCode.Workflow.Plugins.IObjectBrowserService)) as SourceCode.Workflow.Plugins.ObjectBrowserService;
            if (obs != null)
            {
                if (this.K2Environment.ActiveItem != null)
                {
                    if ((Process)this.K2Environment.ActiveItem.RootComponent != null)
                    {
                        obs.Context = (Process)this.K2Environment.ActiveItem.RootComponent;
                    }
                }

            }

            this.EnableButtons();

            // The SharePoint buttons and the Integration group start hidden. Each is shown only if
            // the active process has the matching wizard definition; either definition also shows
            // the group.
            KryptonRibbonGroupButton SP_ProcessButton = this.K2RibbonService.K2RibbonButton("Process", "Integration", string.Empty, "SharePoint events");

            KryptonRibbonGroupButton SP_WorkflowButton = this.K2RibbonService.K2RibbonButton("Process", "Integration", string.Empty, "SharePoint workflow");
            
            KryptonRibbonGroup ProcessGroup = this.K2RibbonService.K2RibbonGroup("Process", "Integration");

            SP_ProcessButton.Visible = false;
            SP_WorkflowButton.Visible = false;
            ProcessGroup.Visible = false;

            // This if guards the whole foreach, so the loop is skipped when there is no active
            // item.
            if (this.K2Environment.ActiveItem != null)
            foreach (var w in ((Process)this.K2Environment.ActiveItem.RootComponent).WizardDefinition.PropertyWizardDefinitions)
            {
                if (w is SourceCode.Workflow.Design.SharePoint.WorkflowIntegration.Process.WFIntegrationPropertyWizardDefinition)
                {
                    SP_WorkflowButton.Visible = true;
                    ProcessGroup.Visible = true;
                }
                if (w is SP.Events.EventsPropertyWizardDefinition)
                {
                    SP_ProcessButton.Visible = true;
                    ProcessGroup.Visible = true;
                }
            }

        }

        /// <summary>
        /// Ctrl sets the latch. Any other key except S, Z and Y clears it. A command key then fires
        /// only while the latch is set, and firing clears it. Example: Ctrl, Z runs Undo, while a
        /// second Z alone does nothing until Ctrl is pressed again.
        /// </summary>
        void TemplateFileTypeHandler_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
            {
                this.controlkey = true;
            }
            else if (e.Key != Key.S && e.Key != Key.Z && e.Key != Key.Y)
            {
                this.controlkey = false;
            }

            // Delete is sent as the standard delete command whatever the latch state. Because
            // Delete is not S, Z or Y, it also clears the latch.
            if (e.Key == Key.Delete)
            {
                Shared.SendCommand(StandardCommands.Delete, K2Environment);

            }

            if (e.Key == Key.S && this.controlkey)
            {
                this.ApplicationManager.Save();
                this.controlkey = false;
                return;
            }
            if (e.Key == Key.Y && this.controlkey)
            {
                this.ApplicationManager.Redo();
                this.controlkey = false;
                return;
            }

            if (e.Key == Key.Z && this.controlkey)
            {
                this.ApplicationManager.Undo();
                this.controlkey = false;
                return;
            }


        }

		/// <summary>
		/// Enables the buttons in the first ribbon tab's groups. These are buttons held directly in
		/// triples and cluster buttons nested in clusters inside lines containers. Other item kinds
		/// are left as they are.
		/// </summary>
		private void EnableButtons() {
			foreach (KryptonRibbonGroup group in  ((SourceCode.MelneLin.Common.IRibbon)this.ApplicationManager.ServiceProvider.GetService(typeof
				(SourceCode.MelneLin.Common.IRibbon))).KryptonRibbon.RibbonTabs[0].Groups) {

                        if (group is KryptonRibbonGroup)
                        {
                            foreach (KryptonRibbonGroupContainer cont in group.Items)
                            {
                                if (cont is KryptonRibbonGroupTriple)
                                {
                                    foreach (KryptonRibbonGroupItem it in (cont as KryptonRibbonGroupTriple).Items)
                                    {
                                        if (it is KryptonRibbonGroupButton)
                                        {
                                            (it as KryptonRibbonGroupButton).Enabled = true;
                                        }


                                    }
                                }
                                if (cont is KryptonRibbonGroupLines)
                                {
                                    foreach (KryptonRibbonGroupItem l in (cont as KryptonRibbonGroupLines).Items)
                                    {
                                        if (l is KryptonRibbonGroupCluster)
                                        {
                                            foreach (KryptonRibbonGroupItem c in (l as KryptonRibbonGroupCluster).Items)
                                            {
                                                if (c is KryptonRibbonGroupClusterButton)
                                                {
                                                    (c as KryptonRibbonGroupClusterButton).Enabled = true;
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
            }
            
		}

        public RibbonAppButton RibbonAppButton
        {
            get
            {
                return ((SourceCode.MelneLin.Common.IApplicationMenu)this.ApplicationManager.ServiceProvider.GetService(
                    typeof(SourceCode.MelneLin.Common.IApplicationMenu))).RibbonAppButton;
            }
        }

		/// <summary>
		/// Derives the item name from the text before the first dot of the file name; for "a.b.c"
		/// that is "a". It registers the item through Create, rebinds the loader to the real file,
		/// and makes it the environment's active item.
		/// </summary>
		public void OpenProjectItem(ProjectFile projectFile)
		{
			string ProjectItem_Name = SourceCode.MelneLin.Shared.FileName(projectFile.FullFileName, false).Split('.')[0];

			if (ProjectFolder == null){

                Create(ProjectItem_Name, "", null);
            }
            else {

			    Create(ProjectItem_Name, "", ProjectFolder);
            }

			// Create bound the loader to a new file built from the name. This rebinds it to the
			// file being opened.
			ProjectItemDesignerLoader.Create(K2Environment.ActiveProject, projectFile);
						
			ApplicationManager.ServiceProvider.AddService(typeof(IEnvironment), K2Environment.ActiveProject.Environment);
						
			K2Environment.ActiveItem = ProjectItemDesignerLoader;
            
		}

        /// <summary>
        /// Rebuilds the wizard buttons of an Activity or Event group. Item 0 is always kept. For
        /// activities, the last two items are kept too: the rule and escalation triples. Wizards
        /// that canAdd accepts become new buttons. The rest are attached as Tags to fixed buttons
        /// in the kept items.
        /// </summary>
        void AddWizards(KryptonRibbonGroup target, IWizardConfigurable wizard, bool isAct)
        {
            int removeSpecial = 2;

            if (!isAct)
            {
                removeSpecial = 0;
            }

            // Removes Count minus removeSpecial minus 1 items, always at index 1. For an activity
            // group of 6 items, c runs 4, 3, 2, so 3 items go and item 0 plus the last two remain.
            // An event group of 4 keeps only item 0.
            for (int c = target.Items.Count - removeSpecial; c > 1; c--)
            {
                target.Items.RemoveAt(1);
            }
            // Clearing the current triple makes the first added wizard start a new triple rather
            // than join one that was just removed.
            this.CurrentCluster = null;
            if (wizard.WizardDefinition == null)
            {
                return;
            }
            count = 0;
            // AddButton inserts each new triple at index 1. Later triples therefore come before
            // earlier ones. With 4 wizards, the triple holding the fourth precedes the full triple
            // holding the first three.
            for (int wizLoop = 0; wizLoop < wizard.WizardDefinition.PropertyWizardDefinitions.Count; wizLoop++)
            {
                if (canAdd(wizard.WizardDefinition.PropertyWizardDefinitions[wizLoop].RegisteredItem.Text))
                {
                    this.AddWizard(target, wizard.WizardDefinition.PropertyWizardDefinitions[wizLoop]);
                }
            }

            if (isAct)
            {
                // The lookup is by lowercase registered name. The slots are item 0, the first
                // button, for general properties, and the three buttons of each of the last two
                // triples for rules, escalations and outcomes. Those items must exist with enough
                // buttons, or the casts and indexing throw.
                for (int z = 0; z < wizard.WizardDefinition.PropertyWizardDefinitions.Count; z++)
                {
                    // az is read after the added triples are in place, so az - 2 and az - 1 still
                    // point to the two kept trailing triples.
                    int az = target.Items.Count;
                    if (!canAdd(wizard.WizardDefinition.PropertyWizardDefinitions[z].RegisteredItem.Text))
                    {
                        switch (wizard.WizardDefinition.PropertyWizardDefinitions[z].RegisteredItem.Text.ToLower())
                        {
                            case "activity general properties":
                                ((KryptonRibbonGroupButton)((KryptonRibbonGroupTriple)target.Items[0]).Items[0]).Tag =
                                     wizard.WizardDefinition.PropertyWizardDefinitions[z];
                                break;
                            case "preceding rule":
                                ((KryptonRibbonGroupButton)((KryptonRibbonGroupTriple)target.Items[az - 2]).Items[0]).Tag =       
   
                                    wizard.WizardDefinition.PropertyWizardDefinitions[z];                                 
                                break;
                            case "start rule":
                                ((KryptonRibbonGroupButton)((KryptonRibbonGroupTriple)target.Items[az - 2]).Items[1]).Tag =
                                    wizard.WizardDefinition.PropertyWizardDefinitions[z];
                                break;
                            case "destination rule":
                                ((KryptonRibbonGroupButton)((KryptonRibbonGroupTriple)target.Items[az - 2]).Items[2]).Tag =
                                     wizard.WizardDefinition.PropertyWizardDefinitions[z];
                                break;
                            case "activity escalations":
                                ((KryptonRibbonGroupButton)((KryptonRibbonGroupTriple)target.Items[az - 1]).Items[0]).Tag = 
                                    wizard.WizardDefinition.PropertyWizardDefinitions[z];
                                break;
                            case "outcome succeeding rule propertywizard":
                                ((KryptonRibbonGroupButton)((KryptonRibbonGroupTriple)target.Items[az - 1]).Items[1]).Tag =
                                    wizard.WizardDefinition.PropertyWizardDefinitions[z];
                                break;
                            case "succeeding rule":
                                ((KryptonRibbonGroupButton)((KryptonRibbonGroupTriple)target.Items[az - 1]).Items[2]).Tag =
                                    wizard.WizardDefinition.PropertyWizardDefinitions[z];
                                break;

                        }
                    }
                }

            }
            else {
                // In the event group, only the general-properties definition is attached, to the
                // first button of item 0.
                for (int z = 0; z < wizard.WizardDefinition.PropertyWizardDefinitions.Count; z++)
                {
                    int az = target.Items.Count;
                    if (!canAdd(wizard.WizardDefinition.PropertyWizardDefinitions[z].RegisteredItem.Text))
                    {
                        switch (wizard.WizardDefinition.PropertyWizardDefinitions[z].RegisteredItem.Text.ToLower())
                        {
                            case "event general properties":
                                ((KryptonRibbonGroupButton)((KryptonRibbonGroupTriple)target.Items[0]).Items[0]).Tag =
                                     wizard.WizardDefinition.PropertyWizardDefinitions[z];
                                break;


                        }
                    }
                }
            }
        }

        /// <summary>
        /// Filters out wizards whose lowercase name contains the properties, rule or escalations
        /// resource text; AddWizards wires those to fixed buttons instead. The resource strings are
        /// not lowercased, so they must themselves be lowercase to match.
        /// </summary>
        bool canAdd(string name)
        {
            name = name.ToLower().ToLower();
            if (name.Contains(Resource2.String_Process_Properties))
                return false;

            if (name.Contains(Resource2.String_Process_Rule))
                return false;

            if (name.Contains(Resource2.String_Process_Excalations))
                return false;       

            return true;
        } 

        /// <summary>
        /// Turns a registered wizard name into a button caption. It removes the first matching
        /// leading process, activity or event name with its trailing space, remaps the
        /// actions-outcome name, removes the property-wizard suffix and removes the SharePoint
        /// process text. That caption also selects the large and small images.
        /// </summary>
        void AddWizard(KryptonRibbonGroup target, PropertyWizardDefinition def)
        {
            FrameworkElement frm = XamlReader.Load(new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(""))) as FrameworkElement;
            frm.Width = 32;
            frm.Height = 32;
           
            string origName = def.RegisteredItem.Text;



            string[] startsWith = new string[] { Resource2.String_Process_DefualtProcessName + " ", Resource2.String_Process_Activity + " ", Resource2.String_Process_Event  + " " };
            string[] endsWith = new string[] { Resource2.String_Process_PropertyWiz };

            foreach (string s in startsWith)
            {
                if (origName.StartsWith(s))
                {
                    origName = origName.Remove(0, s.Length);
                    if (origName == Resource2.String_Process_ActionsOutcome) { origName = Resource2.String_Process_ActionsOutComes; }
                    break;
                }
            }
            foreach (string s in endsWith)
            {
                if (origName.EndsWith(s))
                {
                    origName = origName.Remove(origName.Length - s.Length);
                    break;
                }
            }
            origName = origName.Replace(Resource2.String_Process_SPProcessName, "");
            System.Drawing.Image big = this.GetWizImage(origName);
            System.Drawing.Image small = this.GetWizImage(origName + Resource2.String_Process_Small);

            this.AddButton(target, origName, def, small, big);
        }



        /// <summary>
        /// Fills triples three buttons at a time. A new triple is inserted at index 1 when none is
        /// open, and it is closed once it reaches 3 buttons. Key tips are the group's key tip plus
        /// the running count, for example X0, X1, X2 for a group whose key tip is X.
        /// </summary>
        void AddButton(KryptonRibbonGroup group, string text, object tag, System.Drawing.Image small, System.Drawing.Image large)
        {
            if (this.CurrentCluster == null)
            {
                this.CurrentCluster = new KryptonRibbonGroupTriple();
                group.Items.Insert(1, this.CurrentCluster);
                this.CurrentCluster.Items.Clear();
                this.CurrentCluster.MaximumSize = GroupItemSize.Large;
                this.CurrentCluster.MinimumSize = GroupItemSize.Medium;
            }
            KryptonRibbonGroupButton rbButton = new KryptonRibbonGroupButton();
            rbButton.TextLine1 = text;
            rbButton.KeyTip = group.KeyTipGroup + (count++).ToString();
            rbButton.Tag = tag;
            rbButton.ImageSmall = small;
            rbButton.ImageLarge = large;

            this.CurrentCluster.Items.Add(rbButton);

            rbButton.Click += new EventHandler(wizardButton_Click);

            if (this.CurrentCluster.Items.Count == 3)
                this.CurrentCluster = null;
        }



        /// <summary>
        /// Turns spaces into underscores to form the resource key, so "Client Event" looks up
        /// "Client_Event". A missing resource falls back to the wizard image. A resource that is
        /// not an Image yields null.
        /// </summary>
        System.Drawing.Image GetWizImage(string name)
        {
            name = name.Replace(' ', '_');

            var obj = Resource2.ResourceManager.GetObject(name);
            if (obj == null)
            {
                if (name.EndsWith(Resource2.String_Process_Small))
                {
                    obj = Resource2.Image_Wizard_16x16;
                }
                else
                {
                    obj = Resource2.Image_Wizard_16x16;
                }
            }

            return obj as System.Drawing.Image;
        }

		/// <summary>
		/// Set only in ActivateProjectItem when the hosted view is a KPREditor; until then it is
		/// null.
		/// </summary>
		private KPREditor Editor
		{
			get
			{
				return _editor;
			}
		}
		private KPREditor _editor;
    }
}
