/*
 * Designer wizard that adds or reopens an UpdateProcessStatusEvent and edits its process status
 * and process settings. Each of the four initialization overrides runs its base step and then
 * InitializeWizard, where the wizard's Status decides the event source. After that, the welcome,
 * status, settings and summary pages are built and the mode is restored from RunAdvanced. Execute
 * records whether Common.EnsureProcessConfiguration returned true so that OnCancel removes the
 * configuration only then. OnWizardModeChanged writes the mode back into the definition and shows
 * the process settings page only in extended mode.
 */
using SourceCode.Configuration;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Framework;
using System.Drawing;
using SourceCode.Workflow.Design.ProcessApproval;
using SourceCode.Workflow.Wizards.ProcessApproval.WizardPages;

namespace SourceCode.Workflow.Wizards.ProcessApproval
{
    [SourceCode.Configuration.ConfigurationName(ConfigurationName)]
    [SourceCode.Framework.DisplayName("SourceCode.Workflow.Wizards.ProcessApproval.Resources.Resource", DisplayNameResourceName, typeof(UpdateProcessStatusWizard))]
    [SourceCode.Framework.Description("SourceCode.Workflow.Wizards.ProcessApproval.Resources.Resource", DescriptionResourceName, typeof(UpdateProcessStatusWizard))]
    [ToolboxBitmap(typeof(UpdateProcessStatusWizard), IconResourceName)]
    public class UpdateProcessStatusWizard : Wizard
    {
        #region Constants

        /// <summary>
        /// The resource names are keys into the Resource bundle named in the attributes, and
        /// IconResourceName locates the toolbox icon.
        /// </summary>
        private const string ConfigurationName = "367002C9-71D0-406E-9DD6-670F2C5E511F";
        private const string DisplayNameResourceName = "UpdateProcessStatusEventWizardDisplayName";
        private const string DescriptionResourceName = "UpdateProcessStatusEventWizardDescription";
        private const string IconResourceName = "Resources.UpdateProcessStatusWizard.ico";

        #endregion Constants
        #region Members

        /// <summary>
        /// InitializeWizard creates _event for new runs or takes it from the parent otherwise, and
        /// the Event property exposes it read-only.
        /// </summary>
        private UpdateProcessStatusEvent _event;
        private bool _processConfigured;
        private ProcessSettingsPage _processSettingsPage;

        #endregion Members
        #region Constructors

        public UpdateProcessStatusWizard()
        {
            Definition = new UpdateProcessStatusWizardDefinition();
        }

        #endregion Constructors
        #region Definitions

        public new UpdateProcessStatusWizardDefinition Definition
        {
            get
            {
                return base.Definition as UpdateProcessStatusWizardDefinition;
            }
            set
            {
                base.Definition = value;
            }
        }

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
            // The flag is recorded before base.Execute so that a later cancel removes
            // configuration only when this call returned true.
            _processConfigured = Common.EnsureProcessConfiguration(_event);

            base.Execute(host);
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

        /// <summary>
        /// Status decides where the event comes from. New and NewDelayed create one and insert it
        /// into the parent's event activity at e.InsertIndex; ReExecution and DelayedExecution reuse
        /// the parent event.
        /// </summary>
        private void InitializeWizard(WizardInitializeArgs e)
        {
            switch (Status)
            {
                case WizardStatus.New:
                    _event = new UpdateProcessStatusEvent();
                    // The new event is given this wizard's Definition, whose RunAdvanced flag
                    // InitializeWizard later reads to choose the mode.
                    _event.WizardDefinition = Definition;

                    // WizardHelper.GetEventActivity resolves the event activity from the parent,
                    // which OnCanConfigureInstance limits to an Activity or a Process, and the
                    // event goes into its Events at e.InsertIndex.
                    WizardHelper.GetEventActivity(e.Parent).Events.Insert(e.InsertIndex, _event);
                    break;
                // Both statuses edit an existing event, so no insertion happens, and _event is set
                // only when the parent itself is an UpdateProcessStatusEvent.
                case WizardStatus.ReExecution:
                case WizardStatus.DelayedExecution:
                    if (e.Parent is UpdateProcessStatusEvent)
                    {
                        _event = e.Parent as UpdateProcessStatusEvent;
                    }
                    break;
                // A new delayed event is created and inserted with no pages built and no mode set.
                // _processSettingsPage stays null in that case, so a later mode change would
                // dereference null.
                case WizardStatus.NewDelayedExecution:
                    _event = new UpdateProcessStatusEvent();
                    _event.WizardDefinition = Definition;

                    WizardHelper.GetEventActivity(e.Parent).Events.Insert(e.InsertIndex, _event);
                    // Returning here skips page setup, which a delayed run does not need.
                    return;
            }
            // For a re-execution whose parent is not an UpdateProcessStatusEvent, _event is null at
            // this point.
            _processSettingsPage = new ProcessSettingsPage(SourceCode.Workflow.Design.ProcessApproval.Common.GetSettings(_event));

            // The page order is welcome, status, settings, summary; unlike the property wizard, no
            // StartupPage is set here.
            Pages.Add(new WelcomePage(WizardType.UpdateProcessStatus));
            Pages.Add(new UpdateProcessStatusPage(_event));
            Pages.Add(_processSettingsPage);
            Pages.Add(new SummaryPage(WizardType.UpdateProcessStatus));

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

        protected override bool OnCanConfigureInstance(object parent)
        {
            // Either an Activity or a Process is accepted as parent, matching what
            // GetEventActivity receives on a new insertion; any other parent, including null,
            // gives false.
            return (parent is Authoring.Activity || parent is Authoring.Process);
        }

        protected override void OnWizardModeChanged()
        {
            base.OnWizardModeChanged();

            //Syncronize the value of the wizard's property wizard mode.
            bool runAdvanced = WizardMode == WizardModes.Extended;
            // Extended stores true and shows the settings page, while Simple stores false and
            // hides it, and the stored flag picks the mode at the next initialization.
            Definition.RunAdvanced = runAdvanced;
            _processSettingsPage.Visible = runAdvanced;
        }

        #endregion Wizard Members
    }
}
