namespace MelneLin
{
    #region Using directives

    using System;
    using System.IO;
    using SourceCode.Workflow.Authoring;
    using SourceCode.Workflow.Design.Interop;

    #endregion

    public class CodeItemClass : CodeItem, ICodeItem2, ICodeItem
    {
        private readonly SourceCode.Workflow.Design.Interop.InteropPropertyTemplate _interopPropertyTemplate;
        private SourceCode.Workflow.Design.CodeExtender _authoringCodeExtender;
        private PropertyTemplate _propertyTemplate;
        private Application _application;
        private object _parent;
        private EnumLanguage _language;
        private string _code;

        internal CodeItemClass()
        {
            _interopPropertyTemplate = new SourceCode.Workflow.Design.Interop.InteropPropertyTemplate();
            _parent = null;
        }

        /// <summary>
        /// SetLanguage runs last because it reads Parent and the code extender, both of which must
        /// already be assigned.
        /// </summary>
        internal CodeItemClass(object parent, SourceCode.Workflow.Design.CodeExtender authoringCodeExtender, SourceCode.Workflow.Design.Interop.InteropPropertyTemplate interopPropertyTemplate)
        {
            _application = null;
            _interopPropertyTemplate = interopPropertyTemplate;
            _authoringCodeExtender = authoringCodeExtender;
            _propertyTemplate = new PropertyTemplateClass(_interopPropertyTemplate);
            _parent = parent;
            SetLanguage(GetLanguage(_parent));
        }

        #region ICodeItem2 Members

        public void CloseCodeWindow()
        {
            _authoringCodeExtender.CloseWindow(false);
        }

        public void OpenCodeWindow()
        {
            // With no code files yet, assigning Code goes through SetCode, which creates the
            // primary file so the window has something to open.
            if (_authoringCodeExtender != null)
                if (_authoringCodeExtender.CodeFiles.Count == 0) Code = string.Empty;

            _authoringCodeExtender.OpenWindow();
        }

        public void SaveCodeWindow()
        {
            if (_authoringCodeExtender.IsWindowOpen)
            {
                _authoringCodeExtender.SaveWindow();
            }
        }

        #endregion

        #region ICodeItem Members

        public bool AllowEdit
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// The application is resolved once from the parent and cached; a parent of another type
        /// leaves it null and it is retried on the next read.
        /// </summary>
        public Application Application
        {
            get
            {
                if (_application == null)
                {
                    if (_parent is Process)
                    {
                        _application = ((Process) _parent).Application;
                    }
                    else if (_parent is Activity)
                    {
                        _application = ((Activity) _parent).Application;
                    }
                    else if (_parent is Event)
                    {
                        _application = ((Event) _parent).Application;
                    }
                    else if (_parent is Line)
                    {
                        _application = ((Line) _parent).Application;
                    }
                }
                return _application;
            }
            set { }
        }

        /// <summary>
        /// Resolves the language by walking up the owner chain: Event and Escalation go to their
        /// Activity, Activity and Line to their Process, and a Process reads its authoring default
        /// language. A Project supplies its own language. Any other parent falls back to the last
        /// value stored by SetLanguage.
        /// </summary>
        private EnumLanguage GetLanguage(object parent)
        {
            if (parent is Event)
            {
                return GetLanguage(((Event) parent).Activity);
            }
            
            if (parent is Activity)
            {
                return GetLanguage(((Activity) parent).Process);
            }
            
            if (parent is Process)
            {
                // Any authoring language other than Visual Basic maps to C#.
                switch (((ProcessClass) parent).AuthoringProcess.DefaultLanguage)
                {
                    case SourceCode.Framework.SupportedLanguages.CSharp:
                        return EnumLanguage.CSharp;
                    case SourceCode.Framework.SupportedLanguages.VisualBasic:
                        return EnumLanguage.VBasic;
                    default:
                        return EnumLanguage.CSharp;
                }
            }
            
            if (parent is Line)
            {
                return GetLanguage(((Line) parent).Process);
            }
            
            if (parent is Project)
            {
                return ((ProjectClass) parent).Language;
            }
            
            if (parent is Escalation)
            {
                return GetLanguage(((Escalation) parent).Activity);
            }
            
            return _language;
        }

