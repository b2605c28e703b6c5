/*
 * Property wizard for a CRM event. Initialize resolves the event being edited from the parent
 * object and then builds a CrmCommon helper around that event, the property wizard definition,
 * this wizard and a shared WizardData, which prepares the pages. Page navigation is redirected
 * through the helper, and mode changes re-toggle and re-prepare its pages. OnFinish either saves
 * and names the event or sends the user back to the error page WizardHelper reports.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;

using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.WizardFramework.Localization;

using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;

using SourceCode.Workflow.Design.Crm;

using SourceCode.Framework;
using SourceCode.Workflow.Wizards.SharePoint.Common;

namespace SourceCode.Workflow.Wizards.Crm
{
    [SourceCode.Configuration.ConfigurationName("6862757f-0367-4e5c-8436-3eb01b4ee542"),
    SourceCode.Framework.DisplayName("SourceCode.Workflow.Wizards.Crm.Resources.Resource", "CrmDisplayName", typeof(CrmPropertyWizard)),
    SourceCode.Framework.Description("SourceCode.Workflow.Wizards.Crm.Resources.Resource", "CrmDescription", typeof(CrmPropertyWizard))]
    public class CrmPropertyWizard : PropertyWizard
    {
        #region Properties

        private ResManager _resMngr;
        private CrmWizard _listItemWizard;

        private CrmEvent _event;
        public CrmPropertyWizardDefinition PropertyWizardDefintion
        {
            get { return Definition as CrmPropertyWizardDefinition; }
        }

        /// <summary>
        /// The definition of the wizard that created the event being edited.
        /// </summary>
        public CrmWizardDefinition WizardDefinition
        {
            // Null when no event has been resolved yet, or when the event's definition is not a
            // CrmWizardDefinition, since as then yields null.
            get { return _event == null ? null : _event.WizardDefinition as CrmWizardDefinition; }
        }

        public ResManager ResMngr
        {
            get
            {
                if (_resMngr == null)
                {
                    _resMngr = new ResManager("SourceCode.Workflow.Wizards.Crm.Resources.Resource");
                }
                return _resMngr;
            }
        }

        public CultureInfo CI
        {
            get { return CultureInfo.CurrentUICulture; }
        }

        private CrmEventItem _eventItem;
        /// <summary>
        /// Created with the wizard and filled by GetEventContext with the current activity and
        /// process before CrmCommon receives it.
        /// </summary>
        private WizardData _wizardData = new WizardData();
        private WizardStatus _wizardStatus;
        private CrmCommon _listItemsCommon;
        #endregion

        #region Constructor/Initialize/Execute/Events

        public CrmPropertyWizard()
        {
            this.Definition = new CrmPropertyWizardDefinition();
            WizardModeChanged += new EventHandler(ListItemPropertyWizard_WizardModeChanged);
        }

        public override void Initialize(WizardInitializeArgs e)
        {
            base.Initialize(e);

            _listItemWizard = base.Wizard as CrmWizard;
            // GetEventContext must run first, because it sets _event and the WizardData activity
            // and process that CrmCommon is built from.
            this.GetEventContext(e.Parent);
            this._listItemsCommon = new CrmCommon(this._event, this.PropertyWizardDefintion, this, this._wizardData);
            this._listItemsCommon.InitializePages(true);
            this._listItemsCommon.InitializePagesForDisplay();
            this._listItemsCommon.InitPagesForDisplay();
        }

        public override void Execute(IWizardHostService host)
        {
            base.Execute(host);
        }

        protected override bool OnNavigateToPage(WizardPage destinationPage, SourceCode.Workflow.WizardFramework.Direction direction)
        {
            // CrmCommon.NavPages picks the page actually shown, which may differ from
            // destinationPage, and the base navigation goes there.
            return base.OnNavigateToPage(_listItemsCommon.NavPages(destinationPage, direction), direction);
        }

        protected override bool OnFinish(IWizardHostService host)
        {
            // The base result r is returned only when no error page is found. In New mode the
            // event is stored before its save data is created, and the event name is copied from
            // the definition's EventName design-time text.
            bool r = base.OnFinish(host);
            WizardPage errorPage = WizardHelper.GetErrorPage(base.Host, Pages);
            if (errorPage == null)
            {
                if (base.WizardMode.Equals(WizardModes.New)) CrmCommon.StoreItem(this._event, false);
                this._event.EventItem.CreateSaveData();
                this._event.Name = (this._event.WizardDefinition as CrmWizardDefinition).EventName.DesignTimeValue;
                return r;
            }
            else
            {
                // Navigation goes back through the CrmCommon redirect and finish reports failure.
                OnNavigateToPage(errorPage, SourceCode.Workflow.WizardFramework.Direction.Backward);
                return false;
            }
        }
        #endregion

        #region IDisposable Implementation
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {

                // Events, Framework, WizardData
                if (_wizardData != null)
                {
                    // WizardData and CrmCommon are disposed, but of the three only the resource
                    // manager field is cleared afterwards.
                    _wizardData.Dispose();
                }

                // Control-related
                if (_listItemsCommon != null)
                {
                    _listItemsCommon.Dispose();
                }
                if (_resMngr != null)
                    _resMngr.Dispose();
            }

            _resMngr = null;
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Always starts from a new CrmEvent, which is kept when the parent is an Activity; a
        /// parent CrmEvent replaces it. For any other parent type the WizardData activity and
        /// process stay unset, and _eventItem comes from whichever event results.
        /// </summary>
        internal void GetEventContext(Object parent)
        {
            _event = new CrmEvent();

            if (parent is Activity)
            {
                _wizardData.CurrentActivity = parent as Activity;
                _wizardData.CurrentProcess = _wizardData.CurrentActivity.Process;
            }
            else if (parent is CrmEvent)
            {
                _event = (parent as CrmEvent);
                _wizardData.CurrentActivity = _event.Activity;
                _wizardData.CurrentProcess = _wizardData.CurrentActivity.Process;
            }

            _eventItem = _event.EventItem;
        }

        private void ListItemPropertyWizard_WizardModeChanged(object sender, EventArgs e)
        {
            // Re-toggles the action selection items and re-prepares pages for display through the
            // CrmCommon created in Initialize.
            _listItemsCommon.ToggleActionSelectionPageItems();
            _listItemsCommon.InitializePagesForDisplay();
        }
    }
}
