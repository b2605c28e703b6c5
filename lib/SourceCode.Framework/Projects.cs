using System;
using System.Collections.Generic;

namespace SourceCode.Framework
{
    /// <summary>Languages the code of a project or a process is written in.</summary>
    public enum SupportedLanguages
    {
        CSharp,
        VisualBasic
    }

    /// <summary>Kinds of project files the studio tells apart.</summary>
    public enum FileTypes
    {
        Unknown,
        /// <summary>A code file compiled with the project.</summary>
        K2Code
    }

    /// <summary>How a logged message counts.</summary>
    public enum ErrorLevel
    {
        Undefined,
        Success,
        Information,
        Warning,
        Error
    }

    /// <summary>Receives what an upgrade of older files did, item by item.</summary>
    public interface IUpgradeLogger
    {
        void LogMessage(ErrorLevel errorLevel, string category, string source, string description);
    }

    /// <summary>A list of named persistable items.</summary>
    public interface IPersistableList
    {
        /// <summary>The index of the item with the name, -1 when there is none.</summary>
        int Contains(string name);
    }

    /// <summary>An assembly a project or a process is built against.</summary>
    public interface IReference
    {
        /// <summary>The assembly name without version (the file name without extension).</summary>
        string Name { get; }
        /// <summary>The file of the assembly, or its full name for one taken from the global assembly cache.</summary>
        string Path { get; }
        string FullName { get; }
        bool GlobalAssemblyCache { get; }
    }

    /// <summary>The references of a project or a process, by index and by name (case-insensitive).</summary>
    public interface IReferenceCollection : System.Collections.IEnumerable
    {
        new IEnumerator<IReference> GetEnumerator();
        int Count { get; }
        IReference this[int index] { get; }
        /// <summary>The reference of the name, or null.</summary>
        IReference this[string name] { get; }
        bool Contains(string name);
        void Add(IReference reference);
        void Remove(IReference reference);
        void RemoveAt(int index);
    }

    /// <summary>A file of a project; its Content is the object the file holds (a process, code text, ...).</summary>
    public interface IProjectFile
    {
        /// <summary>Identifies the file while the studio has it open.</summary>
        Guid Guid { get; }
        string Name { get; }
        /// <summary>Path relative to the project folder.</summary>
        string FileName { get; set; }
        object Content { get; set; }
        FileTypes Type { get; set; }
        IProject Project { get; }
        /// <summary>The folder holding the file, or null when it stands in the project itself.</summary>
        IProjectFolder ParentFolder { get; }
        /// <summary>The file this one is generated from, or null.</summary>
        IProjectFile DependsOn { get; set; }
        bool IsOpen { get; }
        void Open();
        void Open(bool activate);
        void Close();
        /// <summary>Writes the content to the file.</summary>
        void Save();
        /// <summary>Writes the content to the writer.</summary>
        void Save(System.IO.TextWriter writer);
    }

    /// <summary>Files of a project or folder, by index and by name (with or without extension, case-insensitive).</summary>
    public interface IProjectFileCollection : System.Collections.IEnumerable
    {
        new IEnumerator<IProjectFile> GetEnumerator();
        int Count { get; }
        IProjectFile this[int index] { get; }
        /// <summary>The file of the name, or null.</summary>
        IProjectFile this[string name] { get; }
        bool Contains(string name);
        void Add(IProjectFile file);
        void Remove(IProjectFile file);
    }

    /// <summary>Something holding project files: a project or a folder.</summary>
    public interface IProjectFilesContainer
    {
        IProjectFileCollection Files { get; }
        /// <summary>A new file of the project, not yet added to any folder.</summary>
        IProjectFile CreateNewFile();
        /// <summary>The files with the extension (".kprx"), and those of the sub-folders when recursive.</summary>
        IProjectFile[] GetAllFiles(string extension, bool recursive);
        /// <summary>The contents of type T of the files, and those of the sub-folders when recursive.</summary>
        T[] FindFilesOfType<T>(bool recursive) where T : class;
    }

    /// <summary>Sub-folders of a project or folder, by index and by name (case-insensitive).</summary>
    public interface IProjectFolderCollection : System.Collections.IEnumerable
    {
        new IEnumerator<IProjectFolder> GetEnumerator();
        int Count { get; }
        IProjectFolder this[int index] { get; }
        IProjectFolder this[string name] { get; }
        void Add(IProjectFolder folder);
        void Remove(IProjectFolder folder);
        void RemoveAt(int index);
    }

    /// <summary>Something holding folders: a project or a folder.</summary>
    public interface IProjectFoldersContainer
    {
        string FolderPath { get; }
        IProjectFolderCollection Folders { get; }
        /// <summary>A new folder, added to this container.</summary>
        IProjectFolder CreateNewFolder();
    }

    /// <summary>A folder of a project.</summary>
    public interface IProjectFolder : IProjectFilesContainer, IProjectFoldersContainer
    {
        string Name { get; set; }
        IProject Project { get; }
    }

    /// <summary>A project that is built into an assembly.</summary>
    public interface IBuildProject
    {
        string Name { get; set; }
        string FullFileName { get; }
        /// <summary>The assembly the build writes.</summary>
        string OutputPath { get; }
        void Save();
    }

    /// <summary>A project of the studio: its files and folders, its language and its environment.</summary>
    public interface IProject : IBuildProject, IProjectFilesContainer, IProjectFoldersContainer
    {
        string Description { get; set; }
        SupportedLanguages DefaultLanguage { get; set; }
        IEnvironment Environment { get; }
    }

    /// <summary>A code project that belongs to a project (the code modules of an upgraded project).</summary>
    public interface ISubProject : IBuildProject
    {
        IProject ParentProject { get; }
        IReferenceCollection References { get; }
    }

    /// <summary>The projects open in an environment, by index and by name.</summary>
    public interface IProjectCollection : System.Collections.IEnumerable
    {
        new IEnumerator<IProject> GetEnumerator();
        int Count { get; }
        IProject this[int index] { get; }
        IProject this[string name] { get; }
    }

    /// <summary>The environment of the studio: the open projects.</summary>
    public interface IEnvironment
    {
        IProjectCollection Projects { get; }
    }

    /// <summary>Opens projects of other kinds (a code project) in the studio.</summary>
    public interface IProjectManager
    {
        void OpenProject(string fileName, Guid projectTypeGuid);
    }

    /// <summary>Content that knows the project file holding it (set when it becomes the file's content).</summary>
    public interface IProjectFileContent
    {
        IProjectFile ProjectFile { get; set; }
    }
}
