using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SourceCode.Framework;
using SourceCode.Framework.Collections;
using SourceCode.Framework.Deployment;

namespace SourceCode.Workflow.Authoring
{
    /// <summary>
    /// Base of the items of a process: a GUID, a name, a description and metadata, all saved
    /// with the process.
    /// </summary>
    public abstract class K2Object : SourceCode.Framework.Design.NamedObject
    {
        private Guid _guid = Guid.NewGuid();
        private K2Image _image;

        public Guid Guid
        {
            get { return _guid; }
            set { OnNotifyPropertyChanged("Guid", ref _guid, value); }
        }

        /// <summary>The image the designer shows, made once by CreateImage.</summary>
        public virtual K2Image Image
        {
            get { return _image ?? (_image = CreateImage()); }
        }

        protected virtual K2Image CreateImage()
        {
            return null;
        }

        /// <summary>The first container of the given type above this item.</summary>
        protected T FindContainer<T>() where T : PersistableObject
        {
            for (PersistableObject c = Container; c != null; c = c.Container)
                if (c is T)
                    return (T)c;
            return null;
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Guid", _guid);
        }

        /// <summary>Saves a child object under the name when there is one.</summary>
        protected static void SaveItem(ISerializationInfo content, string name, PersistableObject item)
        {
            if (item != null)
                content.SetProperty(name, item);
        }

        /// <summary>The child object saved under the name, or the current one when none was saved.</summary>
        protected static T LoadItem<T>(ISerializationInfo content, string name, T current) where T : PersistableObject
        {
            return content.HasProperty(name) ? (T)content.GetPropertyAsPersistableObject(name) : current;
        }

        protected static int LoadInteger(ISerializationInfo content, string name, int current)
        {
            return content.HasProperty(name) ? content.GetPropertyAsInteger(name) : current;
        }

        protected static bool LoadBoolean(ISerializationInfo content, string name, bool current)
        {
            return content.HasProperty(name) ? content.GetPropertyAsBoolean(name) : current;
        }

        protected static string LoadString(ISerializationInfo content, string name, string current)
        {
            return content.HasProperty(name) ? content.GetPropertyAsString(name) : current;
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Guid"))
                _guid = content.GetPropertyAsGuid("Guid");
        }
    }

    /// <summary>Items of a process owned by a parent, found by name (case-sensitive).</summary>
    public class K2ObjectCollection<TParent, TItem> : PersistableObjectCollectionBase<TParent, TItem>
        where TParent : PersistableObject
        where TItem : SourceCode.Framework.Design.NamedObject
    {
        public K2ObjectCollection(TParent parent)
            : base(parent)
        {
        }

        protected override int GetItemIndexByName(string name)
        {
            for (int i = 0; i < Count; i++)
                if (this[i] != null && this[i].Name == name)
                    return i;
            return -1;
        }

        public void Remove(string name)
        {
            int index = GetItemIndexByName(name);
            if (index >= 0)
                RemoveAt(index);
        }
    }

    /// <summary>
    /// A workflow process: activities joined by lines, process-level data and XML fields, and
    /// the views the designers keep of it.
    /// </summary>
    public class Process : K2Object, IWizardConfigurable, IServiceProvider, IProjectFileContent
    {
        /// <summary>The extension of process files.</summary>
        public const string FileExtension = ".kprx";
        private readonly SourceCode.ProjectSystem.ReferenceCollection _references;
        private WorkingHours _workingHours;
        private string _businessOwner;
        private string _technicalOwner;
        private int _expectedDuration;
        private int _priority;
        private SupportedLanguages _defaultLanguage;
        private WorkflowView _currentView;
        private readonly System.ComponentModel.Design.ServiceContainer _services = new System.ComponentModel.Design.ServiceContainer();
        private readonly K2ObjectCollection<Process, Activity> _activities;
        private readonly K2ObjectCollection<Process, Line> _lines;
        private readonly DataFieldCollection _dataFields;
        private readonly XmlFieldCollection _xmlFields;
        private readonly K2ObjectCollection<Process, WorkflowView> _views;
        private string _serverFolderPath;
        private WizardDefinition _wizardDefinition;
        private ExecutableItem _finishRule;

