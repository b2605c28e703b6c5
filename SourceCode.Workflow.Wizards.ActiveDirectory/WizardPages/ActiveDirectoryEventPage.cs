/*
 * Serves as the common base page for the Active Directory wizard pages. It exposes the data object
 * as an ActiveDirectoryEvent and keeps a keyed set of text box validators that derived pages fill.
 * It runs every validator when the page validates and loads localized strings from the Active
 * Directory wizard resource set.
 */
using System.Collections.Generic;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.ActiveDirectory;
using SourceCode.Workflow.Design.ActiveDirectory.Validation;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.Common;
using System.Windows.Controls;
using SourceCode.Workflow.Wizards.ActiveDirectory.Controls;
using SourceCode.Workflow.Wizards.Common.Extensions;
using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;
using SourceCode.Workflow.Wizards.Validation;
using SourceCode.Workflow.Design.Common;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    public partial class ActiveDirectoryEventPage : BasePage
    {
        /// <summary>
        /// Derived pages register validators here under string keys. A duplicate key would make
        /// Dictionary.Add throw.
        /// </summary>
        public Dictionary<string, K2TextBoxValidator> Validators { get; private set; }        

        public ActiveDirectoryEventPage(ActiveDirectoryEvent adEvent)
            : base(adEvent)
        {
            Validators = new Dictionary<string, K2TextBoxValidator>();
        }

        /// <summary>
        /// The parameterless constructor supplies a fresh, empty event.
        /// </summary>
        public ActiveDirectoryEventPage() : this(new ActiveDirectoryEvent()) { }

        public ActiveDirectoryEvent ActiveDirectoryEvent
        {
            // A direct cast, so a DataObject of another type throws InvalidCastException.
            get { return (ActiveDirectoryEvent) DataObject; }
        }
        
        public override void DoValidation()
        {
            // Runs every validator instead of stopping at the first failure, so each failing
            // control shows its own message. This loop only ever sets IsValid to false, never back
            // to true.
            foreach (var validator in Validators)
            {
                var validationResult = validator.Value.Validate();

                if (!validationResult.Succeeded)
                {
                    IsValid = false;
                    ShowK2Error(validator.Value.Control, validationResult.Message);
                }
            }

            base.DoValidation();
        }

        protected override void InitializeResources()
        {
            base.InitializeResources();
            // Replaces the resource manager set up by the base call and then applies it to this
            // page's controls.
            ResManager = new WizardFramework.Localization.ResManager("SourceCode.Workflow.Wizards.ActiveDirectory.Resources.ActiveDirectoryWizardResources");
            ResManager.InitializeResources(this);
        }

        public override void SaveData()
        {
            base.SaveData();
        }

        public override void InitializeData()
        {
            base.InitializeData();
        }
    }
}
