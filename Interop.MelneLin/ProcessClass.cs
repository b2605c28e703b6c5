/*
 * Wraps a workflow authoring process behind the IProcess interface, in one of two modes fixed at
 * construction. Project-file mode holds an IProjectFile and loads the process from its Content the
 * first time it is needed; authoring mode holds a process object directly. Most members go through
 * AuthoringProcess, so in project-file mode the first such read opens the file, while reading Name
 * or FileName, IsOpen, Open, Close and Save use the file or the _authoringProcess field without
 * loading anything. Child wrappers are built on first read and cached in fields, and the
 * Application wrapper is a static shared through ApplicationClass.
 */
namespace MelneLin
{
    using System;
    using SourceCode.Framework.Design;
    using SourceCode.Workflow.Authoring;
    using SourceCode.Workflow.Design;

    public class ProcessClass : Process, IProcess
    {
        /// <summary>
        /// Child wrappers, each filled on the first read of its property and reused afterwards.
        /// </summary>
        private Activities _activities;
        private DataFields _dataFields;
        private XmlFields _xmlFields;
        private Application _application;
        private Lines _lines;
        private Project _project;
        private WorkingHours _workingHours;
        private ProcessFolder _processFolder;
        private CodeItem _exception;
        private Notes _notes;

        // CALRELIO Workspace Integration

        // Project Mode Mode
        private SourceCode.Framework.IProjectFile _processFile;
        /// <summary>
        /// Set true only by the IProjectFile constructor, which rejects null, so whenever the flag
        /// is true _processFile is non-null; Name relies on this and tests only the flag.
        /// </summary>
        private bool _useProcessFile;

        // Authoring Mode
        private SourceCode.Workflow.Authoring.Process _authoringProcess;
        /// <summary>
        /// Recorded from the two-argument constructor; the other authoring-mode constructors pass
        /// false.
        /// </summary>
        private bool _browseOnly;

        /// <summary>
        /// Starts in authoring mode with a fresh DefaultProcess, not browse-only, by chaining
        /// through the single-process constructor.
        /// </summary>
        internal ProcessClass()
            : this(new DefaultProcess() as SourceCode.Workflow.Authoring.Process)
        {
        }

        internal ProcessClass(SourceCode.Workflow.Authoring.Process authoringProcess)
            : this(authoringProcess, false)
        {
        }

        // Workspace Integration Constructors
        internal ProcessClass(SourceCode.Framework.IProjectFile processFile)
        {
            // Project-file mode: nothing is loaded here; the process is read from the file the
            // first time AuthoringProcess is used.
            if (processFile == null)
            {
                throw new ArgumentNullException("processFile");
            }

            _processFile = processFile;
            _useProcessFile = true;
        }

        /// <summary>
        /// Authoring mode: the given process is used directly and no project file is tracked, so
        /// IsOpen, Open and Close go through the process's own ProjectFile.
        /// </summary>
        internal ProcessClass(SourceCode.Workflow.Authoring.Process authoringProcess, bool browseOnly)
        {
            if (authoringProcess == null)
            {
                throw new ArgumentNullException("authoringProcess");
            }

            _useProcessFile = false;
            _browseOnly = browseOnly;
            _project = null;

            _authoringProcess = authoringProcess;
        }

        internal SourceCode.Workflow.Authoring.Process AuthoringProcess
        {
            get
            {
                // Loads only once: in project-file mode with nothing cached, the file is opened if
                // needed and its Content taken as the process. If Content is not a Process, the
                // 'as' cast leaves the field null, the null reaches the caller, and the next read
                // tries again.
                if (_authoringProcess == null && _useProcessFile)
                {
                    if (!_processFile.IsOpen)
                    {
                        _processFile.Open(false);
                    }

                    _authoringProcess = _processFile.Content as SourceCode.Workflow.Authoring.Process;
                }

                return _authoringProcess;
            }

            // Replaces the cached process; in project-file mode, assigning null makes the next
            // read reload it from the file.
            set
            {
                _authoringProcess = value;
            }
        }

        #region IProcess Methods
        public virtual void Close(Boolean Save)
        {
            // Closing without saving skips the save but still closes the project file. In
            // project-file mode the process is only loaded once something has read
            // AuthoringProcess.
            if (Save && _authoringProcess != null)
            {
                _authoringProcess.Save();
            }

            // Closes whichever file backs this wrapper: the project file in project-file mode,
            // otherwise the authoring process's own ProjectFile if it has one.
            if (_processFile != null && _useProcessFile)
            {
                _processFile.Close();
            }
            else if ((_authoringProcess != null) && (_authoringProcess.ProjectFile != null))
            {
                _authoringProcess.ProjectFile.Close();
            }
        }

