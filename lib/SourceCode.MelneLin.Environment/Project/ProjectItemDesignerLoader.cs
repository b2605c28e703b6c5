using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.IO;
using SourceCode.Framework;
using SourceCode.ProjectSystem;

namespace SourceCode.MelneLin.Environment.Project
{
    /// <summary>
    /// Loads a project item into a designer. Create reads the item's root object from its file,
    /// or makes a new one (CreateRootComponentInstance) when the file is missing or empty; loading
    /// onto a design surface adds the root to the designer's container, and Flush writes the root
    /// back to the file.
    /// </summary>
    public abstract class ProjectItemDesignerLoader : BasicDesignerLoader
    {
        private IDesignerLoaderHost _host;

        public K2ApplicationManager ApplicationManager { get; set; }
        public SourceCode.ProjectSystem.Project Project { get; private set; }
        public ProjectFile ProjectFile { get; private set; }

        /// <summary>The name the item is shown under.</summary>
        public string ItemName { get; set; }

        /// <summary>The item's root object.</summary>
        public PersistableContainerObject RootComponent { get; private set; }

        /// <summary>Whether the item has changes that are not written yet.</summary>
        public bool Dirty
        {
            get { return Modified || (RootComponent != null && RootComponent.IsModified); }
        }

        /// <summary>The designer's selection; null until the item is loaded onto a design surface.</summary>
        public ISelectionService SelectionService
        {
            get { return _host == null ? null : (ISelectionService)_host.GetService(typeof(ISelectionService)); }
        }

        /// <summary>
        /// The view of the item's root designer, which runs the studio's commands; null until the
        /// item is loaded onto a design surface or when its designer has no such view.
        /// </summary>
        public IDesignerHostView HostView
        {
            get
            {
                IComponent root = RootComponent as IComponent;
                return _host == null || root == null ? null : _host.GetDesigner(root) as IDesignerHostView;
            }
        }

        /// <summary>Has the item's view bring the state of its commands up to date.</summary>
        public void QueryCommands()
        {
            IDesignerHostView view = HostView;
            if (view != null)
                view.QueryCommands();
        }

        /// <summary>The file the item is read from and written to.</summary>
        protected abstract string FileName { get; }

        /// <summary>A new root object for an item whose file holds none.</summary>
        protected abstract PersistableContainerObject CreateRootComponentInstance();

        /// <summary>Reads the item's root object and registers the loader with the application manager by the file's guid.</summary>
        public virtual void Create(SourceCode.ProjectSystem.Project project, ProjectFile projectFile)
        {
            Project = project;
            ProjectFile = projectFile;
            if (string.IsNullOrEmpty(ItemName))
                ItemName = projectFile.Name;
            RootComponent = Read() ?? CreateRootComponentInstance();
            if (ApplicationManager != null)
                ApplicationManager.DesignerLoaderItems[projectFile.Guid.ToString()] = this;
        }

        private PersistableContainerObject Read()
        {
            string file = FileName;
            if (string.IsNullOrEmpty(file) || !File.Exists(file) || new FileInfo(file).Length == 0)
                return null;
            using (FileStream stream = File.OpenRead(file))
            using (SerializationInfoProvider provider = new SerializationInfoProvider())
            {
                PersistableContainerObject root = provider.Load(stream) as PersistableContainerObject;
                if (root == null)
                    throw new InvalidDataException(file + " holds no " + typeof(PersistableContainerObject).Name + ".");
                return root;
            }
        }

        protected override void PerformLoad(IDesignerSerializationManager serializationManager)
        {
            _host = LoaderHost;
            if (RootComponent == null)
                throw new InvalidOperationException("The item is not created: call Create first.");
            AddComponentToContainer(RootComponent);
        }

        /// <summary>Sites an object of the item in the designer's container.</summary>
        protected void AddComponentToContainer(PersistableObject item)
        {
            IComponent component = item as IComponent;
            if (component == null)
                throw new InvalidOperationException(item.GetType().FullName + " cannot be sited in a designer.");
            LoaderHost.Container.Add(component);
        }

        /// <summary>Writes the root object to the item's file.</summary>
        protected override void PerformFlush(IDesignerSerializationManager serializationManager)
        {
            using (FileStream stream = File.Create(FileName))
            using (SerializationInfoProvider provider = new SerializationInfoProvider())
            {
                provider.Save(RootComponent, stream);
            }
            RootComponent.SetModified(false);
        }

        public override void Dispose()
        {
            _host = null;
            base.Dispose();
        }
    }
}

namespace SourceCode.MelneLin.Environment
{
    using System.Collections.Generic;
    using System.Drawing;
    using SourceCode.MelneLin.Environment.Project;

    /// <summary>
    /// A "new item" template of a file type: what the new-item dialog shows of it, and Create,
    /// which makes the item in the project folder.
    /// </summary>
    public interface IFileTypeTemplateHandler
    {
        event EventHandler OnFileTypeCreating;
        event EventHandler OnFileTypeCreated;

        string Name { get; }
        string PreviewTitle { get; }
        string PreviewDescription { get; }
        string DefaultProjectItemName { get; }
        string DefaultProjectItemLocation { get; }
        Image PreviewImage { get; }
        Image LargeImage { get; }

        bool Create(string ItemName, string ItemLocation, ProjectFolder prjFolder);
    }

    /// <summary>
    /// A file type of the studio (a plug-in): the items of its extension are created, opened into
    /// the designer (ActivateProjectItem), left (DeActivate) and closed through it.
    /// </summary>
    public interface IFileTypeHandler
    {
        string ProjectItemExtension { get; }
        List<IFileTypeTemplateHandler> Templates { get; }

        bool Create(string Name, string ItemLocation, ProjectFolder folder);
        void OpenProjectItem(ProjectFile projectFile);
        void ActivateProjectItem(ProjectItemDesignerLoader activatedProjectItem);
        void DeActivate();
        bool Close();
    }
}
