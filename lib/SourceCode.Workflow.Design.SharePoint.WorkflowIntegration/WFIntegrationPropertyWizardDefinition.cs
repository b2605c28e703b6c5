using System;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.SharePoint.WebServices;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Common.WorkflowIntegration;

namespace SourceCode.Workflow.Common.WorkflowIntegration
{
    /// <summary>What the forms of a SharePoint workflow are made with.</summary>
    public enum FormsTechnologies
    {
        ActiveXInfoPath,
        BrowserInfoPath
    }

    /// <summary>Where the forms' schema comes from.</summary>
    public enum FormsSources
    {
        ClientSchema,
        ServerSchema
    }

    /// <summary>Which form opens by default: the one that starts the workflow, or the others.</summary>
    public enum DefaultFormTypes
    {
        Initiation,
        OtherForms
    }
}

namespace SourceCode.Workflow.Design.SharePoint.WorkflowIntegration.Process
{
    /// <summary>The finish rule of a process that runs as a SharePoint workflow.</summary>
    public class ProcessWorkflowIntegrationProcessFinishRule : ExecutableItem
    {
    }

    /// <summary>A form of the SharePoint workflow (association, instantiation): how it is made and which opens by default.</summary>
    public class SPFormDefinition : PersistableContainerObject
    {
        public FormsTechnologies FormsTechnology { get; set; }
        public FormsSources FormsSource { get; set; }
        public DefaultFormTypes DefaultFormType { get; set; }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("FormsTechnology", FormsTechnology);
            content.SetProperty("FormsSource", FormsSource);
            content.SetProperty("DefaultFormType", DefaultFormType);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("FormsTechnology"))
                FormsTechnology = (FormsTechnologies)content.GetPropertyAsEnum("FormsTechnology", typeof(FormsTechnologies));
            if (content.HasProperty("FormsSource"))
                FormsSource = (FormsSources)content.GetPropertyAsEnum("FormsSource", typeof(FormsSources));
            if (content.HasProperty("DefaultFormType"))
                DefaultFormType = (DefaultFormTypes)content.GetPropertyAsEnum("DefaultFormType", typeof(DefaultFormTypes));
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            SPFormDefinition form = clone as SPFormDefinition;
            if (form != null)
            {
                form.FormsTechnology = FormsTechnology;
                form.FormsSource = FormsSource;
                form.DefaultFormType = DefaultFormType;
            }
            return clone;
        }
    }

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
        private SolriVo _webServicesSiteURL;
        private SolriVo _k2ManagementServerName;
        private SolriVo _k2ServerName;
        private SolriVo _associationDescription;
        private SPListDefinition _taskList;
        private SPListDefinition _historyList;
        private SPFormDefinition _associationForm;
        private SPFormDefinition _instantiationForm;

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
            _webServicesSiteURL = new SolriVo(this);
            _k2ManagementServerName = new SolriVo(this);
            _k2ServerName = new SolriVo(this);
            _associationDescription = new SolriVo(this);
            _taskList = new SPListDefinition { Container = this };
            _historyList = new SPListDefinition { Container = this };
            _associationForm = new SPFormDefinition { Container = this };
            _instantiationForm = new SPFormDefinition { Container = this };
        }

        /// <summary>The site of the workflow web services.</summary>
        public SolriVo WebServicesSiteURL
        {
            get { return _webServicesSiteURL; }
            set { OnNotifyPropertyChanged("WebServicesSiteURL", ref _webServicesSiteURL, value); }
        }

        public SolriVo K2ManagementServerName
        {
            get { return _k2ManagementServerName; }
            set { OnNotifyPropertyChanged("K2ManagementServerName", ref _k2ManagementServerName, value); }
        }

        public SolriVo K2ServerName
        {
            get { return _k2ServerName; }
            set { OnNotifyPropertyChanged("K2ServerName", ref _k2ServerName, value); }
        }

        public SolriVo AssociationDescription
        {
            get { return _associationDescription; }
            set { OnNotifyPropertyChanged("AssociationDescription", ref _associationDescription, value); }
        }

        /// <summary>The list of the workflow's tasks.</summary>
        public SPListDefinition TaskList
        {
            get { return _taskList; }
            set { OnNotifyPropertyChanged("TaskList", ref _taskList, value); }
        }

        /// <summary>The list of the workflow's history.</summary>
        public SPListDefinition HistoryList
        {
            get { return _historyList; }
            set { OnNotifyPropertyChanged("HistoryList", ref _historyList, value); }
        }

        public SPFormDefinition AssociationForm
        {
            get { return _associationForm; }
            set { OnNotifyPropertyChanged("AssociationForm", ref _associationForm, value); }
        }

        public SPFormDefinition InstantiationForm
        {
            get { return _instantiationForm; }
            set { OnNotifyPropertyChanged("InstantiationForm", ref _instantiationForm, value); }
        }

        public FormsTechnologies FormsTechnology { get; set; }
        public FormsSources FormsSource { get; set; }

        /// <summary>Whether creating an item starts the workflow.</summary>
        public bool AllowStartOnItemCreated { get; set; }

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
            content.SetProperty("WebServicesSiteURL", _webServicesSiteURL);
            content.SetProperty("K2ManagementServerName", _k2ManagementServerName);
            content.SetProperty("K2ServerName", _k2ServerName);
            content.SetProperty("AssociationDescription", _associationDescription);
            content.SetProperty("TaskList", _taskList);
            content.SetProperty("HistoryList", _historyList);
            content.SetProperty("AssociationForm", _associationForm);
            content.SetProperty("InstantiationForm", _instantiationForm);
            content.SetProperty("FormsTechnology", FormsTechnology);
            content.SetProperty("FormsSource", FormsSource);
            content.SetProperty("AllowStartOnItemCreated", AllowStartOnItemCreated);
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
            if (content.HasProperty("WebServicesSiteURL"))
                WebServicesSiteURL = (SolriVo)content.GetPropertyAsPersistableObject("WebServicesSiteURL");
            if (content.HasProperty("K2ManagementServerName"))
                K2ManagementServerName = (SolriVo)content.GetPropertyAsPersistableObject("K2ManagementServerName");
            if (content.HasProperty("K2ServerName"))
                K2ServerName = (SolriVo)content.GetPropertyAsPersistableObject("K2ServerName");
            if (content.HasProperty("AssociationDescription"))
                AssociationDescription = (SolriVo)content.GetPropertyAsPersistableObject("AssociationDescription");
            if (content.HasProperty("TaskList"))
                TaskList = (SPListDefinition)content.GetPropertyAsPersistableObject("TaskList");
            if (content.HasProperty("HistoryList"))
                HistoryList = (SPListDefinition)content.GetPropertyAsPersistableObject("HistoryList");
            if (content.HasProperty("AssociationForm"))
                AssociationForm = (SPFormDefinition)content.GetPropertyAsPersistableObject("AssociationForm");
            if (content.HasProperty("InstantiationForm"))
                InstantiationForm = (SPFormDefinition)content.GetPropertyAsPersistableObject("InstantiationForm");
            if (content.HasProperty("FormsTechnology"))
                FormsTechnology = (FormsTechnologies)content.GetPropertyAsEnum("FormsTechnology", typeof(FormsTechnologies));
            if (content.HasProperty("FormsSource"))
                FormsSource = (FormsSources)content.GetPropertyAsEnum("FormsSource", typeof(FormsSources));
            if (content.HasProperty("AllowStartOnItemCreated"))
                AllowStartOnItemCreated = content.GetPropertyAsBoolean("AllowStartOnItemCreated");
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
                definition.WebServicesSiteURL = _webServicesSiteURL.Clone<SolriVo>();
                definition.K2ManagementServerName = _k2ManagementServerName.Clone<SolriVo>();
                definition.K2ServerName = _k2ServerName.Clone<SolriVo>();
                definition.AssociationDescription = _associationDescription.Clone<SolriVo>();
                definition.TaskList = _taskList.Clone<SPListDefinition>();
                definition.HistoryList = _historyList.Clone<SPListDefinition>();
                definition.AssociationForm = _associationForm.Clone<SPFormDefinition>();
                definition.InstantiationForm = _instantiationForm.Clone<SPFormDefinition>();
                definition.FormsTechnology = FormsTechnology;
                definition.FormsSource = FormsSource;
                definition.AllowStartOnItemCreated = AllowStartOnItemCreated;
            }
            return clone;
        }
    }
}
