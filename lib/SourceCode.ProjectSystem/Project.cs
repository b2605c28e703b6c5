/*
 * Models a project as a tree of folders and files, and reads and writes it as an MSBuild-shaped
 * XML file. The collections' InsertItem overrides set each added file's Folder and each added
 * folder's Parent, so a file can walk up to the root Project and build its full path from the
 * project's FolderPath. Load clears the tree and rebuilds it from the Content items, creating a
 * folder for each directory segment of an Include path. Save walks the tree depth-first and writes
 * every file back as a Content item. Only Name, ProjectGuid and Content items are read or written,
 * so Save does not keep any other element of a loaded file.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SourceCode.ProjectSystem
{
    /// <summary>An item of a project: a file beside the project file or in one of its folders.</summary>
    public partial class ProjectFile
    {
        public ProjectFile()
        {
            // Each new file gets a fresh Guid, and Load never reads one per file, so a file's Guid
            // differs after every load.
            Guid = Guid.NewGuid();
        }

        public ProjectFile(string fileName) : this()
        {
            FileName = fileName;
        }

        /// <summary>Path relative to the project folder.</summary>
        public string FileName { get; set; }
        public Guid Guid { get; set; }
        public ProjectFolder Folder { get; internal set; }
        public bool IsOpen { get; private set; }

        public string Name
        {
            get { return Path.GetFileNameWithoutExtension(FileName); }
        }

        public string FullFileName
        {
            get
            {
                Project project = Folder == null ? null : Folder.Project;
                // With no folder, no project or no FolderPath, the relative FileName is returned
                // unchanged.
                return project == null || project.FolderPath == null ? FileName : Path.Combine(project.FolderPath, FileName);
            }
        }

        public void Open() { IsOpen = true; }
        public void Close() { IsOpen = false; }

        /// <summary>Files are the same item when they name the same path.</summary>
        public override bool Equals(object obj)
        {
            ProjectFile other = obj as ProjectFile;
            return other != null && string.Equals(other.FileName, FileName, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            // Lowercasing makes names that differ only in case, such as "A.txt" and "a.txt", hash
            // alike, which Equals needs; a null name hashes to 0.
            return FileName == null ? 0 : FileName.ToLowerInvariant().GetHashCode();
        }
    }

    public partial class ProjectFileCollection : Collection<ProjectFile>
    {
        private readonly ProjectFolder _owner;

        internal ProjectFileCollection(ProjectFolder owner) { _owner = owner; }

        protected override void InsertItem(int index, ProjectFile item)
        {
            // InsertItem runs for both Add and Insert, so every file placed here points back to
            // its folder.
            item.Folder = _owner;
            base.InsertItem(index, item);
        }
    }

    public partial class ProjectFolderCollection : Collection<ProjectFolder>
    {
        private readonly ProjectFolder _owner;

        internal ProjectFolderCollection(ProjectFolder owner) { _owner = owner; }

        protected override void InsertItem(int index, ProjectFolder item)
        {
            item.Parent = _owner;
            base.InsertItem(index, item);
        }

        public ProjectFolder this[string name]
        {
            // Returns the first folder whose name matches without regard to case, or null when
            // none does; AddFile depends on that null to know when to create a folder.
            get { return this.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }

    /// <summary>A folder of project items and sub-folders.</summary>
    public partial class ProjectFolder
    {
        public ProjectFolder()
        {
            Files = new ProjectFileCollection(this);
            Folders = new ProjectFolderCollection(this);
        }

        public ProjectFolder(string name) : this()
        {
            Name = name;
        }

        public string Name { get; set; }
        public ProjectFolder Parent { get; internal set; }
        public ProjectFileCollection Files { get; private set; }
        public ProjectFolderCollection Folders { get; private set; }

        /// <summary>The project this folder belongs to; a project is its own.</summary>
        public Project Project
        {
            // Walks up the Parent chain to the root; a root that is not a Project yields null.
            get { return Parent == null ? this as Project : Parent.Project; }
        }
    }

    /// <summary>
    /// A project: its items in folders, kept in an MSBuild-shaped project file whose Content
    /// items name each file relative to the project folder.
    /// </summary>
    public partial class Project : ProjectFolder
    {
        private static readonly XNamespace MsBuild = "http://schemas.microsoft.com/developer/msbuild/2003";

        public Project()
        {
        }

        public Project(string name, string folderPath) : base(name)
        {
            FolderPath = folderPath;
            FileName = name + ".k2proj";
        }

        public Guid Guid { get; set; }
        public new string FolderPath { get; set; }
        public string FileName { get; set; }

        public string FullFileName
        {
            get { return FolderPath == null ? FileName : Path.Combine(FolderPath, FileName); }
        }

        /// <summary>Reads the project file; its items go into the folders their paths name.</summary>
        public void Load(string path)
        {
            XDocument document = XDocument.Load(path);
            XElement root = document.Root;
            // Takes the namespace from the root, so files with or without the MSBuild namespace
            // both match.
            XNamespace ns = root.Name.Namespace;
            FolderPath = Path.GetDirectoryName(Path.GetFullPath(path));
            FileName = Path.GetFileName(path);
            XElement name = root.Descendants(ns + "Name").FirstOrDefault();
            Name = name != null ? name.Value : Path.GetFileNameWithoutExtension(path);
            XElement guid = root.Descendants(ns + "ProjectGuid").FirstOrDefault();
            Guid parsed;
            // A missing or unparsable ProjectGuid gets a new Guid, which then changes on every
            // load until Save writes it.
            Guid = guid != null && Guid.TryParse(guid.Value, out parsed) ? parsed : Guid.NewGuid();
            // Clearing first keeps a second Load from adding items twice.
            Files.Clear();
            Folders.Clear();
            foreach (XElement item in root.Descendants(ns + "Content"))
            {
                // The cast gives null when Include is missing, and such items are skipped along
                // with empty ones.
                string include = (string)item.Attribute("Include");
                if (!string.IsNullOrEmpty(include))
                    AddFile(include.Replace('\\', '/'));
            }
        }

        private void AddFile(string relativePath)
        {
            string[] parts = relativePath.Split('/');
            ProjectFolder folder = this;
            // Every part but the last is a folder name. For example, "Views/Main/Form.xml" finds
            // or creates Views, then Main inside it, and puts the file in Main.
            for (int i = 0; i < parts.Length - 1; i++)
            {
                ProjectFolder sub = folder.Folders[parts[i]];
                if (sub == null)
                    folder.Folders.Add(sub = new ProjectFolder(parts[i]));
                folder = sub;
            }
            // The file keeps the whole relative path, not only its own name, so FullFileName can
            // combine it with the project folder.
            folder.Files.Add(new ProjectFile(relativePath));
        }

        /// <summary>Writes the project file with every file of every folder.</summary>
        public void Save()
        {
            XElement items = new XElement(MsBuild + "ItemGroup");
            AddItems(this, items);
            XDocument document = new XDocument(new XElement(MsBuild + "Project",
                new XElement(MsBuild + "PropertyGroup",
                    new XElement(MsBuild + "Name", Name),
                    new XElement(MsBuild + "ProjectGuid", Guid.ToString("B"))),
                items));
            // Creates the project folder first so that saving a new project into a folder that
            // does not yet exist works.
            Directory.CreateDirectory(FolderPath);
            document.Save(FullFileName);
        }

        /// <summary>
        /// Order is the folder's own files, then each subfolder depth-first. Slashes turn back into
        /// backslashes, so Load and Save round-trip paths.
        /// </summary>
        private static void AddItems(ProjectFolder folder, XElement items)
        {
            foreach (ProjectFile file in folder.Files)
                items.Add(new XElement(MsBuild + "Content", new XAttribute("Include", file.FileName.Replace('/', '\\'))));
            foreach (ProjectFolder sub in folder.Folders)
                AddItems(sub, items);
        }
    }
}
