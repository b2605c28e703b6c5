using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SourceCode.Framework.Design;
using SourceCode.MelneLin.Common;
using SourceCode.MelneLin.Environment;
using SourceCode.MelneLin.Resources;
using SourceCode.ProjectSystem;

namespace SourceCode.MelneLin
{
    /// <summary>
    /// The studio's application manager, handed to every plug-in: the service container, the main
    /// form, the user's profile, the loaded plug-ins and the project commands.
    /// </summary>
    public class K2ApplicationManager : IApplicationManager
    {
        private readonly K2ServiceProvider _serviceProvider = new K2ServiceProvider();
        private readonly Dictionary<string, object> _designerLoaderItems = new Dictionary<string, object>();
        private IPlugin[] _plugins = new IPlugin[0];
        private string _wait = string.Empty;
        private bool _doubleBuffer;
        private SourceCode.MelneLin.Environment.MelneLinGuidesConfiguration _guides;
        private IFileTypeHandler _activeHandler;

        public K2ApplicationManager(ComponentFactory.Krypton.Toolkit.KryptonForm mainForm)
        {
            MainForm = mainForm;
            MelneLinProfileConfiguration = Shared.LoadConfig();
            LastActivated = string.Empty;
            mainForm.FormClosing += delegate { OnApplicationClosing(EventArgs.Empty); };
        }

        /// <summary>Raised when the main form closes, so open items can close.</summary>
        public event EventHandler ApplicationClosing;

        public ComponentFactory.Krypton.Toolkit.KryptonForm MainForm { get; private set; }
        public K2ServiceProvider ServiceProvider { get { return _serviceProvider; } }
        public MelneLinProfileConfiguration MelneLinProfileConfiguration { get; private set; }

        /// <summary>The guides the studio shows (Guides/MelneLinGuides.xml beside the studio), read on first use.</summary>
        public SourceCode.MelneLin.Environment.MelneLinGuidesConfiguration MelneLinGuidesConfiguration
        {
            get
            {
                if (_guides == null)
                    _guides = SourceCode.MelneLin.Environment.MelneLinGuidesConfiguration.Load(Path.Combine(Path.Combine(Application.StartupPath, "Guides"), "MelneLinGuides.xml"));
                return _guides;
            }
        }

        /// <summary>Designer loaders of the open project items, by item guid.</summary>
        public Dictionary<string, object> DesignerLoaderItems { get { return _designerLoaderItems; } }

        /// <summary>Name of the item last brought to front.</summary>
        public string LastActivated { get; set; }

        public IPlugin[] Plugins
        {
            get { return _plugins; }
            set { _plugins = value ?? new IPlugin[0]; }
        }

        /// <summary>
        /// Text of a running operation: shown in the status strip with the wait cursor; empty ends it.
        /// </summary>
        public string Wait
        {
            get { return _wait; }
            set
            {
                _wait = value ?? string.Empty;
                Cursor.Current = _wait.Length == 0 ? Cursors.Default : Cursors.WaitCursor;
                StatusText = _wait;
            }
        }

        /// <summary>A message for the user, shown in the status strip.</summary>
        public string Message
        {
            get { return StatusText; }
            set { StatusText = value; }
        }

        /// <summary>Whether the main form paints through a buffer (set while a designer loads).</summary>
        public bool DoubleBuffer
        {
            get { return _doubleBuffer; }
            set
            {
                _doubleBuffer = value;
                typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(MainForm, value, null);
            }
        }

        private string StatusText
        {
            get
            {
                IStatusStrip status = GetService(typeof(IStatusStrip)) as IStatusStrip;
                return status == null ? string.Empty : status.StatusLabel;
            }
            set
            {
                IStatusStrip status = GetService(typeof(IStatusStrip)) as IStatusStrip;
                if (status != null)
                    status.StatusLabel = value ?? string.Empty;
            }
        }

        private K2Environment Environment
        {
            get { return GetService(typeof(IK2Environment)) as K2Environment; }
        }

        /// <summary>
        /// Opens a project file: it becomes the environment's active project and is shown in the
        /// solution explorer. A legacy file is upgraded first and the project it gives is opened.
        /// </summary>
        public void Open(string fileName)
        {
            if (LegacyUpgrade.IsLegacyFile(fileName) && (fileName = new LegacyUpgrade(this).Upgrade(fileName)) == null)
                return;
            Project project = new Project();
            project.Load(fileName);
            ShowProject(project);
        }

