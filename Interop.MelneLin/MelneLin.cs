/*
 * Exposes a scriptable object model over the workflow authoring objects: a set of I* interfaces,
 * empty interfaces that carry their members under script-facing names, enums, and a few classes
 * that wrap authoring objects. CodeItemClass adapts an authoring CodeExtender to ICodeItem2. It
 * finds its language and process imports by walking from its parent (event, escalation, activity
 * or line) up to the process, or by reading a project. CodeModuleClass wraps one project file, and
 * CodeModulesClass wraps a project file container, listing only files with the .cs or .vb
 * extension of the project's default language. Setting CodeItemClass.Code builds a template on the
 * extender's first code file, and adds a primary file first if there is none.
 */
namespace MelneLin
{
    #region Using directives

    using System;
    using System.IO;
    using System.Reflection;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using SourceCode.Workflow.Authoring;
    using SourceCode.Workflow.Design.Interop;

    #endregion

    /// <summary>
    /// Keeps the code text in two places: the _code cache, and the extender's first code file,
    /// whose template is rebuilt on every write. The parent chain decides which language that
    /// template uses.
    /// </summary>
    public class CodeItemClass : CodeItem, ICodeItem2, ICodeItem
    {
        /// <summary>
        /// Supplied by the three-argument constructor or created by the parameterless one; the
        /// PropertyTemplate setter copies values into this object instead of replacing it.
        /// </summary>
        private readonly SourceCode.Workflow.Design.Interop.InteropPropertyTemplate _interopPropertyTemplate;
        /// <summary>
        /// Stays null after the parameterless constructor; OpenCodeWindow, SetCode and GetCode skip
        /// their extender work when it is null.
        /// </summary>
        private SourceCode.Workflow.Authoring.CodeExtender _authoringCodeExtender;
        private PropertyTemplate _propertyTemplate;
        private Application _application;
        private object _parent;
        /// <summary>
        /// Returned by GetLanguage when the parent is none of the recognised types; only
        /// SetLanguage assigns it.
        /// </summary>
        private EnumLanguage _language;
        /// <summary>
        /// Null means the next Code read reloads the text from the extender through GetCode; any
        /// non-null value is returned as is.
        /// </summary>
        private string _code;

        /// <summary>
        /// Leaves the extender, application and property template wrapper unset; the
        /// PropertyTemplate getter creates a wrapper on first read.
        /// </summary>
        internal CodeItemClass()
        {
            _interopPropertyTemplate = new SourceCode.Workflow.Design.Interop.InteropPropertyTemplate();
            _parent = null;
        }

        internal CodeItemClass(object parent, SourceCode.Workflow.Authoring.CodeExtender authoringCodeExtender, SourceCode.Workflow.Design.Interop.InteropPropertyTemplate interopPropertyTemplate)
        {
            _application = null;
            _interopPropertyTemplate = interopPropertyTemplate;
            _authoringCodeExtender = authoringCodeExtender;
            // The wrapper is built on the same _interopPropertyTemplate that the PropertyTemplate
            // setter later writes into.
            _propertyTemplate = new PropertyTemplateClass(_interopPropertyTemplate);
            _parent = parent;
            // If the parent is not a recognised type, GetLanguage returns _language, which is
            // still 0 here. That is not CSharp, so SetLanguage switches the extender to
            // VisualBasic.
            SetLanguage(GetLanguage(_parent));
        }

        #region ICodeItem2 Members

        public void CloseCodeWindow()
        {
            _authoringCodeExtender.CloseWindow(false);
        }

        public void OpenCodeWindow()
        {
            if (_authoringCodeExtender != null)
            {
                // With no code files yet, assigning Code runs SetCode, which adds a primary file
                // and an empty-body template, so the window opens on a wrapper instead of on
                // nothing.
                if (_authoringCodeExtender.CodeFiles.Count == 0) Code = string.Empty;

                _authoringCodeExtender.OpenWindow();
            }
        }

        public void SaveCodeWindow()
        {
            // Does nothing unless the extender window is open, so a call with no open window has
            // no effect.
            if (_authoringCodeExtender.IsWindowOpen)
            {
                _authoringCodeExtender.SaveWindow();
            }
        }

        #endregion

        #region ICodeItem Members

        /// <summary>
        /// Always reports true; assigned values are discarded, as with Implemented and MetaData
        /// below.
        /// </summary>
        public bool AllowEdit
        {
            get { return true; }
            set { }
        }

