using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.Interop
{
    /// <summary>
    /// A process made from the legacy designer: it keeps the legacy property templates, template,
    /// exception handler, imports and destination queues beside the process model.
    /// </summary>
    public class InteropProcess : DefaultProcess
    {
        private readonly K2ObjectCollection<InteropProcess, InteropImport> _imports;
        private readonly InteropDestinationQueueCollection _destinationQueues;
        private InteropPropertyTemplate _propertyTemplate;
        private InteropPropertyTemplate _dataFieldsPropertyTemplate;
        private InteropPropertyTemplate _xmlFieldsPropertyTemplate;
        private InteropPropertyTemplate _workingHoursPropertyTemplate;
        private InteropTemplate _template;
        private InteropExceptionRule _exception;

        public InteropProcess()
        {
            _imports = new K2ObjectCollection<InteropProcess, InteropImport>(this);
            _destinationQueues = new InteropDestinationQueueCollection(this);
            PropertyTemplate = new InteropPropertyTemplate();
            DataFieldsPropertyTemplate = new InteropPropertyTemplate();
            XmlFieldsPropertyTemplate = new InteropPropertyTemplate();
            WorkingHoursPropertyTemplate = new InteropPropertyTemplate();
            Template = new InteropTemplate();
            Exception = new InteropExceptionRule();
            base.WizardDefinition = new InteropWizardDefinition();
        }

        public K2ObjectCollection<InteropProcess, InteropImport> Imports
        {
            get { return _imports; }
        }

        public InteropDestinationQueueCollection DestinationQueues
        {
            get { return _destinationQueues; }
        }

        public InteropPropertyTemplate PropertyTemplate
        {
            get { return _propertyTemplate; }
            set { OnNotifyPropertyChanged("PropertyTemplate", ref _propertyTemplate, value); }
        }

        public InteropPropertyTemplate DataFieldsPropertyTemplate
        {
            get { return _dataFieldsPropertyTemplate; }
            set { OnNotifyPropertyChanged("DataFieldsPropertyTemplate", ref _dataFieldsPropertyTemplate, value); }
        }

        public InteropPropertyTemplate XmlFieldsPropertyTemplate
        {
            get { return _xmlFieldsPropertyTemplate; }
            set { OnNotifyPropertyChanged("XmlFieldsPropertyTemplate", ref _xmlFieldsPropertyTemplate, value); }
        }

        public InteropPropertyTemplate WorkingHoursPropertyTemplate
        {
            get { return _workingHoursPropertyTemplate; }
            set { OnNotifyPropertyChanged("WorkingHoursPropertyTemplate", ref _workingHoursPropertyTemplate, value); }
        }

        public InteropTemplate Template
        {
            get { return _template; }
            set { OnNotifyPropertyChanged("Template", ref _template, value); }
        }

        /// <summary>The process's exception handler.</summary>
        public InteropExceptionRule Exception
        {
            get { return _exception; }
            set { OnNotifyPropertyChanged("Exception", ref _exception, value); }
        }

        public new InteropWizardDefinition WizardDefinition
        {
            get { return base.WizardDefinition as InteropWizardDefinition; }
            set { base.WizardDefinition = value; }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetListProperty("Imports", _imports);
            content.SetListProperty("DestinationQueues", _destinationQueues);
            Interop.SaveItem(content, "PropertyTemplate", _propertyTemplate);
            Interop.SaveItem(content, "DataFieldsPropertyTemplate", _dataFieldsPropertyTemplate);
            Interop.SaveItem(content, "XmlFieldsPropertyTemplate", _xmlFieldsPropertyTemplate);
            Interop.SaveItem(content, "WorkingHoursPropertyTemplate", _workingHoursPropertyTemplate);
            Interop.SaveItem(content, "Template", _template);
            Interop.SaveItem(content, "Exception", _exception);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            content.GetListProperty("Imports", _imports);
            content.GetListProperty("DestinationQueues", _destinationQueues);
            PropertyTemplate = Interop.Load(content, "PropertyTemplate", _propertyTemplate);
            DataFieldsPropertyTemplate = Interop.Load(content, "DataFieldsPropertyTemplate", _dataFieldsPropertyTemplate);
            XmlFieldsPropertyTemplate = Interop.Load(content, "XmlFieldsPropertyTemplate", _xmlFieldsPropertyTemplate);
            WorkingHoursPropertyTemplate = Interop.Load(content, "WorkingHoursPropertyTemplate", _workingHoursPropertyTemplate);
            Template = Interop.Load(content, "Template", _template);
            Exception = Interop.Load(content, "Exception", _exception);
        }
    }

    /// <summary>An activity made from the legacy designer: its rules as legacy code, its property templates and template.</summary>
    public class InteropActivity : Activity, IWizardConfigurable
    {
        private InteropPropertyTemplate _propertyTemplate;
        private InteropPropertyTemplate _dataFieldsPropertyTemplate;
        private InteropPropertyTemplate _xmlFieldsPropertyTemplate;
        private InteropPropertyTemplate _workingHoursPropertyTemplate;
        private InteropTemplate _template;
        private WizardDefinition _wizardDefinition;

        public InteropActivity()
        {
            base.StartRule = new InteropStartRule();
            base.PrecedingRule = new InteropPrecedingRule();
            base.SucceedingRule = new InteropSucceedingRule();
            base.DestinationRule = new InteropDestinationRule();
            base.Exception = new InteropExceptionRule();
            PropertyTemplate = new InteropPropertyTemplate();
            DataFieldsPropertyTemplate = new InteropPropertyTemplate();
            XmlFieldsPropertyTemplate = new InteropPropertyTemplate();
            WorkingHoursPropertyTemplate = new InteropPropertyTemplate();
            Template = new InteropTemplate();
            WizardDefinition = new InteropWizardDefinition();
        }

        public new InteropStartRule StartRule
        {
            get { return base.StartRule as InteropStartRule; }
            set { base.StartRule = value; }
        }

        public new InteropPrecedingRule PrecedingRule
        {
            get { return base.PrecedingRule as InteropPrecedingRule; }
            set { base.PrecedingRule = value; }
        }

        public new InteropSucceedingRule SucceedingRule
        {
            get { return base.SucceedingRule as InteropSucceedingRule; }
            set { base.SucceedingRule = value; }
        }

        public new InteropDestinationRule DestinationRule
        {
            get { return base.DestinationRule as InteropDestinationRule; }
            set { base.DestinationRule = value; }
        }

        public new InteropExceptionRule Exception
        {
            get { return base.Exception as InteropExceptionRule; }
            set { base.Exception = value; }
        }

        public InteropPropertyTemplate PropertyTemplate
        {
            get { return _propertyTemplate; }
            set { OnNotifyPropertyChanged("PropertyTemplate", ref _propertyTemplate, value); }
        }

        public InteropPropertyTemplate DataFieldsPropertyTemplate
        {
            get { return _dataFieldsPropertyTemplate; }
            set { OnNotifyPropertyChanged("DataFieldsPropertyTemplate", ref _dataFieldsPropertyTemplate, value); }
        }

        public InteropPropertyTemplate XmlFieldsPropertyTemplate
        {
            get { return _xmlFieldsPropertyTemplate; }
            set { OnNotifyPropertyChanged("XmlFieldsPropertyTemplate", ref _xmlFieldsPropertyTemplate, value); }
        }

        public InteropPropertyTemplate WorkingHoursPropertyTemplate
        {
            get { return _workingHoursPropertyTemplate; }
            set { OnNotifyPropertyChanged("WorkingHoursPropertyTemplate", ref _workingHoursPropertyTemplate, value); }
        }

        public InteropTemplate Template
        {
            get { return _template; }
            set { OnNotifyPropertyChanged("Template", ref _template, value); }
        }

        public InteropWizardDefinition WizardDefinition
        {
            get { return _wizardDefinition as InteropWizardDefinition; }
            set { OnNotifyPropertyChanged("WizardDefinition", ref _wizardDefinition, value); }
        }

        WizardDefinition IWizardConfigurable.WizardDefinition
        {
            get { return _wizardDefinition; }
            set { OnNotifyPropertyChanged("WizardDefinition", ref _wizardDefinition, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            Interop.SaveItem(content, "PropertyTemplate", _propertyTemplate);
            Interop.SaveItem(content, "DataFieldsPropertyTemplate", _dataFieldsPropertyTemplate);
            Interop.SaveItem(content, "XmlFieldsPropertyTemplate", _xmlFieldsPropertyTemplate);
            Interop.SaveItem(content, "WorkingHoursPropertyTemplate", _workingHoursPropertyTemplate);
            Interop.SaveItem(content, "Template", _template);
            Interop.SaveItem(content, "WizardDefinition", _wizardDefinition);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            PropertyTemplate = Interop.Load(content, "PropertyTemplate", _propertyTemplate);
            DataFieldsPropertyTemplate = Interop.Load(content, "DataFieldsPropertyTemplate", _dataFieldsPropertyTemplate);
            XmlFieldsPropertyTemplate = Interop.Load(content, "XmlFieldsPropertyTemplate", _xmlFieldsPropertyTemplate);
            WorkingHoursPropertyTemplate = Interop.Load(content, "WorkingHoursPropertyTemplate", _workingHoursPropertyTemplate);
            Template = Interop.Load(content, "Template", _template);
            ((IWizardConfigurable)this).WizardDefinition = Interop.Load(content, "WizardDefinition", _wizardDefinition);
        }
    }

    /// <summary>An event made from the legacy designer: its code as an event item, its exception handler, property template and template.</summary>
    public class InteropEvent : Event
    {
        private InteropPropertyTemplate _propertyTemplate;
        private InteropTemplate _template;

        public InteropEvent()
        {
            base.EventItem = new InteropEventItem();
            base.Exception = new InteropExceptionRule();
            PropertyTemplate = new InteropPropertyTemplate();
            Template = new InteropTemplate();
            base.WizardDefinition = new InteropWizardDefinition();
        }

        /// <summary>The event's code.</summary>
        public InteropEventItem CodeItem
        {
            get { return base.EventItem as InteropEventItem; }
        }

        public new InteropEventItem EventItem
        {
            get { return base.EventItem as InteropEventItem; }
            set { base.EventItem = value; }
        }

        public new InteropExceptionRule Exception
        {
            get { return base.Exception as InteropExceptionRule; }
            set { base.Exception = value; }
        }

        public InteropPropertyTemplate PropertyTemplate
        {
            get { return _propertyTemplate; }
            set { OnNotifyPropertyChanged("PropertyTemplate", ref _propertyTemplate, value); }
        }

        public InteropTemplate Template
        {
            get { return _template; }
            set { OnNotifyPropertyChanged("Template", ref _template, value); }
        }

        public new InteropWizardDefinition WizardDefinition
        {
            get { return base.WizardDefinition as InteropWizardDefinition; }
            set { base.WizardDefinition = value; }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            Interop.SaveItem(content, "PropertyTemplate", _propertyTemplate);
            Interop.SaveItem(content, "Template", _template);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            PropertyTemplate = Interop.Load(content, "PropertyTemplate", _propertyTemplate);
            Template = Interop.Load(content, "Template", _template);
        }
    }

    /// <summary>A line made from the legacy designer: its rule as legacy code, property template and template.</summary>
    public class InteropLine : Line, IWizardConfigurable
    {
        private InteropPropertyTemplate _propertyTemplate;
        private InteropTemplate _template;
        private WizardDefinition _wizardDefinition;

        public InteropLine()
        {
            base.LineRule = new InteropLineRule();
            base.Exception = new InteropExceptionRule();
            PropertyTemplate = new InteropPropertyTemplate();
            Template = new InteropTemplate();
            WizardDefinition = new InteropWizardDefinition();
        }

        public new InteropLineRule LineRule
        {
            get { return base.LineRule as InteropLineRule; }
            set { base.LineRule = value; }
        }

        public new InteropExceptionRule Exception
        {
            get { return base.Exception as InteropExceptionRule; }
            set { base.Exception = value; }
        }

        public InteropPropertyTemplate PropertyTemplate
        {
            get { return _propertyTemplate; }
            set { OnNotifyPropertyChanged("PropertyTemplate", ref _propertyTemplate, value); }
        }

        public InteropTemplate Template
        {
            get { return _template; }
            set { OnNotifyPropertyChanged("Template", ref _template, value); }
        }

        public InteropWizardDefinition WizardDefinition
        {
            get { return _wizardDefinition as InteropWizardDefinition; }
            set { OnNotifyPropertyChanged("WizardDefinition", ref _wizardDefinition, value); }
        }

        WizardDefinition IWizardConfigurable.WizardDefinition
        {
            get { return _wizardDefinition; }
            set { OnNotifyPropertyChanged("WizardDefinition", ref _wizardDefinition, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            Interop.SaveItem(content, "PropertyTemplate", _propertyTemplate);
            Interop.SaveItem(content, "Template", _template);
            Interop.SaveItem(content, "WizardDefinition", _wizardDefinition);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            PropertyTemplate = Interop.Load(content, "PropertyTemplate", _propertyTemplate);
            Template = Interop.Load(content, "Template", _template);
            ((IWizardConfigurable)this).WizardDefinition = Interop.Load(content, "WizardDefinition", _wizardDefinition);
        }
    }

    /// <summary>An escalation made from the legacy designer: its rule and action as legacy code, property template and template.</summary>
    public class InteropEscalation : Escalation, IWizardConfigurable
    {
        private InteropEscalationRule _rule;
        private InteropEscalationAction _action;
        private InteropPropertyTemplate _propertyTemplate;
        private InteropTemplate _template;
        private WizardDefinition _wizardDefinition;

        public InteropEscalation()
        {
            Rule = new InteropEscalationRule();
            Action = new InteropEscalationAction();
            PropertyTemplate = new InteropPropertyTemplate();
            Template = new InteropTemplate();
            WizardDefinition = new InteropWizardDefinition();
        }

        /// <summary>Decides when the escalation fires.</summary>
        public InteropEscalationRule Rule
        {
            get { return _rule; }
            set { OnNotifyPropertyChanged("Rule", ref _rule, value); }
        }

        /// <summary>What the escalation does.</summary>
        public InteropEscalationAction Action
        {
            get { return _action; }
            set { OnNotifyPropertyChanged("Action", ref _action, value); }
        }

        public InteropPropertyTemplate PropertyTemplate
        {
            get { return _propertyTemplate; }
            set { OnNotifyPropertyChanged("PropertyTemplate", ref _propertyTemplate, value); }
        }

        public InteropTemplate Template
        {
            get { return _template; }
            set { OnNotifyPropertyChanged("Template", ref _template, value); }
        }

        public InteropWizardDefinition WizardDefinition
        {
            get { return _wizardDefinition as InteropWizardDefinition; }
            set { OnNotifyPropertyChanged("WizardDefinition", ref _wizardDefinition, value); }
        }

        WizardDefinition IWizardConfigurable.WizardDefinition
        {
            get { return _wizardDefinition; }
            set { OnNotifyPropertyChanged("WizardDefinition", ref _wizardDefinition, value); }
        }

        /// <summary>The project of the escalation's process, or null.</summary>
        public IProject Project
        {
            get
            {
                Activity activity = Parent as Activity;
                return activity == null ? null : activity.Project;
            }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            Interop.SaveItem(content, "Rule", _rule);
            Interop.SaveItem(content, "Action", _action);
            Interop.SaveItem(content, "PropertyTemplate", _propertyTemplate);
            Interop.SaveItem(content, "Template", _template);
            Interop.SaveItem(content, "WizardDefinition", _wizardDefinition);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            Rule = Interop.Load(content, "Rule", _rule);
            Action = Interop.Load(content, "Action", _action);
            PropertyTemplate = Interop.Load(content, "PropertyTemplate", _propertyTemplate);
            Template = Interop.Load(content, "Template", _template);
            ((IWizardConfigurable)this).WizardDefinition = Interop.Load(content, "WizardDefinition", _wizardDefinition);
        }
    }
}