        public Process()
        {
            _activities = new K2ObjectCollection<Process, Activity>(this);
            _lines = new K2ObjectCollection<Process, Line>(this);
            _dataFields = new DataFieldCollection(this);
            _xmlFields = new XmlFieldCollection(this);
            _views = new K2ObjectCollection<Process, WorkflowView>(this);
            _references = new SourceCode.ProjectSystem.ReferenceCollection(this);
            WorkingHours = new WorkingHours();
        }

        public string BusinessOwner
        {
            get { return _businessOwner; }
            set { OnNotifyPropertyChanged("BusinessOwner", ref _businessOwner, value); }
        }

        public string TechnicalOwner
        {
            get { return _technicalOwner; }
            set { OnNotifyPropertyChanged("TechnicalOwner", ref _technicalOwner, value); }
        }

        public int ExpectedDuration
        {
            get { return _expectedDuration; }
            set { OnNotifyPropertyChanged("ExpectedDuration", ref _expectedDuration, value); }
        }

        public int Priority
        {
            get { return _priority; }
            set { OnNotifyPropertyChanged("Priority", ref _priority, value); }
        }

        /// <summary>The language of the process's code.</summary>
        public SupportedLanguages DefaultLanguage
        {
            get { return _defaultLanguage; }
            set { OnNotifyPropertyChanged("DefaultLanguage", ref _defaultLanguage, value); }
        }

        public WorkingHours WorkingHours
        {
            get { return _workingHours; }
            set { OnNotifyPropertyChanged("WorkingHours", ref _workingHours, value); }
        }

        /// <summary>The assemblies the process's code is built against.</summary>
        public SourceCode.ProjectSystem.ReferenceCollection References
        {
            get { return _references; }
        }

        /// <summary>The activity the process starts at, or null.</summary>
        public StartActivity StartActivity
        {
            get { return _activities.OfType<StartActivity>().FirstOrDefault(); }
        }

        /// <summary>The view the designer shows.</summary>
        public WorkflowView CurrentView
        {
            get { return _currentView; }
            set { OnNotifyPropertyChanged("CurrentView", ref _currentView, value); }
        }

        /// <summary>The file name of the process in its project: its name with the process extension.</summary>
        public string FileName
        {
            get { return Name + FileExtension; }
        }

        /// <summary>The project file holding the process, once it is a file's content.</summary>
        public IProjectFile ProjectFile { get; set; }

        /// <summary>The project of the file holding the process, or null.</summary>
        public IProject Project
        {
            get { return ProjectFile == null ? null : ProjectFile.Project; }
        }

        /// <summary>The path of the file holding the process in its project; null when it is no file's content.</summary>
        public string FullFileName
        {
            get
            {
                if (ProjectFile == null)
                    return null;
                return Project == null || Project.FolderPath == null ? ProjectFile.FileName : Path.Combine(Project.FolderPath, ProjectFile.FileName);
            }
        }

        /// <summary>Decides when the process is finished.</summary>
        public ExecutableItem FinishRule
        {
            get { return _finishRule; }
            set { OnNotifyPropertyChanged("FinishRule", ref _finishRule, value); }
        }

        /// <summary>Writes the process to its project file (when it has one).</summary>
        public void Save()
        {
            if (ProjectFile != null)
                ProjectFile.Save();
        }

        /// <summary>Writes the process to the file, as the designer writes it.</summary>
        public void SaveAs(string fileName)
        {
            using (FileStream stream = File.Create(fileName))
            using (SerializationInfoProvider provider = new SerializationInfoProvider())
                provider.Save(this, stream);
        }

