/*
 * Exposes a project folder collection as IProcessFolders, indexed by name or by position. Every
 * access builds a new ProcessFolderClass around the underlying folder and caches nothing, so two
 * reads of the same folder return different objects.
 */
namespace MelneLin
{
    using System;
    using SourceCode.Framework;
    using SourceCode.ProjectSystem;

    [System.Reflection.DefaultMember("Item")]
    public class ProcessFoldersClass : ProcessFolders, IProcessFolders
    {
        private IProjectFolderCollection _authoringFolders;

        internal ProcessFoldersClass()
        {
        }

        internal ProcessFoldersClass(IProjectFolderCollection authoringFolders)
        {
            _authoringFolders = authoringFolders;
        }

        #region IProcessFolders Members

        /// <summary>
        /// Creates the folder, inserts it into the collection, then returns a wrapper over that
        /// same folder object.
        /// </summary>
        public virtual ProcessFolder Add(string Name)
        {
            IProjectFolder newFolder = new ProjectFolder(Name);
            _authoringFolders.Add(newFolder);
            return new ProcessFolderClass(newFolder);
        }

        /// <summary>
        /// Only string and int indexes are accepted; a boxed long or any other type raises the
        /// generic 'Indexer not supported' exception.
        /// </summary>
        public virtual ProcessFolder Item(object Index)
        {
            if (Index is string)
            {
                return new ProcessFolderClass(_authoringFolders[(string)Index]);
            }
            else if (Index is int)
            {
                return new ProcessFolderClass(_authoringFolders[(int)Index]);
            }
            else
            {
                throw new Exception("Indexer not supported");
            }
        }

        public virtual void Remove(object Index)
        {
            // A name is resolved to its folder first and that folder is removed; an int removes by
            // position.
            if (Index is string)
            {
                _authoringFolders.Remove(_authoringFolders[(string)Index]);
            }
            else if (Index is int)
            {
                _authoringFolders.RemoveAt((int)Index);
            }
            else
            {
                throw new Exception("Indexer not supported");
            }
        }

        public virtual int Count
        {
            get
            {
                // Read from the live collection each time, so the count reflects Add and Remove at
                // once.
                return _authoringFolders.Count;
            }
            set
            {
            }
        }

        #endregion IProcessFolders Members
    }
}
