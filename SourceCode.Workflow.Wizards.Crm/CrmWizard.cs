/*
 * Implements a workflow designer wizard for a CRM event. The constructor builds a
 * CrmWizardDefinition with its property wizard definition attached, and each of the four
 * Initialize overrides passes into InitializeWizard. That method resolves the process, activity
 * and event from the parent object and adds a new event to the activity when asked. It then names
 * the event and gives the event, the property wizard definition and the shared WizardData to a
 * CrmCommon helper that builds and prepares the pages. Page navigation and mode changes are
 * delegated to that helper, so InitializeWizard must run before either. On Finish, a page with
 * errors sends the user back; otherwise a new event is stored, its save data is built and its name
 * is taken from the definition.
 */
using System;
using System.Drawing;
using SourceCode.Configuration;
using SourceCode.Framework;

using SourceCode.SmartObjects.Client;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.Crm;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Localization;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Wizards.SharePoint.Common;

namespace SourceCode.Workflow.Wizards.Crm
{
    /// <summary>
    /// Registers the wizard in configuration under a fixed identifier, takes its display name and
    /// description from the resource set named by ResourceString, and takes the toolbox icon from
    /// an embedded resource.
    /// </summary>
    [ConfigurationName("d1cf49b8-d1a6-4faf-9951-836bd99ad168")]
    [DisplayName("SourceCode.Workflow.Wizards.Crm.Resources.Resource", "CrmDisplayName", typeof (CrmWizard))]
    [DescriptionAttribute("SourceCode.Workflow.Wizards.Crm.Resources.Resource", "CrmDescription", typeof (CrmWizard))]
    [ToolboxBitmap(typeof (CrmWizard), "Resources.CRM_Event16.ico")]
    
    public class CrmWizard : Wizard
    {
        /// <summary>
        /// Base name of the resource set used by ResManager and by the attributes above.
        /// </summary>
        public const string ResourceString = "SourceCode.Workflow.Wizards.Crm.Resources.Resource";

        /// <summary>
        /// Set in InitializeWizard from the event's definition and null until then.
        /// </summary>
        private CrmPropertyWizardDefinition _propertyWizardDefintion;
        private ResManager _resMngr;
        /// <summary>
        /// The event being configured: a fresh CrmEvent for a Process or Activity parent, or the
        /// parent itself when it is already a CrmEvent.
        /// </summary>
        private CrmEvent _event;
        private CrmEventItem _eventItem;
        /// <summary>
        /// Shared with CrmCommon; it holds the current process and activity and is disposed with
        /// the wizard.
        /// </summary>
        private WizardData _wizardData = new WizardData();

        public CrmPropertyWizardDefinition PropertyWizardDefintion
        {
            get { return _propertyWizardDefintion; }
        }

        public CrmWizardDefinition WizardDefinition
        {
            get { return Definition as CrmWizardDefinition; }
        }

        public ResManager ResMngr
        {
            get
            {
                // Created on first access and disposed in Dispose, which also clears the field.
                if (_resMngr == null)
                {
                    _resMngr = new ResManager(ResourceString);
                }
                return _resMngr;
            }
        }

        public System.Globalization.CultureInfo CI
        {
            // Read fresh on each access, so it follows the thread's current UI culture.
            get { return System.Globalization.CultureInfo.CurrentUICulture; }
        }
        private WizardStatus _wizardStatus;        

        #region Constructor

        /// <summary>
        /// The definition must exist with its property wizard before any Initialize call, because
        /// GetPropertyWizardDefintion searches it.
        /// </summary>
        public CrmWizard()
        {
            this.Definition = new CrmWizardDefinition();
            // The event's property wizard, which InitializeWizard looks for in the definition.
            this.Definition.PropertyWizardDefinitions.Add(new CrmPropertyWizardDefinition(ConfigurationManager.PropertyWizards["6862757f-0367-4e5c-8436-3eb01b4ee542"]));
            this.WizardModeChanged += new EventHandler(ListItemWizard_WizardModeChanged);
        }

        #endregion

        #region Methods

        public override void InitializeForNewExecution(WizardInitializeArgs e)
        {
            base.InitializeForNewExecution(e);

            // New executions pass true so InitializeWizard adds the newly created event to the
            // activity.
            InitializeWizard(e.Parent, e.InsertIndex, true);
        }

