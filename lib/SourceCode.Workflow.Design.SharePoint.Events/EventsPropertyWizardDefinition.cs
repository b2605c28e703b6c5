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

namespace SourceCode.Workflow.Design.SharePoint.Events.Common
{
    /// <summary>The SharePoint event the events wizard is configuring.</summary>
    public class SPEventItem : PersistableContainerObject
    {
    }
}

namespace SourceCode.Workflow.Design.SharePoint.Events
{
    using SourceCode.Workflow.Design.SharePoint.Events.Common;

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
        private SolriVo _sharePointServiceSiteURL;
        private SolriVo _k2ServerName;
        private string _workflowFullName;
        private SPEventItem _currentItem;

        public EventsPropertyWizardDefinition()
        {
            Initialize();
        }

        public EventsPropertyWizardDefinition(PropertyWizardElement registeredPropertyWizard)
            : base(registeredPropertyWizard)
        {
            Initialize();
        }

        private void Initialize()
        {
            _designTimeValues = new EventsDesignTimeValues { Container = this };
            _sharePointServiceSiteURL = new SolriVo(this);
            _k2ServerName = new SolriVo(this);
        }

        /// <summary>The site of the workflow web services.</summary>
        public SolriVo SharePointServiceSiteURL
        {
            get { return _sharePointServiceSiteURL; }
            set { OnNotifyPropertyChanged("SharePointServiceSiteURL", ref _sharePointServiceSiteURL, value); }
        }

        public SolriVo K2ServerName
        {
            get { return _k2ServerName; }
            set { OnNotifyPropertyChanged("K2ServerName", ref _k2ServerName, value); }
        }

        /// <summary>The full name of the workflow the events start.</summary>
        public string WorkflowFullName
        {
            get { return _workflowFullName; }
            set { OnNotifyPropertyChanged("WorkflowFullName", ref _workflowFullName, value); }
        }

        /// <summary>The event being configured.</summary>
        public SPEventItem CurrentItem
        {
            get { return _currentItem; }
            set { OnNotifyPropertyChanged("CurrentItem", ref _currentItem, value); }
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
            content.SetProperty("SharePointServiceSiteURL", _sharePointServiceSiteURL);
            content.SetProperty("K2ServerName", _k2ServerName);
            if (_workflowFullName != null)
                content.SetProperty("WorkflowFullName", _workflowFullName);
            if (_currentItem != null)
                content.SetProperty("CurrentItem", _currentItem);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("DesignTimeValues"))
                DesignTimeValues = (EventsDesignTimeValues)content.GetPropertyAsPersistableObject("DesignTimeValues");
            if (content.HasProperty("SharePointServiceSiteURL"))
                SharePointServiceSiteURL = (SolriVo)content.GetPropertyAsPersistableObject("SharePointServiceSiteURL");
            if (content.HasProperty("K2ServerName"))
                K2ServerName = (SolriVo)content.GetPropertyAsPersistableObject("K2ServerName");
            if (content.HasProperty("WorkflowFullName"))
                _workflowFullName = content.GetPropertyAsString("WorkflowFullName");
            if (content.HasProperty("CurrentItem"))
                CurrentItem = (SPEventItem)content.GetPropertyAsPersistableObject("CurrentItem");
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            EventsPropertyWizardDefinition definition = clone as EventsPropertyWizardDefinition;
            if (definition != null)
            {
                definition.DesignTimeValues = _designTimeValues.Clone<EventsDesignTimeValues>();
                definition.SharePointServiceSiteURL = _sharePointServiceSiteURL.Clone<SolriVo>();
                definition.K2ServerName = _k2ServerName.Clone<SolriVo>();
                definition._workflowFullName = _workflowFullName;
                definition.CurrentItem = _currentItem == null ? null : _currentItem.Clone<SPEventItem>();
            }
            return clone;
        }
    }
}
