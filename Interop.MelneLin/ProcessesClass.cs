/*
 * Lists the .kprx process files of a project or project folder as IProcesses and hands out
 * ProcessClass wrappers in project-file mode. Item by position and Count work on
 * GetAllFiles(".kprx", false), which is recomputed on every call, while a string index goes
 * through the container's Files by name. Wrappers are cached per IProjectFile in a hashtable, so
 * asking again for the same file object returns the same wrapper, and each wrapper loads its
 * process only when used.
 */
namespace MelneLin
{
    using System;
    using System.Collections;
    using SourceCode.Framework;
    using SourceCode.Workflow.Authoring;
    using SourceCode.Workflow.Design;

    [System.Reflection.DefaultMember("Item")]
    public class ProcessesClass : Processes, IProcesses
    {
        private IProjectFilesContainer _processes;

        // Since COM doesn't support object equality (==), implement a hastable to cache objects
        // this stops Envision from crashing when objects are compared.
        private Hashtable _objectCache;
        private ProcessFolderClass _processFolder;

        public ProcessesClass()
        {
        }

        public ProcessesClass(IProjectFilesContainer processes)
        {
            _processes = processes;
        }

        /// <summary>
        /// Created on first use and kept for the life of this collection; Remove does not take
        /// entries out of it.
        /// </summary>
        private Hashtable objectCache
        {
            get
            {
                if (_objectCache == null)
                {
                    _objectCache = new Hashtable();
                }

                return _objectCache;
            }
        }

        /// <summary>
        /// Both add methods return null and change nothing.
        /// </summary>
        public virtual Process AddExisting(string Path)
        {
            return null;
        }

        public virtual Process AddNew(string Name, string Path)
        {
            return null;
        }

        public virtual Process Item(Object Index)
        {
            IProjectFile iProjectFile = null;
            // Computed for every index type, though only an int index uses it; positions refer to
            // this filtered list, not to Files.
            IProjectFile[] aProjectFiles = _processes.GetAllFiles(".kprx", false);

            // Dealing with strings
            if (Index is string)
            {
                string fileName = Index as string;

                // If they didn't specify the extension, add it
                if (!fileName.EndsWith(".kprx", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Example: 'Approval' becomes 'Approval.kprx', while 'Approval.KPRX' is kept
                    // as is because the check ignores case.
                    fileName += ".kprx";
                }

                // Now that the filename is set properly, grab the projectfile
                iProjectFile = _processes.Files[fileName];
            }
            else if (Index is int)
            {
                // An int outside 0 to Count-1 raises IndexOutOfRangeException from the array.
                iProjectFile = aProjectFiles[(int)Index];
            }
            else
            {
                return null;
            }

            Process process = null;

            // When the lookup yields null, null is returned and nothing is cached.
            if (iProjectFile == null)
                return null;

            if (objectCache.ContainsKey(iProjectFile))
            {
                process = objectCache[iProjectFile] as Process;
            }
            else
            {
                process = new ProcessClass(iProjectFile);
                objectCache[iProjectFile] = process;
            }

            return process;
        }

        /// <summary>
        /// A string is used exactly as given, without the .kprx extension that Item adds, so the
        /// name must include the extension here.
        /// </summary>
        public virtual void Remove(object Index)
        {
            // Dealing with strings
            if (Index is string)
            {
                _processes.Files.Remove(_processes.Files[(string)Index]);
            }
            else if (Index is int)
            {
                IProjectFile iProjectFile = null;
                // Integer removal indexes the same .kprx list used by Item and Count.
                IProjectFile[] aProjectFiles = _processes.GetAllFiles(".kprx", false);
                iProjectFile = aProjectFiles[(int)Index];

                if (iProjectFile != null)
                {
                    _processes.Files.Remove(iProjectFile);
                }
            }
        }

        public virtual Int32 Count
        {
            get
            {
                // Rescans the container on every read.
                return _processes.GetAllFiles(".kprx", false).Length;
            }

            set
            {
                // Not Supported
            }
        }

        public virtual ProcessFolder Folder
        {
            get
            {
                // Built once from whichever kind of container was passed in; for any other
                // container, or a null one, it stays null and is tried again on the next read.
                if (_processFolder == null)
                {
                    if (_processes is SourceCode.Framework.IProject)
                    {
                        _processFolder = new ProcessFolderClass(_processes as SourceCode.Framework.IProject);
                    }
                    else if (_processes is IProjectFolder)
                    {
                        _processFolder = new ProcessFolderClass(_processes as IProjectFolder);
                    }
                }

                return _processFolder;
            }

            set
            {
                // NOT SUPPORTED
            }
        }
    }
}
