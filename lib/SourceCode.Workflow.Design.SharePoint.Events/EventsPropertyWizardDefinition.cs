using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Common.SharePoint.Events
{
    /// <summary>The events of a SharePoint list itself (its fields), by their SharePoint names.</summary>
    public enum ListEvents
    {
        FieldAdding,
        FieldAdded,
        FieldUpdating,
        FieldUpdated,
        FieldDeleting,
        FieldDeleted
    }

    /// <summary>The events of the items of a SharePoint list or library, by their SharePoint names.</summary>
    public enum ListItemEvents
    {
        ItemAdding,
        ItemAdded,
        ItemUpdating,
        ItemUpdated,
        ItemDeleting,
        ItemDeleted,
        ItemCheckingIn,
        ItemCheckedIn,
        ItemCheckingOut,
        ItemCheckedOut,
        ItemUncheckingOut,
        ItemUncheckedOut,
        ItemAttachmentAdding,
        ItemAttachmentAdded,
        ItemAttachmentDeleting,
        ItemAttachmentDeleted,
        ItemFileMoving,
        ItemFileMoved,
        ItemFileConverted
    }
}

namespace SourceCode.Workflow.Design.SharePoint.Events
{
    /// <summary>Values the events wizard keeps for the designer: MetaData holds the SharePoint site.</summary>
    public class EventsDesignTimeValues : PersistableContainerObject
    {
        private SolriVo _metaData;

        public EventsDesignTimeValues()
        {
            _metaData = new SolriVo(this);
        }

        public SolriVo MetaData
        {
            get { return _metaData; }
            set { OnNotifyPropertyChanged("MetaData", ref _metaData, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("MetaData", _metaData);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("MetaData"))
                MetaData = (SolriVo)content.GetPropertyAsPersistableObject("MetaData");
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            EventsDesignTimeValues values = clone as EventsDesignTimeValues;
            if (values != null)
                values.MetaData = _metaData.Clone<SolriVo>();
            return clone;
        }
    }

    /// <summary>
    /// The settings the SharePoint events property wizard keeps on a process started by list and
    /// list item events of a site.
    /// </summary>
    public class EventsPropertyWizardDefinition : PropertyWizardDefinition
    {
        private EventsDesignTimeValues _designTimeValues;

        public EventsPropertyWizardDefinition()
        {
            _designTimeValues = new EventsDesignTimeValues { Container = this };
        }

        public EventsPropertyWizardDefinition(PropertyWizardElement registeredPropertyWizard)
            : base(registeredPropertyWizard)
        {
            _designTimeValues = new EventsDesignTimeValues { Container = this };
        }

        public EventsDesignTimeValues DesignTimeValues
        {
            get { return _designTimeValues; }
            set { OnNotifyPropertyChanged("DesignTimeValues", ref _designTimeValues, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("DesignTimeValues", _designTimeValues);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("DesignTimeValues"))
                DesignTimeValues = (EventsDesignTimeValues)content.GetPropertyAsPersistableObject("DesignTimeValues");
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            EventsPropertyWizardDefinition definition = clone as EventsPropertyWizardDefinition;
            if (definition != null)
                definition.DesignTimeValues = _designTimeValues.Clone<EventsDesignTimeValues>();
            return clone;
        }
    }
}
