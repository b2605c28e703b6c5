/*
 * Edits the seven process approval settings of a ProcessSettingsPropertyWizardDefinition supplied
 * by the owning wizard. OnActivate copies each setting into its text box and OnDeactivate copies
 * each box back, so edits reach the definition only when the page is left. OnInitialized wires
 * each box to its context browser button and limits the comments and settings boxes to XML field
 * parts.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.ProcessApproval;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Wizards.ProcessApproval.Resources;

namespace SourceCode.Workflow.Wizards.ProcessApproval.WizardPages
{
    public partial class ProcessSettingsPage : WizardPage
    {
        #region Members

        /// <summary>
        /// These are the settings being edited: OnActivate reads them, and OnDeactivate overwrites
        /// all seven fields, including ones the user left unchanged.
        /// </summary>
        private ProcessSettingsPropertyWizardDefinition _processSettings;

        #endregion Members
        #region Constructors

        public ProcessSettingsPage(ProcessSettingsPropertyWizardDefinition processSettings)
        {
            _processSettings = processSettings;
            InitializeComponent();
        }

        #endregion Constructors
        #region WizardPage Members

        /// <summary>
        /// This runs each time the page is shown, so the boxes reflect the definition's current
        /// values, including ones changed on an earlier visit.
        /// </summary>
        protected override bool OnActivate()
        {
            txtProcessApprovers.SolriVo = _processSettings.ProcessApprovers;
            txtProcessComments.SolriVo = _processSettings.ProcessComments;
            txtProcessDisplayName.SolriVo = _processSettings.ProcessDisplayName;
            txtProcessID.SolriVo = _processSettings.ProcessID;
            txtProcessSettings.SolriVo = _processSettings.ProcessSettings;
            txtProcessTaskFormUrl.SolriVo = _processSettings.ProcessTaskFormUrl;
            txtProcessType.SolriVo = _processSettings.ProcessType;

            return base.OnActivate();
        }

        protected override bool OnDeactivate()
        {
            _processSettings.ProcessApprovers = txtProcessApprovers.SolriVo;
            _processSettings.ProcessComments = txtProcessComments.SolriVo;
            _processSettings.ProcessDisplayName = txtProcessDisplayName.SolriVo;
            _processSettings.ProcessID = txtProcessID.SolriVo;
            _processSettings.ProcessSettings = txtProcessSettings.SolriVo;
            _processSettings.ProcessTaskFormUrl = txtProcessTaskFormUrl.SolriVo;
            _processSettings.ProcessType = txtProcessType.SolriVo;

            return base.OnDeactivate();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            Common.InitializeResources(this);

            txtProcessApprovers.ContextBrowserButton = btnProcessApproversContextBrowser;
            txtProcessComments.ContextBrowserButton = btnProcessCommentsContextBrowser;
            txtProcessDisplayName.ContextBrowserButton = btnProcessDisplayNameContextBrowser;
            txtProcessID.ContextBrowserButton = btnProcessIDContextBrowser;
            txtProcessSettings.ContextBrowserButton = btnProcessSettingsContextBrowser;
            txtProcessTaskFormUrl.ContextBrowserButton = btnProcessTaskFormUrlContextBrowser;
            txtProcessType.ContextBrowserButton = btnProcessTypeContextBrowser;

            // One shared filter array lets only XmlFieldPart values into the comments and settings
            // boxes, while the other five boxes keep their default filter.
            var fieldPartFilter = new[] { typeof(XmlFieldPart) };
            txtProcessComments.FieldPartFilter = fieldPartFilter;
            txtProcessSettings.FieldPartFilter = fieldPartFilter;
        }

        protected override bool OnValidate()
        {
            // There are no page-specific checks, so the result is whatever the base validation
            // returns.
            return base.OnValidate();
        }

        #endregion WizardPage Members
    }
}
