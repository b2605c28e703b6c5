using System;
using System.Drawing;
using System.IO;
using SourceCode.Configuration;

namespace SourceCode.Framework
{
    /// <summary>How a wizard is being run; the framework sets it before the pages are built.</summary>
    public enum WizardStatus
    {
        New,
        NewExecution = New,
        NewDelayed,
        NewDelayedExecution = NewDelayed,
        ReExec,
        ReExecution = ReExec,
        ReRun = ReExec,
        ReExecDelayed,
        DelayedExecution = ReExecDelayed,
        Delayed = NewDelayed,
        RerunDelayed = ReExecDelayed,
        Initialize,
        Reconfigure,
        Reconfigured,
        Imported,
        NewActivityA,
        NewActivityM,
        ReconfiguringA,
        ReconfiguringM,
        Reviewing,
        FinishingUp,
        FinishStage,
        Complete,
        Completed = Complete,
        EndUserCanceled
    }

    /// <summary>An image of a designer item, kept as a bitmap.</summary>
    public class K2Image
    {
        public K2Image(Image image)
        {
            Image = image;
        }

        public K2Image(Icon icon)
            : this(icon.ToBitmap())
        {
        }

        public K2Image(Stream stream)
            : this(new Bitmap(stream))
        {
        }

        public Image Image { get; private set; }
    }

    /// <summary>An object whose settings are made by a wizard.</summary>
    public interface IWizardConfigurable
    {
        WizardDefinition WizardDefinition { get; set; }
    }

    /// <summary>
    /// State a wizard keeps on the object it configured, tied to the item the wizard is
    /// registered under in the designer configuration (saved by name, looked up again on load).
    /// </summary>
    public abstract class WizardDefinitionBase : PersistableContainerObject
    {
        private RegisteredItemElement _registeredItem;

        protected WizardDefinitionBase()
        {
        }

        protected WizardDefinitionBase(RegisteredItemElement registeredItem)
        {
            _registeredItem = registeredItem;
        }

        public RegisteredItemElement RegisteredItem
        {
            get { return _registeredItem; }
            set { OnNotifyPropertyChanged("RegisteredItem", ref _registeredItem, value); }
        }

        /// <summary>The object the definition belongs to (the event or item it configures).</summary>
        public PersistableObject Parent
        {
            get { return Container; }
        }

        /// <summary>The name the wizard is registered under, or null.</summary>
        public string Name
        {
            get { return _registeredItem == null ? null : _registeredItem.Name; }
        }

        /// <summary>The image of the wizard; none unless a definition gives one.</summary>
        public virtual K2Image Image
        {
            get { return null; }
        }

        /// <summary>Finds the registered item of the given name.</summary>
        protected abstract RegisteredItemElement FindRegisteredItem(string name);

        protected internal override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            if (_registeredItem != null)
                content.SetProperty("RegisteredItem", _registeredItem.Name);
        }

        protected internal override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("RegisteredItem"))
            {
                string name = content.GetPropertyAsString("RegisteredItem");
                _registeredItem = FindRegisteredItem(name) ?? new RegisteredItemElement { Name = name, Text = name };
            }
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            WizardDefinitionBase definition = clone as WizardDefinitionBase;
            if (definition != null)
                definition._registeredItem = _registeredItem;
            return clone;
        }
    }

    /// <summary>The state of the wizard that created an object.</summary>
    public class WizardDefinition : WizardDefinitionBase
    {
        private PropertyWizardDefinitionCollection _propertyWizardDefinitions;
        private WizardStatus _status;

        public WizardDefinition()
        {
            _propertyWizardDefinitions = new PropertyWizardDefinitionCollection(this);
        }

        public WizardDefinition(WizardElement registeredWizard)
            : base(registeredWizard)
        {
            _propertyWizardDefinitions = new PropertyWizardDefinitionCollection(this);
        }

        /// <summary>How far the wizard got on the object (Complete, EndUserCanceled, ...).</summary>
        public WizardStatus Status
        {
            get { return _status; }
            set { OnNotifyPropertyChanged("Status", ref _status, value); }
        }

        /// <summary>The property wizards that were run on the object afterwards.</summary>
        public PropertyWizardDefinitionCollection PropertyWizardDefinitions
        {
            get { return _propertyWizardDefinitions; }
        }

        protected override RegisteredItemElement FindRegisteredItem(string name)
        {
            return ConfigurationManager.Wizards[name];
        }

        protected internal override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Status", _status);
            if (_propertyWizardDefinitions.Count > 0)
                content.SetListProperty("PropertyWizardDefinitions", _propertyWizardDefinitions);
        }

        protected internal override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Status"))
                _status = (WizardStatus)content.GetPropertyAsEnum("Status", typeof(WizardStatus));
            content.GetListProperty("PropertyWizardDefinitions", _propertyWizardDefinitions);
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            WizardDefinition definition = clone as WizardDefinition;
            if (definition != null)
            {
                definition._status = _status;
                foreach (PropertyWizardDefinition item in _propertyWizardDefinitions)
                    definition._propertyWizardDefinitions.Add(item.Clone<PropertyWizardDefinition>());
            }
            return clone;
        }
    }

    /// <summary>The property wizards run on an object, also found by the name they are registered under.</summary>
    public class PropertyWizardDefinitionCollection : PersistableObjectList<PropertyWizardDefinition>
    {
        public PropertyWizardDefinitionCollection(PersistableObject parent)
            : base(parent)
        {
        }

        public bool Contains(string name)
        {
            foreach (PropertyWizardDefinition definition in this)
                if (definition != null && string.Equals(definition.Name, name, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }
    }

    /// <summary>The state of a property wizard run on an object.</summary>
    public class PropertyWizardDefinition : WizardDefinitionBase
    {
        public PropertyWizardDefinition()
        {
        }

        public PropertyWizardDefinition(PropertyWizardElement registeredPropertyWizard)
            : base(registeredPropertyWizard)
        {
        }

        protected override RegisteredItemElement FindRegisteredItem(string name)
        {
            return ConfigurationManager.PropertyWizards[name];
        }
    }
}
