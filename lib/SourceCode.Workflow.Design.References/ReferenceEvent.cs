using System;
using System.Linq;
using System.Reflection;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.References.Event
{
    /// <summary>A server event that calls constructors, methods and properties of referenced .NET assemblies, in order.</summary>
    public class ReferenceEvent : ServerEvent
    {
        public ReferenceEvent()
        {
            EventItem = new ReferenceEventItem();
        }

        public new ReferenceEventItem EventItem
        {
            get { return (ReferenceEventItem)base.EventItem; }
            set { base.EventItem = value; }
        }
    }

    /// <summary>The calls of a reference event, in the order they run.</summary>
    public class ReferenceEventItem : EventItem
    {
        private readonly PersistableObjectList<ExecutableMemberCall> _calls;

        public ReferenceEventItem()
        {
            _calls = new PersistableObjectList<ExecutableMemberCall>(this);
        }

        public PersistableObjectList<ExecutableMemberCall> ExecutableMemberCalls
        {
            get { return _calls; }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetListProperty("ExecutableMemberCalls", _calls);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("ExecutableMemberCalls"))
                content.GetListProperty("ExecutableMemberCalls", _calls);
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            ReferenceEventItem item = clone as ReferenceEventItem;
            if (item != null)
                foreach (ExecutableMemberCall call in _calls)
                    item._calls.Add(call.Clone<ExecutableMemberCall>());
            return clone;
        }
    }

    /// <summary>The wizard that adds a reference event.</summary>
    public class ReferenceWizardDefinition : DefaultWizardDefinition
    {
        public ReferenceWizardDefinition()
        {
        }

        public ReferenceWizardDefinition(WizardElement registeredWizard)
            : base(registeredWizard)
        {
        }
    }

    /// <summary>The property wizard that edits a reference event.</summary>
    public class ReferencePropertyWizardDefinition : DefaultPropertyWizardDefinition
    {
        public ReferencePropertyWizardDefinition()
        {
        }

        public ReferencePropertyWizardDefinition(PropertyWizardElement registeredPropertyWizard)
            : base(registeredPropertyWizard)
        {
        }
    }
}
