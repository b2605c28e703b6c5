/*
 * Plugs process project items into the host application: it creates, opens, activates, deactivates
 * and closes them, and builds their ribbon buttons. Create or OpenProjectItem adds the ProjectFile
 * to a folder or to the active project and builds a KprxFileType designer loader.
 * ActivateProjectItem then loads that loader into a DesignSurface, puts the root designer into the
 * host's content panel, and wires ribbon, status strip, selection and process events; DeActivate
 * removes those handlers, and Close removes them after offering to save. Host services are looked
 * up from the stored application manager on each use, so Load (or the ApplicationManager setter)
 * must run before anything else. Wizard buttons are grouped into triples by AddButton and tagged
 * with their wizard definitions, which wizardButton_Click later runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows;
using System.Windows.Markup;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using SourceCode.Framework;
using SourceCode.Framework.Authoring;
using SourceCode.Framework.Design;
using SourceCode.MelneLin.Common;
using SourceCode.MelneLin.Environment;
using SourceCode.MelneLin.Environment.Project;
using SourceCode.MelneLin.Processes.Resources;
using SourceCode.ProjectSystem;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Forms;
using SourceCode.Workflow.Plugins.UI;
using SourceCode.Workflow.VisualDesigners;
using SourceCode.MelneLin.Resources;

namespace SourceCode.MelneLin.Processes
{
    public partial class KprxFileTypeHandler : IFileTypeHandler, IPlugin
    {
        /// <summary>
        /// Control that shows the editor view inside K2Host.ContentPanel; it is created on the
        /// first activation, reused afterwards, and disposed and set to null by Close.
        /// </summary>
        private ContentHolder _contentHolder;
        /// <summary>
        /// Cache filled by the Designers getter; entries are only added to it, never removed.
        /// </summary>
        private List<BaseDesigner> _designers = new List<BaseDesigner>();
        /// <summary>
        /// Surface made by an activation that had to load the process; IsActive reports whether it
        /// has finished loading.
        /// </summary>
        private System.ComponentModel.Design.DesignSurface _designerSurface;
        /// <summary>
        /// Running key-tip suffix for wizard buttons; AddWizards resets it to zero and AddButton
        /// increments it once per button.
        /// </summary>
        private int _count;
        /// <summary>
        /// Triple that AddButton is currently filling; null means the next button starts a new
        /// triple, inserted at index 1 of the group.
        /// </summary>
        private KryptonRibbonGroupTriple _currentCluster = null;
        /// <summary>
        /// Set when Ctrl is pressed in the editor so that a following S, Z or Y runs save, undo or
        /// redo; other keys and zooming clear it.
        /// </summary>
        private bool _controlkey = false;
        /// <summary>
        /// Folder that OpenProjectItem adds files to; when it is null, files go to the active
        /// project instead.
        /// </summary>
        private ProjectFolder _prjfolder;
        /// <summary>
        /// Last connection test made by PerformServerConnectionTest; the reference is kept after
        /// the using block disposes the object.
        /// </summary>
        private K2ConnectionTest K2ConnectionTest;
        private List<IFileTypeTemplateHandler> _templates;
        /// <summary>
        /// References ribbon button; ApplyEventHooks hooks its Click and DeActivate unhooks it.
        /// </summary>
        private KryptonRibbonGroupButton KryptonRibbonGroupButtonReference;
        private string _projectItemName;
        /// <summary>
        /// Set only by Load or the ApplicationManager setter; nearly every property in this class
        /// reads services through it.
        /// </summary>
        private K2ApplicationManager _applicationManager;
        /// <summary>
        /// Root designer, kept when it is a KPREditor; Designers reads services from it, and
        /// DeActivate removes its Zoomed and KeyDown handlers.
        /// </summary>
        private KPREditor _editor;
        private DocumentDesigner _documentDesigner;
        /// <summary>
        /// Current designer loader; ProjectProcess casts its RootComponent, so most members need it
        /// to be set.
        /// </summary>
        private ProjectItemDesignerLoader _projectItem;

        /// <summary>
        /// Does nothing; the handler can only be used after Load has supplied the application
        /// manager.
        /// </summary>
        public KprxFileTypeHandler()
        {
        }

        #region IFileTypeHandler

        /// <summary>
        /// Adds a file named Name plus the process extension to the given folder, or to the active
        /// project when folder is null; the add is skipped if an equal file is already there. It
        /// then builds a new loader, creates the item and shows the process tabs. The finally block
        /// registers the environment service and sets ItemName even when creation throws, and the
        /// exception still reaches the caller. Returns true whenever no exception escapes.
        /// </summary>
        public bool Create(string Name, string ItemLocation, ProjectFolder folder)
        {
            // Stored so that ProjectItemName returns the name passed in here.
            _projectItemName = Name;

            ProjectFile projectFile = new ProjectFile(Name + Resource2.String_Enviroment_ProcessExt);

            if (folder != null)
            {
                if (!folder.Files.Contains(projectFile))
                {
                    folder.Files.Add(projectFile);
                }
            }
            else
            {
                if (!K2Environment.ActiveProject.Files.Contains(projectFile))
                {
                    K2Environment.ActiveProject.Files.Add(projectFile);
                }
            }

            // The new loader replaces any earlier one, so ProjectProcess and every member built on
            // it now refer to this item.
            ProjectItemDesignerLoader = new KprxFileType(ApplicationManager);

            try
            {
                ProjectItemDesignerLoader.Create(K2Environment.ActiveProject, projectFile);
                // Runs only if Create returned normally, because it follows that call inside the
                // try.
                ShowRibbonTabs();
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace; the finally block runs before the
                // exception leaves the method.
                throw;
            }
            finally
            {
                // Runs whether or not Create threw, so the environment service is registered in
                // both cases.
                ApplicationManager.AddService(typeof(IEnvironment), K2Environment.ActiveProject.Environment);
                ProjectItemDesignerLoader.ItemName = Name;
            }
            return true;
        }

        /// <summary>
        /// Adds the file the same way Create does, but takes the target folder from the
        /// ProjectFolder property. It then builds a loader, registers the environment service,
        /// creates the item and shows the tabs. The finally block registers the environment again
        /// through ServiceProvider and makes the loader the environment's ActiveItem, even when
        /// Create threw.
        /// </summary>
        public void OpenProjectItem(ProjectFile projectFile)
        {
            if (ProjectFolder != null)
            {
                if (!ProjectFolder.Files.Contains(projectFile))
                {
                    ProjectFolder.Files.Add(projectFile);
                }
            }
            else
            {
                if (!K2Environment.ActiveProject.Files.Contains(projectFile))
                {
                    K2Environment.ActiveProject.Files.Add(projectFile);
                }
            }

            ProjectItemDesignerLoader = new KprxFileType(ApplicationManager);
            // ItemName comes from the Name property, which returns the default process-name
            // resource; ProjectProcess_PropertyChanged later replaces it with the process's own
            // name.
            ProjectItemDesignerLoader.ItemName = Name;

            ApplicationManager.AddService(typeof(IEnvironment), K2Environment.ActiveProject.Environment);
            try
            {
                ProjectItemDesignerLoader.Create(K2Environment.ActiveProject, projectFile);
                ShowRibbonTabs();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ApplicationManager.ServiceProvider.AddService(typeof(IEnvironment), K2Environment.ActiveProject.Environment);
                // The active item is how OleUndoManager, ToggleTabs, ApplyResourceProperties and
                // the selection handler find this process later.
                K2Environment.ActiveItem = ProjectItemDesignerLoader;
            }
        }

        /// <summary>
        /// Gives a process that has no views a ProcessView and a DocumentView. The process view
        /// becomes current, and the start activity is placed at (10, 10) in the default activity
        /// color. A null process is ignored, and a process that already has at least one view is
        /// left as it is.
        /// </summary>
        private void EnsureProcessHasViews(Workflow.Authoring.Process process)
        {
            if (process != null)
            {
                if (process.Views == null || process.Views.Count == 0)
                {
                    ProcessView processView = new ProcessView();
                    process.Views.Add(processView);
                    DocumentView documentView = new DocumentView();
                    process.Views.Add(documentView);
                    process.CurrentView = processView;

                    // This layout data object is created only to read its default activity color.
                    ProcessActivityDesignerLayoutData layoutData = new ProcessActivityDesignerLayoutData();
                    processView.ActivityLayoutData(process.StartActivity).Location = new System.Drawing.Point(10, 10);
                    processView.ActivityLayoutData(process.StartActivity).MainColor = Utilities.ConvertToSystemDrawingColor(layoutData.DefaultActivityColor);
                }
            }
        }

        /// <summary>
        /// Returns false when the process contains a view keyed "ShapesView"; before returning, it
        /// publishes the error and shows its message in a dialog. Otherwise it returns true.
        /// ActivateProjectItem uses the result to decide whether the content panel becomes visible.
        /// </summary>
        private bool ValidateViews(Workflow.Authoring.Process process)
        {
            try
            {
                if (process.Views.Contains("ShapesView"))
                {
                    // The exception is thrown only to reach the catch below, which publishes it,
                    // shows it and returns false.
                    throw new NotSupportedException(Processes.Resources.Resource.ShapesViewNotSupportedError);
                }

                return true;
            }
            catch (Exception ex)
            {
                K2ExceptionManager.PublishException(ex);
                ShowError(ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Makes the given loader current and loads it into a new design surface, unless its file
        /// is already open. It then places the process's root designer in the content panel and
        /// wires the host around it. The panel stays hidden during this work and is shown at the
        /// end only if ValidateViews passed. The first entry in the surface's load errors is
        /// thrown, so a failed load stops activation at that point.
        /// </summary>
        public void ActivateProjectItem(ProjectItemDesignerLoader activatedProjectItem)
        {
            ApplicationManager.Wait = "Loading project item";

            ProjectItemDesignerLoader = activatedProjectItem;
            // Double buffering is switched on here and switched off as the last step of a normal
            // activation.
            ApplicationManager.DoubleBuffer = true;
            K2Host.ContentPanel.Visible = false;
            bool loadProcess = true;

            if (ProjectItemDesignerLoader != null)
            {
                // If the process's file is already open, no new surface is made, and the process
                // already reachable through the loader is used as it is.
                if (ProjectProcess != null && ProjectProcess.ProjectFile != null)
                {
                    if (ProjectProcess.ProjectFile.IsOpen)
                    {
                        loadProcess = false;
                    }
                }

                if (loadProcess)
                {
                    _designerSurface = new System.ComponentModel.Design.DesignSurface();
                    // The loader is handed to a new surface; LoadErrors is checked right after
                    // BeginLoad returns.
                    _designerSurface.BeginLoad(ProjectItemDesignerLoader);

                    if (_designerSurface.LoadErrors.Count > 0)
                    {
                        // LoadErrors has no indexer, so it is copied into an ArrayList to take its
                        // first entry, which is cast to Exception and thrown.
                        throw (Exception)new ArrayList(_designerSurface.LoadErrors)[0];
                    }
                }
            }
            // Views are added before validation, so a newly created process passes with its two
            // default views.
            EnsureProcessHasViews(ProjectProcess);
            bool validView = ValidateViews(ProjectProcess);

            // The holder is created once, with the manager's service provider, and reused by later
            // activations until Close disposes it.
            if (_contentHolder == null)
            {
                _contentHolder = new ContentHolder(ApplicationManager.ServiceProvider);
            }

            _contentHolder.AllowDrop = true;

            // Clearing the panel removes any other item's control; this is skipped when the holder
            // is already in the panel, so it is never added twice.
            if (!K2Host.ContentPanel.Controls.Contains(_contentHolder))
            {
                _contentHolder.Dock = System.Windows.Forms.DockStyle.Fill;
                K2Host.ContentPanel.Controls.Clear();
                K2Host.ContentPanel.Controls.Add(_contentHolder);
            }

            // The designer host gives the root designer of the process, which becomes the holder's
            // view.
            var designerHost = (IDesignerHost)ProjectProcess.GetService(typeof(IDesignerHost));
            _contentHolder.View = designerHost.GetDesigner(ProjectProcess);

            // Editor hooks are added only when the root designer is a KPREditor; otherwise _editor
            // keeps whatever value it had before.
            if (_contentHolder.View is KPREditor)
            {
                _editor = _contentHolder.View as KPREditor;
                _editor.HidePropertiesToolbar();
                _editor.HideViewPresenter();
                _editor.HideExtraContent();
                _editor.Zoomed += Editor_Zoomed;

                // DocumentDesigner searches Designers, which reads services from _editor, so this
                // must come after _editor is assigned above.
                if (DocumentDesigner != null && DocumentDesigner.View != null)
                {
                    DocumentDesigner.View.Enabled = true;
                    DocumentDesigner.ShowDocumentEnabledCheckBox = false;
                    DocumentDesigner.EnableDocument();
                }

                ((IDesignerHostView)_editor).SetParentHandle(MainKryptonForm.Handle);
                // Drives the keyboard shortcuts in _editor_KeyDown; DeActivate removes this
                // handler.
                _editor.KeyDown += _editor_KeyDown;
            }

            // ApplyEventing passes _contentHolder.View to the designer host, so it must run after
            // the view is set above.
            ApplyEventing();


            // When the views are invalid, the panel stays hidden, so the loaded item is not shown.
            K2Host.ContentPanel.Visible = validView;
            ResetDataBrowser();
            EnableButtons();
            ToggleTabs();
            ApplyResourceProperties();
            // ApplyEventHooks runs after the tabs are built and finishes by calling the selection
            // handler once, so the ribbon matches the current selection.
            ApplyEventHooks();
            ApplicationManager.DoubleBuffer = false;
        }

        /// <summary>
        /// Removes the handlers that activation attached to the header, ribbon, status strip,
        /// editor, process and environment. It also hides and empties the content panel, clears the
        /// header text, restores the plain window title, and disables the undo and redo buttons.
        /// Most steps check first that the service or object they use exists.
        /// </summary>
        public void DeActivate()
        {
            // Remove handlers
            if (KryptonRibbonGroupButtonReference != null)
            {
                KryptonRibbonGroupButtonReference.Click -= new EventHandler(ReferencesButton_Click);
            }

            if (K2Host != null)
            {
                // Clearing the panel detaches the content holder but does not dispose it; Close
                // disposes it.
                K2Host.ContentPanel.Visible = false;
                K2Host.KryptonHeaderGroup.ValuesPrimary.Heading = string.Empty;
                K2Host.ButtonSpecHeaderGroup.Visible = false;
                K2Host.ContentPanel.Controls.Clear();
                // ButtonSpecs[0] is the header button that ApplyEventing wired to
                // KryptonHeaderGroup_Click, which closes the item.
                K2Host.KryptonHeaderGroup.ButtonSpecs[0].Click -= new EventHandler(KryptonHeaderGroup_Click);
            }

            if (K2RibbonService != null)
            {
                // Restores the plain application title, removing the " - name" suffix that
                // ApplyResourceProperties added.
                ApplicationManager.MainForm.Text = Resource2.String_AppMngr_MainFormText;
            }

            if (K2RibbonService != null)
            {
                K2RibbonService.UndoButton().Enabled = false;
                K2RibbonService.RedoButton().Enabled = false;
            }

            if (K2ObjectBrowser != null)
            {
                K2ObjectBrowser.DestroyObjectBrowserContext();
            }

            // The selection handler is removed from whichever item is active at this moment.
            if ((K2Environment != null) && (K2Environment.ActiveItem != null) && (K2Environment.ActiveItem.SelectionService != null))
            {
                K2Environment.ActiveItem.SelectionService.SelectionChanged -= new EventHandler(SelectionService_SelectionChanged);
            }

            K2Environment.OnCompileStarted -= new EventHandler(K2Environment_OnCompileStarted);

            if (_editor != null)
            {
                _editor.Zoomed -= Editor_Zoomed;
                _editor.KeyDown -= _editor_KeyDown;
            }

            if (ProjectProcess != null)
            {
                ProjectProcess.AnyItemAdded -= new EventHandler<ItemChangeEventArgs>(Process_AnyItemAdded);
                ProjectProcess.AnyItemRemoved -= new EventHandler<ItemChangeEventArgs>(Process_AnyItemRemoved);
                ProjectProcess.AnyItemPropertyChanged -= new EventHandler<PropertyChangedEventArgs>(Process_AnyItemPropertyChanged);
                // The closing handler is removed only when a process exists, in the same block as
                // the process handlers.
                ApplicationManager.ApplicationClosing -= new EventHandler(ApplicationManager_ApplicationClosing);
                ProjectProcess.PropertyChanged -= new EventHandler<PropertyChangedEventArgs>(ProjectProcess_PropertyChanged);
            }

            if (_documentDesigner != null) {
                _documentDesigner.ContainerSizeChanged -= _documentDesigner_ContainerSizeChanged;
            }

            if (K2StatusStrip != null)
            {
                K2StatusStrip.StatusBar.DocumentViewButton.Click -= new EventHandler(ProcessButton_Click);
            }

            ApplicationManager.LastActivated = string.Empty;
        }

        /// <summary>
        /// Returns false and changes nothing when the user cancels the save prompt. Otherwise it
        /// removes the item from the manager's loader list, deactivates, closes the file, and
        /// disposes the process and the content holder. It then notifies the solution explorer,
        /// forces a garbage collection and waits for finalizers before returning true.
        /// </summary>
        public bool Close()
        {
            if (CheckForDirty() == System.Windows.Forms.DialogResult.Cancel)
            {
                return false;
            }

            // Must come before the process is disposed below, because it reads the file's Guid
            // through the process.
            RemoveItemFromEnvironment();
            DeActivate();

            if (ProjectProcess != null && ProjectProcess.ProjectFile != null)
            {
                // Wait text is shown only while the file closes, and is cleared right afterwards.
                ApplicationManager.Wait = "Closing project item";
                ProjectProcess.ProjectFile.Close();
                ProjectProcess.Dispose();
                ApplicationManager.Wait = string.Empty;
            }

            if (_contentHolder != null)
            {
                _contentHolder.Dispose();
            }

            _contentHolder = null;
            SolutionExplorer.ItemHasUnLoaded();
            // Forcing a collection and then waiting for pending finalizers lets the designer
            // objects released above be finalized before Close returns.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            return true;
        }

        /// <summary>
        /// Returns No when there is no loader or it is not dirty. When it is dirty and the process
        /// has a file, the user gets a Yes/No/Cancel prompt: Yes saves and returns Yes, No returns
        /// No, and Cancel returns Cancel, which Close treats as a refusal to close. A dirty item
        /// without a file returns No without asking.
        /// </summary>
        private System.Windows.Forms.DialogResult CheckForDirty()
        {
            var result = System.Windows.Forms.DialogResult.No;

            if (ProjectItemDesignerLoader != null && ProjectItemDesignerLoader.Dirty)
            {
                if (ProjectProcess != null && ProjectProcess.ProjectFile != null)
                {
                    // The prompt text is two resource strings placed around the process name, with
                    // a space before the name.
                    result = System.Windows.Forms.MessageBox.Show(Resource2.String_Main_Savemsg2 + " " + ProjectProcess.Name + Resource2.String_Main_Question, Resource2.String_AppMngr_MainFormText, System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Warning);

                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        ProjectProcess.ProjectFile.Save();
                        return result;
                    }
                }

                if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    return System.Windows.Forms.DialogResult.Cancel;
                }
            }

            return result;
        }

        /// <summary>
        /// Default process name; it is also the title of the ribbon tab that ShowRibbonTabs shows
        /// and the only tab GetKryptonGroup searches.
        /// </summary>
        public string Name
        {
            get { return Resource2.String_Process_DefualtProcessName; }
        }

        public string Text
        {
            get { return Resource2.String_New_Process; }
        }

        public string Order
        {
            get { return "B"; }
        }

        public string ProjectItemExtension
        {
            get { return Resource2.String_Process_kprx; }
        }

        public System.Drawing.Image LargeImage
        {
            get { return Resource2.Image_K2Process_64x64; }
        }

        public ResourceManager ResourceManager
        {
            get { return Resource2.ResourceManager; }
        }

        public string ProjectItemName
        {
            get { return _projectItemName; }
            set { _projectItemName = value; }
        }
        
        /// <summary>
        /// Returns KPREditor as the designer type for a Process, and null for views and for any
        /// other object.
        /// </summary>
        public Type DesignerType(object component1, bool runbase)
        {
            runbase = false;

            if (component1 is Workflow.Authoring.Process)
            {
                return typeof(KPREditor);
            }
            else if (component1 is View)
            {
                runbase = true;
                return null;
            }

            return null;
        }

        /// <summary>
        /// Finds the undo manager through the service container of the active item's root process.
        /// Returns null when the environment, active item, root component or container is missing,
        /// or when the container has no undo manager.
        /// </summary>
        public IOleUndoManager OleUndoManager
        {
            get
            {
                IOleUndoManager manager = null;

                if ((K2Environment != null) && (K2Environment.ActiveItem != null) && ((Workflow.Authoring.Process)K2Environment.ActiveItem.RootComponent != null))
                {
                    var serviceContainer = ((Workflow.Authoring.Process)K2Environment.ActiveItem.RootComponent).GetService(typeof(IServiceContainer)) as IServiceContainer;
                    if (serviceContainer != null)
                    {
                        manager = (IOleUndoManager)serviceContainer.GetService(typeof(IOleUndoManager));
                    }
                }

                return manager;
            }
        }

        #endregion IFileTypeHandler

        #region Active Project Item Properties

        /// <summary>
        /// Like the other service properties here, this looks the service up from the manager on
        /// every read and casts it to the concrete host type; a null service gives null.
        /// </summary>
        public K2ObjectBrowser K2ObjectBrowser
        {
            get { return (K2ObjectBrowser)ApplicationManager.GetService(typeof(IObjectBrowser)); }
        }

        public K2ApplicationManager ApplicationManager
        {
            get { return _applicationManager; }
            set { _applicationManager = value; }
        }

        public K2SolutionExplorer SolutionExplorer
        {
            get { return (K2SolutionExplorer)ApplicationManager.GetService(typeof(ISolutionExplorer)); }
        }

        public K2Environment K2Environment
        {
            get { return (K2Environment)ApplicationManager.GetService(typeof(IK2Environment)); }
        }

        /// <summary>
        /// Reads the Guid through ProjectProcess, so a loader with a root process must be set.
        /// </summary>
        public Guid Guid
        {
            get { return ProjectProcess.Guid; }
        }

        /// <summary>
        /// Returns null when the loader's root component is null; otherwise returns the process's
        /// full file name.
        /// </summary>
        public string FullFileName
        {
            get
            {
                if (ProjectProcess != null)
                {
                    return ProjectProcess.FullFileName;
                }

                return null;
            }
        }

        /// <summary>
        /// True when the most recently created design surface has finished loading; an activation
        /// that skips loading leaves the earlier surface, if any, in place.
        /// </summary>
        public bool IsActive
        {
            get { return ((_designerSurface != null) && _designerSurface.IsLoaded); }
        }

        private KPREditor Editor
        {
            get { return _editor; }
        }

        /// <summary>
        /// On first need, takes the DocumentDesigner out of Designers (the last one, if there are
        /// several) and subscribes to its size changes once. While no document designer exists,
        /// every read searches again and returns null. _editor must be set, because Designers reads
        /// its services.
        /// </summary>
        public DocumentDesigner DocumentDesigner
        {
            get
            {
                if (_documentDesigner == null)
                {
                    foreach (var designer in Designers)
                    {
                        if (designer is DocumentDesigner)
                        {
                            _documentDesigner = designer as DocumentDesigner;
                        }
                    }

                    if (_documentDesigner != null)
                    {
                        _documentDesigner.ContainerSizeChanged += _documentDesigner_ContainerSizeChanged;
                    }
                }

                return _documentDesigner;
            }
        }

        /// <summary>
        /// Resizes the document designer to its own width and its height plus 80 when both are
        /// numbers; a NaN in either leaves the size unchanged. For example, width 600 and height
        /// 400 give UpdateSize(600, 480).
        /// </summary>
        private void _documentDesigner_ContainerSizeChanged(object sender, EventArgs e)
        {
            double width = double.NaN;
            double height = double.NaN;
            if (!double.IsNaN(_documentDesigner.Width)) {
                width = _documentDesigner.Width;
            }
            if (!double.IsNaN(_documentDesigner.Height)) {
                height = _documentDesigner.Height + 80;
            }
            if (!double.IsNaN(width) && !double.IsNaN(height)) {
                _documentDesigner.UpdateSize(width, height);
            }
        }

        /// <summary>
        /// Adds to the cache the BaseDesigner of each sited view of the process, found through the
        /// editor's designer host, and skips designers already cached. Views with no site are
        /// passed over. Entries are never removed, so designers stay in the list after their view
        /// is gone. When the editor provides no designer host, the cache is returned unchanged.
        /// </summary>
        public List<BaseDesigner> Designers
        {
            get
            {
                if (_designers == null)
                {
                    _designers = new List<BaseDesigner>();
                }

                var designerHost = _editor.GetService(typeof(IDesignerHost)) as IDesignerHost;

                if (designerHost != null)
                {
                    foreach (View view in ProjectProcess.Views)
                    {
                        if (view.Site != null)
                        {
                            var designer = designerHost.GetDesigner(view) as BaseDesigner;

                            if ((designer != null) && (!_designers.Contains(designer)))
                            {
                                _designers.Add(designer);
                            }
                        }
                    }
                }

                return _designers;
            }
        }

        /// <summary>
        /// Casts the loader's root component to a process on every read; it needs a loader, and
        /// returns null before the root exists.
        /// </summary>
        public Workflow.Authoring.Process ProjectProcess
        {
            get { return (Workflow.Authoring.Process)ProjectItemDesignerLoader.RootComponent; }
        }

        public K2ExceptionManager K2ExceptionManager
        {
            get { return (K2ExceptionManager)ApplicationManager.GetService(typeof(IExceptionManager)); }
        }

        public ProjectFolder ProjectFolder
        {
            get { return _prjfolder; }
            set { _prjfolder = value; }
        }

        public IProjectFile ProjectFile
        {
            get { return ProjectProcess.ProjectFile; }
        }

        public ObjectBrowserTreeView ObjectBrowserTreeView
        {
            get { return ((IObjectBrowser)ApplicationManager.GetService(typeof(IObjectBrowser))).ObjectBrowserTreeView; }
        }

        public KryptonForm MainKryptonForm
        {
            get { return ApplicationManager.MainForm; }
        }

        /// <summary>
        /// Setting the loader switches which item every process-based member works on.
        /// </summary>
        public ProjectItemDesignerLoader ProjectItemDesignerLoader
        {
            get { return _projectItem; }
            set { _projectItem = value; }
        }

        #endregion Active Project Item Properties

        #region Solution/Solution Item Properties

        public K2ToolBoxContainer K2ToolBoxContainer
        {
            get { return (K2ToolBoxContainer)ApplicationManager.GetService(typeof(IToolBoxContainer)); }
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
            get { return ((K2Host)ApplicationManager.GetService(typeof(IPanelHost))).KryptonHeaderGroup; }
        }

        public System.Drawing.Image SolutionIncludeImage
        {
            get { return Resource2.Image_K2Process_16x16; }
        }

        public System.Drawing.Image SolutionExcludeImage
        {
            get { return Resource2.Image_ProcessExclude_16x16; }
        }

        public K2Ribbon K2RibbonService
        {
            get { return (K2Ribbon)ApplicationManager.GetService(typeof(IRibbon)); }
        }

        public K2StatusStrip K2StatusStrip
        {
            get { return (K2StatusStrip)ApplicationManager.GetService(typeof(IStatusStrip)); }
        }

        #endregion Solution/Solution Item Properties

        #region CALRELIO Event Handlers

        /// <summary>
        /// Zooms the editor to the status-bar track bar value; any exception, including one caused
        /// by a missing editor, is ignored.
        /// </summary>
        private void TrackBar_Zoom(object sender, EventArgs e)
        {
            try
            {
                _editor.ZoomTo(K2StatusStrip.StatusBar.TrackBar.Value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The header button closes the item; if the user cancels the save prompt, Close returns
        /// false and the item stays open.
        /// </summary>
        private void KryptonHeaderGroup_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Toggles between views: if the document view is current, the process view is requested;
        /// otherwise the document view is.
        /// </summary>
        private void ProcessButton_Click(object sender, EventArgs e)
        {
            ChangeView(!(ProjectProcess.CurrentView is DocumentView));
        }

        /// <summary>
        /// Switches the current view inside a designer transaction named "View Change", which is
        /// committed on success. Any exception cancels the transaction instead of reaching the
        /// caller.
        /// </summary>
        private void ChangeView(bool IsDocument)
        {
            using (DesignerTransaction dt = (ProjectProcess.GetService(typeof(IDesignerHost)) as IDesignerHost).CreateTransaction("View Change"))
            {
                try
                {
                    WorkflowView view = GetView(IsDocument);
                    ProjectProcess.CurrentView = view;
                    dt.Commit();
                }
                catch
                {
                    dt.Cancel();
                }
            }
        }

        /// <summary>
        /// When IsDocument is true, returns the first DocumentView; when there is none, or
        /// IsDocument is false, returns the first ProcessView. Returns null if neither exists. For
        /// example, with views [ProcessView, DocumentView] and true, the DocumentView comes back;
        /// with only [ProcessView] and true, the ProcessView comes back.
        /// </summary>
        private WorkflowView GetView(bool IsDocument)
        {
            if (IsDocument)
            {
                foreach (WorkflowView view in ProjectProcess.Views)
                {
                    if (view is DocumentView)
                    {
                        return view;
                    }
                }
            }

            foreach (WorkflowView view in ProjectProcess.Views)
            {
                if (view is ProcessView)
                {
                    return view;
                }
            }

            return null;
        }

        /// <summary>
        /// The event args are cast to FormClosingEventArgs; if Close returns false because the user
        /// cancelled, the application stops closing.
        /// </summary>
        private void ApplicationManager_ApplicationClosing(object sender, EventArgs e)
        {
            ((System.Windows.Forms.FormClosingEventArgs)e).Cancel = !Close();
        }

        private void Process_AnyItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        private void Process_AnyItemRemoved(object sender, ItemChangeEventArgs e)
        {
            CheckForPropertyWizardsAddedOrRemoved(e);
        }

        /// <summary>
        /// Rebuilds the integration buttons only when the added or removed item's full type name
        /// exactly matches one of the three wizard definitions that ToggleTabs turns into buttons.
        /// </summary>
        private void CheckForPropertyWizardsAddedOrRemoved(ItemChangeEventArgs e)
        {
            if (e.Item.GetType().FullName == "SourceCode.Workflow.Design.SharePoint.WorkflowIntegration.Process.WFIntegrationPropertyWizardDefinition" ||
                e.Item.GetType().FullName == "SourceCode.Workflow.Design.SharePoint.Events.EventsPropertyWizardDefinition" ||
                e.Item.GetType().FullName == "SourceCode.Workflow.Design.Forms.ProcessPropertyWizardDefinition")
            {
                ToggleTabs();
            }
        }

        private void Process_AnyItemAdded(object sender, ItemChangeEventArgs e)
        {
            CheckForPropertyWizardsAddedOrRemoved(e);
        }

        /// <summary>
        /// Returns the first tab whose Text equals Name exactly (case-sensitive), or null when none
        /// does.
        /// </summary>
        private KryptonRibbonTab GetKryptonRibbon(string Name)
        {
            foreach (KryptonRibbonTab kTab in K2RibbonService.KryptonRibbon.RibbonTabs)
            {
                if (kTab.Text == Name)
                {
                    return kTab;
                }
            }

            return null;
        }

        /// <summary>
        /// Starts at index 1, so the first tab always stays visible; with four tabs, indices 1 to 3
        /// are hidden. With one tab or none, the loop does not run.
        /// </summary>
        private void HideAllTabs()
        {
            for (int i = 1; i <= K2RibbonService.KryptonRibbon.RibbonTabs.Count - 1; i++)
            {
                K2RibbonService.KryptonRibbon.RibbonTabs[i].Visible = false;
            }
        }

        /// <summary>
        /// Searches only tabs titled with the default process name, and returns the first group
        /// whose first text line equals Name, or null.
        /// </summary>
        private KryptonRibbonGroup GetKryptonGroup(string Name)
        {
            foreach (KryptonRibbonTab kTab in K2RibbonService.KryptonRibbon.RibbonTabs)
            {
                if (kTab.Text == Resource2.String_Process_DefualtProcessName)
                {
                    foreach (KryptonRibbonGroup group in kTab.Groups)
                    {
                        if (group.TextLine1 == Name)
                        {
                            return group;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Acts only when the primary selection is an Activity or an Event K2Object that has a
        /// wizard definition; a temporary KprxRibbon then sets up the property tab group for it and
        /// is disposed. ApplyEventHooks also calls this with null arguments to sync with the
        /// current selection.
        /// </summary>
        private void SelectionService_SelectionChanged(object sender, EventArgs e)
        {
            if (K2Environment.ActiveItem == null || K2Environment.ActiveItem.SelectionService == null || K2Environment.ActiveItem.SelectionService.PrimarySelection == null)
            {
                return;
            }

            var k2o = K2Environment.ActiveItem.SelectionService.PrimarySelection as K2Object;
            if (k2o == null)
            {
                return;
            }

            if (k2o is Workflow.Authoring.Activity || k2o is Event)
            {
                var wc = k2o as SourceCode.Framework.IWizardConfigurable;
                if (wc?.WizardDefinition != null)
                {
                    using (var ribbon = new KprxRibbon(ApplicationManager))
                    {
                        ribbon.ConfigurePropertyTabGroup(wc, k2o);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the wizard whose PropertyWizardDefinition AddButton stored in the clicked button's
        /// Tag, by creating an instance and passing it to RunWizard.
        /// </summary>
        private void wizardButton_Click(object senderObj, EventArgs e)
        {
            var item = (senderObj as KryptonRibbonGroupButton).Tag as PropertyWizardDefinition;
            var pWizard = item.CreateInstance();
            RunWizard(pWizard);
        }

        /// <summary>
        /// Runs the wizard through the wizard service, with the main form as parent, against the
        /// current primary selection and the active process. Nothing runs when no wizard service is
        /// registered. Returns the same args object it built.
        /// </summary>
        private WizardInitializeArgs RunWizard(IPropertyWizard wizard) {
            WizardInitializeArgs args = new WizardInitializeArgs(K2Environment.ActiveItem.SelectionService.PrimarySelection, false, 0);
            try {
                IWizardService service = (IWizardService)ApplicationManager.GetService(typeof(IWizardService));
                if (service != null) {
                    service.RunWizard(ApplicationManager.MainForm.Handle, wizard, args, (Workflow.Authoring.Process)K2Environment.ActiveItem.RootComponent, false, null);
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return args;
        }

        private void Add_Process_Click(object sender, EventArgs e)
        {
            ApplicationManager.New();
        }

        private void AddExisting_Process_Click(object sender, EventArgs e)
        {
            ApplicationManager.AddExisting();
        }

        /// <summary>
        /// Flushes the loader when a compile starts, so the compile sees the designer's pending
        /// changes.
        /// </summary>
        private void K2Environment_OnCompileStarted(object sender, EventArgs e)
        {
            ProjectItemDesignerLoader.Flush();
        }

        /// <summary>
        /// Removes the manager's loader entry keyed by the file's Guid string; nothing happens when
        /// there is no process, no file or no such key.
        /// </summary>
        private void RemoveItemFromEnvironment()
        {
            if (ProjectProcess != null && ProjectProcess.ProjectFile != null)
            {
                string guid = ProjectProcess.ProjectFile.Guid.ToString();
                if (ApplicationManager.DesignerLoaderItems.ContainsKey(guid))
                {
                    ApplicationManager.DesignerLoaderItems.Remove(guid);
                }
            }
        }

        private void PerformServerConnectionTest()
        {
            using (K2ConnectionTest connection = K2ConnectionTest = new K2ConnectionTest(ApplicationManager))
            {
                // The test result becomes the manager's message; the test object is disposed when
                // the using block ends.
                ApplicationManager.Message = K2ConnectionTest.DoTest();
            }
        }

        /// <summary>
        /// The object browser follows the open item: its plug-ins get the process as their
        /// context.
        /// </summary>
        private void ResetDataBrowser()
        {
            var service = (SourceCode.Workflow.Plugins.IObjectBrowserService)ApplicationManager.GetService(typeof(SourceCode.Workflow.Plugins.IObjectBrowserService));
            // Context is set only when the object-browser service is registered; the plug-ins are
            // still shown if the browser exists.
            if (service != null)
            {
                service.Context = ProjectProcess;
            }

            if (K2ObjectBrowser != null)
            {
                K2ObjectBrowser.ShowPlugins();
            }
        }

        #endregion CALRELIO Event Handlers

        #region Internals

        /// <summary>
        /// Hides every tab except the first, shows the process and format tabs, and selects the
        /// process tab unless the ribbon is minimized. Both tabs must exist, because their Visible
        /// property is set without a null check.
        /// </summary>
        private void ShowRibbonTabs()
        {
            HideAllTabs();
            KryptonRibbonTab processRibbonTab = GetKryptonRibbon(Resource2.String_Process_DefualtProcessName);
            processRibbonTab.Visible = true;
            KryptonRibbonTab formatTab = GetKryptonRibbon(Resource2.String_Process_Format);
            formatTab.Visible = true;
            if (!K2RibbonService.KryptonRibbon.MinimizedMode)
            {
                K2RibbonService.KryptonRibbon.SelectedTab = processRibbonTab;
            }
        }

        /// <summary>
        /// Wires the header close button, shows the header button group, gives the editor view to
        /// the designer host, hooks zoom and process property changes, and resets the track bar to
        /// 100.
        /// </summary>
        private void ApplyEventing()
        {
            K2Host.KryptonHeaderGroup.ButtonSpecs[0].Click += new EventHandler(KryptonHeaderGroup_Click);
            K2Host.ButtonSpecHeaderGroup.Visible = true;
            K2DesignerHost.Element = _contentHolder.View;

            K2StatusStrip.StatusBar.TrackBar.Zoom += new EventHandler(TrackBar_Zoom);

            ProjectProcess.PropertyChanged += new EventHandler<PropertyChangedEventArgs>(ProjectProcess_PropertyChanged);
            K2StatusStrip.StatusBar.TrackBar.Value = 100;
            // Removing before adding keeps exactly one ProcessButton_Click subscription no matter
            // how often activation runs.
            K2StatusStrip.StatusBar.DocumentViewButton.Click -= new EventHandler(ProcessButton_Click);
            K2StatusStrip.StatusBar.DocumentViewButton.Click += new EventHandler(ProcessButton_Click);
        }

        /// <summary>
        /// Keeps the loader's ItemName equal to the process name after any process property change.
        /// </summary>
        private void ProjectProcess_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (ProjectProcess != null) {
                ProjectItemDesignerLoader.ItemName = ProjectProcess.Name;
            }
        }

        private void ApplyEventHooks()
        {
            // The References button is looked up through the ribbon service; when it is not found,
            // no click handler is added, and DeActivate then skips removing one.
            KryptonRibbonGroupButtonReference = K2RibbonService.K2RibbonButton("Home", "Project", "", "References");
            if (KryptonRibbonGroupButtonReference != null)
            {
                KryptonRibbonGroupButtonReference.Click += new EventHandler(ReferencesButton_Click);
            }

            // Uses K2Environment.ActiveItem, so an active item with a selection service must
            // already be set, as OpenProjectItem does.
            K2Environment.ActiveItem.SelectionService.SelectionChanged += new EventHandler(SelectionService_SelectionChanged);
            K2Environment.OnCompileStarted += new EventHandler(K2Environment_OnCompileStarted);
            ProjectProcess.AnyItemAdded += new EventHandler<ItemChangeEventArgs>(Process_AnyItemAdded);
            ProjectProcess.AnyItemRemoved += new EventHandler<ItemChangeEventArgs>(Process_AnyItemRemoved);
            ProjectProcess.AnyItemPropertyChanged += new EventHandler<PropertyChangedEventArgs>(Process_AnyItemPropertyChanged);
            ApplicationManager.ApplicationClosing += new EventHandler(ApplicationManager_ApplicationClosing);
            // Runs the selection handler once with null arguments so the property tab group
            // reflects the current selection right away.
            SelectionService_SelectionChanged(null, null);
        }

        /// <summary>
        /// Shows and selects the process tab, even when the ribbon is minimized, shows the format
        /// tab, and sets the title to the application text plus " - " and the active process name.
        /// For a process named Order, the title ends in " - Order".
        /// </summary>
        private void ApplyResourceProperties()
        {
            KryptonRibbonTab processRibbonTab = GetKryptonRibbon(Resource2.String_Process_DefualtProcessName);
            processRibbonTab.Visible = true;
            KryptonRibbonTab formatRibbonTab = GetKryptonRibbon(Resource2.String_Process_Format);
            formatRibbonTab.Visible = true;
            K2RibbonService.KryptonRibbon.SelectedTab = processRibbonTab;
            ApplicationManager.MainForm.Text = Resource2.String_AppMngr_MainFormText + " - " + ((Workflow.Authoring.Process)K2Environment.ActiveItem.RootComponent).Name;
        }

        /// <summary>
        /// Hides the Integration group on the Process tab. Then, for each property wizard
        /// definition of the active process whose type is one of three known names, it tags the
        /// matching prepared button with that definition, adds it to the group and shows the group.
        /// The group is therefore visible only when at least one such definition exists.
        /// Exceptions, including the one First throws when no button has the expected command id,
        /// are published rather than thrown.
        /// </summary>
        private void ToggleTabs()
        {
            var GroupButtons = new List<GroupButton>();
            try
            {
                using (KprxRibbon ribbon = new KprxRibbon(ApplicationManager))
                {
                    GroupButtons = ribbon.CreateIntegrationButtons();
                    KryptonRibbonGroup integrationGroup = K2RibbonService.K2RibbonGroup("Process", "Integration");
                    integrationGroup.Visible = false;
                    foreach (object wizardDef in (((Workflow.Authoring.Process)K2Environment.ActiveItem.RootComponent).WizardDefinition.PropertyWizardDefinitions))
                    {
                        // Matching uses the runtime type's full name, so these definitions are
                        // recognized without referencing their types.
                        var wizardName = wizardDef.GetType().FullName;
                        switch (wizardName)
                        {
                            case "SourceCode.Workflow.Design.SharePoint.Events.EventsPropertyWizardDefinition":
                                GroupButton eventswizard = GroupButtons.First(button => button.CommandId == "PROCESS_INTSPEVENTS");
                                eventswizard.Tag = wizardDef;
                                ribbon.AddButton(integrationGroup, eventswizard);
                                integrationGroup.Visible = true;
                                break;
                            case "SourceCode.Workflow.Design.SharePoint.WorkflowIntegration.Process.WFIntegrationPropertyWizardDefinition":
                                GroupButton wfwizard = GroupButtons.First(button => button.CommandId == "PROCESS_INTSPWORKFLOW");
                                wfwizard.Tag = wizardDef;
                                ribbon.AddButton(integrationGroup, wfwizard);
                                integrationGroup.Visible = true;
                                break;
                            case "SourceCode.Workflow.Design.Forms.ProcessPropertyWizardDefinition":
                                GroupButton smartformswizard = GroupButtons.First(button => button.CommandId == "PROCESS_INTSMARTFORMS");
                                smartformswizard.Tag = wizardDef;
                                ribbon.AddButton(integrationGroup, smartformswizard);
                                integrationGroup.Visible = true;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                K2ExceptionManager.PublishException(ex);
            }
        }

        #endregion Internals

        #region IPlugin

        /// <summary>
        /// Throws before storing anything when the user-defined workflow feature is not licensed,
        /// so a refused plug-in keeps no manager. Otherwise it stores the manager and puts three
        /// templates into a new list, replacing any earlier list.
        /// </summary>
        public void Load(IApplicationManager AppManager)
        {
            if (!K2LicenseProvider.IsFeatureEnabled("Allow User Defined Workflows")) {
                throw new Exception(Resource2.String_psFeatureNotSupported1);
            }

            ApplicationManager = (K2ApplicationManager)AppManager;
            Templates = new List<IFileTypeTemplateHandler>();
            Templates.Add(new BlankTemplate(ApplicationManager));
            Templates.Add(new SharePointTemplate(ApplicationManager));
            Templates.Add(new EventsTemplate(ApplicationManager));
        }

        public void Unload(IApplicationManager AppManager)
        {
        }

        #endregion IPlugin

        #region IFileTypeHandler

        public List<IFileTypeTemplateHandler> Templates
        {
            get
            {
                return _templates;
            }
            set
            {
                _templates = value;
            }
        }

        #endregion IFileTypeHandler

        #region Event Handlers

        private void ReferencesButton_Click(object sender, EventArgs e)
        {
            // Runs the property wizard whose identifier is stored in a resource string.
            Shared.RunThisPropertyWizard(Resource2.String_Enviroment_ReferencesGUID, ApplicationManager);
        }

        /// <summary>
        /// Shows a modal error dialog owned by the main form and disposes it once it closes;
        /// MessageType gets the name of the OK enum member as text.
        /// </summary>
        private void ShowError(string error)
        {
            frmErrorMsg frmErrorMsg = new frmErrorMsg();
            frmErrorMsg.Error = error;
            frmErrorMsg.MsgTitel = Resource2.String_Process_MelneLin;
            frmErrorMsg.MessageType = frmErrorMsg.MesseageboxType.OK.ToString();
            frmErrorMsg.ShowDialog(_applicationManager.MainForm);
            frmErrorMsg.Dispose();
        }

        #endregion Event Handlers

        /// <summary>
        /// Pressing Ctrl sets the flag, and any key other than S, Z or Y clears it. S, Y or Z while
        /// the flag is set run save, redo or undo and clear the flag. Delete always sends the
        /// Delete command. For example, Ctrl then Z undoes, while Ctrl, A, Z does nothing because A
        /// clears the flag.
        /// </summary>
        private void _editor_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.LeftCtrl || e.Key == System.Windows.Input.Key.RightCtrl)
            {
                _controlkey = true;
            }
            else if (e.Key != System.Windows.Input.Key.S && e.Key != System.Windows.Input.Key.Z && e.Key != System.Windows.Input.Key.Y)
            {
                _controlkey = false;
            }

            // Delete is handled regardless of the Ctrl flag.
            if (e.Key == System.Windows.Input.Key.Delete)
            {
                Shared.SendCommand(StandardCommands.Delete, K2Environment);
            }

            if (e.Key == System.Windows.Input.Key.S && _controlkey)
            {
                ApplicationManager.Save();
                _controlkey = false;
            }

            if (e.Key == System.Windows.Input.Key.Y && _controlkey)
            {
                ApplicationManager.Redo();
                _controlkey = false;
            }

            if (e.Key == System.Windows.Input.Key.Z && _controlkey)
            {
                ApplicationManager.Undo();
                _controlkey = false;
            }
        }

        /// <summary>
        /// Enables every button inside triples, and every cluster button inside line groups, on the
        /// first ribbon tab; other item kinds and other tabs are left as they are.
        /// </summary>
        private void EnableButtons()
        {
            foreach (object groupZero in ((IRibbon)ApplicationManager.ServiceProvider.GetService(typeof(IRibbon))).KryptonRibbon.RibbonTabs[0].Groups)
            {
                if (groupZero is KryptonRibbonGroup)
                {
                    foreach (object Item in (groupZero as KryptonRibbonGroup).Items)
                    {
                        if (Item is KryptonRibbonGroupTriple)
                        {
                            foreach (object Triplebutton in (Item as KryptonRibbonGroupTriple).Items)
                            {
                                if (Triplebutton is KryptonRibbonGroupButton)
                                {
                                    (Triplebutton as KryptonRibbonGroupButton).Enabled = true;
                                }
                            }
                        }
                        if (Item is KryptonRibbonGroupLines)
                        {
                            foreach (object GroupLineItem in (Item as KryptonRibbonGroupLines).Items)
                            {
                                if (GroupLineItem is KryptonRibbonGroupCluster)
                                {
                                    foreach (object ClusterButton in (GroupLineItem as KryptonRibbonGroupCluster).Items)
                                    {
                                        if (ClusterButton is KryptonRibbonGroupClusterButton)
                                        {
                                            (ClusterButton as KryptonRibbonGroupClusterButton).Enabled = true;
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
                // Reads the button from the application-menu service each time.
                return ((IApplicationMenu)ApplicationManager.ServiceProvider.GetService(typeof(IApplicationMenu))).RibbonAppButton;
            }
        }

        // Zoom handler

        private void Editor_Zoomed(object sender, ZoomArgs e)
        {
            try
            {
                // Stop process canvas from zooming too small (ie. ultra-strange shapes) and slowing debilitating the WF Designer
                if (_editor.ZoomValue < 50)
                {
                    _editor.ZoomTo(50);
                }

                // The track bar follows the editor's zoom, truncated to an integer; for example,
                // 125.7 shows as 125. Zooming also clears the Ctrl flag.
                K2StatusStrip.StatusBar.TrackBar.Value = (int)_editor.ZoomValue;
                _controlkey = false;
            }
            catch (Exception ex)
            {
                K2ExceptionManager.PublishException(ex);
            }
        }

        /// <summary>
        /// Removes items from the target group, keeping the first item and, for an activity
        /// (isAct), also the last two. It then adds a button for each definition whose registered
        /// text passes canAdd. Definitions that canAdd rejects are instead attached as tags to
        /// fixed buttons: activity general properties, rules and escalations for an activity, and
        /// event general properties for an event. For example, with six items and isAct, j runs 4,
        /// 3, 2, so three items are removed at index 1, leaving the original items 0, 4 and 5.
        /// </summary>
        private void AddWizards(KryptonRibbonGroup target, IWizardConfigurable wizard, bool isAct)
        {
            int i = 2;
            if (!isAct)
            {
                i = 0;
            }
            for (int j = target.Items.Count - i; j > 1; j--)
            {
                target.Items.RemoveAt(1);
            }
            _currentCluster = null;
            // Without a wizard definition, the group keeps only the items that survived the
            // removal above.
            if (wizard.WizardDefinition == null)
            {
                return;
            }

            // Reset the button suffix count for every new wizard
            _count = 0;

            // Null definitions and definitions without a RegisteredItem are skipped here.
            for (int i2 = 0; i2 < wizard.WizardDefinition.PropertyWizardDefinitions.Count; i2++)
            {
                // Check if there is a wizard defined
                if (wizard.WizardDefinition.PropertyWizardDefinitions[i2] != null)
                {
                    // check if the Registered Item is not null
                    if (wizard.WizardDefinition.PropertyWizardDefinitions[i2].RegisteredItem != null)
                    {
                        if (canAdd(wizard.WizardDefinition.PropertyWizardDefinitions[i2].RegisteredItem.Text))
                        {
                            AddWizard(target, wizard.WizardDefinition.PropertyWizardDefinitions[i2]);
                        }
                    }
                }
            }

            if (isAct)
            {
                for (int i3 = 0; i3 < wizard.WizardDefinition.PropertyWizardDefinitions.Count; i3++)
                {
                    // No buttons are added in this loop, so j2 stays the same; j2 - 2 and j2 - 1
                    // are the two trailing triples kept by the removal. With five items, those are
                    // indices 3 and 4.
                    int j2 = target.Items.Count;
                    if (!canAdd(wizard.WizardDefinition.PropertyWizardDefinitions[i3].RegisteredItem.Text))
                    {
                        // Texts are lowercased before matching, so the case of RegisteredItem.Text
                        // does not matter.
                        switch (wizard.WizardDefinition.PropertyWizardDefinitions[i3].RegisteredItem.Text.ToLower())
                        {
                            case "activity general properties":
                                (((KryptonRibbonGroupTriple)target.Items[0]).Items[0]).Tag = wizard.WizardDefinition.PropertyWizardDefinitions[i3];
                                break;

                            case "preceding rule":
                                (((KryptonRibbonGroupTriple)target.Items[j2 - 2]).Items[0]).Tag = wizard.WizardDefinition.PropertyWizardDefinitions[i3];
                                break;

                            case "start rule":
                                (((KryptonRibbonGroupTriple)target.Items[j2 - 2]).Items[1]).Tag = wizard.WizardDefinition.PropertyWizardDefinitions[i3];
                                break;

                            case "destination rule":
                                (((KryptonRibbonGroupTriple)target.Items[j2 - 2]).Items[2]).Tag = wizard.WizardDefinition.PropertyWizardDefinitions[i3];
                                break;

                            case "activity escalations":
                                (((KryptonRibbonGroupTriple)target.Items[j2 - 1]).Items[0]).Tag = wizard.WizardDefinition.PropertyWizardDefinitions[i3];
                                break;

                            case "outcome succeeding rule propertywizard":
                                (((KryptonRibbonGroupTriple)target.Items[j2 - 1]).Items[1]).Tag = wizard.WizardDefinition.PropertyWizardDefinitions[i3];
                                break;

                            case "succeeding rule":
                                (((KryptonRibbonGroupTriple)target.Items[j2 - 1]).Items[2]).Tag = wizard.WizardDefinition.PropertyWizardDefinitions[i3];
                                break;
                        }
                    }
                }

                return;
            }
            for (int i4 = 0; i4 < wizard.WizardDefinition.PropertyWizardDefinitions.Count; i4++)
            {
                if (wizard.WizardDefinition.PropertyWizardDefinitions[i4] != null
                    && wizard.WizardDefinition.PropertyWizardDefinitions[i4].RegisteredItem != null
                    && !canAdd(wizard.WizardDefinition.PropertyWizardDefinitions[i4].RegisteredItem.Text))
                {
                    var typedText = wizard.WizardDefinition.PropertyWizardDefinitions[i4].RegisteredItem.Text.ToLower();
                    // For an event, only the general-properties definition gets a fixed slot: the
                    // first button of the first item.
                    if (typedText == "event general properties")
                    {
                        (((KryptonRibbonGroupTriple)target.Items[0]).Items[0]).Tag = wizard.WizardDefinition.PropertyWizardDefinitions[i4];
                    }
                }
            }
        }

        /// <summary>
        /// Lowercases the name and returns false when it contains any of three resource texts, so
        /// those definitions get fixed buttons instead of buttons of their own. Contains is ordinal
        /// and case-sensitive, so the resource texts must match in their stored form.
        /// </summary>
        private bool canAdd(string name)
        {
            name = name.ToLower().ToLower();
            if (name.Contains(Resource2.String_Process_Properties))
            {
                return false;
            }

            if (name.Contains(Resource2.String_Process_Rule))
            {
                return false;
            }

            if (name.Contains(Resource2.String_Process_Excalations))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds one wizard button for a definition; any exception is published through the
        /// exception manager and not passed to the caller.
        /// </summary>
        private void AddWizard(KryptonRibbonGroup target, PropertyWizardDefinition def)
        {
            try
            {
                MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(""));
                if (stream.Length.Equals(0))
                {
                    return;
                }
                FrameworkElement rectangle = XamlReader.Load(stream) as FrameworkElement;
                rectangle.Width = 32.0;
                rectangle.Height = 32.0;
                string text = def.RegisteredItem.Text;
                string[] prefixes = new string[]
                {
                    Resource2.String_Process_DefualtProcessName + " ",
                    Resource2.String_Process_Activity + " ",
                    Resource2.String_Process_Event + " "
                };
                string[] suffixes = new string[]
                {
                    Resource2.String_Process_PropertyWiz
                };
                foreach (string prefix in prefixes)
                {
                    if (text.StartsWith(prefix))
                    {
                        text = text.Remove(0, prefix.Length);
                        if (text != Resource2.String_Process_ActionsOutcome)
                        {
                            break;
                        }
                        text = Resource2.String_Process_ActionsOutComes;
                        break;
                    }
                }
                foreach (string suffix in suffixes)
                {
                    if (text.EndsWith(suffix))
                    {
                        text = text.Remove(text.Length - suffix.Length);
                        break;
                    }
                }
                text = text.Replace(Resource2.String_Process_SPProcessName, "");
                var largeImage = GetWizImage(text);
                var smallImage = GetWizImage(text + Resource2.String_Process_Small);
                AddButton(target, text, def, smallImage, largeImage);
            }
            catch (Exception ex)
            {
                K2ExceptionManager.PublishException(ex);
            }
        }

        /// <summary>
        /// Fills triples three buttons at a time. When no triple is open, a new one is inserted at
        /// index 1, after the first item, so later triples appear before earlier ones. Each button
        /// gets the group key tip plus the running count, the tag, both images and the wizard click
        /// handler, and the triple closes after its third button. For example, five buttons give a
        /// first triple with key tips ending 0 to 2, then a second triple holding 3 and 4 placed in
        /// front of it.
        /// </summary>
        private void AddButton(KryptonRibbonGroup group, string text, object tag, System.Drawing.Image small, System.Drawing.Image large)
        {
            if (_currentCluster == null)
            {
                _currentCluster = new KryptonRibbonGroupTriple();
                // Insert at index 1 keeps the group's first item, the one AddWizards preserves, in
                // front of all wizard triples.
                group.Items.Insert(1, _currentCluster);
                _currentCluster.Items.Clear();
                _currentCluster.MaximumSize = GroupItemSize.Large;
                _currentCluster.MinimumSize = GroupItemSize.Medium;
            }
            KryptonRibbonGroupButton groupButton = new KryptonRibbonGroupButton
            {
                TextLine1 = text,
                KeyTip = group.KeyTipGroup + _count++.ToString()
            };
            groupButton.Tag = tag;
            groupButton.ImageSmall = small;
            groupButton.ImageLarge = large;
            _currentCluster.Items.Add(groupButton);
            groupButton.Click += wizardButton_Click;
            if (_currentCluster.Items.Count == 3)
            {
                _currentCluster = null;
            }
        }

        /// <summary>
        /// Replaces spaces with underscores, looks the name up in the resources, and falls back to
        /// the 16x16 wizard image when no resource of that name exists.
        /// </summary>
        private System.Drawing.Image GetWizImage(string name)
        {
            name = name.Replace(' ', '_');
            var image = (System.Drawing.Image)Resource2.ResourceManager.GetObject(name);
            if (image == null)
            {
                if (name.EndsWith(Resource2.String_Process_Small))
                {
                    image = Resource2.Image_Wizard_16x16;
                }
                else
                {
                    image = Resource2.Image_Wizard_16x16;
                }
            }
            return image;
        }
    }
}