        /// <summary>
        /// Finds the owning process by the same chain as GetLanguage; returns null for a Project or
        /// an unknown parent, so callers must check for null.
        /// </summary>
        private ProcessClass GetProcess(object parent)
        {
            if (parent is Process)
            {
                return parent as ProcessClass;
            }
            
            if (parent is Event)
            {
                return GetProcess(((Event) parent).Activity);
            }
            
            if (parent is Activity)
            {
                return ((Activity) parent).Process as ProcessClass;
            }
            
            if (parent is Line)
            {
                return ((Line) parent).Process as ProcessClass;
            }
            
            if (parent is Escalation)
            {
                return ((Escalation) parent).Activity.Process as ProcessClass;
            }
            
            return null;
        }

        /// <summary>
        /// The stored value is only used when the parent cannot supply a language; the extender is
        /// switched to the language resolved from the parent and is written only when it differs.
        /// </summary>
        internal void SetLanguage(EnumLanguage lang)
        {
            _language = lang;
            
            if (GetLanguage(Parent) == EnumLanguage.CSharp)
            {
                if (_authoringCodeExtender.Language != SourceCode.Framework.SupportedLanguages.CSharp)
                    _authoringCodeExtender.Language = SourceCode.Framework.SupportedLanguages.CSharp;
            }
            else
            {
                if (_authoringCodeExtender.Language != SourceCode.Framework.SupportedLanguages.VisualBasic)
                {
                    _authoringCodeExtender.Language = SourceCode.Framework.SupportedLanguages.VisualBasic;
                }
            }
        }

        public void SetCode(string code)
        {
            // Null code is treated as empty so the comparison and indentation below never see
            // null.
            if (code == null) code = string.Empty;
            string codeInEditor = string.Empty;
            if (_authoringCodeExtender != null)
            {
                // With no primary file yet, a new one is added whose extension follows the
                // resolved language, e.g. ".cs" for C# and ".vb" for Visual Basic; the
                // @safeitemname@ token is kept as written.
                if (_authoringCodeExtender.PrimaryCodeFile == null)
                {
                    CodeFile codeFile = new CodeFile();

                    if (GetLanguage(Parent) == EnumLanguage.CSharp)
                        codeFile.OriginalFileName = "@safeitemname@.cs";
                    else
                        codeFile.OriginalFileName = "@safeitemname@.vb";

                    _authoringCodeExtender.CodeFiles.Add(codeFile);
                }

                // A case-insensitive match against the current file content leaves codeInEditor
                // empty, so the block below then rebuilds the template from an empty wrapper; only
                // a differing body gets a fresh language template.
                if (string.Compare(code, _authoringCodeExtender.PrimaryCodeFile.Content, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    var pro = GetProcess(Parent);

                    // Process-level imports are passed to the template only when the authoring
                    // process is an InteropProcess with at least one import; otherwise the
                    // template carries no import names.
                    if (pro != null && pro.AuthoringProcess is InteropProcess && ((InteropProcess) pro.AuthoringProcess).Imports.Count > 0)
                    {
                        var names = new System.Collections.Generic.List<string>();

                        foreach (InteropImport item in ((InteropProcess) pro.AuthoringProcess).Imports)
                        {
                            names.Add(item.Name);
                        }

                        codeInEditor = Tools.GetCodeTemplate(code, GetLanguage(Parent), names.ToArray());

                        names.Clear();
                    }
                    else
                    {
                        codeInEditor = Tools.GetCodeTemplate(code, GetLanguage(Parent));
                    }
                }

                {
                    // Always writes to the first code file; when the file was just created above
                    // it is the only one, so the template and content land on it.
                    var codeFiles = _authoringCodeExtender.CodeFiles;
                    CodeFile codeFile = codeFiles[0];
                    codeFile.Template = new CodeFileTemplate(codeInEditor, Tools.IndentLines(code, 2));
                    // Content is replaced with the generated template text, so edits made directly
                    // to the file content are overwritten on every SetCode.
                    codeFile.Content = codeFile.Template.TemplateContent;
                }
            }
        }

        /// <summary>
        /// Returns the template content of the first code file, or empty when there is no extender,
        /// no files, or a null template content.
        /// </summary>
        private string GetCode()
        {
            string returnString = string.Empty;
            if (_authoringCodeExtender != null)
                if (_authoringCodeExtender.CodeFiles.Count > 0)
                {
                    var codeFiles = _authoringCodeExtender.CodeFiles;
                    returnString = codeFiles[0].Template.TemplateContent;
                }
            if (returnString == null) return string.Empty;
            return returnString;
        }

        /// <summary>
        /// The first read caches the extender's content; later changes made through the editor are
        /// not picked up until Code is assigned again.
        /// </summary>
        public string Code
        {
            get 
            {
                if (_code == null)
                {
                    _code = GetCode();
                }
                return _code;
            }
            set
            {
                _code = value;
                SetCode(_code);
            }
        }

        public bool Implemented
        {
            get { return true; }
            set { }
        }

        public string MetaData
        {
            get { return string.Empty; }
            set { }
        }

        public object Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// The getter and setter use different objects: the setter maps onto the interop template,
        /// while the getter returns the wrapper created in the constructor or a new empty one.
        /// </summary>
        public PropertyTemplate PropertyTemplate
        {
            get
            {
                if (_propertyTemplate == null) _propertyTemplate = new PropertyTemplateClass();
                return _propertyTemplate;
            }
            set
            {
                InteropHelpers.MapPropertyTemplateProperties(value, _interopPropertyTemplate);
            }
        }

        #endregion
    }