        /// <summary>
        /// Always returns false and leaves Results unchanged.
        /// </summary>
        public virtual Boolean Export(string ExportServer, ref string Results)
        {
            return false;
        }

        /// <summary>
        /// In project-file mode this reports the file's state without loading the process; in
        /// authoring mode a process without a ProjectFile counts as closed.
        /// </summary>
        public virtual Boolean IsOpen()
        {
            if (_processFile != null && _useProcessFile)
            {
                return _processFile.IsOpen;
            }

            if ((_authoringProcess == null) || (_authoringProcess.ProjectFile == null))
            {
                return false;
            }

            return _authoringProcess.ProjectFile.IsOpen;
        }

        /// <summary>
        /// Opens the backing file; in authoring mode with no ProjectFile it does nothing. This uses
        /// the file's parameterless Open, whereas the AuthoringProcess getter calls Open(false).
        /// </summary>
        public virtual void Open()
        {
            if (_processFile != null && _useProcessFile)
            {
                _processFile.Open();
                return;
            }

            if ((_authoringProcess != null) && (_authoringProcess.ProjectFile != null))
            {
                _authoringProcess.ProjectFile.Open();
            }
        }

        /// <summary>
        /// In project-file mode both steps can run: the file is saved first, then the process if
        /// AuthoringProcess has already loaded it. In authoring mode only the process is saved;
        /// with no process, nothing happens.
        /// </summary>
        public virtual void Save()
        {
            if (_processFile != null && _useProcessFile)
            {
                _processFile.Save();
            }

            if (_authoringProcess != null)
            {
                _authoringProcess.Save();
            }
        }
        #endregion

        #region IProcess Properties
        /// <summary>
        /// The first read builds ActivitiesClass from AuthoringProcess, so in project-file mode it
        /// loads the file; a wrapper assigned through the setter is returned as is.
        /// </summary>
        public virtual Activities Activities
        {
            get
            {
                if (_activities == null)
                {
                    _activities = new ActivitiesClass(AuthoringProcess);
                }

                return _activities;
            }

            set
            {
                _activities = value;
            }
        }

        /// <summary>
        /// The first reader, whether a process or a project wrapper, supplies the environment;
        /// later reads from any wrapper return that same static instance.
        /// </summary>
        public virtual Application Application
        {
            get
            {
                if (ApplicationClass.CurrentApplication == null)
                {
                    ApplicationClass.CurrentApplication = new ApplicationClass(this.AuthoringProcess.Project.Environment);
                }

                return ApplicationClass.CurrentApplication;
            }

            set
            {
                _application = value;
            }
        }

        public virtual string BusinessOwner
        {
            get
            {
                return this.AuthoringProcess.BusinessOwner;
            }

            set
            {
                this.AuthoringProcess.BusinessOwner = value;
            }
        }

        /// <summary>
        /// DataFieldsClass receives this wrapper rather than the authoring process; assignments
        /// through the setter are ignored.
        /// </summary>
        public virtual DataFields DataFields
        {
            get
            {
                if (_dataFields == null)
                {
                    _dataFields = new DataFieldsClass(this);
                }

                return _dataFields;
            }

            set
            {
            }
        }

        public virtual string Description
        {
            get
            {
                return ((SourceCode.Framework.Design.NamedObject)this.AuthoringProcess).Description;
            }

            set
            {
                ((SourceCode.Framework.Design.NamedObject)this.AuthoringProcess).Description = value;
            }
        }

        public CodeItem Exception
        {
            get
            {
                // Built once for an InteropProcess from its Exception's Extender and
                // PropertyTemplate; for any other process nothing is cached and every read returns
                // null.
                if (_exception == null)
                {
                    if (this.AuthoringProcess is SourceCode.Workflow.Design.Interop.InteropProcess)
                    {
                        _exception = new CodeItemClass(this,
                                                        (this.AuthoringProcess as SourceCode.Workflow.Design.Interop.InteropProcess).Exception.Extender,
                                                        (this.AuthoringProcess as SourceCode.Workflow.Design.Interop.InteropProcess).Exception.PropertyTemplate);
                    }
                    else
                    {
                        // Exceptions are not supported on Default Process
                        return null;
                    }
                }

                return _exception;
            }

            set
            {
                // Not Supported
            }
        }

        public virtual int ExpectedDuration
        {
            get
            {
                return this.AuthoringProcess.ExpectedDuration;
            }

            set
            {
                this.AuthoringProcess.ExpectedDuration = value;
            }
        }

        public virtual string FileName
        {
            get
            {
                // Project-file mode returns the file's name without loading the process; authoring
                // mode asks the process.
                if (_useProcessFile && _processFile != null)
                {
                    return _processFile.FileName;
                }

                return this.AuthoringProcess.FileName;
            }

            set
            {
                // Not Supported
            }
        }

