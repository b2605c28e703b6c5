using System;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.Interop
{
    /// <summary>The kinds of items a legacy property template edits.</summary>
    public enum InteropPropertyTemplateCategory
    {
        None,
        Project,
        ProjectImports,
        ProjectReferences,
        ProjectStringTable,
        Imports,
        Import,
        References,
        StringTable,
        ExportServers,
        ExportServer,
        WorkingHours,
        Process,
        SystemForProcess,
        DataFields,
        XmlFields,
        Activity,
        ActivityDataFields,
        ActivityXmlFields,
        ActivityWorkingHours,
        ActivityDestinationQueue,
        ActivityDestinationRule,
        ActivityManualAction,
        ActivityPreferedRule,
        ActivityStartRule,
        ActivityTransitionRule,
        ManualActivityEmailItem,
        ManualActivityPDFForm,
        SpecifyCategory,
        PrecedingRule,
        PrecRule,
        StartRule,
        DestinationRule,
        DestRule,
        DestinationQueue,
        SucceedingRule,
        SucRule,
        Event,
        EventCode,
        EventCodeItem,
        EventAssemblyItem,
        Exception,
        ExceptionPlan,
        Line,
        LineRule,
        Escalation,
        EscalationRule,
        EscRule,
        EscalationAction,
        EscAction,
        CodeModule,
        Module
    }

    /// <summary>The kinds of items a legacy template creates.</summary>
    public enum InteropTemplateCategory
    {
        None,
        Solution,
        Project,
        Process,
        CodeModule,
        Activity,
        Event,
        Line,
        Escalation,
        XMLActivity,
        XMLEvent,
        XMLLine,
        XMLEscalation
    }

    /// <summary>The legacy property template of an item: the class that edits its properties, and the data it keeps.</summary>
    public class InteropPropertyTemplate : PersistableObject
    {
        public string Name { get; set; }
        public string AssemblyPath { get; set; }
        public string Type { get; set; }
        public string Data { get; set; }
        public InteropPropertyTemplateCategory Category { get; set; }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            Interop.Save(content, "Name", Name, "AssemblyPath", AssemblyPath, "Type", Type, "Data", Data);
            content.SetProperty("Category", Category);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            Name = Interop.Load(content, "Name");
            AssemblyPath = Interop.Load(content, "AssemblyPath");
            Type = Interop.Load(content, "Type");
            Data = Interop.Load(content, "Data");
            if (content.HasProperty("Category"))
                Category = (InteropPropertyTemplateCategory)content.GetPropertyAsEnum("Category", typeof(InteropPropertyTemplateCategory));
        }
    }

    /// <summary>The legacy template an item was made with.</summary>
    public class InteropTemplate : PersistableObject
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string AssemblyPath { get; set; }
        public string Type { get; set; }
        public string Data { get; set; }
        public InteropTemplateCategory Category { get; set; }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            Interop.Save(content, "Name", Name, "Description", Description, "AssemblyPath", AssemblyPath, "Type", Type, "Data", Data);
            content.SetProperty("Category", Category);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            Name = Interop.Load(content, "Name");
            Description = Interop.Load(content, "Description");
            AssemblyPath = Interop.Load(content, "AssemblyPath");
            Type = Interop.Load(content, "Type");
            Data = Interop.Load(content, "Data");
            if (content.HasProperty("Category"))
                Category = (InteropTemplateCategory)content.GetPropertyAsEnum("Category", typeof(InteropTemplateCategory));
        }
    }

    internal static class Interop
    {
        public static void Save(ISerializationInfo content, params string[] namesAndValues)
        {
            for (int i = 0; i < namesAndValues.Length; i += 2)
                if (namesAndValues[i + 1] != null)
                    content.SetProperty(namesAndValues[i], namesAndValues[i + 1]);
        }

        public static string Load(ISerializationInfo content, string name)
        {
            return content.HasProperty(name) ? content.GetPropertyAsString(name) : null;
        }

        public static T Load<T>(ISerializationInfo content, string name, T current) where T : PersistableObject
        {
            return content.HasProperty(name) ? (T)content.GetPropertyAsPersistableObject(name) : current;
        }

        public static void SaveItem(ISerializationInfo content, string name, PersistableObject item)
        {
            if (item != null)
                content.SetProperty(name, item);
        }
    }

    /// <summary>The state the legacy integration wizard keeps on the items it made.</summary>
    public class InteropWizardDefinition : WizardDefinition
    {
        public InteropWizardDefinition()
        {
        }

        public InteropWizardDefinition(WizardElement registeredWizard)
            : base(registeredWizard)
        {
        }
    }

    /// <summary>The state of the legacy property-template wizard run on an item.</summary>
    public class InteropPropertyWizardDefinition : PropertyWizardDefinition
    {
        public InteropPropertyWizardDefinition()
        {
        }

        public InteropPropertyWizardDefinition(PropertyWizardElement registeredPropertyWizard)
            : base(registeredPropertyWizard)
        {
        }
    }

    /// <summary>Legacy code run for an item (a rule, an exception handler, ...): its code and its property template.</summary>
    public abstract class InteropRule : ExecutableItem
    {
        private CodeExtender _extender;
        private InteropPropertyTemplate _propertyTemplate;

        protected InteropRule()
        {
            Extender = new CodeExtender();
            PropertyTemplate = new InteropPropertyTemplate();
        }

        public CodeExtender Extender
        {
            get { return _extender; }
            set { OnNotifyPropertyChanged("Extender", ref _extender, value); }
        }

        public InteropPropertyTemplate PropertyTemplate
        {
            get { return _propertyTemplate; }
            set { OnNotifyPropertyChanged("PropertyTemplate", ref _propertyTemplate, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            Interop.SaveItem(content, "Extender", _extender);
            Interop.SaveItem(content, "PropertyTemplate", _propertyTemplate);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            Extender = Interop.Load(content, "Extender", _extender);
            PropertyTemplate = Interop.Load(content, "PropertyTemplate", _propertyTemplate);
        }
    }

    public class InteropStartRule : InteropRule { }
    public class InteropPrecedingRule : InteropRule { }
    public class InteropSucceedingRule : InteropRule { }
    public class InteropDestinationRule : InteropRule { }
    public class InteropLineRule : InteropRule { }
    public class InteropExceptionRule : InteropRule { }
    public class InteropEscalationRule : InteropRule { }
    public class InteropEscalationAction : InteropRule { }

    /// <summary>The code of a legacy event, with its property template.</summary>
    public class InteropEventItem : EventItem
    {
        private InteropPropertyTemplate _propertyTemplate;

        public InteropEventItem()
        {
            Extender = new CodeExtender();
            PropertyTemplate = new InteropPropertyTemplate();
        }

        public CodeExtender CodeExtender
        {
            get { return Extender; }
        }

        public InteropPropertyTemplate PropertyTemplate
        {
            get { return _propertyTemplate; }
            set { OnNotifyPropertyChanged("PropertyTemplate", ref _propertyTemplate, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            Interop.SaveItem(content, "PropertyTemplate", _propertyTemplate);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            PropertyTemplate = Interop.Load(content, "PropertyTemplate", _propertyTemplate);
        }
    }

    /// <summary>A using (imports) line the legacy code of a process gets.</summary>
    public class InteropImport : NamedObject
    {
        public InteropImport()
        {
        }

        public InteropImport(string name)
        {
            Name = name;
        }
    }

    /// <summary>A legacy destination queue of a process: its data and property template.</summary>
    public class InteropDestinationQueue : NamedObject
    {
        private string _data;
        private InteropPropertyTemplate _propertyTemplate;

        public InteropDestinationQueue()
        {
        }

        public InteropDestinationQueue(string name)
        {
            Name = name;
        }

        public InteropDestinationQueue(string name, string data)
            : this(name)
        {
            _data = data;
        }

        public string Data
        {
            get { return _data; }
            set { OnNotifyPropertyChanged("Data", ref _data, value); }
        }

        public InteropPropertyTemplate PropertyTemplate
        {
            get { return _propertyTemplate; }
            set { OnNotifyPropertyChanged("PropertyTemplate", ref _propertyTemplate, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            Interop.Save(content, "Data", _data);
            Interop.SaveItem(content, "PropertyTemplate", _propertyTemplate);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            _data = Interop.Load(content, "Data");
            PropertyTemplate = Interop.Load(content, "PropertyTemplate", _propertyTemplate);
        }
    }

    /// <summary>The destination queues of a process, by index and by name.</summary>
    public class InteropDestinationQueueCollection : K2ObjectCollection<InteropProcess, InteropDestinationQueue>, IPersistableList
    {
        public InteropDestinationQueueCollection(InteropProcess parent)
            : base(parent)
        {
        }

        int IPersistableList.Contains(string name)
        {
            return GetItemIndexByName(name);
        }
    }

    /// <summary>A note of the legacy designer: its text and where it was shown.</summary>
    public class InteropNotes : PersistableObject
    {
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool Visible { get; set; }
        public string Text { get; set; }
        public string RTF { get; set; }
    }
}
