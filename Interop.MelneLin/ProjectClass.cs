/*
 * Wraps a build project as IProject, optionally together with the workflow process it was reached
 * from. With a process, references and language reflect that process, and destination queues,
 * imports and export servers are built from it. With only a project, language defaults to C#,
 * references become a ReferencesClass without a process, and members that pass the process on pass
 * null. Child wrappers are created lazily on first read and cached, and several members throw or
 * ignore assignments.
 */
namespace MelneLin
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using SourceCode.Configuration;
    using SourceCode.Framework;
    using SourceCode.Framework.Design;
    using SourceCode.ProjectSystem;
    using SourceCode.Workflow.Authoring;
    using SourceCode.Workflow.Design;
    using SourceCode.EnvironmentSettings.Client;

    public class ProjectClass : Project, IProject
    {
        private References _references;
        private Application _application;
        private ProcessFolder _processFolder;
        private StringTable _stringTable;
        private CodeModules _codeModules;
        private DestinationQueues _destinationQueues;
        private ExportServersClass _exportServers;
        private Imports _imports;

        // Workspace Integration
        private string _applicationPath;
        private SourceCode.Framework.IProject _project;
        private SourceCode.Workflow.Authoring.Process _process;
        private SourceCode.EnvironmentSettings.Client.EnvironmentSettingsManager _environmentSettingsManager;

        public ProjectClass()
        {
        }

        /// <summary>
        /// Takes the project from the process, so both fields are set; a null process throws
        /// NullReferenceException here.
        /// </summary>
        internal ProjectClass(SourceCode.Workflow.Authoring.Process process)
        {
            _process = process;
            _project = process.Project;
        }

        /// <summary>
        /// Project-only wrapper: _process stays null.
        /// </summary>
        internal ProjectClass(SourceCode.Framework.IProject project)
        {
            _project = project;
        }

        #region IProject Methods
        /// <summary>
        /// Saving goes through IBuildProject, so _project must implement it or the cast throws
        /// InvalidCastException.
        /// </summary>
        public virtual void Save()
        {
            ((IBuildProject)_project).Save();
        }
        #endregion IProject Methods

        #region IProject Properties
        public virtual Application Application
        {
            get
            {
                // Shares the static application with ProcessClass; only the first reader's
                // environment is used.
                if (ApplicationClass.CurrentApplication == null)
                {
                    ApplicationClass.CurrentApplication = new ApplicationClass(_project.Environment);
                }

                return ApplicationClass.CurrentApplication;
            }

            set
            {
                // Not Supported
            }
        }

        /// <summary>
        /// Read once from the configuration folder and kept; the setter ignores values.
        /// </summary>
        public virtual string ApplicationPath
        {
            get
            {
                if (_applicationPath == null)
                {
                    // this value is not stored in the project, so it's not tied to the project at all, so just return the last entry
                    _applicationPath = ConfigurationManager.ConfigurationFolder;
                }

                return _applicationPath;
            }

            set
            {
                // NOT Supported
            }
        }

        public virtual CodeModules CodeModules
        {
            get
            {
                // With no project this returns null rather than a collection, and it tries again
                // on each later read.
                if (_project != null && _codeModules == null)
                {
                    _codeModules = new CodeModulesClass(_project as IProjectFilesContainer);
                }

                return _codeModules;
            }

            set
            {
                // NOT Supported
            }
        }

        public virtual string Description
        {
            get
            {
                return _project.Description;
            }

            set
            {
                _project.Description = value;
            }
        }

        public virtual DestinationQueues DestinationQueues
        {
            get
            {
                if (_destinationQueues == null)
                {
                    // Passes _process as is, which is null for a project-only wrapper.
                    _destinationQueues = new DestinationQueuesClass(this._process);
                }

                return _destinationQueues;
            }

            set
            {
                // NOT SUPPORTED
            }
        }

        public virtual ExportServers ExportServers
        {
            get
            {
                // Created on first read and kept, together with whatever settings manager was
                // found at that moment.
                if (_exportServers == null)
                {
                    // The settings manager comes from a service on _process; a wrapper built
                    // without a process gets an empty collection.
                    _exportServers = new ExportServersClass(EnvironmentSettingsManager);
                }

                return _exportServers;
            }

            set
            {
                // NOT SUPPORTED
            }
        }

        public virtual string FileName
        {
            get
            {
                // Path.Combine returns its second part unchanged when that part is rooted, so an
                // absolute FullFileName wins over FolderPath; otherwise FolderPath 'C:\Work' and
                // FullFileName 'Demo.proj' give 'C:\Work\Demo.proj'.
                return Path.Combine(((IProjectFoldersContainer)_project).FolderPath, ((IBuildProject)_project).FullFileName);
            }

            set
            {
                // Not supported
            }
        }

        public virtual Imports Imports
        {
            get
            {
                if (_imports == null)
                {
                    // Like DestinationQueues, this receives _process even when it is null.
                    _imports = new ImportsClass(_process);
                }

                return _imports;
            }

            set
            {
                // Not Supported
            }
        }

        public virtual EnumLanguage Language
        {
            get
            {
                // Without a process the language is reported as C#, and any DefaultLanguage other
                // than C# or Visual Basic also maps to C#.
                if (_process == null)
                {
                    return EnumLanguage.CSharp;
                }

                switch (_process.DefaultLanguage)
                {
                    case SupportedLanguages.CSharp:
                        return EnumLanguage.CSharp;
                    case SupportedLanguages.VisualBasic:
                        return EnumLanguage.VBasic;
                    default:
                        return EnumLanguage.CSharp;
                }
            }

            set
            {
                // Not Supported
            }
        }

        public virtual string Name
        {
            get
            {
                // Name goes through IBuildProject, while Description uses _project directly.
                return ((IBuildProject)_project).Name;
            }

            set
            {
                ((IBuildProject)_project).Name = value;
            }
        }

        public virtual ProcessFolder ProcessFolder
        {
            get
            {
                if (_processFolder == null)
                {
                    // Builds the root folder wrapper from the project; that wrapper is named
                    // Processes and lists the project's own files and folders.
                    _processFolder = new ProcessFolderClass(_project);
                }

                return _processFolder;
            }

            set
            {
                // This is not Supported
            }
        }

        /// <summary>
        /// PropertyTemplate, Template and WorkingHours throw on both get and set.
        /// </summary>
        public virtual PropertyTemplate PropertyTemplate
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }

            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public virtual References References
        {
            get
            {
                if (_references == null)
                {
                    // Without a process this builds a ReferencesClass whose Add returns null; with
                    // one, the collection reads and edits the process's references.
                    if (_process == null)
                    {
                        _references = new ReferencesClass();
                    }
                    else
                    {
                        _references = new ReferencesClass(_process);
                    }
                }

                return _references;
            }

            set
            {
                // Not supported
            }
        }

        public virtual StringTable StringTable
        {
            get
            {
                if (_stringTable == null)
                {
                    // A new StringTableClass with no link to the project.
                    _stringTable = new StringTableClass();
                }

                return _stringTable;
            }

            set
            {
                // Not supported
            }
        }

        public virtual Template Template
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }

            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public virtual WorkingHours WorkingHours
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }

            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        private SourceCode.EnvironmentSettings.Client.EnvironmentSettingsManager EnvironmentSettingsManager
        {
            get
            {
                if (_environmentSettingsManager == null)
                {
                    // The null-conditional call yields null when there is no process, and the 'as'
                    // cast yields null when the service is missing or of another type.
                    SourceCode.Workflow.Design.IEnvironmentLibraryService environmentLibrary = _process?.GetService(typeof(SourceCode.Workflow.Design.IEnvironmentLibraryService)) as SourceCode.Workflow.Design.IEnvironmentLibraryService;

                    // If there is no process or the service is missing, this stays null and is
                    // looked up again on the next read.
                    if (environmentLibrary != null)
                    {
                        _environmentSettingsManager = environmentLibrary.EnvironmentSettingsManager;
                    }
                }

                return _environmentSettingsManager;
            }
        }
        #endregion IProject Properties
    }
}