    public class CodeModuleClass : CodeModule, ICodeModule
    {
        private readonly SourceCode.Framework.IProjectFile _autoringCodeModule;
        private ApplicationClass _application;

        public CodeModuleClass()
        {
        }

        public CodeModuleClass(SourceCode.Framework.IProjectFile autoringCodeModule)
        {
            _autoringCodeModule = autoringCodeModule;
        }

        #region ICodeModule Members

        public virtual void Close(bool Save)
        {
        }

        public virtual bool IsOpen()
        {
            return false;
        }

        public virtual void Open()
        {
        }

        public virtual void Save()
        {
        }

        /// <summary>
        /// Each module's first read replaces the shared current application, and the getter returns
        /// that shared instance, which can be one set later by another module.
        /// </summary>
        public virtual Application Application
        {
            get
            {
                if (_application == null)
                {
                    if (_autoringCodeModule.Project != null)
                    {
                        // The environment comes from the owning project acting as a service
                        // provider; a null project gives an application with no environment.
                        _application = new ApplicationClass(((IServiceProvider)_autoringCodeModule.Project).GetService(typeof(SourceCode.Framework.IEnvironment)) as SourceCode.Framework.IEnvironment);
                        ApplicationClass.CurrentApplication = _application;
                    }
                    else
                    {
                        _application = new ApplicationClass();
                        ApplicationClass.CurrentApplication = _application;
                    }
                }
                return ApplicationClass.CurrentApplication;
            }
            set { }
        }

        public virtual string Code
        {
            get { return (string) _autoringCodeModule.Content; }
            set { _autoringCodeModule.Content = value; }
        }

        public virtual string Description
        {
            get { return string.Empty; }
            set { }
        }

        public virtual string FileName
        {
            get { return _autoringCodeModule.FileName; }
            set { _autoringCodeModule.FileName = value; }
        }

        public virtual string Name
        {
            get { return _autoringCodeModule.Name; }
            set
            {
                // Renaming keeps the current file extension, so "Helpers" on "Old.vb" becomes
                // "Helpers.vb".
                string ext = Path.GetExtension(FileName);
                _autoringCodeModule.FileName = value + ext;
            }
        }

        public virtual Project Project
        {
            get { return new ProjectClass(); }
            set { }
        }

        public virtual PropertyTemplate PropertyTemplate
        {
            get { return new PropertyTemplateClass(); }
            set { }
        }

        public virtual Template Template
        {
            get { return new TemplateClass(); }
            set { }
        }

        #endregion
    }

    [System.Reflection.DefaultMember("Item")]
    public class CodeModulesClass : CodeModules, ICodeModules
    {
        private readonly SourceCode.Framework.IProjectFilesContainer _authoringCodeModules;

        public CodeModulesClass()
        {
        }

        public CodeModulesClass(SourceCode.Framework.IProjectFilesContainer authoringCodeModules)
        {
            _authoringCodeModules = authoringCodeModules;
        }

        #region ICodeModules Members

        /// <summary>
        /// The new file takes only the file name of the given path, and the disk content is copied
        /// in and saved immediately.
        /// </summary>
        public virtual CodeModule AddExisting(string FileName)
        {
            SourceCode.Framework.IProjectFile codeModule = _authoringCodeModules.CreateNewFile();
            codeModule.FileName = Path.GetFileName(FileName);
            using (StreamReader reader = new StreamReader(FileName))
            {
                codeModule.Content = reader.ReadToEnd();
            }

            _authoringCodeModules.Files.Add(codeModule);
            codeModule.Save();
            return new CodeModuleClass(codeModule);
        }

