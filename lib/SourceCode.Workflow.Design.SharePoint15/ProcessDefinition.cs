using System;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.SharePoint15.ProcessDefinition
{
    /// <summary>The state of the SharePoint 2013 process wizard on the process it was run on.</summary>
    public class SPProcessWizardDefinition : WizardDefinition
    {
        public SPProcessWizardDefinition()
        {
        }

        public SPProcessWizardDefinition(WizardElement registeredWizard)
            : base(registeredWizard)
        {
        }
    }

    /// <summary>
    /// What the SharePoint 2013 process property wizard keeps on a process: the site and list
    /// whose events start it (SharePointEventTypes, ids joined by ';'; the manual start is kept
    /// in WorkflowStartType), the conditional start rules (XML), the list's SmartObject and the
    /// folio. These are the settings the SharePoint 2013 deployment task reads.
    /// </summary>
    public class SPProcessPropertyWizardDefinition : PropertyWizardDefinition
    {
        private string _sharePointSiteURL;
        private string _sharePointEventReceiverURL;
        private Guid _sharePointWorkflowSettingsId;
        private Guid _sharePointListId;
        private bool _isO365;
        private bool _isDocLib;
        private string _smartFormsURL;
        private string _editFormURL;
        private string _listSmartObjectSystemName;
        private string _sharePointEventTypes;
        private string _workflowStartType;
        private string _sharePointEventConditionalStartRules;
        private SolriVo _folio;

        public SPProcessPropertyWizardDefinition()
        {
            _folio = new SolriVo(this);
        }

        public SPProcessPropertyWizardDefinition(PropertyWizardElement registeredPropertyWizard)
            : base(registeredPropertyWizard)
        {
            _folio = new SolriVo(this);
        }

        /// <summary>The process's name on the server: its server folder and name ("Folder\Name").</summary>
        public string ProcessName
        {
            get
            {
                Process process = FindContainerOfType<Process>();
                if (process == null)
                    return null;
                return string.IsNullOrEmpty(process.ServerFolderPath) ? process.Name : process.ServerFolderPath.TrimEnd('\\') + "\\" + process.Name;
            }
        }

        /// <summary>Whether the property wizard has run on the definition: its page saved a list into it.</summary>
        public bool WizardHasExecuted
        {
            get { return _sharePointListId != Guid.Empty; }
        }

        public string SharePointSiteURL
        {
            get { return _sharePointSiteURL; }
            set { OnNotifyPropertyChanged("SharePointSiteURL", ref _sharePointSiteURL, value); }
        }

        public string SharePointEventReceiverURL
        {
            get { return _sharePointEventReceiverURL; }
            set { OnNotifyPropertyChanged("SharePointEventReceiverURL", ref _sharePointEventReceiverURL, value); }
        }

        /// <summary>The integration settings (site and list registration) the workflow was set up from.</summary>
        public Guid SharePointWorkflowSettingsId
        {
            get { return _sharePointWorkflowSettingsId; }
            set { OnNotifyPropertyChanged("SharePointWorkflowSettingsId", ref _sharePointWorkflowSettingsId, value); }
        }

        public Guid SharePointListId
        {
            get { return _sharePointListId; }
            set { OnNotifyPropertyChanged("SharePointListId", ref _sharePointListId, value); }
        }

        public bool IsO365
        {
            get { return _isO365; }
            set { OnNotifyPropertyChanged("IsO365", ref _isO365, value); }
        }

        public bool IsDocLib
        {
            get { return _isDocLib; }
            set { OnNotifyPropertyChanged("IsDocLib", ref _isDocLib, value); }
        }

        public string SmartFormsURL
        {
            get { return _smartFormsURL; }
            set { OnNotifyPropertyChanged("SmartFormsURL", ref _smartFormsURL, value); }
        }

        public string EditFormURL
        {
            get { return _editFormURL; }
            set { OnNotifyPropertyChanged("EditFormURL", ref _editFormURL, value); }
        }

        /// <summary>The SmartObject that reads the list's items (the process's primary item reference).</summary>
        public string ListSmartObjectSystemName
        {
            get { return _listSmartObjectSystemName; }
            set { OnNotifyPropertyChanged("ListSmartObjectSystemName", ref _listSmartObjectSystemName, value); }
        }

        public string SharePointEventTypes
        {
            get { return _sharePointEventTypes; }
            set { OnNotifyPropertyChanged("SharePointEventTypes", ref _sharePointEventTypes, value); }
        }

        /// <summary>"Manual", "Events" or "EventAndManual".</summary>
        public string WorkflowStartType
        {
            get { return _workflowStartType; }
            set { OnNotifyPropertyChanged("WorkflowStartType", ref _workflowStartType, value); }
        }

        /// <summary>A ConditionalStartRules element with one ConditionalStartRule per event type.</summary>
        public string SharePointEventConditionalStartRules
        {
            get { return _sharePointEventConditionalStartRules; }
            set { OnNotifyPropertyChanged("SharePointEventConditionalStartRules", ref _sharePointEventConditionalStartRules, value); }
        }

        public SolriVo Folio
        {
            get { return _folio; }
            set { OnNotifyPropertyChanged("Folio", ref _folio, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("SharePointSiteURL", _sharePointSiteURL);
            content.SetProperty("SharePointEventReceiverURL", _sharePointEventReceiverURL);
            content.SetProperty("SharePointWorkflowSettingsId", _sharePointWorkflowSettingsId);
            content.SetProperty("SharePointListId", _sharePointListId);
            content.SetProperty("IsO365", _isO365);
            content.SetProperty("IsDocLib", _isDocLib);
            content.SetProperty("SmartFormsURL", _smartFormsURL);
            content.SetProperty("EditFormURL", _editFormURL);
            content.SetProperty("ListSmartObjectSystemName", _listSmartObjectSystemName);
            content.SetProperty("SharePointEventTypes", _sharePointEventTypes);
            content.SetProperty("WorkflowStartType", _workflowStartType);
            content.SetProperty("SharePointEventConditionalStartRules", _sharePointEventConditionalStartRules);
            content.SetProperty("Folio", _folio);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("SharePointSiteURL"))
                _sharePointSiteURL = content.GetPropertyAsString("SharePointSiteURL");
            if (content.HasProperty("SharePointEventReceiverURL"))
                _sharePointEventReceiverURL = content.GetPropertyAsString("SharePointEventReceiverURL");
            if (content.HasProperty("SharePointWorkflowSettingsId"))
                _sharePointWorkflowSettingsId = content.GetPropertyAsGuid("SharePointWorkflowSettingsId");
            if (content.HasProperty("SharePointListId"))
                _sharePointListId = content.GetPropertyAsGuid("SharePointListId");
            if (content.HasProperty("IsO365"))
                _isO365 = content.GetPropertyAsBoolean("IsO365");
            if (content.HasProperty("IsDocLib"))
                _isDocLib = content.GetPropertyAsBoolean("IsDocLib");
            if (content.HasProperty("SmartFormsURL"))
                _smartFormsURL = content.GetPropertyAsString("SmartFormsURL");
            if (content.HasProperty("EditFormURL"))
                _editFormURL = content.GetPropertyAsString("EditFormURL");
            if (content.HasProperty("ListSmartObjectSystemName"))
                _listSmartObjectSystemName = content.GetPropertyAsString("ListSmartObjectSystemName");
            if (content.HasProperty("SharePointEventTypes"))
                _sharePointEventTypes = content.GetPropertyAsString("SharePointEventTypes");
            if (content.HasProperty("WorkflowStartType"))
                _workflowStartType = content.GetPropertyAsString("WorkflowStartType");
            if (content.HasProperty("SharePointEventConditionalStartRules"))
                _sharePointEventConditionalStartRules = content.GetPropertyAsString("SharePointEventConditionalStartRules");
            if (content.HasProperty("Folio"))
                Folio = (SolriVo)content.GetPropertyAsPersistableObject("Folio");
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            SPProcessPropertyWizardDefinition definition = clone as SPProcessPropertyWizardDefinition;
            if (definition != null)
            {
                definition._sharePointSiteURL = _sharePointSiteURL;
                definition._sharePointEventReceiverURL = _sharePointEventReceiverURL;
                definition._sharePointWorkflowSettingsId = _sharePointWorkflowSettingsId;
                definition._sharePointListId = _sharePointListId;
                definition._isO365 = _isO365;
                definition._isDocLib = _isDocLib;
                definition._smartFormsURL = _smartFormsURL;
                definition._editFormURL = _editFormURL;
                definition._listSmartObjectSystemName = _listSmartObjectSystemName;
                definition._sharePointEventTypes = _sharePointEventTypes;
                definition._workflowStartType = _workflowStartType;
                definition._sharePointEventConditionalStartRules = _sharePointEventConditionalStartRules;
                definition.Folio = _folio.Clone<SolriVo>();
            }
            return clone;
        }
    }
}
