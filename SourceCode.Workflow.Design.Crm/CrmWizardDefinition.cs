/*
 * Holds the design-time state of a CRM workflow wizard. This covers the advanced-mode flag, the
 * selected action and sub-action, two selection indexes, and SolriVo values for the server URL,
 * organization name, entity type and event name. OnSave and OnLoad persist these through the
 * framework serializer, Clone copies them, and Dispose releases the SolriVo members. The host
 * service, credential cache, current item and InitArgs are held for the session only: they are
 * never saved or cloned. SolriVo properties are created on first read through their setters, so a
 * reader never gets null.
 */
using System.Security;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.Crm.ReferenceFields;
using SourceCode.Workflow.Design.Crm.Common;

namespace SourceCode.Workflow.Design.Crm
{
    [K2Image(typeof(CrmEventIcon))]
    public class CrmWizardDefinition : WizardDefinition
    {
        private bool _runAdvancedMode;
        private ActionTypes _selectedAction;
        private SubActionTypes _subActionTypes;
        private int _selectedItemID;
        /// <summary>
        /// Starts at -1, and OnLoad resets it to -1 when the saved content has no
        /// SelectedMetaDataItem.
        /// </summary>
        private int _selectedMetaDataItem = -1;
        private object _currentItem;
        private SolriVo _designTimeCrmServerUrl;
        private SolriVo _designTimeOrganizationName;
        private SolriVo _designTimeEntityType;
        private IWizardHostService _wizHostServ;
        private System.Net.CredentialCache _credCache;
        private SolriVo _eventName;
        private ListItemsInitilzationArgs _initArgs;

        public bool RunAdvancedMode
        {
            get { return _runAdvancedMode; }
            set { OnNotifyPropertyChanged("RunAdvancedMode", ref _runAdvancedMode, value); }
        }
        
        public ActionTypes SelectedAction
        {
            get { return _selectedAction; }
            set { OnNotifyPropertyChanged("SelectedAction", ref _selectedAction, value); }
        }

        public SubActionTypes SubActionType
        {
            get { return _subActionTypes; }
            set { OnNotifyPropertyChanged("SubActionType", ref _subActionTypes, value); }
        }

        public int SelectedItemID
        {
            get { return _selectedItemID; }
            set { OnNotifyPropertyChanged("SelectedItemID", ref _selectedItemID, value); }
        }

        public int SelectedMetaDataItem
        {
            get { return _selectedMetaDataItem; }
            set { OnNotifyPropertyChanged("SelectedMetaDataItem", ref _selectedMetaDataItem, value); }
        }

        public object CurrentItem
        {
            get { return _currentItem; }
            // Unlike most properties here, this setter raises no change notification.
            set { _currentItem = value; }
        }

        public SolriVo DesignTimeCrmServerUrl
        {
            // Created through the setter, not the field, so the new SolriVo raises the change
            // notification and is owned by this wizard.
            get { if (_designTimeCrmServerUrl==null) { DesignTimeCrmServerUrl = new SolriVo(this); }
                return _designTimeCrmServerUrl; }
            set { OnNotifyPropertyChanged("DesignTimeCrmServerUrl", ref _designTimeCrmServerUrl, value); }
        }

        public SolriVo DesignTimeOrganizationName
        {
            get { if (_designTimeOrganizationName == null) { DesignTimeOrganizationName = new SolriVo(this); }
                return _designTimeOrganizationName; }
            set { OnNotifyPropertyChanged("DesignTimeOrganizationName", ref _designTimeOrganizationName, value); }
        }

        public SolriVo DesignTimeEntityType
        {
            get { if (_designTimeEntityType == null) { DesignTimeEntityType = new SolriVo(this); }
                return _designTimeEntityType; }
            set { OnNotifyPropertyChanged("DesignTimeEntityType", ref _designTimeEntityType, value); }
        }

        public IWizardHostService WizHostServ
        {
            get { return _wizHostServ; }
            set { _wizHostServ = value; }
        }

        public System.Net.CredentialCache CredCache
        {
            get
            {
                // Created on first read without notification; after Dispose clears it, the next
                // read creates a fresh empty cache.
                if (_credCache == null) { _credCache = new System.Net.CredentialCache(); }
                return _credCache; 
            }
            set { _credCache = value; }
        }

        public SolriVo EventName
        {
            get { if (_eventName == null) { EventName = new SolriVo(this); } return _eventName; }
            set { OnNotifyPropertyChanged("EventName", ref _eventName, value); }
        }

        public CrmWizardDefinition()
        {

        }

        public CrmWizardDefinition(WizardElement registeredWizard)
            : base(registeredWizard)
        {

        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            // RunAdvancedMode is written only when true. On load a missing key leaves it at its
            // current value, which is false on a new instance.
            if (_runAdvancedMode)
            {
                content.SetProperty("RunAdvancedMode", _runAdvancedMode);
            }
            // The enum and integer selections are always written, even at their default values.
            content.SetProperty("SelectedAction", _selectedAction);
            content.SetProperty("SubActionType", _subActionTypes);
            content.SetProperty("SelectedItemID", _selectedItemID);
            content.SetProperty("SelectedMetaDataItem", _selectedMetaDataItem);
            

            // The SolriVo backing fields are checked directly so saving does not create empty
            // instances; empty values are left out of the content.
            if (!SolriVo.IsNullOrEmpty(_designTimeCrmServerUrl))
            {
                content.SetProperty("DesignTimeCrmServerUrl", _designTimeCrmServerUrl);
            }

            if (!SolriVo.IsNullOrEmpty(_designTimeOrganizationName))
            {
                content.SetProperty("DesignTimeOrganizationName", _designTimeOrganizationName);
            }

            if (!SolriVo.IsNullOrEmpty(_designTimeEntityType))
            {
                content.SetProperty("DesignTimeEntityType", _designTimeEntityType);
            }

            if (!SolriVo.IsNullOrEmpty(_eventName))
            {
                content.SetProperty("EventName", _eventName);
            }   
            
        }