        /// <summary>
        /// Brings the context code of the process up to date: for the process and for each activity a
        /// class naming its data fields and XML fields as constants (in the process's language), so
        /// that the project's code reads the fields by names the compiler checks. The code stands in
        /// files of the project generated from the process's file (DependsOn): one file, or with
        /// Multi one file per class; generated files no longer made leave the project. A process that
        /// is no project's file has no context code.
        /// </summary>
        public void UpdateCustomContextCode(SourceCode.Workflow.Authoring.Design.Serialization.GenerationOptions options)
        {
            if (ProjectFile == null || Project == null)
                return;
            List<CodeTypeDeclaration> types = new List<CodeTypeDeclaration> { ContextType("Process", _dataFields, _xmlFields) };
            foreach (Activity activity in _activities)
                types.Add(ContextType(activity.Name + "Activity", activity.DataFields, activity.XmlFields));
            bool multi = options == SourceCode.Workflow.Authoring.Design.Serialization.GenerationOptions.Multi;
            bool vb = _defaultLanguage == SupportedLanguages.VisualBasic;
            IProjectFilesContainer container = ProjectFile.ParentFolder ?? (IProjectFilesContainer)Project;
            List<IProjectFile> made = new List<IProjectFile>();
            using (CodeDomProvider provider = CodeDomProvider.CreateProvider(vb ? "VisualBasic" : "CSharp"))
                foreach (CodeTypeDeclaration[] group in multi ? types.Select(t => new[] { t }) : new[] { types.ToArray() })
                {
                    CodeNamespace space = new CodeNamespace(System.Xml.Serialization.CodeIdentifier.MakeValid(Name ?? "Process"));
                    space.Types.AddRange(group);
                    CodeCompileUnit unit = new CodeCompileUnit();
                    unit.Namespaces.Add(space);
                    StringWriter code = new StringWriter();
                    provider.GenerateCodeFromCompileUnit(unit, code, new CodeGeneratorOptions());
                    string fileName = Path.ChangeExtension(ProjectFile.FileName, null) + "." + (multi ? group[0].Name : "Context") + (vb ? ".vb" : ".cs");
                    IProjectFile file = container.Files[fileName];
                    if (file == null)
                    {
                        file = container.CreateNewFile();
                        file.FileName = fileName;
                        container.Files.Add(file);
                    }
                    file.Type = FileTypes.K2Code;
                    file.DependsOn = ProjectFile;
                    file.Content = code.ToString();
                    made.Add(file);
                }
            List<IProjectFile> gone = new List<IProjectFile>();
            foreach (IProjectFile file in container.Files)
                if (file.DependsOn == ProjectFile && !made.Contains(file))
                    gone.Add(file);
            foreach (IProjectFile file in gone)
                container.Files.Remove(file);
        }

        /// <summary>A class of the context code: its DataFields and XmlFields classes hold a constant for each field's name.</summary>
        private static CodeTypeDeclaration ContextType(string name, IEnumerable<K2Object> dataFields, IEnumerable<K2Object> xmlFields)
        {
            CodeTypeDeclaration type = new CodeTypeDeclaration(System.Xml.Serialization.CodeIdentifier.MakeValid(name + "Context"));
            type.Members.Add(FieldNames("DataFields", dataFields));
            type.Members.Add(FieldNames("XmlFields", xmlFields));
            return type;
        }

        private static CodeTypeDeclaration FieldNames(string name, IEnumerable<K2Object> fields)
        {
            CodeTypeDeclaration type = new CodeTypeDeclaration(name);
            System.Xml.Serialization.CodeIdentifiers names = new System.Xml.Serialization.CodeIdentifiers();
            names.AddReserved(name);
            foreach (K2Object field in fields)
                type.Members.Add(new CodeMemberField(typeof(string), names.AddUnique(System.Xml.Serialization.CodeIdentifier.MakeValid(field.Name ?? "Field"), field))
                {
                    Attributes = MemberAttributes.Public | MemberAttributes.Const,
                    InitExpression = new CodePrimitiveExpression(field.Name)
                });
            return type;
        }

        public K2ObjectCollection<Process, Activity> Activities
        {
            get { return _activities; }
        }

        public K2ObjectCollection<Process, Line> Lines
        {
            get { return _lines; }
        }

        public DataFieldCollection DataFields
        {
            get { return _dataFields; }
        }

        public XmlFieldCollection XmlFields
        {
            get { return _xmlFields; }
        }

        public K2ObjectCollection<Process, WorkflowView> Views
        {
            get { return _views; }
        }

        /// <summary>The folder on the server the process is deployed into.</summary>
        public string ServerFolderPath
        {
            get { return _serverFolderPath; }
            set { OnNotifyPropertyChanged("ServerFolderPath", ref _serverFolderPath, value); }
        }

        public WizardDefinition WizardDefinition
        {
            get { return _wizardDefinition; }
            set { OnNotifyPropertyChanged("WizardDefinition", ref _wizardDefinition, value); }
        }

        /// <summary>The services the designer hosting the process offers to its items and wizards.</summary>
        public System.ComponentModel.Design.IServiceContainer Services
        {
            get { return _services; }
        }

        public object GetService(Type serviceType)
        {
            return _services.GetService(serviceType);
        }

