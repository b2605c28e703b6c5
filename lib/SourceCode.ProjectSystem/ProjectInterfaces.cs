using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SourceCode.Framework;
using SourceCode.Framework.Serialization;

namespace SourceCode.ProjectSystem
{
    // The project model as the designers and the upgrade of legacy files see it
    // (SourceCode.Framework's project interfaces).

    public partial class ProjectFile : IProjectFile
    {
        private object _content;

        /// <summary>
        /// What the file holds: a persisted object (a process, ...) or text. Content that keeps
        /// its project file learns it here. Read from the file when the file is opened.
        /// </summary>
        public object Content
        {
            get { return _content; }
            set
            {
                _content = value;
                IProjectFileContent item = value as IProjectFileContent;
                if (item != null)
                    item.ProjectFile = this;
            }
        }

        public FileTypes Type { get; set; }

        public IProjectFile DependsOn { get; set; }

        IProject IProjectFile.Project
        {
            get { return Folder == null ? null : Folder.Project; }
        }

        IProjectFolder IProjectFile.ParentFolder
        {
            get { return Folder is Project ? null : Folder; }
        }

        void IProjectFile.Open(bool activate)
        {
            ((IProjectFile)this).Open();
        }

        void IProjectFile.Open()
        {
            Open();
            LoadContent();
        }

        /// <summary>Reads the content from the file when there is none yet.</summary>
        internal void LoadContent()
        {
            if (_content != null || !File.Exists(FullFileName))
                return;
            string text = File.ReadAllText(FullFileName);
            if (System.Text.RegularExpressions.Regex.IsMatch(text, @"^\s*(<\?xml[^>]*\?>\s*)?<Object\b"))
                using (SerializationInfoProvider provider = new SerializationInfoProvider())
                using (StringReader reader = new StringReader(text))
                using (System.Xml.XmlReader xml = System.Xml.XmlReader.Create(reader))
                    Content = provider.Load(xml);
            else
                Content = text;
        }