        public Application Application
        {
            get
            {
                // Resolved lazily and cached. Only Process, Activity, Event and Line parents are
                // read, so for an Escalation, Project or null parent the result stays null and
                // this lookup runs again on each read.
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
            // Writes are ignored; the value always comes from the parent.
            set { }
        }

        /// <summary>
        /// Walks up the parent chain: Event and Escalation go to their Activity, Activity and Line
        /// go to their Process, and a Process reads its authoring DefaultLanguage. For example, an
        /// event's code item resolves Event to Activity to Process, and a process whose default is
        /// VisualBasic yields VBasic. A Project answers directly from ProjectClass.Language, and
        /// anything else, including null, falls back to _language.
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
                // Casts to ProcessClass to reach AuthoringProcess; any authoring language other
                // than CSharp or VisualBasic maps to CSharp.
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
        /// Follows the same chain as GetLanguage but returns the ProcessClass. Because the results
        /// come through 'as', a Process that is not a ProcessClass gives null. A Project or an
        /// unrecognised parent also gives null, so SetCode then builds its template without
        /// imports.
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
        /// Stores lang, then sets the extender language from GetLanguage(Parent), not from lang, so
        /// lang only matters when the parent is not a recognised type. For example, with an
        /// Activity parent in a VisualBasic process, SetLanguage(EnumLanguage.CSharp) still leaves
        /// the extender on VisualBasic.
        /// </summary>
        internal void SetLanguage(EnumLanguage lang)
        {
            _language = lang;
            
            if (GetLanguage(Parent) == EnumLanguage.CSharp)
            {
                // Writes only when the language differs, so an extender that already has the right
                // language is not touched; the VisualBasic branch below follows the same rule.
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

        /// <summary>
        /// Rebuilds the first code file's template from code. The wrapper comes from
        /// Tools.GetCodeTemplate in the parent's language, and the body is code indented through
        /// Tools.IndentLines; the file's Content then takes the rendered text. Unlike the Code
        /// setter, this leaves _code unchanged, so a value already cached keeps coming back from
        /// Code. With no extender, nothing happens.
        /// </summary>
        public void SetCode(string code)
        {
            // Null becomes empty, so the comparison, the templating and the indentation below
            // always receive a string.
            if (code == null) code = string.Empty;
            string codeInEditor = string.Empty;
            if (_authoringCodeExtender != null)
            {
                // With no primary file, a CodeFile is added whose original name is the placeholder
                // @safeitemname@ with .cs or .vb by language; the comparison below reads
                // PrimaryCodeFile.Content right after this.
                if (_authoringCodeExtender.PrimaryCodeFile == null)
                {
                    CodeFile codeFile = new CodeFile();

                    if (GetLanguage(Parent) == EnumLanguage.CSharp)
                        codeFile.OriginalFileName = "@safeitemname@.cs";
                    else
                        codeFile.OriginalFileName = "@safeitemname@.vb";

                    _authoringCodeExtender.CodeFiles.Add(codeFile);
                }

                // An exact match against the current file content leaves codeInEditor
                // empty, so the block below then rebuilds the template from an empty wrapper; only
                // a differing body gets a fresh language template.
                if (string.Compare(code, _authoringCodeExtender.PrimaryCodeFile.Content, StringComparison.Ordinal) != 0)
                {
                    // The process is looked up only to read its import names for the template.
                    var pro = GetProcess(Parent);

                    // Imports are passed only when the process is a ProcessClass whose authoring
                    // process is an InteropProcess with at least one import; otherwise the
                    // two-argument GetCodeTemplate overload is used.
                    if (pro != null && pro.AuthoringProcess is InteropProcess && ((InteropProcess) pro.AuthoringProcess).Imports.Count > 0)
                    {
                        var names = new System.Collections.Generic.List<string>();

                        // Names are collected in collection order, so imports A then B reach the
                        // template as the array {A, B}.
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
                    // Writes to CodeFiles[0], whether that file was added above or already
                    // existed.
                    var codeFiles = _authoringCodeExtender.CodeFiles;
                    CodeFile codeFile = codeFiles[0];
                    // The body is code passed through Tools.IndentLines with 2; it is paired with
                    // the wrapper built above, which is empty when the text matched the current
                    // content.
                    codeFile.Template = new CodeFileTemplate(codeInEditor, Tools.IndentLines(code, 2));
                    // Content becomes the rendered template, and that text is what the next
                    // SetCode call compares against.
                    codeFile.Content = codeFile.Template.TemplateContent;
                }
            }
        }

        /// <summary>
        /// Returns the first code file's Template.TemplateContent, or empty when there is no
        /// extender, no code file, or a null template text.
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
        /// The getter caches the first load in _code; the setter stores the value and rebuilds the
        /// template through SetCode. For example, setting null stores null and SetCode writes an
        /// empty body. The next read then reloads through GetCode, because the cache is null again.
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

        /// <summary>
        /// Always empty; writes are discarded.
        /// </summary>
        public string MetaData
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// Changing Parent does not rerun SetLanguage or clear a cached Application, so the
        /// extender keeps its language and Application keeps any value it already resolved.
        /// </summary>
        public object Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// The getter creates an argument-less PropertyTemplateClass only when none exists, which
        /// happens after the parameterless constructor. The setter copies the given template's
        /// properties into _interopPropertyTemplate through InteropHelpers and keeps the current
        /// wrapper object.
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

    /// <summary>
    /// Wraps one authoring project file: Code, FileName and Name read and write through to that
    /// file. Open, Close and Save do nothing, and IsOpen always returns false.
    /// </summary>
    public class CodeModuleClass : CodeModule, ICodeModule
    {
        /// <summary>
        /// Stays null after the parameterless constructor; each member that reads it expects the
        /// file-taking constructor to have been used.
        /// </summary>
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
        /// The first read builds an ApplicationClass, passing the IEnvironment service when the
        /// file belongs to a project, and stores it in the static
        /// ApplicationClass.CurrentApplication. The getter returns that static value. If another
        /// module later replaces it, this getter returns the newer object while _application still
        /// holds the first one.
        /// </summary>
        public virtual Application Application
        {
            get
            {
                if (_application == null)
                {
                    if (_autoringCodeModule.Project != null)
                    {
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
            // Content is cast to string, so non-string content throws InvalidCastException, and
            // null passes through as null.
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

        /// <summary>
        /// The getter reads the file's Name. The setter keeps the current extension: with FileName
        /// Rules.cs, setting Name to Helpers gives Helpers.cs. Without an extension,
        /// Path.GetExtension returns empty and the value is used as is.
        /// </summary>
        public virtual string Name
        {
            get { return _autoringCodeModule.Name; }
            set
            {
                string ext = Path.GetExtension(FileName);
                _autoringCodeModule.FileName = value + ext;
            }
        }

        public virtual Project Project
        {
            // Each read returns a new ProjectClass built without arguments; PropertyTemplate and
            // Template below do the same, and all three setters ignore their value.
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

    /// <summary>
    /// DefaultMember Item lets late-bound callers index the collection with a position or a name.
    /// Item and Count see only files whose extension matches the project's default language.
    /// </summary>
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
        /// Copies a disk file into the container. The new project file takes only the file-name
        /// part of the path, so C:\src\Util.cs becomes Util.cs, and its content is the whole file
        /// text. The copy is added and saved, and the path itself is not kept.
        /// </summary>
        public virtual CodeModule AddExisting(string FileName)
        {
            SourceCode.Framework.IProjectFile codeModule = _authoringCodeModules.CreateNewFile();
            codeModule.FileName = Path.GetFileName(FileName);
            // StreamReader detects the encoding from a byte order mark and reads UTF-8 otherwise;
            // a missing or unreadable file throws here, before the new file is added to Files or
            // saved.
            using (StreamReader reader = new StreamReader(FileName))
            {
                codeModule.Content = reader.ReadToEnd();
            }

            _authoringCodeModules.Files.Add(codeModule);
            codeModule.Save();
            return new CodeModuleClass(codeModule);
        }

        /// <summary>
        /// Builds the name from Name plus .cs or .vb by the project language, so Helpers in a
        /// Visual Basic project becomes Helpers.vb. The file is added but not saved here, unlike in
        /// AddExisting.
        /// </summary>
        public virtual CodeModule AddNew(string Name, string FileName)
        {
            SourceCode.Framework.IProjectFile codeModule = _authoringCodeModules.CreateNewFile();
            codeModule.FileName = Name + ((Language == SourceCode.Framework.SupportedLanguages.CSharp) ? ".cs" : ".vb");
            _authoringCodeModules.Files.Add(codeModule);
            return new CodeModuleClass(codeModule);
        }

        /// <summary>
        /// Finds the owning project. A build project is used directly, a subproject defers to its
        /// ParentProject, and a folder goes through its Project first. Any other container, or a
        /// result that is not an IProject, leaves proj null, and C# is assumed.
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
                    // A direct cast, so a folder whose Project is not an IBuildProject throws
                    // InvalidCastException here.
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

        /// <summary>
        /// An int index counts within the list filtered by language, so in a C# container Item(0)
        /// is the first .cs file in the order GetAllFiles returns, and an index out of range throws
        /// from Array.GetValue. A string index looks the name up in Files directly, without the
        /// extension filter. Any other index type returns null.
        /// </summary>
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

            if (Index is string)
            {
                SourceCode.Framework.IProjectFile autoringCodeModule = _authoringCodeModules.Files[(string)Index];
                return new CodeModuleClass(autoringCodeModule);
            }
            else if (Index is int)
            {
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
        /// Counts only files of the project language, so it can be smaller than Files when other
        /// files exist, while a string Item lookup can still reach those other files; writes are
        /// ignored.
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
        /// <summary>
        /// Creates an authoring event with the given name and type and wraps it in EventClass. A
        /// value outside Client, IPC and Server, such as (EnumEvent)0, falls back to Server.
        /// </summary>
        public static EventClass CreateEvent(string name, EnumEvent eventType)
        {
            InteropEvent authoringEvent = new InteropEvent();
            authoringEvent.Name = name;
            EventClass returnEvent;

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

    /// <summary>
    /// Numbered explicitly from 1, so a zero value, as default(EnumDataType) gives, matches no
    /// member.
    /// </summary>
    public enum EnumDataType {
        
        TypeBoolean = 1,
        
        TypeDate = 2,
        
        TypeDecimal = 3,
        
        TypeDouble = 4,
        
        TypeInteger = 5,
        
        TypeLong = 6,
        
        TypeString = 7,
        
        TypeBinary = 8,
    }

    /// <summary>
    /// CreateEvent maps each member to the authoring EventTypes value of the same name.
    /// </summary>
    public enum EnumEvent {
        
        Server = 1,
        
        Client = 2,
        
        IPC = 3,
    }

    /// <summary>
    /// GetLanguage maps authoring VisualBasic to VBasic and every other authoring language to
    /// CSharp; SetLanguage treats any value except CSharp as Visual Basic.
    /// </summary>
    public enum EnumLanguage {
        
        CSharp = 1,
        
        VBasic = 2,
    }

    /// <summary>
    /// Sunday is 1 here, while System.DayOfWeek puts Sunday at 0, so converting adds one:
    /// DayOfWeek.Monday (1) becomes EnumWeekDay.Monday (2).
    /// </summary>
    public enum EnumWeekDay {
        
        Sunday = 1,

        Monday = 2,

        Tuesday = 3,

        Wednesday = 4,

        Thursday = 5,

        Friday = 6,

        Saturday = 7,
    }

    /// <summary>
    /// Defines the PropertyTemplateType enumeration.
    /// </summary>
    internal enum PropertyTemplateType {

        /// <summary>
        /// Specifies the ActivityGeneral property type.
        /// </summary>
        ActivityGeneral,

        /// <summary>
        /// Specifies the PrecedingRule property type.
        /// </summary>
        PrecedingRule,

        /// <summary>
        /// Specifies the StartRule property type.
        /// </summary>
        StartRule,

        /// <summary>
        /// Specifies the DestinationRule property type.
        /// </summary>
        DestinationRule,

        /// <summary>
        /// Specifies the SucceedingRule property type.
        /// </summary>
        SucceedingRule,

        /// <summary>
        /// Specifies the Exception property type.
        /// </summary>
        Exception,
    }

    /// <summary>
    /// COM clients see the Guid attribute's value as this interface's identifier.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("6F71E165-4A0D-43A4-A043-8509E410C643")]
    public interface IApplication {
        Solution Solution {
            get;
            set;
        }
        bool Visible {
            get;
            set;
        }
        ApplicationTemplates Templates {
            get;
            set;
        }
        ApplicationPropertyTemplates PropertyTemplates {
            get;
            set;
        }
        Macros Macros {
            get;
            set;
        }

        void Quit();
    }

    /// <summary>
    /// DefaultMember Item makes Item the default member for late-bound callers. Item takes object
    /// so one member serves both positions and names, as CodeModulesClass.Item does with int and
    /// string.
    /// </summary>
    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface IActivities {
        int Count {
            get;
            set;
        }

        Activity Item(object Index);

        Activity Add(string Name, int X, int Y);

        void Remove(object Index);
    }

    /// <summary>
    /// When a CodeItemClass has an Activity as its parent, it reads this interface's Process to
    /// find language and imports, and its Application for the code item's application.
    /// </summary>
    public interface IActivity {
        bool IsStart {
            get;
            set;
        }
        int Slots {
            get;
            set;
        }
        Lines StartLines {
            get;
            set;
        }
        Lines FinishLines {
            get;
            set;
        }
        int Height {
            get;
            set;
        }
        int Width {
            get;
            set;
        }
        int Left {
            get;
            set;
        }
        int Top {
            get;
            set;
        }
        int Priority {
            get;
            set;
        }
        int ExpectedDuration {
            get;
            set;
        }
        CodeItem PrecRule {
            get;
            set;
        }
        CodeItem StartRule {
            get;
            set;
        }
        CodeItem DestRule {
            get;
            set;
        }
        CodeItem SucRule {
            get;
            set;
        }
        CodeItem Exception {
            get;
            set;
        }
        XmlFields XmlFields {
            get;
            set;
        }
        DataFields DataFields {
            get;
            set;
        }
        Events Events {
            get;
            set;
        }
        Escalations Escalations {
            get;
            set;
        }
        WorkingHours WorkingHours {
            get;
            set;
        }
        uint Color {
            get;
            set;
        }
        bool Transaction {
            get;
            set;
        }
        Application Application {
            get;
            set;
        }
        Template Template {
            get;
            set;
        }
        Process Process {
            get;
            set;
        }
        PropertyTemplate PropertyTemplate {
            get;
            set;
        }
        Project Project {
            get;
            set;
        }
        string Name {
            get;
            set;
        }
        string Description {
            get;
            set;
        }
        string MetaData {
            get;
            set;
        }
        Notes Notes {
            get;
            set;
        }
    }

    /// <summary>
    /// Adds a read-only HasTemplate to Event; unlike most properties in this model, it has no
    /// setter.
    /// </summary>
    public interface Event2 : Event, IEvent {
        bool HasTemplate {
            get;
        }
    }

    /// <summary>
    /// Events are added through one method per EnumEvent kind instead of a type argument;
    /// InteropFactory.CreateEvent performs the same mapping.
    /// </summary>
    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface IEvents {
        int Count {
            get;
            set;
        }

        Event Item(object Index);

        Event AddServerEvent(string Name);

        Event AddClientEvent(string Name);

        Event AddIPCEvent(string Name);

        void Remove(object Index);
    }

    /// <summary>
    /// Value is typed object, so this interface does not tie the stored value's runtime type to
    /// Type.
    /// </summary>
    public interface IDataField {
        string Name {
            get;
            set;
        }
        EnumDataType Type {
            get;
            set;
        }
        bool Audit {
            get;
            set;
        }
        bool OnDemand {
            get;
            set;
        }
        bool Hidden {
            get;
            set;
        }
        string MetaData {
            get;
            set;
        }
        object Value {
            get;
            set;
        }
    }

    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface IDataFields {
        int Count {
            get;
            set;
        }

        DataField Item(object Index);

        DataField Add(string Name);

        void Remove(object Index);
        object Parent {
            get;
            set;
        }
        PropertyTemplate PropertyTemplate {
            get;
            set;
        }
    }

    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface ILines {
        int Count {
            get;
            set;
        }

        Line Item(object Index);

        /// <summary>
        /// The start and end activities are passed as strings, together with explicit start and end
        /// coordinates, and Type is a plain int instead of an enum.
        /// </summary>
        Line Add(string Name, string Source, string Destination, int Type, string Label, int SourceX, int SourceY
                    , int DestX, int DestY);

        void Remove(object Index);
    }

    /// <summary>
    /// With a Line parent, CodeItemClass reads Process for language and imports, and Application
    /// for the application, as it does for an activity.
    /// </summary>
    public interface ILine {
        string Name {
            get;
            set;
        }
        string Description {
            get;
            set;
        }
        CodeItem Exception {
            get;
            set;
        }
        Activity StartActivity {
            get;
            set;
        }
        Activity FinishActivity {
            get;
            set;
        }
        uint Color {
            get;
            set;
        }
        string Label {
            get;
            set;
        }
        int LabelX {
            get;
            set;
        }
        int LabelY {
            get;
            set;
        }
        int StartX {
            get;
            set;
        }
        int StartY {
            get;
            set;
        }
        int FinishX {
            get;
            set;
        }
        int FinishY {
            get;
            set;
        }
        Application Application {
            get;
            set;
        }
        Template Template {
            get;
            set;
        }
        Process Process {
            get;
            set;
        }
        PropertyTemplate PropertyTemplate {
            get;
            set;
        }
        string MetaData {
            get;
            set;
        }
        CodeItem LineRule {
            get;
            set;
        }
        Notes Notes {
            get;
            set;
        }
    }

    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface IEscalations {
        int Count {
            get;
            set;
        }

        Escalation Item(object Index);

        Escalation Add(string Name);

        void Remove(object Index);
    }

    /// <summary>
    /// With an Escalation parent, CodeItemClass resolves language and process through Activity, but
    /// its Application getter does not read Application from an escalation.
    /// </summary>
    public interface IEscalation {
        string Name {
            get;
            set;
        }
        string Description {
            get;
            set;
        }
        CodeItem Rule {
            get;
            set;
        }
        CodeItem Action {
            get;
            set;
        }
        Activity Activity {
            get;
            set;
        }
        Application Application {
            get;
            set;
        }
        Template Template {
            get;
            set;
        }
        Project Project {
            get;
            set;
        }
        PropertyTemplate PropertyTemplate {
            get;
            set;
        }
        string MetaData {
            get;
            set;
        }
    }

    /// <summary>
    /// With an Event parent, CodeItemClass reads Application directly and resolves language and
    /// process through Activity.
    /// </summary>
    public interface IEvent {
        string Name {
            get;
            set;
        }
        string Description {
            get;
            set;
        }
        CodeItem CodeItem {
            get;
            set;
        }
        EnumEvent Type {
            get;
            set;
        }
        Application Application {
            get;
            set;
        }
        Template Template {
            get;
            set;
        }
        Project Project {
            get;
            set;
        }
        Activity Activity {
            get;
            set;
        }
        bool Transaction {
            get;
            set;
        }
        int Priority {
            get;
            set;
        }
        int ExpectedDuration {
            get;
            set;
        }
        CodeItem Exception {
            get;
            set;
        }
        Notes Notes {
            get;
            set;
        }
        PropertyTemplate PropertyTemplate {
            get;
            set;
        }
        string MetaData {
            get;
            set;
        }
    }

    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface IDestinationQueues {
        int Count {
            get;
            set;
        }

        DestinationQueue Item(object Index);

        DestinationQueue Add(string Name);

        void Remove(object Index);
    }

    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface IProjects {
        int Count {
            get;
            set;
        }

        Project Item(object Index);

        /// <summary>
        /// Takes EnumLanguage, the same enum CodeItemClass reads from ProjectClass.Language when a
        /// code item's parent is a project.
        /// </summary>
        Project AddNew(string Name, string Path, EnumLanguage Language);

        Project AddExisting(string FileName);

        void Remove(object Index);
    }

    /// <summary>
    /// CodeModules returns the collection type that CodeModulesClass implements; its Item and Count
    /// follow the project's default language.
    /// </summary>
    public interface IProject {
        string Name {
            get;
            set;
        }
        string Description {
            get;
            set;
        }
        string ApplicationPath {
            get;
            set;
        }
        EnumLanguage Language {
            get;
            set;
        }
        ProcessFolder ProcessFolder {
            get;
            set;
        }
        Application Application {
            get;
            set;
        }
        ExportServers ExportServers {
            get;
            set;
        }
        StringTable StringTable {
            get;
            set;
        }
        Template Template {
            get;
            set;
        }
        CodeModules CodeModules {
            get;
            set;
        }
        WorkingHours WorkingHours {
            get;
            set;
        }
        References References {
            get;
            set;
        }
        PropertyTemplate PropertyTemplate {
            get;
            set;
        }
        string FileName {
            get;
            set;
        }
        Imports Imports {
            get;
            set;
        }
        DestinationQueues DestinationQueues {
            get;
            set;
        }

        void Save();
    }

    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface IReferences {
        int Count {
            get;
            set;
        }

        Reference Item(object Index);

        Reference Add(string Name, string FullName, bool GlobalAssemblyCache);

        void Remove(object Index);
        PropertyTemplate PropertyTemplate {
            get;
            set;
        }
        string ReferenceFolder {
            get;
            set;
        }
    }

    public interface IReference {
        string Name {
            get;
            set;
        }
        string FullName {
            get;
            set;
        }
        bool GlobalAssemblyCache {
            get;
            set;
        }
    }

    public interface ISolution {
        Application Application {
            get;
            set;
        }

        Projects Projects {
            get;
            set;
        }

        Project ActiveProject {
            get;
            set;
        }

        Process ActiveProcess {
            get;
            set;
        }

        string Name {
            get;
            set;
        }

        string FileName {
            get;
            set;
        }

        void Open(string FileName);

        void Create(string Name, string Path);

        /// <summary>
        /// OptionalAttribute marks Save as optional in metadata, so COM and late-bound callers may
        /// omit it; IProcess.Close below uses the same marking.
        /// </summary>
        void Close([System.Runtime.InteropServices.Optional] bool Save);

        void Save();

        void AddToSourceSafe(string Database, string UserName, string Password, string SolutionPath);

        void RemoveFromSourceSafe();

        bool IsOpen();
    }

    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface IProcesses {
        Process Item(object Index);

        Process AddNew(string Name, string Path);

        Process AddExisting(string Path);

        void Remove(object Index);
        int Count {
            get;
            set;
        }
        ProcessFolder Folder {
            get;
            set;
        }
    }

    /// <summary>
    /// For a Process parent, CodeItemClass casts to ProcessClass to read AuthoringProcess, so its
    /// language lookup depends on that concrete class.
    /// </summary>
    public interface IProcess {
        string Name {
            get;
            set;
        }

        string FileName {
            get;
            set;
        }

        Application Application {
            get;
            set;
        }

        void Open();

        void Close([System.Runtime.InteropServices.Optional] bool Save);

        void Save();

        /// <summary>
        /// Reports success through the return value and passes text back through the ref Results
        /// argument, so C# callers must pass an initialised string variable.
        /// </summary>
        bool Export(string ExportServer, ref string Results);

        bool IsOpen();
        ProcessFolder ProcessFolder {
            get;
            set;
        }
        Lines Lines {
            get;
            set;
        }
        Activities Activities {
            get;
            set;
        }
        DataFields DataFields {
            get;
            set;
        }
        XmlFields XmlFields {
            get;
            set;
        }
        Template Template {
            get;
            set;
        }
        Project Project {
            get;
            set;
        }
        PropertyTemplate PropertyTemplate {
            get;
            set;
        }
        string Description {
            get;
            set;
        }
        WorkingHours WorkingHours {
            get;
            set;
        }
        int Priority {
            get;
            set;
        }
        int ExpectedDuration {
            get;
            set;
        }
        CodeItem Exception {
            get;
            set;
        }
        string TechnicalOwner {
            get;
            set;
        }
        string BusinessOwner {
            get;
            set;
        }
        string MetaData {
            get;
            set;
        }
        Notes Notes {
            get;
            set;
        }
    }

    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface IProcessFolders {
        int Count {
            get;
            set;
        }

        ProcessFolder Item(object Index);

        ProcessFolder Add(string Name);

        void Remove(object Index);
    }

    public interface IProcessFolder {
        string Name {
            get;
            set;
        }

        Processes Processes {
            get;
            set;
        }

        ProcessFolders ProcessFolders {
            get;
            set;
        }
    }

    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface ITemplates {
        int Count {
            get;
            set;
        }

        Template Item(object Index);

        Template Add(string Name);

        void Remove(object Index);
    }

    public interface ITemplate {
        Application Application {
            get;
            set;
        }
        string Name {
            get;
            set;
        }
        string Description {
            get;
            set;
        }
        string Type {
            get;
            set;
        }
        string Data {
            get;
            set;
        }
        string AssemblyPath {
            get;
            set;
        }
        TemplateGroup TemplateGroup {
            get;
            set;
        }
    }

    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface ITemplateGroups {
        int Count {
            get;
            set;
        }

        TemplateGroup Item(object Index);

        TemplateGroup Add(string Name);

        void Remove(object Index);
    }

    public interface ITemplateGroup {
        string Name {
            get;
            set;
        }
    }

    public interface IMacros {
        MacroModules Modules {
            get;
            set;
        }
        References References {
            get;
            set;
        }
        Imports Imports {
            get;
            set;
        }
    }

    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface IMacroModules {
        int Count {
            get;
            set;
        }

        MacroModule Item(object Index);
    }

    public interface IMacroModule {
        string Name {
            get;
            set;
        }

        void ExecuteMacro(string Name);
    }

    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface ICodeModules {
        int Count {
            get;
            set;
        }

        CodeModule Item(object Index);

        CodeModule AddNew(string Name, string FileName);

        CodeModule AddExisting(string FileName);

        void Remove(object Index);
    }

    public interface ICodeModule {
        string Name {
            get;
            set;
        }
        Application Application {
            get;
            set;
        }
        Project Project {
            get;
            set;
        }
        string Description {
            get;
            set;
        }
        string FileName {
            get;
            set;
        }
        string Code {
            get;
            set;
        }
        Template Template {
            get;
            set;
        }
        PropertyTemplate PropertyTemplate {
            get;
            set;
        }

        void Save();

        void Close(bool Save);

        void Open();

        bool IsOpen();
    }

    public interface IApplicationTemplates {
        Templates Process {
            get;
            set;
        }
        Templates Activity {
            get;
            set;
        }
        Templates Line {
            get;
            set;
        }
        Templates Event {
            get;
            set;
        }
        Templates Escalation {
            get;
            set;
        }
        Templates Project {
            get;
            set;
        }
        Templates Solution {
            get;
            set;
        }
        Templates CodeModule {
            get;
            set;
        }
    }

    public interface IApplicationPropertyTemplates {
        PropertyTemplates Process {
            get;
            set;
        }
        PropertyTemplates Activity {
            get;
            set;
        }
        PropertyTemplates Line {
            get;
            set;
        }
        PropertyTemplates Event {
            get;
            set;
        }
        PropertyTemplates Escalation {
            get;
            set;
        }
        PropertyTemplates Project {
            get;
            set;
        }
        PropertyTemplates References {
            get;
            set;
        }
        PropertyTemplates StringTable {
            get;
            set;
        }
        PropertyTemplates Exception {
            get;
            set;
        }
        PropertyTemplates ExportServers {
            get;
            set;
        }
        PropertyTemplates PrecRule {
            get;
            set;
        }
        PropertyTemplates StartRule {
            get;
            set;
        }
        PropertyTemplates DestRule {
            get;
            set;
        }
        PropertyTemplates SucRule {
            get;
            set;
        }
        PropertyTemplates LineRule {
            get;
            set;
        }
        PropertyTemplates EscRule {
            get;
            set;
        }
        PropertyTemplates Imports {
            get;
            set;
        }
        PropertyTemplates CodeModule {
            get;
            set;
        }
        PropertyTemplates DataFields {
            get;
            set;
        }
        PropertyTemplates EscAction {
            get;
            set;
        }
        PropertyTemplates XmlFields {
            get;
            set;
        }
        PropertyTemplates WorkingHours {
            get;
            set;
        }
        PropertyTemplates EventCodeItem {
            get;
            set;
        }
        PropertyTemplates DestinationQueue {
            get;
            set;
        }
    }

    /// <summary>
    /// PropertyTemplates extends this with a this[object] indexer, so an implementation serves both
    /// Item and the indexer.
    /// </summary>
    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface IPropertyTemplates {
        int Count {
            get;
            set;
        }

        PropertyTemplate Item(object Index);

        PropertyTemplate Add(string Name);

        void Remove(object Index);
    }

    public interface IPropertyTemplate {
        string Name {
            get;
            set;
        }
        string Type {
            get;
            set;
        }
        string AssemblyPath {
            get;
            set;
        }
        string Data {
            get;
            set;
        }
    }

    /// <summary>
    /// CodeItemClass implements this with AllowEdit and Implemented always true and MetaData always
    /// empty, and it ignores writes to all three.
    /// </summary>
    public interface ICodeItem {
        PropertyTemplate PropertyTemplate {
            get;
            set;
        }
        Application Application {
            get;
            set;
        }
        string Code {
            get;
            set;
        }
        object Parent {
            get;
            set;
        }
        bool Implemented {
            get;
            set;
        }
        bool AllowEdit {
            get;
            set;
        }
        string MetaData {
            get;
            set;
        }

        void OpenCodeWindow();

        void SaveCodeWindow();

        void CloseCodeWindow();
    }

    /// <summary>
    /// Adds SetCode, which rebuilds the template on its own; the Code setter calls it after
    /// updating its cache.
    /// </summary>
    public interface ICodeItem2 : ICodeItem {
        void SetCode(string code);
    }

    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface IStringTable {
        int Count {
            get;
            set;
        }
        Project Project {
            get;
            set;
        }

        StringTableEntry Item(object Index);

        StringTableEntry Add(string Name, string Value);

        void Remove(object Index);
        PropertyTemplate PropertyTemplate {
            get;
            set;
        }
    }

    public interface IStringTableEntry {
        string Name {
            get;
            set;
        }
        string Value {
            get;
            set;
        }
    }

    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface IXmlFields {
        int Count {
            get;
            set;
        }

        XmlField Item(object Index);

        XmlField Add(string Name);

        void Remove(object Index);
        object Parent {
            get;
            set;
        }
        PropertyTemplate PropertyTemplate {
            get;
            set;
        }
    }

    public interface IXmlField {
        string Name {
            get;
            set;
        }
        string Schema {
            get;
            set;
        }
        string Xsl {
            get;
            set;
        }
        bool Audit {
            get;
            set;
        }
        bool OnDemand {
            get;
            set;
        }
        bool Hidden {
            get;
            set;
        }
        string MetaData {
            get;
            set;
        }
    }

    public interface INotes {
        string RTF {
            get;
            set;
        }
        string Text {
            get;
            set;
        }
        int Top {
            get;
            set;
        }
        int Left {
            get;
            set;
        }
        int Width {
            get;
            set;
        }
        int Height {
            get;
            set;
        }
        bool Visible {
            get;
            set;
        }
    }

    public interface IWorkingHours {
        Application Application {
            get;
            set;
        }
        bool UseParent {
            get;
            set;
        }
        WeekDays WeekDays {
            get;
            set;
        }
        ExceptionDays ExceptionDays {
            get;
            set;
        }
        PropertyTemplate PropertyTemplate {
            get;
            set;
        }
    }

    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface IWeekDays {
        int Count {
            get;
            set;
        }

        WeekDay Item(object Index);
    }

    /// <summary>
    /// Start and end are held as separate short hours and minutes; Day uses the EnumWeekDay
    /// numbering, which starts with Sunday = 1.
    /// </summary>
    public interface IWeekDay {
        EnumWeekDay Day {
            get;
            set;
        }
        short FromHour {
            get;
            set;
        }
        short FromMinute {
            get;
            set;
        }
        short ToHour {
            get;
            set;
        }
        short ToMinute {
            get;
            set;
        }
        bool Working {
            get;
            set;
        }
        string MetaData {
            get;
            set;
        }
    }

    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface IExceptionDays {
        int Count {
            get;
            set;
        }

        ExceptionDay Item(object Index);

        ExceptionDay Add(string Name);

        void Remove(object Index);
    }

    /// <summary>
    /// Day and Month are shorts and there is no year member, so an entry names a day of a month
    /// with no year attached.
    /// </summary>
    public interface IExceptionDay {
        short Day {
            get;
            set;
        }
        short Month {
            get;
            set;
        }
        bool Working {
            get;
            set;
        }
        short FromHour {
            get;
            set;
        }
        short FromMinute {
            get;
            set;
        }
        short ToHour {
            get;
            set;
        }
        short ToMinute {
            get;
            set;
        }
        string MetaData {
            get;
            set;
        }
    }

    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface IExportServers {
        int Count {
            get;
            set;
        }

        ExportServer Item(object Index);

        ExportServer Add(string Name);

        void Remove(object Index);
        PropertyTemplate PropertyTemplate {
            get;
            set;
        }
    }

    /// <summary>
    /// Carries its own StringTable, separate from the one IProject exposes.
    /// </summary>
    public interface IExportServer {
        string Name {
            get;
            set;
        }
        string ConnectionString {
            get;
            set;
        }
        bool WindowsAuthentication {
            get;
            set;
        }
        string Server {
            get;
            set;
        }
        StringTable StringTable {
            get;
            set;
        }
    }

    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface IImports {
        int Count {
            get;
            set;
        }

        Import Item(object Index);

        Import Add(string Name);

        void Remove(object Index);
        PropertyTemplate PropertyTemplate {
            get;
            set;
        }
    }

    public interface IImport {
        string Name {
            get;
            set;
        }
    }

    public interface IDestinationQueue {
        string Name {
            get;
            set;
        }
        string Data {
            get;
            set;
        }
        Application Application {
            get;
            set;
        }
        PropertyTemplate PropertyTemplate {
            get;
            set;
        }
    }

    // The object types as scripts name them: each carries the members of its I* interface and is
    // implemented by the class of the same name with the suffix "Class".
    public interface Application : IApplication {
    }

    public interface Solution : ISolution {
    }

    public interface Projects : IProjects {
    }

    public interface Project : IProject {
    }

    public interface Processes : IProcesses {
    }

    /// <summary>
    /// CodeItemClass tests parents with 'is Process' but then casts them to ProcessClass for
    /// language and imports.
    /// </summary>
    public interface Process : IProcess {
    }

    public interface ProcessFolders : IProcessFolders {
    }

    public interface ProcessFolder : IProcessFolder {
    }

    public interface Activities : IActivities {
    }

    public interface Activity : IActivity {
    }

    public interface Events : IEvents {
    }

    public interface Event : IEvent {
    }

    public interface Lines : ILines {
    }

    public interface Line : ILine {
    }

    /// <summary>
    /// CodeItemClass implements CodeItem, ICodeItem2 and ICodeItem, and it is the only
    /// implementation of these shown here.
    /// </summary>
    public interface CodeItem : ICodeItem {
    }

    public interface CodeModules : ICodeModules {
    }

    public interface CodeModule : ICodeModule {
    }

    public interface DataFields : IDataFields {
    }

    public interface DataField : IDataField {
    }

    public interface XmlFields : IXmlFields {
    }

    public interface XmlField : IXmlField {
    }

    public interface Escalations : IEscalations {
    }

    public interface Escalation : IEscalation {
    }

    public interface DestinationQueues : IDestinationQueues {
    }

    public interface DestinationQueue : IDestinationQueue {
    }

    public interface Templates : ITemplates {
    }

    public interface Template : ITemplate {
    }

    public interface TemplateGroups : ITemplateGroups {
    }

    public interface TemplateGroup : ITemplateGroup {
    }

    public interface PropertyTemplates : IPropertyTemplates {
        // Scripts and C# callers index the collection: templates[0], templates["Name"].
        PropertyTemplate this[object Index] { get; }
    }

    public interface PropertyTemplate : IPropertyTemplate {
    }

    public interface ApplicationTemplates : IApplicationTemplates {
    }

    public interface ApplicationPropertyTemplates : IApplicationPropertyTemplates {
    }

    public interface StringTable : IStringTable {
    }

    public interface StringTableEntry : IStringTableEntry {
    }

    public interface WorkingHours : IWorkingHours {
    }

    public interface WeekDays : IWeekDays {
    }

    public interface WeekDay : IWeekDay {
    }

    public interface ExceptionDays : IExceptionDays {
    }

    public interface ExceptionDay : IExceptionDay {
    }

    public interface ExportServers : IExportServers {
    }

    public interface ExportServer : IExportServer {
    }

    public interface Imports : IImports {
    }

    public interface Import : IImport {
    }

    public interface References : IReferences {
    }

    public interface Reference : IReference {
    }

    public interface Notes : INotes {
    }

    public interface Macros : IMacros {
    }

    public interface MacroModules : IMacroModules {
    }

    public interface MacroModule : IMacroModule {
    }
}
