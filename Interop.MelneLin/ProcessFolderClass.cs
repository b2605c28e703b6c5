/*
 * Presents a project folder, or the root of a project, as an IProcessFolder. The internal
 * constructors capture the container whose files are listed as processes and the folder collection
 * listed as subfolders. Processes and ProcessFolders wrap these lazily on first read and keep the
 * wrappers. For the project root, the processes and subfolders are the project's own, while the
 * Name comes from a folder object created only to carry the name Processes.
 */
namespace MelneLin
{
    using SourceCode.Framework;

    public class ProcessFolderClass : ProcessFolder, IProcessFolder
    {
        private IProjectFolder _authoringFolder;
        private IProjectFolderCollection _authoringFolders;
        private IProjectFileCollection _authoringProcesses;
        private IProjectFilesContainer _authoringFilesContainer; // This can be a project folder or a project
        private ProcessesClass _processes; // this can hold a value which has been found via searching private collection objects
        private ProcessFoldersClass _processFolders;

        /// <summary> Default Constructor for COM Purposes. </summary>
        public ProcessFolderClass()
        {
        }

        /// <summary>
        /// Constructor for a Folder contained within the Project.
        /// </summary>
        /// <param name="authoringFolder"></param>
        internal ProcessFolderClass(IProjectFolder authoringFolder)
        {
            _authoringFilesContainer = authoringFolder;
            _authoringFolder = authoringFolder;
            _authoringFolders = (_authoringFolder as IProjectFoldersContainer).Folders;
            _authoringProcesses = (_authoringFolder as IProjectFilesContainer).Files;
        }

        /// <summary>
        /// Constructor for the Processes folder (IE: the root of the project.
        /// </summary>
        /// <param name="authoringProject"></param>
        internal ProcessFolderClass(SourceCode.Framework.IProject authoringProject)
        {
            _authoringFilesContainer = authoringProject;
            // CreateNewFolder supplies the object that holds the display name; Folders and Files
            // below are read from the project itself, not from that folder.
            _authoringFolder = ((IProjectFoldersContainer)authoringProject).CreateNewFolder();
            _authoringFolder.Name = "Processes";
            _authoringFolders = (authoringProject as IProjectFoldersContainer).Folders;
            _authoringProcesses = (authoringProject as IProjectFilesContainer).Files;
        }

        internal IProjectFolder AuthoringFolder
        {
            get
            {
                return _authoringFolder;
            }

            set
            {
                _authoringFolder = value;
            }
        }

        #region IProcessFolder Members

        /// <summary>
        /// Needs one of the internal constructors; after the parameterless one _authoringFolder is
        /// null, so reading or setting Name throws NullReferenceException.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return _authoringFolder.Name;
            }
            set
            {
                _authoringFolder.Name = value;
            }
        }

        public virtual Processes Processes
        {
            get
            {
                if (_processes == null)
                {
                    // Lists the files of the container captured at construction, which is either
                    // the folder itself or the project root; assignments are ignored.
                    _processes = new ProcessesClass(_authoringFilesContainer);
                }
                return _processes;
            }
            set
            {
            }
        }

        public virtual ProcessFolders ProcessFolders
        {
            get
            {
                if (_processFolders == null)
                {
                    _processFolders = new ProcessFoldersClass(_authoringFolders);
                }
                return _processFolders;
            }
            set
            {
            }
        }

        #endregion IProcessFolder Members
    }
}
