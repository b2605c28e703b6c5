using System;
using System.Collections.Generic;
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
    public abstract class K2Object : PersistableContainerObject
    {
        private Guid _guid = Guid.NewGuid();
        private string _name;
        private string _description;
        private string _metaData;
        private K2Image _image;

        public Guid Guid
        {
            get { return _guid; }
            set { OnNotifyPropertyChanged("Guid", ref _guid, value); }
        }

        public virtual string Name
        {
            get { return _name; }
            set { OnNotifyPropertyChanged("Name", ref _name, value); }
        }

        public string Description
        {
            get { return _description; }
            set { OnNotifyPropertyChanged("Description", ref _description, value); }
        }

        public string MetaData
        {
            get { return _metaData; }
            set { OnNotifyPropertyChanged("MetaData", ref _metaData, value); }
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
            if (_name != null)
                content.SetProperty("Name", _name);
            if (_description != null)
                content.SetProperty("Description", _description);
            if (_metaData != null)
                content.SetProperty("MetaData", _metaData);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Guid"))
                _guid = content.GetPropertyAsGuid("Guid");
            if (content.HasProperty("Name"))
                _name = content.GetPropertyAsString("Name");
            if (content.HasProperty("Description"))
                _description = content.GetPropertyAsString("Description");
            if (content.HasProperty("MetaData"))
                _metaData = content.GetPropertyAsString("MetaData");
        }

        /// <summary>A copy with a new GUID and the same name, description and metadata.</summary>
        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            K2Object item = clone as K2Object;
            if (item != null)
            {
                item._name = _name;
                item._description = _description;
                item._metaData = _metaData;
            }
            return clone;
        }
    }

    /// <summary>Items of a process owned by a parent, found by name (case-sensitive).</summary>
    public class K2ObjectCollection<TParent, TItem> : PersistableObjectCollectionBase<TParent, TItem>
        where TParent : PersistableObject
        where TItem : K2Object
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
    public class Process : K2Object, IWizardConfigurable, IServiceProvider
    {
        private readonly System.ComponentModel.Design.ServiceContainer _services = new System.ComponentModel.Design.ServiceContainer();
        private readonly K2ObjectCollection<Process, Activity> _activities;
        private readonly K2ObjectCollection<Process, Line> _lines;
        private readonly DataFieldCollection _dataFields;
        private readonly XmlFieldCollection _xmlFields;
        private readonly K2ObjectCollection<Process, WorkflowView> _views;
        private string _serverFolderPath;
        private WizardDefinition _wizardDefinition;

        public Process()
        {
            _activities = new K2ObjectCollection<Process, Activity>(this);
            _lines = new K2ObjectCollection<Process, Line>(this);
            _dataFields = new DataFieldCollection(this);
            _xmlFields = new XmlFieldCollection(this);
            _views = new K2ObjectCollection<Process, WorkflowView>(this);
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
            content.SetListProperty("DataFields", _dataFields);
            content.SetListProperty("XmlFields", _xmlFields);
            content.SetListProperty("Activities", _activities);
            content.SetListProperty("Lines", _lines);
            content.SetListProperty("Views", _views);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("ServerFolderPath"))
                _serverFolderPath = content.GetPropertyAsString("ServerFolderPath");
            if (content.HasProperty("WizardDefinition"))
                WizardDefinition = (WizardDefinition)content.GetPropertyAsPersistableObject("WizardDefinition");
            content.GetListProperty("DataFields", _dataFields);
            content.GetListProperty("XmlFields", _xmlFields);
            content.GetListProperty("Activities", _activities);
            content.GetListProperty("Lines", _lines);
            content.GetListProperty("Views", _views);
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
    public class Activity : K2Object
    {
        private readonly EventCollection _events;
        private readonly DataFieldCollection _dataFields;
        private readonly XmlFieldCollection _xmlFields;

        public Activity()
        {
            _events = new EventCollection(this);
            _dataFields = new DataFieldCollection(this);
            _xmlFields = new XmlFieldCollection(this);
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

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetListProperty("DataFields", _dataFields);
            content.SetListProperty("XmlFields", _xmlFields);
            content.SetListProperty("Events", _events);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            content.GetListProperty("DataFields", _dataFields);
            content.GetListProperty("XmlFields", _xmlFields);
            content.GetListProperty("Events", _events);
        }
    }

    /// <summary>A line from one activity to another.</summary>
    public class Line : K2Object
    {
        private Guid _startActivity;
        private Guid _finishActivity;

        public Process Process
        {
            get { return FindContainer<Process>(); }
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

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("StartActivity", _startActivity);
            content.SetProperty("FinishActivity", _finishActivity);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("StartActivity"))
                _startActivity = content.GetPropertyAsGuid("StartActivity");
            if (content.HasProperty("FinishActivity"))
                _finishActivity = content.GetPropertyAsGuid("FinishActivity");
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
