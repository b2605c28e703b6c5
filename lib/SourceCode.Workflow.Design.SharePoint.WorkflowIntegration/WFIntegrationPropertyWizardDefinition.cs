using System;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.SharePoint.WebServices;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.SharePoint.WorkflowIntegration.Process
{
    /// <summary>What a SharePoint workflow process is associated with.</summary>
    public enum SPAction
    {
        List,
        ContentType
    }

    /// <summary>A SharePoint list of the site, by title, and its base type.</summary>
    public class SPListDefinition : PersistableContainerObject
    {
        private SolriVo _title;
        private K2SPBaseType _type = K2SPBaseType.GenericList;

        public SPListDefinition()
        {
            _title = new SolriVo(this);
        }

        public SolriVo Title
        {
            get { return _title; }
            set { OnNotifyPropertyChanged("Title", ref _title, value); }
        }

        public K2SPBaseType Type
        {
            get { return _type; }
            set { OnNotifyPropertyChanged("Type", ref _type, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Title", _title);
            content.SetProperty("Type", _type);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Title"))
                Title = (SolriVo)content.GetPropertyAsPersistableObject("Title");
            if (content.HasProperty("Type"))
                _type = (K2SPBaseType)content.GetPropertyAsEnum("Type", typeof(K2SPBaseType));
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            SPListDefinition list = clone as SPListDefinition;
            if (list != null)
            {
                list.Title = _title.Clone<SolriVo>();
                list._type = _type;
            }
            return clone;
        }
    }

    /// <summary>A content type of the site, by name.</summary>
    public class SPContentTypeDefinition : PersistableContainerObject
    {
        private SolriVo _name;

        public SPContentTypeDefinition()
        {
            _name = new SolriVo(this);
        }

        public SolriVo Name
        {
            get { return _name; }
            set { OnNotifyPropertyChanged("Name", ref _name, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Name", _name);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Name"))
                Name = (SolriVo)content.GetPropertyAsPersistableObject("Name");
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            SPContentTypeDefinition contentType = clone as SPContentTypeDefinition;
            if (contentType != null)
                contentType.Name = _name.Clone<SolriVo>();
            return clone;
        }
    }

    /// <summary>
    /// The settings the SharePoint workflow integration property wizard keeps on a process: the
    /// site, and whether the workflow runs on a list (AssociatedList) or a content type
    /// (AssociatedContentType).
    /// </summary>
    public class WFIntegrationPropertyWizardDefinition : PropertyWizardDefinition
    {
        private SolriVo _siteURL;
        private SPAction _selectedAction = SPAction.List;
        private SPListDefinition _associatedList;
        private SPContentTypeDefinition _associatedContentType;

        public WFIntegrationPropertyWizardDefinition()
        {
            Initialize();
        }

        public WFIntegrationPropertyWizardDefinition(PropertyWizardElement registeredPropertyWizard)
            : base(registeredPropertyWizard)
        {
            Initialize();
        }

        private void Initialize()
        {
            _siteURL = new SolriVo(this);
            _associatedList = new SPListDefinition { Container = this };
            _associatedContentType = new SPContentTypeDefinition { Container = this };
        }

        public SolriVo SiteURL
        {
            get { return _siteURL; }
            set { OnNotifyPropertyChanged("SiteURL", ref _siteURL, value); }
        }

        public SPAction SelectedAction
        {
            get { return _selectedAction; }
            set { OnNotifyPropertyChanged("SelectedAction", ref _selectedAction, value); }
        }

        public SPListDefinition AssociatedList
        {
            get { return _associatedList; }
            set { OnNotifyPropertyChanged("AssociatedList", ref _associatedList, value); }
        }

        public SPContentTypeDefinition AssociatedContentType
        {
            get { return _associatedContentType; }
            set { OnNotifyPropertyChanged("AssociatedContentType", ref _associatedContentType, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("SiteURL", _siteURL);
            content.SetProperty("SelectedAction", _selectedAction);
            content.SetProperty("AssociatedList", _associatedList);
            content.SetProperty("AssociatedContentType", _associatedContentType);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("SiteURL"))
                SiteURL = (SolriVo)content.GetPropertyAsPersistableObject("SiteURL");
            if (content.HasProperty("SelectedAction"))
                _selectedAction = (SPAction)content.GetPropertyAsEnum("SelectedAction", typeof(SPAction));
            if (content.HasProperty("AssociatedList"))
                AssociatedList = (SPListDefinition)content.GetPropertyAsPersistableObject("AssociatedList");
            if (content.HasProperty("AssociatedContentType"))
                AssociatedContentType = (SPContentTypeDefinition)content.GetPropertyAsPersistableObject("AssociatedContentType");
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            WFIntegrationPropertyWizardDefinition definition = clone as WFIntegrationPropertyWizardDefinition;
            if (definition != null)
            {
                definition.SiteURL = _siteURL.Clone<SolriVo>();
                definition._selectedAction = _selectedAction;
                definition.AssociatedList = _associatedList.Clone<SPListDefinition>();
                definition.AssociatedContentType = _associatedContentType.Clone<SPContentTypeDefinition>();
            }
            return clone;
        }
    }
}
