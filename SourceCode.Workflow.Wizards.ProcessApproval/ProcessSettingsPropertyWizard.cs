/*
 * Property wizard that edits a process's approval settings on a single settings page. Initialize
 * takes the process from the parent and restores the saved standard or advanced mode. Complete
 * adds the process-level approval configuration if it is missing and records whether anything
 * changed. OnCancel removes that configuration only when this run added it.
 */
#region Imports


using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Localization;

using PropertyWizardResource = SourceCode.Workflow.WizardFramework.Resources.Resource;
using SourceCode.Workflow.Design.ProcessApproval;
using SourceCode.Workflow.Wizards.ProcessApproval.WizardPages;

#endregion

namespace SourceCode.Workflow.Wizards.ProcessApproval
{
	[ConfigurationName(ConfigurationName)]
	[DisplayName("SourceCode.Workflow.Wizards.ProcessApproval.Resources.Resource", DisplayNameResourceName, typeof(ProcessSettingsPropertyWizard))]
	[Description("SourceCode.Workflow.Wizards.ProcessApproval.Resources.Resource", DescriptionResourceName, typeof(ProcessSettingsPropertyWizard))]
	public class ProcessSettingsPropertyWizard : PropertyWizard
	{
		#region Private Fields
		/// <summary>
		/// Internal so that Common.EnsureProcessConfiguration can look up this wizard's
		/// registration in ConfigurationManager.PropertyWizards. If no registration is found under
		/// this name, that method throws.
		/// </summary>
		internal const string ConfigurationName = "934CA031-4F24-4CDA-A7AC-D2A320D5907B";
		private const string DisplayNameResourceName = "ProcessSettingsPropertyWizardDisplayName";
		private const string DescriptionResourceName = "ProcessSettingsPropertyWizardDescription";
		private Process _process;
		private ProcessSettingsPage _processSettingsPage;
		private bool _processConfigured;
		#endregion

		#region Constructors
		public ProcessSettingsPropertyWizard()
		{
			Definition = new ProcessSettingsPropertyWizardDefinition();
		}
		#endregion

		#region Public Properties
		public ProcessSettingsPropertyWizardDefinition Definition
		{
			get { return base.Definition as ProcessSettingsPropertyWizardDefinition; }
			set { base.Definition = value; }
		}
		#endregion

		#region Public Methods
		public override bool Complete()
		{
			// The flag is overwritten on each call, so only the latest result decides what
			// OnCancel removes.
			_processConfigured = Common.EnsureProcessConfiguration(_process);

			return base.Complete();
		}

		public override void Initialize(WizardInitializeArgs e)
		{
			base.Initialize(e);

			// Only a Process parent is taken up. For any other parent, _process stays as it was
			// before.
			if (e.Parent is Process)
				_process = (e.Parent as Process);

			// Setup the pages
			_processSettingsPage = new ProcessSettingsPage(Common.GetSettings(_process));
			// The page added here is built from the settings read off the process.
			Pages.Add(_processSettingsPage);

			// Ensure that we run in the correct mode
			if (Definition.RunAdvanced)
				SetWizardMode(WizardModes.Advanced);
			else
				SetWizardMode(WizardModes.Standard);
		}
		#endregion

		#region Protected Methods
		protected override bool OnCancel(IWizardHostService host)
		{
			// Removal runs only when Complete reported that it added the configuration, so
			// settings that were already on the process are kept.
			if (_processConfigured)
				Common.RemoveProcessConfiguration(_process);

			return base.OnCancel(host);
		}

		protected override void OnWizardModeChanged()
		{
			base.OnWizardModeChanged();

			var run = WizardMode == WizardModes.Advanced;
			// The mode is saved in the definition so that Initialize can restore it on the next
			// run.
			Definition.RunAdvanced = run;

			_processSettingsPage.Visible = run;
		}
		#endregion
	}
}
