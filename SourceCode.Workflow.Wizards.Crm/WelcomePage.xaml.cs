/*
 * Code-behind for the CRM wizard's welcome page, which checks that the SDK is installed and lets
 * the user switch between simple and advanced mode. The checkbox, the RunAdvancedMode flag on the
 * CrmWizardDefinition and the host wizard's mode are kept in step. OnSetPluginContext loads the
 * flag into the checkbox and the wizard mode. The Checked and Unchecked handlers write the flag
 * back and rebuild the page set through the CrmCommon helper.
 */
using System;
using System.Globalization;
using System.Windows;

using SourceCode.Framework;

using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Localization;

using SourceCode.Workflow.Design.Crm;
using SourceCode.Workflow.Wizards.Crm.Resources;
using SourceCode.Workflow.VisualDesigners.WizardHost;
using SourceCode.Workflow.Wizards.SharePoint.Common;

namespace SourceCode.Workflow.Wizards.Crm
{
    public partial class WelcomePage : WizardPage
    {
        private PropertyWizard _propertyWizard;
        private ResManager _resMngr;
        private WizardData _wizardData;
        private CrmCommon _listItemsCommon;
        /// <summary>
        /// Set in the constructor from the event's definition. It holds the RunAdvancedMode flag
        /// that this page reads and writes.
        /// </summary>
        private CrmWizardDefinition _listItemWizadDefinition;

        #region properties

        public PropertyWizard PropertyWizard
        {
            get
            {
                // Throws only when no value was ever set and the page has no wizard. A non-null
                // Wizard always replaces the stored value.
                if (_propertyWizard == null && Wizard == null)
                    throw new NullReferenceException("PropertyWizard cannot be null.");

                if(Wizard != null) _propertyWizard = Wizard;
                return _propertyWizard;
            }
            set { _propertyWizard = value; }
        }

        public CrmEvent Event { get { return DataObject as CrmEvent; } }
        /// <summary>
        /// Unlike Event, this throws when DataObject is not a CrmEvent, because the cast result is
        /// dereferenced.
        /// </summary>
        public CrmEventItem EventItem { get { return (DataObject as CrmEvent).EventItem; } }

        public ResManager ResMngr
        {
            get
            {
                // Created on first use and disposed in Dispose. OnSetPluginContext creates its own
                // separate ResManager instead.
                if (_resMngr == null)
                    _resMngr = new ResManager(Resource.ResourceManager.BaseName);
                return _resMngr;
            }
        }

        public CultureInfo CI { get { return CultureInfo.CurrentUICulture; } }

        public WizardData WizardData
        {
            get { return _wizardData; }
            set { _wizardData = value; }
        }

        public CrmCommon ListItemsCommon
        {
            get { return _listItemsCommon; }
            set { _listItemsCommon = value; }
        }

        #endregion

        public WelcomePage(PersistableContainerObject obj, WizardData wizardData)
            : base(obj)
        {
            InitializeComponent();
            // The result is null when the event's definition is not a CrmWizardDefinition.
            _listItemWizadDefinition = Event.WizardDefinition as CrmWizardDefinition;
            this.PageHelpIndex = "63001";
        }

        protected override void OnSetPluginContext()
        {
            base.OnSetPluginContext();

            var resManager = new ResManager(Resource.ResourceManager.BaseName);
            resManager.InitializeResources(this);

            // The handlers are attached before IsChecked is set. Loading a true flag can therefore
            // run the Checked handler, which needs ListItemsCommon to be assigned.
            chkRunAdvancedMode.Checked += chkRunAdvancedMode_Checked;
            chkRunAdvancedMode.Unchecked += chkRunAdvancedMode_Unchecked;
            
            PropertyWizard.SetWizardMode(_listItemWizadDefinition.RunAdvancedMode ? WizardModes.Advanced : WizardModes.Simple);
            chkRunAdvancedMode.IsChecked = _listItemWizadDefinition.RunAdvancedMode;
        }

        protected override bool OnActivate()
        {
            // A missing SDK only produces a warning on activation. OnValidate is where it stops
            // the user from leaving the page.
            if (!(Wizard as CrmWizard).IsSdkInstalled)
            {              
                ModalWindow.ShowMessage(Resource.MessageSDKNotInstalledHeading, Resource.MessageSDKNotInstalled, ModalWindowButtonTypes.OK);
            }

            // If the event item has no simple mode, advanced mode is forced and the checkbox is
            // locked. Setting IsChecked can raise the Checked handler, which updates the
            // definition and the wizard mode.
            if (EventItem.IsSimpleModeAvaliable())
            {
                chkRunAdvancedMode.IsEnabled = true;
            }
            else
            {
                chkRunAdvancedMode.IsChecked = true;
                chkRunAdvancedMode.IsEnabled = false;
            }
            return true;
        }

        protected override bool OnDeactivate()
        {
            return true;
        }

        protected override bool OnValidate()
        {
            if (!(Wizard as CrmWizard).IsSdkInstalled)
            {
                ModalWindow.ShowMessage(Resource.MessageSDKNotInstalledHeading, Resource.MessageSDKNotInstalled, ModalWindowButtonTypes.OK);
                return false;
            }

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // Handlers are detached only on explicit disposal. The ResManager reference is cleared
            // in either case before the base class disposes.
            if (disposing)
            {
                if (chkRunAdvancedMode != null)
                {
                    chkRunAdvancedMode.Checked -= chkRunAdvancedMode_Checked;
                    chkRunAdvancedMode.Unchecked -= chkRunAdvancedMode_Unchecked;
                }
                if (_resMngr != null) _resMngr.Dispose();
            }

            _resMngr = null;

            base.Dispose(disposing);
        }        

        private void chkRunAdvancedMode_Checked(object sender, RoutedEventArgs e)
        {
            _listItemWizadDefinition.RunAdvancedMode = true;
            PropertyWizard.SetWizardMode(WizardModes.Advanced);
            // After the mode switch, the helper rebuilds which pages are displayed.
            _listItemsCommon.InitPagesForDisplay();
        }

        private void chkRunAdvancedMode_Unchecked(object sender, RoutedEventArgs e)
        {
            _listItemWizadDefinition.RunAdvancedMode = false;
            PropertyWizard.SetWizardMode(WizardModes.Simple);
            _listItemsCommon.InitPagesForDisplay();
        }
    }
}