        private void ShowProject(Project project)
        {
            K2Environment environment = Environment;
            if (environment != null)
                environment.ActiveProject = project;
            K2SolutionExplorer explorer = GetService(typeof(ISolutionExplorer)) as K2SolutionExplorer;
            if (explorer != null)
                explorer.ShowProject(project);
            MainForm.Text = project.Name + " - " + Resource2.String_AppMngr_MainFormText;
        }

        /// <summary>Asks for a project file and opens it.</summary>
        public void Open()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Project (*" + Resource2.String_Enviroment_K2PrjExt + ")|*" + Resource2.String_Enviroment_K2PrjExt + "|" + LegacyUpgrade.FileFilter;
                if (dialog.ShowDialog(MainForm) == DialogResult.OK)
                    Open(dialog.FileName);
            }
        }

        /// <summary>Asks where to create a new project, writes it and opens it.</summary>
        public void New()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Project (*" + Resource2.String_Enviroment_K2PrjExt + ")|*" + Resource2.String_Enviroment_K2PrjExt;
                dialog.FileName = "Project1" + Resource2.String_Enviroment_K2PrjExt;
                if (dialog.ShowDialog(MainForm) != DialogResult.OK)
                    return;
                Project project = new Project(Path.GetFileNameWithoutExtension(dialog.FileName), Path.GetDirectoryName(dialog.FileName));
                project.Guid = Guid.NewGuid();
                project.Save();
                ShowProject(project);
            }
        }

        /// <summary>Asks for files in the project folder and adds them to the active project.</summary>
        public void AddExisting()
        {
            K2Environment environment = Environment;
            if (environment == null || environment.ActiveProject == null)
                return;
            Project project = environment.ActiveProject;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Multiselect = true;
                dialog.InitialDirectory = project.FolderPath;
                if (dialog.ShowDialog(MainForm) != DialogResult.OK)
                    return;
                foreach (string file in dialog.FileNames)
                {
                    ProjectFile item = new ProjectFile(MakeRelative(project.FolderPath, file));
                    if (!project.Files.Contains(item))
                        project.Files.Add(item);
                }
            }
            ShowProject(project);
        }

        /// <summary>The loaded file type (plug-in) of a file's extension; null when no loaded one takes it.</summary>
        public IFileTypeHandler GetFileTypeHandler(string fileName)
        {
            string extension = Path.GetExtension(fileName);
            foreach (IPlugin plugin in _plugins)
            {
                IFileTypeHandler handler = plugin as IFileTypeHandler;
                if (handler != null && !string.IsNullOrEmpty(handler.ProjectItemExtension) && string.Equals(handler.ProjectItemExtension, extension, StringComparison.OrdinalIgnoreCase))
                    return handler;
            }
            return null;
        }

        /// <summary>
        /// Opens a project item in the designer: the file type of its extension opens it and
        /// activates it, after the file type of the item open before is deactivated. An item no
        /// loaded file type takes (a file type the licence refused is not loaded) is refused.
        /// </summary>
        public void OpenProjectItem(ProjectFile projectFile)
        {
            IFileTypeHandler handler = GetFileTypeHandler(projectFile.FileName);
            if (handler == null)
                throw new NotSupportedException("No loaded file type opens '" + Path.GetExtension(projectFile.FileName) + "' items.");
            if (_activeHandler != null && _activeHandler != handler)
                _activeHandler.DeActivate();
            handler.OpenProjectItem(projectFile);
            _activeHandler = handler;
            handler.ActivateProjectItem(Environment.ActiveItem);
            LastActivated = projectFile.Name;
        }

        /// <summary>The "new item" templates of the loaded file types.</summary>
        public List<IFileTypeTemplateHandler> Templates
        {
            get
            {
                List<IFileTypeTemplateHandler> templates = new List<IFileTypeTemplateHandler>();
                foreach (IPlugin plugin in _plugins)
                {
                    IFileTypeHandler handler = plugin as IFileTypeHandler;
                    if (handler != null && handler.Templates != null)
                        templates.AddRange(handler.Templates);
                }
                return templates;
            }
        }

        /// <summary>
        /// Creates a new item of the active project from a template, in the folder selected in the
        /// solution explorer (the project's root when none is), and shows it there.
        /// </summary>
        public bool NewItem(IFileTypeTemplateHandler template, string itemName)
        {
            Project project = Environment.ActiveProject;
            K2SolutionExplorer explorer = GetService(typeof(ISolutionExplorer)) as K2SolutionExplorer;
            ProjectFolder folder = explorer == null ? null : explorer.SelectedFolder;
            bool created = template.Create(itemName, folder == null ? project.FolderPath : folder.FolderPath, folder);
            MakeRelative(project.FolderPath, project);
            ShowProject(project);
            return created;
        }

        /// <summary>Offers the templates of the loaded file types and creates a new item of the active project from the chosen one.</summary>
        public void NewItem()
        {
            K2Environment environment = Environment;
            if (environment == null || environment.ActiveProject == null)
                return;
            using (Form dialog = new Form { Text = "New item", Width = 400, Height = 300, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                ListBox list = new ListBox { Dock = DockStyle.Fill, DisplayMember = "PreviewTitle" };
                list.Items.AddRange(Templates.ToArray());
                TextBox name = new TextBox { Dock = DockStyle.Bottom };
                Label description = new Label { Dock = DockStyle.Bottom, Height = 40 };
                list.SelectedIndexChanged += delegate
                {
                    IFileTypeTemplateHandler selected = (IFileTypeTemplateHandler)list.SelectedItem;
                    description.Text = selected.PreviewDescription;
                    name.Text = selected.DefaultProjectItemName;
                };
                Button ok = new Button { Text = "Add", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                dialog.Controls.AddRange(new Control[] { list, description, name, ok });
                dialog.AcceptButton = ok;
                if (dialog.ShowDialog(MainForm) != DialogResult.OK || list.SelectedItem == null)
                    return;
                try
                {
                    NewItem((IFileTypeTemplateHandler)list.SelectedItem, name.Text.Trim());
                }
                catch (Exception ex)
                {
                    ((IExceptionManager)GetService(typeof(IExceptionManager))).PublishException(ex);
                }
            }
        }

        private static string MakeRelative(string folder, string file)
        {
            Uri folderUri = new Uri(Path.GetFullPath(folder) + Path.DirectorySeparatorChar);
            return Uri.UnescapeDataString(folderUri.MakeRelativeUri(new Uri(Path.GetFullPath(file))).ToString());
        }

        /// <summary>Items a template added with their full path are named relative to the project folder, as the project file keeps them.</summary>
        private static void MakeRelative(string projectFolder, ProjectFolder folder)
        {
            foreach (ProjectFile item in folder.Files)
                if (Path.IsPathRooted(item.FileName))
                    item.FileName = MakeRelative(projectFolder, item.FileName);
            foreach (ProjectFolder sub in folder.Folders)
                MakeRelative(projectFolder, sub);
        }

        /// <summary>Writes the active project, after the open designers have put their changes in their items.</summary>
        public void Save()
        {
            K2Environment environment = Environment;
            if (environment != null && environment.ActiveProject != null)
            {
                environment.CompileStarted();
                environment.ActiveProject.Save();
            }
        }

        public void Undo()
        {
            IOleUndoManager undo = GetService(typeof(IOleUndoManager)) as IOleUndoManager;
            if (undo != null)
                undo.UndoTo(null);
        }

        public void Redo()
        {
            IOleUndoManager undo = GetService(typeof(IOleUndoManager)) as IOleUndoManager;
            if (undo != null)
                undo.RedoTo(null);
        }

        protected virtual void OnApplicationClosing(EventArgs e)
        {
            if (ApplicationClosing != null)
                ApplicationClosing(this, e);
        }

        #region IServiceContainer

        public object GetService(Type serviceType) { return _serviceProvider.GetService(serviceType); }
        public void AddService(Type serviceType, object serviceInstance) { _serviceProvider.AddService(serviceType, serviceInstance); }
        public void AddService(Type serviceType, object serviceInstance, bool promote) { _serviceProvider.AddService(serviceType, serviceInstance, promote); }
        public void AddService(Type serviceType, ServiceCreatorCallback callback) { _serviceProvider.AddService(serviceType, callback); }
        public void AddService(Type serviceType, ServiceCreatorCallback callback, bool promote) { _serviceProvider.AddService(serviceType, callback, promote); }
        public void RemoveService(Type serviceType) { _serviceProvider.RemoveService(serviceType); }
        public void RemoveService(Type serviceType, bool promote) { _serviceProvider.RemoveService(serviceType, promote); }

        #endregion
    }
}