        public override void InitializeForNewDelayedExecution(WizardInitializeArgs e)
        {
            base.InitializeForNewDelayedExecution(e);

            InitializeWizard(e.Parent, e.InsertIndex, true);
        }

        public override void InitializeForReExecution(WizardInitializeArgs e)
        {
            base.InitializeForReExecution(e);

            // Re-executions pass false, so no event is added to the activity.
            InitializeWizard(e.Parent, e.InsertIndex, false);
        }

        public override void InitializeForDelayedExecution(WizardInitializeArgs e)
        {
            base.InitializeForDelayedExecution(e);

            InitializeWizard(e.Parent, e.InsertIndex, false);
        }

        /// <summary>
        /// What happens when you move to a new page
        /// </summary>
        /// <param name="destinationPage"></param>
        /// <param name="direction"></param>
        /// <returns></returns>
        protected override bool OnNavigateToPage(WizardPage destinationPage, Direction direction)
        {
            // The CrmCommon helper can choose a different destination page based on the direction,
            // and the base navigates to that page instead.
            return base.OnNavigateToPage(_listItemsCommon.NavPages(destinationPage, direction), direction);
        }
        private bool _isSdkInstalled;
        public bool IsSdkInstalled
        {
            get { return _isSdkInstalled; }
        }

        public override void Execute(IWizardHostService host)
        {
            base.Execute(host);
            // Checked on each Execute call; IsSdkInstalled reads false until Execute has run.
            _isSdkInstalled = SdkChecker.CheckCrmSdkAssembliesInstalled();
        }

