/*
 * Property-grid counterpart for an UpdateProcessStatusEvent. Initialize takes the event from the
 * parent and builds four pages in order (welcome, status, process settings and summary) over that
 * event and the settings Common.GetSettings returns for it. Execute records whether
 * Common.EnsureProcessConfiguration returned true before running the base, and OnCancel removes
 * the configuration only in that case. The definition's RunAdvanced flag chooses the starting
 * mode, and mode changes write it back and toggle the settings page.
 */
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.ProcessApproval;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Wizards.ProcessApproval.WizardPages;
using Authoring = SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Wizards.ProcessApproval
{
    [SourceCode.Configuration.ConfigurationName(ConfigurationName)]
    [SourceCode.Framework.DisplayName("SourceCode.Workflow.Wizards.ProcessApproval.Resources.Resource", DisplayNameResourceName, typeof(UpdateProcessStatusPropertyWizard))]
    [SourceCode.Framework.Description("SourceCode.Workflow.Wizards.ProcessApproval.Resources.Resource", DescriptionResourceName, typeof(UpdateProcessStatusPropertyWizard))]
    public class UpdateProcessStatusPropertyWizard : PropertyWizard
    {
        #region Constants

        private const string ConfigurationName = "8CBBD248-96ED-494B-BD53-5BD66107759C";
        private const string DisplayNameResourceName = "UpdateProcessStatusEventItemPropertyWizardDisplayName";
        private const string DescriptionResourceName = "UpdateProcessStatusEventItemPropertyWizardDescription";

        #endregion Constants
        #region Members

        /// <summary>
        /// _event stays null unless the parent passed to Initialize is an UpdateProcessStatusEvent,
        /// and the Event property exposes it read-only.
        /// </summary>
        private UpdateProcessStatusEvent _event;
        private bool _processConfigured;
        private ProcessSettingsPage _processSettingsPage;

        #endregion Members
        #region Constructors

        public UpdateProcessStatusPropertyWizard()
        {
            Definition = new UpdateProcessStatusPropertyWizardDefinition();
        }

        #endregion Constructors
        #region Definitions

        public new UpdateProcessStatusPropertyWizardDefinition Definition
        {
            get
            {
                return base.Definition as UpdateProcessStatusPropertyWizardDefinition;
            }
            set
            {
                base.Definition = value;
            }
        }

        #endregion Definitions
        #region Definitions

        public UpdateProcessStatusEvent Event
        {
            get
            {
                return _event;
            }
        }

        #endregion Definitions
        #region Wizard Members

        public override void Execute(IWizardHostService host)
        {
            // The flag is recorded before base.Execute so that OnCancel knows whether there is
            // configuration to remove.
            _processConfigured = Common.EnsureProcessConfiguration(_event);

            base.Execute(host);
        }

        public override void Initialize(WizardInitializeArgs e)
        {
            base.Initialize(e);

            if (e.Parent is UpdateProcessStatusEvent)
            {
                _event = e.Parent as UpdateProcessStatusEvent;
            }
            _processSettingsPage = new ProcessSettingsPage(SourceCode.Workflow.Design.ProcessApproval.Common.GetSettings(_event));

            Pages.Add(new WelcomePage(WizardType.UpdateProcessStatus));
            Pages.Add(new UpdateProcessStatusPage(_event));
            Pages.Add(_processSettingsPage);
            Pages.Add(new SummaryPage(WizardType.UpdateProcessStatus));

            // Index 1 is the UpdateProcessStatusPage, so the wizard opens on the status field and
            // passes over the welcome page at index 0.
            StartupPage = Pages[1];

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
                Common.RemoveProcessConfiguration(_event);
            }
            return base.OnCancel(host);
        }

        protected override void OnWizardModeChanged()
        {
            base.OnWizardModeChanged();

            //Syncronize the value of the property wizard definition's property wizard mode.
            bool runAdvanced = WizardMode == WizardModes.Extended;
            Definition.RunAdvanced = runAdvanced;
            // Extended stores true and shows the settings page, while Simple or any other mode
            // stores false and hides it; the stored flag picks the mode at the next Initialize.
            _processSettingsPage.Visible = runAdvanced;
        }

        #endregion Wizard Members
    }
}
