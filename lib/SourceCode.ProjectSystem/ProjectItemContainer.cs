using System.IO;

namespace SourceCode.ProjectSystem
{
    /// <summary>What holds project items, a folder or the project: the folder on disk its items are in.</summary>
    public abstract class ProjectItemContainer
    {
        public string FolderPath
        {
            get { return ItemFolderPath; }
        }

        protected abstract string ItemFolderPath { get; }
    }

    /// <summary>A folder's items are in its parent's folder, in a folder of its name.</summary>
    public partial class ProjectFolder : ProjectItemContainer
    {
        protected override string ItemFolderPath
        {
            get { return Parent == null ? Name : Path.Combine(Parent.FolderPath, Name); }
        }
    }

    /// <summary>The project's items are in the project's folder.</summary>
    public partial class Project
    {
        protected override string ItemFolderPath
        {
            get { return FolderPath; }
        }
    }
}