        /// <summary>
        /// Can Configure Instance
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        protected override bool OnCanConfigureInstance(object parent)
        {
            // Only activity and process parents allow configuring an instance; any other parent
            // returns false.
            if (parent is Authoring.Activity || parent is Authoring.Process)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Fires when the Finish button is pressed.
        /// </summary>
        /// <param name="host"></param>
        /// <returns></returns>
        protected override bool OnFinish(IWizardHostService host)
        {
            // The base result is captured first but is returned only when no page has errors.
            bool ret = base.OnFinish(host);

            //need to check if any of the pages have errors, and if so, then return the base function.
            WizardPage errorPage = WizardHelper.GetErrorPage(Host, Pages);
            if (errorPage != null)
            {
                // one ore more pages had errors, navigate to the first Error page
                this.OnNavigateToPage(errorPage, Direction.NotAnimated);
                // Returning false keeps the wizard open on the error page.
                return false;
            }

            // Register event.
            if (WizardMode.Equals(WizardModes.New))
            {
                // Only in New mode is the event stored; in other modes this step is skipped.
                CrmCommon.StoreItem(_event, false);
            }
            _event.EventItem.CreateSaveData();            

            // The name typed into the wizard's EventName replaces the base or suffixed name set
            // during initialization.
            _event.Name = (_event.WizardDefinition as CrmWizardDefinition).EventName.DesignTimeValue;            

            return ret;
        }

        protected override void Dispose(bool disposing)
        {
            // Owned objects are disposed only when disposing is true; _resMngr is cleared in
            // either case.
            if (disposing)
            {
                if (_wizardData != null)
                {
                    _wizardData.Dispose();
                }
                if (_listItemsCommon != null)
                {
                    _listItemsCommon.Dispose();
                }
                if (_resMngr != null)
                {
                    _resMngr.Dispose();
                }
            }
            _resMngr = null;
            base.Dispose(disposing);

        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
        }

        #endregion

        #region Private Methods

        void ListItemWizard_WizardModeChanged(object sender, EventArgs e)
        {
            // Runs on every mode change and once directly from InitializeWizard, and relies on
            // _listItemsCommon already being set.
            _listItemsCommon.ToggleActionSelectionPageItems();
            _listItemsCommon.InitializePagesForDisplay();
        }

        /// <summary>
        /// Used by Initialize methods
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="insertIndex"></param>
        /// <param name="AddBase"></param>
        private void InitializeWizard(object parent, int insertIndex, bool AddBase)
        {
            // A null parent skips the whole body, so no event, definition or pages are prepared.
            if (parent != null)
            {
                //get the context of the wizard (new or existing)
                GetEventContext(parent);

                if (AddBase)
                {
                   if (this._wizardData.CurrentActivity.Events.Count > 0)
                    {
                        string baseName = _event.Name;
                        int i = 0;
                        // Makes a single pass in list order, comparing names case-insensitively
                        // under the current culture; with events named CRMEntityItemEvent then
                        // CRMEntityItemEvent1, the first match gives CRMEntityItemEvent1 and the
                        // second gives CRMEntityItemEvent2.
                        foreach (Event triggerEvent in this._wizardData.CurrentActivity.Events)
                        {
                            if (triggerEvent.Name.Equals(baseName, StringComparison.CurrentCultureIgnoreCase))
                            {
                                i++;
                                baseName = _event.Name + i;
                            }
                        }

                        _event.Name = baseName; //attribute of the wizard framework
                        // With existing events the new one goes in at insertIndex; an empty list
                        // simply gets it appended.
                        this._wizardData.CurrentActivity.Events.Insert(insertIndex, _event);
                    }
                    else
                    {
                        this._wizardData.CurrentActivity.Events.Add(_event);
                    }
                }
                
                // The lookup depends on GetEventContext having pointed _event.WizardDefinition at
                // this wizard's definition.
                _propertyWizardDefintion = GetPropertyWizardDefintion();
                if (_propertyWizardDefintion == null)
                {
                    throw new Exception("ListItemPropertyWizardDefinition cannot be null");
                }

                // Copies the possibly suffixed name into the definition's EventName, which
                // OnFinish later reads back.
                SetEventName();

                _listItemsCommon = new CrmCommon(_event,
                                                         _propertyWizardDefintion,
                                                         this,
                                                         _wizardData);
                // Pages are built first, then WizardData sets the mode from Status and
                // RunAdvancedMode, then the mode-change handler adjusts the pages before the final
                // display preparation.
                _listItemsCommon.InitializePages(false);

                _wizardData.InitializeWizardMode(this, Status, WizardDefinition.RunAdvancedMode);

                ListItemWizard_WizardModeChanged(this, new EventArgs());

                _listItemsCommon.InitPagesForDisplay();
            }
        }

        /// <summary>
        /// Sets the event name of the wizard definition to the name of the event
        /// </summary>
        private void SetEventName()
        {
            CrmWizardDefinition definition = _event.WizardDefinition as CrmWizardDefinition;
            // Clearing first leaves EventName holding exactly one part, the current event name.
            definition.EventName.Parts.Clear();
            definition.EventName.Parts.Add(new ValueTypePart(_event.Name));
        }

        private CrmCommon _listItemsCommon;
        /// <summary>
        /// Store an instance of the event in the constext of the wizard, based on the parent object
        /// </summary>
        /// <param name="parent"> The parent object; can be an Activity, Process or an Event</param>
        internal void GetEventContext(object parent)
        {
            _event = new CrmEvent();
            // A new event is created even for a CrmEvent parent, where the branch below then
            // replaces it.
            _event.Name = "CRMEntityItemEvent";  //base Event Name, to match the Event name in the Metadata.  Will be changed later to match the data entered on the General page.
            if (parent is Process)
            {
                _wizardData.CurrentProcess = parent as Process;
                // For a process parent the activity is obtained through
                // WizardHelper.GetEventActivity.
                _wizardData.CurrentActivity = WizardHelper.GetEventActivity(parent);
            }
            else if (parent is Activity)
            {
                _wizardData.CurrentActivity = parent as Activity;
                _wizardData.CurrentProcess = _wizardData.CurrentActivity.Process;
            }
            else if (parent is CrmEvent)
            {
                _event = parent as CrmEvent;
                _wizardData.CurrentActivity = _event.Activity;
                _wizardData.CurrentProcess = _wizardData.CurrentActivity.Process;
            }

            // Every path points the event at this wizard's definition, replacing any definition an
            // existing event had.
            _event.WizardDefinition = this.Definition;
            _eventItem = _event.EventItem;
        }

        /// <summary>
        /// Returns the CRM property wizard definition of the event
        /// </summary>
        /// <returns></returns>
        internal CrmPropertyWizardDefinition GetPropertyWizardDefintion()
        {
            // Returns the first CrmPropertyWizardDefinition found, or null when there is none; the
            // constructor adds one, and InitializeWizard throws on null.
            foreach (PropertyWizardDefinition propertyWizardDefinition in _event.WizardDefinition.PropertyWizardDefinitions)
            {
                if (propertyWizardDefinition is CrmPropertyWizardDefinition)
                {
                    return propertyWizardDefinition as CrmPropertyWizardDefinition;
                }
            }
            return null;
        }

        #endregion

    }
}
