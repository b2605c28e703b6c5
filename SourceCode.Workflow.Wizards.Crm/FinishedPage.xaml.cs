/*
 * Code-behind for the closing page of a CRM event wizard. The constructor sets the page's help
 * index. Once the plugin context is set, localized resources are applied through a resource
 * manager that is created on first use and released on disposal. Activation, deactivation and
 * validation all succeed without checks.
 */
using System;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Localization;
using SourceCode.Workflow.Authoring;
using System.Windows;
using System.Windows.Controls;
using SourceCode.Workflow.Wizards;
using SourceCode.Workflow.Design.Crm;
using System.Globalization;
using SourceCode.Hosting.Client.BaseAPI;
using System.IO.Packaging;
using Microsoft.Win32;
using SourceCode.Workflow.Wizards.SharePoint.Common;

namespace SourceCode.Workflow.Wizards.Crm
{
    /// <summary>
    /// Interaction logic for FinishedPage.xaml
    /// </summary>
    public partial class FinishedPage : WizardPage
    {
        PropertyWizard _propertyWizard;
        public PropertyWizard PropertyWizard
        {
            get
            {
                // It is an error if both the stored value and Wizard are missing. When Wizard is
                // present it replaces the stored value on each read, so a value given through the
                // setter is returned only while Wizard is null.
                if (_propertyWizard == null && Wizard == null)
                    throw new NullReferenceException("PropertyWizard cannot be null.");

                if (Wizard != null)
                    _propertyWizard = this.Wizard;

                return _propertyWizard;
            }
            set { _propertyWizard = value; }
        }

        /// <summary>
        /// The cast uses as, so if DataObject is not a CrmEvent, this read throws a
        /// NullReferenceException.
        /// </summary>
        public CrmEventItem EventItem { get { return (DataObject as CrmEvent).EventItem; } }

        private SourceCode.Workflow.WizardFramework.Localization.ResManager _resMngr;

        private WizardData _wizardData;

        public ResManager ResMngr
        {
            get
            {
                // Created on first read; because Dispose clears the field, a later read builds a
                // new manager.
                if (_resMngr == null)
                {
                    _resMngr = new ResManager("SourceCode.Workflow.Wizards.Crm.Resources.Resource");
                }
                return _resMngr;
            }
        }
        public CultureInfo CI { get { return CultureInfo.CurrentUICulture; } }

        public WizardData WizardData
        {
            get { return _wizardData; }
            set { _wizardData = value; }
        }

        public FinishedPage()
        {
            InitializeComponent();
            base.PageHelpIndex = "63010";

        }

        /// <summary>
        /// Perform actions after the PluginContext has been set.
        /// </summary>
        protected override void OnSetPluginContext()
        {
            base.OnSetPluginContext();
            this.ResMngr.InitializeResources(this);
        }

        /// <summary>
        /// handles the page activation
        /// </summary>
        protected override bool OnActivate()
        {
            return true;
        }

        /// <summary>
        /// handles the page deactivation
        /// </summary>
        protected override bool OnDeactivate()
        {
            return true;
        }

        /// <summary>
        /// handles the validation for the page.
        /// </summary>
        protected override bool OnValidate()
        {
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // The manager is disposed only on the disposing path, but the field is cleared either
            // way before the base class cleans up.
            if (disposing && _resMngr != null)
                _resMngr.Dispose();
            _resMngr = null;
            base.Dispose (disposing);
        }
    }
}