        /// <summary>
        /// Each value is assigned through its property setter, so loading raises the same change
        /// notifications as editing. Keys absent from the content leave the current value
        /// unchanged, except SelectedMetaDataItem.
        /// </summary>
        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);

            if (content.HasProperty("RunAdvancedMode"))
            {
                RunAdvancedMode = content.GetPropertyAsBoolean("RunAdvancedMode");
            }

            if (content.HasProperty("SelectedAction"))
            {
                SelectedAction = (ActionTypes)content.GetPropertyAsEnum("SelectedAction", typeof(ActionTypes));
            }

            if (content.HasProperty("SubActionType"))
            {
                SubActionType = (SubActionTypes)content.GetPropertyAsEnum("SubActionType", typeof(SubActionTypes));
            }

            if (content.HasProperty("SelectedItemID"))
            {
                SelectedItemID = content.GetPropertyAsInteger("SelectedItemID");
            }

            if (content.HasProperty("SelectedMetaDataItem"))
            {
                SelectedMetaDataItem = content.GetPropertyAsInteger("SelectedMetaDataItem");
            }
            else
            {
                SelectedMetaDataItem = -1;
            }

            if (content.HasProperty("DesignTimeCrmServerUrl"))
            {
                DesignTimeCrmServerUrl = (SolriVo)content.GetPropertyAsPersistableObject("DesignTimeCrmServerUrl");
            }
            else if (content.HasProperty("DesgnTimeCrmServerUrl"))
            {
                DesignTimeCrmServerUrl = (SolriVo)content.GetPropertyAsPersistableObject("DesgnTimeCrmServerUrl");
            }

            if (content.HasProperty("DesignTimeOrganizationName"))
            {
                DesignTimeOrganizationName = (SolriVo)content.GetPropertyAsPersistableObject("DesignTimeOrganizationName");
            }

            if (content.HasProperty("DesignTimeEntityType"))
            {
                DesignTimeEntityType = (SolriVo)content.GetPropertyAsPersistableObject("DesignTimeEntityType");
            }

            if (content.HasProperty("EventName"))
            {
                EventName = (SolriVo)content.GetPropertyAsPersistableObject("EventName");
            }            
        }

        /// <summary>
        /// Plain property with no notification; the value is not saved, cloned or disposed by this
        /// class.
        /// </summary>
        public ListItemsInitilzationArgs InitArgs
        {
            get
            {
                return _initArgs;
            }
            set
            {
                _initArgs = value;
            }
        }

        /// <summary>
        /// Only the SolriVo members are disposed; the other references are cleared without disposal
        /// on both paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned SolriVo instances are disposed only when disposing is true; on the finalizer
            // path they are just dereferenced.
            if (disposing)
            {
                if (_designTimeCrmServerUrl != null)
                {
                    _designTimeCrmServerUrl.Dispose();
                }

                if (_designTimeOrganizationName != null)
                {
                    _designTimeOrganizationName.Dispose();
                }

                if (_designTimeEntityType != null)
                {
                    _designTimeEntityType.Dispose();
                }

                if (_eventName != null)
                {
                    _eventName.Dispose();
                }
            }

            _credCache = null;
            _currentItem = null;
            _designTimeCrmServerUrl = null;
            _designTimeOrganizationName = null;
            _designTimeEntityType = null;
            _eventName = null;
            _initArgs = null;
            _wizHostServ = null;

            // Base disposal runs last, after every field here has been cleared.
            base.Dispose(disposing);
        }

        public override T Clone<T>()
        {
            // The base clone is created first, then the values below are assigned through setters
            // so the copy raises its own notifications.
            CrmWizardDefinition customDesigner = base.Clone<CrmWizardDefinition>();

            // RunAdvancedMode is assigned to the copy only when it is true.
            if (_runAdvancedMode)
            {
                customDesigner.RunAdvancedMode = _runAdvancedMode;
            }

            // Selections are value types, so they are copied directly; the host service,
            // credential cache, current item and InitArgs are not assigned to the copy here.
            customDesigner.SelectedAction = _selectedAction;
            customDesigner.SubActionType = _subActionTypes;
            customDesigner.SelectedItemID = _selectedItemID;
            customDesigner.SelectedMetaDataItem = _selectedMetaDataItem;

            if (!SolriVo.IsNullOrEmpty(_designTimeCrmServerUrl))
            {
                // Each SolriVo is cloned rather than shared so the copy and the original never
                // dispose the same object.
                customDesigner.DesignTimeCrmServerUrl = _designTimeCrmServerUrl.Clone<SolriVo>();
            }

            if (!SolriVo.IsNullOrEmpty(_designTimeOrganizationName))
            {
                customDesigner.DesignTimeOrganizationName = _designTimeOrganizationName.Clone<SolriVo>();
            }

            if (!SolriVo.IsNullOrEmpty(_designTimeEntityType))
            {
                customDesigner.DesignTimeEntityType = _designTimeEntityType.Clone<SolriVo>();
            }

            if (!SolriVo.IsNullOrEmpty(_eventName))
            {
                customDesigner.EventName = _eventName.Clone<SolriVo>();
            }   

            return customDesigner as T;

        }
    }
}
