/*
 * Edits the ProcessStatus of the event's EventItem: OnActivate loads it into the text box,
 * OnDeactivate writes the box back, and OnValidate fails while the box is empty.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SourceCode.Framework;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.ProcessApproval;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.ProcessApproval.Resources;

namespace SourceCode.Workflow.Wizards.ProcessApproval.WizardPages
{
    public partial class UpdateProcessStatusPage : WizardPage
    {
        #region Members

        private UpdateProcessStatusEvent _event;

        #endregion Members
        #region Constructors

        public UpdateProcessStatusPage(UpdateProcessStatusEvent eventInstance)
        {
            _event = eventInstance;
            InitializeComponent();
            Common.InitializeResources(this);
        }

        #endregion Constructors
        #region Page Members

        protected override bool OnActivate()
        {
            // This runs each time the page is shown, so the box shows the value saved by an
            // earlier deactivation.
            txtProcessStatus.SolriVo = _event.EventItem.ProcessStatus;

            return base.OnActivate();
        }

        protected override bool OnDeactivate()
        {
            _event.EventItem.ProcessStatus = txtProcessStatus.SolriVo;

            return base.OnDeactivate();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            Common.InitializeResources(this);
            txtProcessStatus.ContextBrowserButton = btnProcessStatusContextBrowser;
        }

        protected override bool OnValidate()
        {
            // A missing value or one with zero parts counts as empty, so the error is shown
            // against the box and false is returned before base validation is reached.
            if (txtProcessStatus.SolriVo == null || txtProcessStatus.SolriVo.Parts.Count == 0)
            {
                ShowK2Error(txtProcessStatus, Resource.ValidationProcessStatusIsRequiredMessage, Resource.ValidationProcessStatusIsRequiredTitle);
                return false;
            }

            return base.OnValidate();
        }

        #endregion Page Members
    }
}