        public virtual Lines Lines
        {
            get
            {
                if (_lines == null)
                {
                    _lines = new LinesClass(this.AuthoringProcess);
                }

                return _lines;
            }

            set
            {
                // NOT SUPPORTED
            }
        }

        public virtual string MetaData
        {
            get
            {
                return ((SourceCode.Framework.Design.NamedObject)this.AuthoringProcess).MetaData;
            }

            set
            {
                ((SourceCode.Framework.Design.NamedObject)this.AuthoringProcess).MetaData = value;
            }
        }

        public virtual string Name
        {
            get
            {
                // The getter reads the file's name in project-file mode, but the setter always
                // goes through AuthoringProcess, so in that mode renaming loads the process while
                // the getter still reads from the file.
                if (_useProcessFile)
                {
                    return _processFile.Name;
                }

                return ((SourceCode.Framework.Design.NamedObject)this.AuthoringProcess).Name;
            }

            set
            {
                ((SourceCode.Framework.Design.NamedObject)this.AuthoringProcess).Name = value;
            }
        }

        /// <summary>
        /// Returns an empty NotesClass that is not tied to the process; the setter ignores
        /// assignments.
        /// </summary>
        public virtual Notes Notes
        {
            get
            {
                if (_notes == null)
                {
                    // This is the layout notes, and that is not implemented
                    _notes = new NotesClass();
                }

                return _notes;
            }

            set
            {
                // Not supported
            }
        }

        public virtual int Priority
        {
            get
            {
                return AuthoringProcess.Priority;
            }

            set
            {
                AuthoringProcess.Priority = value;
            }
        }

        public virtual ProcessFolder ProcessFolder
        {
            get
            {
                // Taken from Project.ProcessFolder, which builds a ProjectClass from
                // AuthoringProcess if none is cached; the result is then cached here, so a later
                // Project assignment does not change it.
                if (_processFolder == null)
                {
                    _processFolder = this.Project.ProcessFolder;
                }

                return _processFolder;
            }

            set
            {
                _processFolder = value;
            }
        }

        public virtual Project Project
        {
            get
            {
                // A ProjectClass built from the process takes process.Project and keeps the
                // process, which gives it access to the process's references, imports and
                // language.
                if (_project == null)
                {
                    _project = new ProjectClass(this.AuthoringProcess);
                }

                return _project;
            }

            set
            {
                _project = value;
            }
        }

        public virtual PropertyTemplate PropertyTemplate
        {
            get
            {
                // An InteropProcess gets a fresh wrapper on every read around its live template,
                // so edits write through but each read returns a different object. Other processes
                // share one local-mode PropertyTemplateClass per process in ObjectCache.Objects,
                // so every read and every wrapper of that process gets the same instance.
                if (this.AuthoringProcess is SourceCode.Workflow.Design.Interop.InteropProcess)
                {
                    return new PropertyTemplateClass((this.AuthoringProcess as SourceCode.Workflow.Design.Interop.InteropProcess).PropertyTemplate);
                }
                else
                {
                    if (!ObjectCache.Objects.ContainsKey(AuthoringProcess))
                    {
                        ObjectCache.Objects[AuthoringProcess] = new PropertyTemplateClass();
                    }

                    return (PropertyTemplateClass)ObjectCache.Objects[AuthoringProcess];
                }
            }
            set
            {
                // NOT Supported
            }
        }

        public virtual string TechnicalOwner
        {
            get
            {
                return AuthoringProcess.TechnicalOwner;
            }

            set
            {
                AuthoringProcess.TechnicalOwner = value;
            }
        }

        public virtual Template Template
        {
            get
            {
                // Each read creates a new TemplateClass, either around the InteropProcess's
                // template or empty for any other process.
                if (this.AuthoringProcess is SourceCode.Workflow.Design.Interop.InteropProcess)
                {
                    return new TemplateClass((this.AuthoringProcess as SourceCode.Workflow.Design.Interop.InteropProcess).Template);
                }
                else
                {
                    return new TemplateClass();
                }
            }

            set
            {
                // NOT Supported
            }
        }

        public virtual WorkingHours WorkingHours
        {
            get
            {
                if (_workingHours == null)
                {
                    _workingHours = new WorkingHoursClass(AuthoringProcess);
                }

                return _workingHours;
            }

            set
            {
                _workingHours = value;
            }
        }

        public virtual XmlFields XmlFields
        {
            get
            {
                // XmlFieldsClass, like DataFieldsClass, is given this wrapper rather than the
                // process; unlike DataFields, its setter replaces the cached value.
                if (_xmlFields == null)
                {
                    _xmlFields = new XmlFieldsClass(this);
                }

                return _xmlFields;
            }

            set
            {
                _xmlFields = value;
            }
        }
        #endregion
    }
}
