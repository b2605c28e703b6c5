/*
 * Configures process-level approval settings for an Authoring.Process through a one-page wizard.
 * Each of the four initialization overrides runs its base step and then InitializeWizard.
 * InitializeWizard takes the process from the parent, builds a ProcessSettingsPage over the
 * settings Common.GetSettings returns for it, and restores simple or extended mode from the
 * definition's RunAdvanced flag. Complete records whether Common.EnsureProcessConfiguration
 * returned true, and OnCancel uses that flag to remove the configuration again.
 * OnWizardModeChanged writes the chosen mode back into the definition and shows the settings page
 * only in extended mode.
 */
using SourceCode.Framework;
using SourceCode.Configuration;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.ProcessApproval;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Wizards.ProcessApproval.WizardPages;
using System.Drawing;

namespace SourceCode.Workflow.Wizards.ProcessApproval
{
    [SourceCode.Configuration.ConfigurationName(ConfigurationName)]
    [SourceCode.Framework.DisplayName("SourceCode.Workflow.Wizards.ProcessApproval.Resources.Resource", DisplayNameResourceName, typeof(ProcessSettingsWizard))]
    [SourceCode.Framework.Description("SourceCode.Workflow.Wizards.ProcessApproval.Resources.Resource", DescriptionResourceName, typeof(ProcessSettingsWizard))]
    [ToolboxBitmap(typeof(ProcessSettingsWizard), IconResourceName)]
    public class ProcessSettingsWizard : Wizard
    {
        /// <summary>
        /// The resource-name constants are keys into the Resource bundle named in the DisplayName
        /// and Description attributes, and IconResourceName locates the toolbox icon.
        /// </summary>
        private const string ConfigurationName = "0173A2ED-CE58-4D8F-A722-3C58C7B1A427";
        private const string DisplayNameResourceName = "ProcessSettingsWizardDisplayName";
        private const string DescriptionResourceName = "ProcessSettingsWizardDescription";
        private const string IconResourceName = "Resources.ProcessSettingsWizard.ico";

        /// <summary>
        /// _process is set only when the parent is an Authoring.Process, and _processConfigured
        /// stays false until Complete runs, so a cancel before that removes nothing.
        /// </summary>
        private Authoring.Process _process;
        private bool _processConfigured;
        private ProcessSettingsPage _processSettingsPage;

        #region Costructors

        public ProcessSettingsWizard()
        {
            Definition = new ProcessSettingsWizardDefinition();
        }

        #endregion Costructors
        #region Definitions

        public new ProcessSettingsWizardDefinition Definition
        {
            get
            {
                return base.Definition as ProcessSettingsWizardDefinition;
            }
            set
            {
                base.Definition = value;
            }
        }

        #endregion Definitions
        #region Wizard Members

        public override bool Complete()
        {
            // The result is stored so that OnCancel undoes the configuration only when this call
            // returned true.
            _processConfigured = Common.EnsureProcessConfiguration(_process);

            return base.Complete();
        }

        public override void InitializeForNewExecution(WizardInitializeArgs e)
        {
            base.InitializeForNewExecution(e);
            InitializeWizard(e);
        }

        public override void InitializeForNewDelayedExecution(WizardInitializeArgs e)
        {
            base.InitializeForNewDelayedExecution(e);
            InitializeWizard(e);
        }

        public override void InitializeForDelayedExecution(WizardInitializeArgs e)
        {
            base.InitializeForDelayedExecution(e);
            InitializeWizard(e);
        }

        public override void InitializeForReExecution(WizardInitializeArgs e)
        {
            base.InitializeForReExecution(e);
            InitializeWizard(e);
        }

        private void InitializeWizard(WizardInitializeArgs e)
        {
            if (e.Parent is Authoring.Process)
            {
                _process = e.Parent as Authoring.Process;
            }
            // The page edits the settings object returned for _process, and it must exist before
            // any mode change because OnWizardModeChanged sets its Visible property.
            _processSettingsPage = new ProcessSettingsPage(SourceCode.Workflow.Design.ProcessApproval.Common.GetSettings(_process));
            Pages.Add(_processSettingsPage);

            //Setting the wizard's property wizard mode.
            if (Definition.RunAdvanced)
                SetWizardMode(WizardModes.Extended);
            else
                SetWizardMode(WizardModes.Simple);
        }

        protected override bool OnCancel(IWizardHostService host)
        {
            if (_processConfigured)
            {
                Common.RemoveProcessConfiguration(_process);
            }
            return base.OnCancel(host);
        }

        /// <summary>
        /// The host may attach this wizard only to a process; any other parent, including null,
        /// gives false.
        /// </summary>
        protected override bool OnCanConfigureInstance(object parent)
        {
            return (parent is Authoring.Process);
        }

        protected override void OnWizardModeChanged()
        {
            base.OnWizardModeChanged();

            //Syncronize the value of the wizard's property wizard mode.
            bool runAdvanced = WizardMode == WizardModes.Extended;
            // Writing the mode back keeps RunAdvanced in step, so the next InitializeWizard
            // restores the same mode; for example, Extended stores true and shows the settings
            // page, while Simple stores false and hides it.
            Definition.RunAdvanced = runAdvanced;
            _processSettingsPage.Visible = runAdvanced;
        }

        #endregion Wizard Members
    }
}