        /// <summary>Writes the content to the file, creating its folder.</summary>
        void IProjectFile.Save()
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(FullFileName));
            Directory.CreateDirectory(folder);
            using (StreamWriter writer = new StreamWriter(FullFileName))
                Save(writer);
        }

        /// <summary>Writes the content: the XML of a persisted object, or the text.</summary>
        public void Save(TextWriter writer)
        {
            PersistableObject item = _content as PersistableObject;
            if (item != null)
            {
                using (SerializationInfoProvider provider = new SerializationInfoProvider())
                using (System.Xml.XmlWriter xml = System.Xml.XmlWriter.Create(writer, new System.Xml.XmlWriterSettings { Indent = true, CloseOutput = false }))
                    provider.Save(item, xml);
            }
            else if (_content != null)
            {
                writer.Write(Convert.ToString(_content, System.Globalization.CultureInfo.InvariantCulture));
            }
            writer.Flush();
        }

        /// <summary>The file name is the file's own name or its name without extension (case-insensitive).</summary>
        internal bool HasName(string name)
        {
            return string.Equals(FileName, name, StringComparison.OrdinalIgnoreCase)
                || string.Equals(Path.GetFileName(FileName), name, StringComparison.OrdinalIgnoreCase)
                || string.Equals(Name, name, StringComparison.OrdinalIgnoreCase);
        }
    }

    public partial class ProjectFileCollection : IProjectFileCollection
    {
        IProjectFile IProjectFileCollection.this[int index]
        {
            get { return this[index]; }
        }

        IProjectFile IProjectFileCollection.this[string name]
        {
            get { return this.FirstOrDefault(f => f.HasName(name)); }
        }

        bool IProjectFileCollection.Contains(string name)
        {
            return this.Any(f => f.HasName(name));
        }

        void IProjectFileCollection.Add(IProjectFile file)
        {
            Add((ProjectFile)file);
        }

        void IProjectFileCollection.Remove(IProjectFile file)
        {
            Remove((ProjectFile)file);
        }

        IEnumerator<IProjectFile> IProjectFileCollection.GetEnumerator()
        {
            foreach (ProjectFile file in this)
                yield return file;
        }
    }

    public partial class ProjectFolderCollection : IProjectFolderCollection
    {
        IProjectFolder IProjectFolderCollection.this[int index]
        {
            get { return this[index]; }
        }

        IProjectFolder IProjectFolderCollection.this[string name]
        {
            get { return this[name]; }
        }

        void IProjectFolderCollection.Add(IProjectFolder folder)
        {
            Add((ProjectFolder)folder);
        }

        void IProjectFolderCollection.Remove(IProjectFolder folder)
        {
            Remove((ProjectFolder)folder);
        }

        IEnumerator<IProjectFolder> IProjectFolderCollection.GetEnumerator()
        {
            foreach (ProjectFolder folder in this)
                yield return folder;
        }
    }

    public partial class ProjectFolder : IProjectFolder
    {
        IProject IProjectFolder.Project
        {
            get { return Project; }
        }

        IProjectFileCollection IProjectFilesContainer.Files
        {
            get { return Files; }
        }

        IProjectFolderCollection IProjectFoldersContainer.Folders
        {
            get { return Folders; }
        }

        /// <summary>The folder on disk: the project's folder, or the parent's folder and this folder's name.</summary>
        string IProjectFoldersContainer.FolderPath
        {
            get
            {
                Project project = this as Project;
                if (project != null)
                    return project.FolderPath;
                return Parent == null ? Name : Path.Combine(((IProjectFoldersContainer)Parent).FolderPath ?? string.Empty, Name);
            }
        }

        /// <summary>A new file; it joins the folder when added to Files.</summary>
        IProjectFile IProjectFilesContainer.CreateNewFile()
        {
            return new ProjectFile();
        }

        /// <summary>A new folder; it joins this one when added to Folders.</summary>
        IProjectFolder IProjectFoldersContainer.CreateNewFolder()
        {
            return new ProjectFolder();
        }

        private IEnumerable<ProjectFile> AllFiles(bool recursive)
        {
            IEnumerable<ProjectFile> files = Files;
            if (recursive)
                foreach (ProjectFolder folder in Folders)
                    files = files.Concat(folder.AllFiles(true));
            return files;
        }

        IProjectFile[] IProjectFilesContainer.GetAllFiles(string extension, bool recursive)
        {
            return AllFiles(recursive).Where(f => string.Equals(Path.GetExtension(f.FileName), extension, StringComparison.OrdinalIgnoreCase)).ToArray<IProjectFile>();
        }

        /// <summary>The contents of type T, read from the files that were not read yet.</summary>
        T[] IProjectFilesContainer.FindFilesOfType<T>(bool recursive)
        {
            List<T> found = new List<T>();
            foreach (ProjectFile file in AllFiles(recursive))
            {
                file.LoadContent();
                T content = file.Content as T;
                if (content != null)
                    found.Add(content);
            }
            return found.ToArray();
        }
    }

    public partial class Project : IProject, IServiceProvider
    {
        public string Description { get; set; }
        public SupportedLanguages DefaultLanguage { get; set; }
        public IEnvironment Environment { get; set; }

        /// <summary>The assembly the build writes: bin/&lt;name&gt;.dll in the project folder.</summary>
        public string OutputPath
        {
            get { return Path.Combine(FolderPath ?? string.Empty, "bin", Name + ".dll"); }
        }

        /// <summary>Writes the project file and every file whose content is held.</summary>
        public void SaveAll()
        {
            Save();
            foreach (ProjectFile file in AllFilesOf(this))
                if (file.Content != null)
                    ((IProjectFile)file).Save();
        }

        /// <summary>Closes the files and drops their contents; opening a file reads it again.</summary>
        public void Unload()
        {
            foreach (ProjectFile file in AllFilesOf(this))
            {
                file.Close();
                file.Content = null;
            }
        }

        private static IEnumerable<ProjectFile> AllFilesOf(ProjectFolder folder)
        {
            return folder.Files.Concat(folder.Folders.SelectMany(AllFilesOf));
        }

        /// <summary>The project's environment for IEnvironment; nothing else.</summary>
        public object GetService(Type serviceType)
        {
            return serviceType == typeof(IEnvironment) ? Environment : null;
        }
    }
}