        /// <summary>
        /// The FileName argument is ignored; the name plus the project's language extension is
        /// used, and unlike AddExisting the file is not saved here.
        /// </summary>
        public virtual CodeModule AddNew(string Name, string FileName)
        {
            SourceCode.Framework.IProjectFile codeModule = _authoringCodeModules.CreateNewFile();
            codeModule.FileName = Name + ((Language == SourceCode.Framework.SupportedLanguages.CSharp) ? ".cs" : ".vb");
            _authoringCodeModules.Files.Add(codeModule);
            return new CodeModuleClass(codeModule);
        }

        /// <summary>
        /// A sub-project defers to its parent project's language; a container that is neither a
        /// build project nor a folder, or has no resolvable project, defaults to C#.
        /// </summary>
        private SourceCode.Framework.SupportedLanguages Language
        {
            get
            {
                SourceCode.Framework.IProject proj = null;
                if (_authoringCodeModules is SourceCode.Framework.IBuildProject)
                {
                    SourceCode.Framework.IBuildProject prj = (SourceCode.Framework.IBuildProject)_authoringCodeModules;

                    if (prj is SourceCode.Framework.ISubProject)
                    {
                        proj = ((SourceCode.Framework.ISubProject)prj).ParentProject;
                    }
                    else
                    {
                        proj = prj as SourceCode.Framework.IProject;
                    }

                }
                else if (_authoringCodeModules is SourceCode.Framework.IProjectFolder)
                {
                    SourceCode.Framework.IProjectFolder prjFolder = (SourceCode.Framework.IProjectFolder)_authoringCodeModules;
                    SourceCode.Framework.IBuildProject prj = (SourceCode.Framework.IBuildProject)prjFolder.Project;

                    if (prj is SourceCode.Framework.ISubProject)
                    {
                        proj = ((SourceCode.Framework.ISubProject)prj).ParentProject;
                    }
                    else
                    {
                        proj = prj as SourceCode.Framework.IProject;
                    }

                }

                if (proj != null)
                {
                    return proj.DefaultLanguage;
                }
                else
                {
                    return SourceCode.Framework.SupportedLanguages.CSharp;
                }
            }
        }

        public virtual CodeModule Item(object Index)
        {
            SourceCode.Framework.IProjectFile[] codeModules = null;
            
            if (Language == SourceCode.Framework.SupportedLanguages.CSharp)
            {
                codeModules = _authoringCodeModules.GetAllFiles(".cs", false);
            }
            else
            {
                codeModules = _authoringCodeModules.GetAllFiles(".vb", false);
            }

            // A string index looks up the container's files by name regardless of extension, while
            // an integer index counts only files in the project's language, so the two can address
            // different sets.
            if (Index is string)
            {
                SourceCode.Framework.IProjectFile autoringCodeModule = _authoringCodeModules.Files[(string)Index];
                return new CodeModuleClass(autoringCodeModule);
            }
            else if (Index is int)
            {
                // An integer outside the range of the filtered array makes GetValue throw.
                return new CodeModuleClass((SourceCode.Framework.IProjectFile)codeModules.GetValue((int)Index));
            }

            return null;
        }

        public virtual void Remove(object Index)
        {
            if (Index is string)
            {
                return;
            }
        }

        /// <summary>
        /// Counts only files with the language extension, e.g. two .cs and one .vb file in a C#
        /// project give 2.
        /// </summary>
        public virtual int Count
        {
            get
            {
                SourceCode.Framework.IProjectFile[] codeModules = null;
                if (Language == SourceCode.Framework.SupportedLanguages.CSharp)
                {
                    codeModules = _authoringCodeModules.GetAllFiles(".cs", false);
                }
                else
                {
                    codeModules = _authoringCodeModules.GetAllFiles(".vb", false);
                }
                return codeModules.Length;
            }
            set { }
        }

        #endregion
    }

    internal class InteropFactory
    {
        public static EventClass CreateEvent(string name, EnumEvent eventType)
        {
            InteropEvent authoringEvent = new InteropEvent();
            authoringEvent.Name = name;
            EventClass returnEvent;

            // Unknown event types are created as server events.
            switch (eventType)
            {
                case EnumEvent.Client:
                    authoringEvent.Type = SourceCode.Workflow.Authoring.EventTypes.Client;
                    break;
                
                case EnumEvent.IPC:
                    authoringEvent.Type = SourceCode.Workflow.Authoring.EventTypes.IPC;
                    break;
                
                case EnumEvent.Server:
                    authoringEvent.Type = SourceCode.Workflow.Authoring.EventTypes.Server;
                    break;
                
                default:
                    authoringEvent.Type = SourceCode.Workflow.Authoring.EventTypes.Server;
                    break;
            }
            returnEvent = new EventClass(authoringEvent);
            return returnEvent;
        }
    }
}