        /// <summary>Lets each view add its resources to the deployment package.</summary>
        public void PrepareForDeployment(DeploymentPackage package)
        {
            foreach (WorkflowView view in _views)
                view.OnPrepareForDeployment(package);
        }

        /// <summary>Every event item of the process, activity by activity.</summary>
        public IEnumerable<EventItem> EventItems
        {
            get
            {
                foreach (Activity activity in _activities)
                    foreach (Event e in activity.Events)
                        if (e.EventItem != null)
                            yield return e.EventItem;
            }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            if (_serverFolderPath != null)
                content.SetProperty("ServerFolderPath", _serverFolderPath);
            if (_wizardDefinition != null)
                content.SetProperty("WizardDefinition", _wizardDefinition);
            SaveItem(content, "FinishRule", _finishRule);
            content.SetListProperty("DataFields", _dataFields);
            content.SetListProperty("XmlFields", _xmlFields);
            content.SetListProperty("Activities", _activities);
            content.SetListProperty("Lines", _lines);
            content.SetListProperty("Views", _views);
            content.SetListProperty("References", _references);
            SaveItem(content, "WorkingHours", _workingHours);
            if (_businessOwner != null)
                content.SetProperty("BusinessOwner", _businessOwner);
            if (_technicalOwner != null)
                content.SetProperty("TechnicalOwner", _technicalOwner);
            content.SetProperty("ExpectedDuration", _expectedDuration);
            content.SetProperty("Priority", _priority);
            content.SetProperty("DefaultLanguage", _defaultLanguage);
            if (_currentView != null)
                content.SetProperty("CurrentView", _currentView.Name);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("ServerFolderPath"))
                _serverFolderPath = content.GetPropertyAsString("ServerFolderPath");
            if (content.HasProperty("WizardDefinition"))
                WizardDefinition = (WizardDefinition)content.GetPropertyAsPersistableObject("WizardDefinition");
            FinishRule = LoadItem(content, "FinishRule", _finishRule);
            content.GetListProperty("DataFields", _dataFields);
            content.GetListProperty("XmlFields", _xmlFields);
            // Loaded activities replace the ones a new process starts with (its start activity).
            if (content.HasProperty("Activities"))
                _activities.Clear();
            content.GetListProperty("Activities", _activities);
            content.GetListProperty("Lines", _lines);
            content.GetListProperty("Views", _views);
            content.GetListProperty("References", _references);
            WorkingHours = LoadItem(content, "WorkingHours", _workingHours);
            _businessOwner = LoadString(content, "BusinessOwner", _businessOwner);
            _technicalOwner = LoadString(content, "TechnicalOwner", _technicalOwner);
            _expectedDuration = LoadInteger(content, "ExpectedDuration", _expectedDuration);
            _priority = LoadInteger(content, "Priority", _priority);
            if (content.HasProperty("DefaultLanguage"))
                _defaultLanguage = (SupportedLanguages)content.GetPropertyAsEnum("DefaultLanguage", typeof(SupportedLanguages));
            if (content.HasProperty("CurrentView"))
                _currentView = _views[content.GetPropertyAsString("CurrentView")];
        }
    }

    /// <summary>The events of an activity.</summary>
    public class EventCollection : K2ObjectCollection<Activity, Event>
    {
        public EventCollection(Activity parent)
            : base(parent)
        {
        }
    }

    /// <summary>A step of a process, holding the events that run in it.</summary>
    public class Activity : K2Object, IWizardConfigurable
    {
        private readonly EventCollection _events;
        private WizardDefinition _wizardDefinition;
        private readonly DataFieldCollection _dataFields;
        private readonly XmlFieldCollection _xmlFields;
        private readonly K2ObjectCollection<Activity, Escalation> _escalations;
        private WorkingHours _workingHours;
        private int _expectedDuration;
        private int _priority;
        private int _slots;
        private bool _transaction;
        private ExecutableItem _startRule;
        private ExecutableItem _precedingRule;
        private ExecutableItem _succeedingRule;
        private ExecutableItem _destinationRule;
        private ExecutableItem _exception;

        public Activity()
        {
            _events = new EventCollection(this);
            _dataFields = new DataFieldCollection(this);
            _xmlFields = new XmlFieldCollection(this);
            _escalations = new K2ObjectCollection<Activity, Escalation>(this);
            WorkingHours = new WorkingHours();
        }

        public Activity(string name)
            : this()
        {
            Name = name;
        }

        public Process Process
        {
            get { return FindContainer<Process>(); }
        }

        /// <summary>The state of the activity's wizard, with the property wizards run on the activity.</summary>
        public WizardDefinition WizardDefinition
        {
            get { return _wizardDefinition; }
            set { OnNotifyPropertyChanged("WizardDefinition", ref _wizardDefinition, value); }
        }

        /// <summary>The project of the activity's process, or null.</summary>
        public IProject Project
        {
            get { return Process == null ? null : Process.Project; }
        }

        public EventCollection Events
        {
            get { return _events; }
        }

        public DataFieldCollection DataFields
        {
            get { return _dataFields; }
        }

        public XmlFieldCollection XmlFields
        {
            get { return _xmlFields; }
        }

        public K2ObjectCollection<Activity, Escalation> Escalations
        {
            get { return _escalations; }
        }

        public WorkingHours WorkingHours
        {
            get { return _workingHours; }
            set { OnNotifyPropertyChanged("WorkingHours", ref _workingHours, value); }
        }

        /// <summary>The lines of the process that start at this activity.</summary>
        public ActivityLineCollection StartLines
        {
            get { return new ActivityLineCollection(this, true); }
        }

        /// <summary>The lines of the process that end at this activity.</summary>
        public ActivityLineCollection FinishLines
        {
            get { return new ActivityLineCollection(this, false); }
        }

        public int ExpectedDuration
        {
            get { return _expectedDuration; }
            set { OnNotifyPropertyChanged("ExpectedDuration", ref _expectedDuration, value); }
        }

        public int Priority
        {
            get { return _priority; }
            set { OnNotifyPropertyChanged("Priority", ref _priority, value); }
        }

        /// <summary>How many destination instances the activity runs at once.</summary>
        public int Slots
        {
            get { return _slots; }
            set { OnNotifyPropertyChanged("Slots", ref _slots, value); }
        }

        public bool Transaction
        {
            get { return _transaction; }
            set { OnNotifyPropertyChanged("Transaction", ref _transaction, value); }
        }

        /// <summary>Decides when the activity starts.</summary>
        public ExecutableItem StartRule
        {
            get { return _startRule; }
            set { OnNotifyPropertyChanged("StartRule", ref _startRule, value); }
        }

        /// <summary>Decides whether the activity runs at all.</summary>
        public ExecutableItem PrecedingRule
        {
            get { return _precedingRule; }
            set { OnNotifyPropertyChanged("PrecedingRule", ref _precedingRule, value); }
        }

        /// <summary>Decides when the activity is complete.</summary>
        public ExecutableItem SucceedingRule
        {
            get { return _succeedingRule; }
            set { OnNotifyPropertyChanged("SucceedingRule", ref _succeedingRule, value); }
        }

        /// <summary>Decides who the activity's destinations are.</summary>
        public ExecutableItem DestinationRule
        {
            get { return _destinationRule; }
            set { OnNotifyPropertyChanged("DestinationRule", ref _destinationRule, value); }
        }

        /// <summary>Runs when the activity fails.</summary>
        public ExecutableItem Exception
        {
            get { return _exception; }
            set { OnNotifyPropertyChanged("Exception", ref _exception, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetListProperty("DataFields", _dataFields);
            content.SetListProperty("XmlFields", _xmlFields);
            content.SetListProperty("Events", _events);
            content.SetListProperty("Escalations", _escalations);
            SaveItem(content, "WorkingHours", _workingHours);
            content.SetProperty("ExpectedDuration", _expectedDuration);
            content.SetProperty("Priority", _priority);
            content.SetProperty("Slots", _slots);
            content.SetProperty("Transaction", _transaction);
            SaveItem(content, "StartRule", _startRule);
            SaveItem(content, "PrecedingRule", _precedingRule);
            SaveItem(content, "SucceedingRule", _succeedingRule);
            SaveItem(content, "DestinationRule", _destinationRule);
            SaveItem(content, "Exception", _exception);
            SaveItem(content, "WizardDefinition", _wizardDefinition);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            WizardDefinition = LoadItem(content, "WizardDefinition", _wizardDefinition);
            content.GetListProperty("DataFields", _dataFields);
            content.GetListProperty("XmlFields", _xmlFields);
            content.GetListProperty("Events", _events);
            content.GetListProperty("Escalations", _escalations);
            WorkingHours = LoadItem(content, "WorkingHours", _workingHours);
            _expectedDuration = LoadInteger(content, "ExpectedDuration", _expectedDuration);
            _priority = LoadInteger(content, "Priority", _priority);
            _slots = LoadInteger(content, "Slots", _slots);
            _transaction = LoadBoolean(content, "Transaction", _transaction);
            StartRule = LoadItem(content, "StartRule", _startRule);
            PrecedingRule = LoadItem(content, "PrecedingRule", _precedingRule);
            SucceedingRule = LoadItem(content, "SucceedingRule", _succeedingRule);
            DestinationRule = LoadItem(content, "DestinationRule", _destinationRule);
            Exception = LoadItem(content, "Exception", _exception);
        }
    }

    /// <summary>A line from one activity to another.</summary>
    public class Line : K2Object
    {
        private Guid _startActivity;
        private Guid _finishActivity;
        private ExecutableItem _lineRule;
        private ExecutableItem _exception;
        private PersistableObjectDictionary<SolriVo> _customConfigurationSettings;

        public Process Process
        {
            get { return FindContainer<Process>(); }
        }

        /// <summary>Settings the wizards keep on the line by name (e.g. "CreatedFrom": the GUID of the activity whose wizard made it).</summary>
        public PersistableObjectDictionary<SolriVo> CustomConfigurationSettings
        {
            get { return _customConfigurationSettings ?? (_customConfigurationSettings = new PersistableObjectDictionary<SolriVo>(this)); }
        }

        /// <summary>GUID of the activity the line starts at.</summary>
        public Guid StartActivityGuid
        {
            get { return _startActivity; }
            set { OnNotifyPropertyChanged("StartActivityGuid", ref _startActivity, value); }
        }

        /// <summary>GUID of the activity the line ends at.</summary>
        public Guid FinishActivityGuid
        {
            get { return _finishActivity; }
            set { OnNotifyPropertyChanged("FinishActivityGuid", ref _finishActivity, value); }
        }

        /// <summary>The activity of the process the line starts at (found by its GUID).</summary>
        public Activity StartActivity
        {
            get { return FindActivity(_startActivity); }
            set { StartActivityGuid = value == null ? Guid.Empty : value.Guid; }
        }

        /// <summary>The activity of the process the line ends at (found by its GUID).</summary>
        public Activity FinishActivity
        {
            get { return FindActivity(_finishActivity); }
            set { FinishActivityGuid = value == null ? Guid.Empty : value.Guid; }
        }

        private Activity FindActivity(Guid guid)
        {
            Process process = Process;
            return process == null ? null : process.Activities.FirstOrDefault(a => a.Guid == guid);
        }

        /// <summary>Decides whether the line is followed.</summary>
        public ExecutableItem LineRule
        {
            get { return _lineRule; }
            set { OnNotifyPropertyChanged("LineRule", ref _lineRule, value); }
        }

        /// <summary>Runs when the line rule fails.</summary>
        public ExecutableItem Exception
        {
            get { return _exception; }
            set { OnNotifyPropertyChanged("Exception", ref _exception, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("StartActivity", _startActivity);
            content.SetProperty("FinishActivity", _finishActivity);
            SaveItem(content, "LineRule", _lineRule);
            SaveItem(content, "Exception", _exception);
            if (_customConfigurationSettings != null && _customConfigurationSettings.Count > 0)
                content.SetListProperty("CustomConfigurationSettings", _customConfigurationSettings);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("StartActivity"))
                _startActivity = content.GetPropertyAsGuid("StartActivity");
            if (content.HasProperty("FinishActivity"))
                _finishActivity = content.GetPropertyAsGuid("FinishActivity");
            LineRule = LoadItem(content, "LineRule", _lineRule);
            Exception = LoadItem(content, "Exception", _exception);
            if (content.HasProperty("CustomConfigurationSettings"))
                content.GetListProperty("CustomConfigurationSettings", CustomConfigurationSettings);
        }
    }

    /// <summary>Where an event runs.</summary>
    public enum EventTypes
    {
        Server,
        Client,
        IPC,
        CLR,
        Event,
        Incoming,
        IntermediateCatch,
        ServerEvent = Server
    }

    /// <summary>
    /// An event of an activity. What it does is held by its event item; the wizard that made it
    /// leaves its state in WizardDefinition.
    /// </summary>
    public class Event : K2Object, IWizardConfigurable
    {
        private EventItem _eventItem;
        private EventTypes _type;
        private WizardDefinition _wizardDefinition;
        private int _expectedDuration;
        private int _priority;
        private bool _transaction;
        private ExecutableItem _exception;

        public int ExpectedDuration
        {
            get { return _expectedDuration; }
            set { OnNotifyPropertyChanged("ExpectedDuration", ref _expectedDuration, value); }
        }

        public int Priority
        {
            get { return _priority; }
            set { OnNotifyPropertyChanged("Priority", ref _priority, value); }
        }

        public bool Transaction
        {
            get { return _transaction; }
            set { OnNotifyPropertyChanged("Transaction", ref _transaction, value); }
        }

        /// <summary>Runs when the event fails.</summary>
        public ExecutableItem Exception
        {
            get { return _exception; }
            set { OnNotifyPropertyChanged("Exception", ref _exception, value); }
        }

        public Activity Activity
        {
            get { return FindContainer<Activity>(); }
        }

        public EventItem EventItem
        {
            get { return _eventItem; }
            set
            {
                if (value != null && !ReferenceEquals(value, _eventItem))
                    value.Container = this;
                OnNotifyPropertyChanged("EventItem", ref _eventItem, value);
            }
        }

        public EventTypes Type
        {
            get { return _type; }
            set { OnNotifyPropertyChanged("Type", ref _type, value); }
        }

        public WizardDefinition WizardDefinition
        {
            get { return _wizardDefinition; }
            set { OnNotifyPropertyChanged("WizardDefinition", ref _wizardDefinition, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Type", _type);
            if (_wizardDefinition != null)
                content.SetProperty("WizardDefinition", _wizardDefinition);
            if (_eventItem != null)
                content.SetProperty("EventItem", _eventItem);
            content.SetProperty("ExpectedDuration", _expectedDuration);
            content.SetProperty("Priority", _priority);
            content.SetProperty("Transaction", _transaction);
            SaveItem(content, "Exception", _exception);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Type"))
                _type = (EventTypes)content.GetPropertyAsEnum("Type", typeof(EventTypes));
            if (content.HasProperty("WizardDefinition"))
                WizardDefinition = (WizardDefinition)content.GetPropertyAsPersistableObject("WizardDefinition");
            if (content.HasProperty("EventItem"))
            {
                EventItem old = _eventItem;
                EventItem = (EventItem)content.GetPropertyAsPersistableObject("EventItem");
                if (old != null && !ReferenceEquals(old, _eventItem))
                    old.Dispose();
            }
            _expectedDuration = LoadInteger(content, "ExpectedDuration", _expectedDuration);
            _priority = LoadInteger(content, "Priority", _priority);
            _transaction = LoadBoolean(content, "Transaction", _transaction);
            Exception = LoadItem(content, "Exception", _exception);
        }

        /// <summary>A copy with a clone of the event item and of the wizard definition.</summary>
        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            Event e = clone as Event;
            if (e != null)
            {
                e._type = _type;
                if (_wizardDefinition != null)
                    e.WizardDefinition = _wizardDefinition.Clone<WizardDefinition>();
                if (_eventItem != null)
                {
                    EventItem old = e._eventItem;
                    e.EventItem = _eventItem.Clone<EventItem>();
                    if (old != null && !ReferenceEquals(old, e._eventItem))
                        old.Dispose();
                }
            }
            return clone;
        }

        /// <summary>The event item leaves with the event.</summary>
        protected override IEnumerable<PersistableObject> ContainedItems
        {
            get { return _eventItem == null ? new PersistableObject[0] : new PersistableObject[] { _eventItem }; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _eventItem != null)
                _eventItem.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>An event that runs on the workflow server.</summary>
    public class ServerEvent : Event
    {
        public ServerEvent()
        {
            Type = EventTypes.Server;
        }
    }

    /// <summary>
    /// What an event does. At build time the item puts its code files and its configuration on
    /// its extender and names the assemblies its code references (<see cref="PrepareForBuild"/>).
    /// </summary>
    public class EventItem : ExecutableItem
    {
        private CodeExtender _extender;
        private PlaceHolderCollection _placeHolders = new PlaceHolderCollection();

        public Event Event
        {
            get { return Container as Event; }
        }

        public Activity Activity
        {
            get { return FindContainerOfType<Activity>(); }
        }

        public Process Process
        {
            get { return FindContainerOfType<Process>(); }
        }

        /// <summary>The extender that runs the item's code files with its configuration.</summary>
        public CodeExtender Extender
        {
            get { return _extender; }
            set
            {
                if (value != null && !ReferenceEquals(value, _extender))
                    value.Container = this;
                OnNotifyPropertyChanged("Extender", ref _extender, value);
            }
        }

        /// <summary>Files of the assemblies the item's code uses.</summary>
        protected virtual string[] References
        {
            get { return new string[0]; }
        }

        protected virtual void PrepareCodeFiles()
        {
        }

        /// <summary>The placeholders of the item's code templates and their values.</summary>
        protected virtual PlaceHolderCollection GetPlaceHolders()
        {
            return _placeHolders;
        }

        protected virtual void SetPlaceHolders(PlaceHolderCollection items)
        {
            _placeHolders = items ?? new PlaceHolderCollection();
        }

        protected virtual void PrepareConfigurationForBuild()
        {
        }

        /// <summary>
        /// The build step: validates the item, lets it prepare its code files and its
        /// configuration, and gives what the runtime needs.
        /// </summary>
        public EventItemBuildData PrepareForBuild()
        {
            ValidationErrorCollection errors = Validate() ?? new ValidationErrorCollection();
            if (errors.Any(e => e.IsError))
                return new EventItemBuildData(this, errors, new string[0], null);
            PrepareCodeFiles();
            PrepareConfigurationForBuild();
            return new EventItemBuildData(this, errors, References ?? new string[0], _extender == null ? null : _extender.GetConfigurationXml());
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            if (_extender != null)
                content.SetProperty("Extender", _extender);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Extender"))
                Extender = (CodeExtender)content.GetPropertyAsPersistableObject("Extender");
        }

        /// <summary>A copy with a clone of the extender.</summary>
        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            EventItem item = clone as EventItem;
            if (item != null && _extender != null)
                item.Extender = _extender.Clone<CodeExtender>();
            return clone;
        }
    }

    /// <summary>
    /// Something that runs as part of an item of the process (the work of an event, ...): it has
    /// an identity and belongs to the item it runs for (Parent).
    /// </summary>
    public abstract class ExecutableItem : PersistableContainerObject
    {
        private Guid _guid = Guid.NewGuid();

        public Guid Guid
        {
            get { return _guid; }
            set { OnNotifyPropertyChanged("Guid", ref _guid, value); }
        }

        /// <summary>The item this one runs for.</summary>
        public PersistableObject Parent
        {
            get { return Container; }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Guid", _guid);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Guid"))
                _guid = content.GetPropertyAsGuid("Guid");
        }
    }

    /// <summary>A named placeholder of a code template and its value.</summary>
    public class PlaceHolder : PersistableObject
    {
        private string _name;
        private string _value;

        public string Name
        {
            get { return _name; }
            set { OnNotifyPropertyChanged("Name", ref _name, value); }
        }

        public string Value
        {
            get { return _value; }
            set { OnNotifyPropertyChanged("Value", ref _value, value); }
        }
    }

    public class PlaceHolderCollection : PersistableObjectList<PlaceHolder>
    {
    }

    /// <summary>What the build step of an event item gave.</summary>
    public class EventItemBuildData
    {
        public EventItemBuildData(EventItem eventItem, ValidationErrorCollection errors, string[] references, string configuration)
        {
            EventItem = eventItem;
            Errors = errors;
            References = references;
            Configuration = configuration;
        }

        public EventItem EventItem { get; private set; }
        public ValidationErrorCollection Errors { get; private set; }
        /// <summary>The assemblies the item's code references.</summary>
        public string[] References { get; private set; }
        /// <summary>The runtime configuration XML of the extender.</summary>
        public string Configuration { get; private set; }
    }
}

namespace SourceCode.Workflow.Authoring.Design.Serialization
{
    /// <summary>How Process.UpdateCustomContextCode lays out the context code: in one file, or one file per class.</summary>
    public enum GenerationOptions
    {
        Single,
        Multi
    }
}
