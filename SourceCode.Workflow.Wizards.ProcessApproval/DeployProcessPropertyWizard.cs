/*
 * Property wizard that edits an existing deploy-process event. Initialize takes the event from the
 * parent and builds the welcome, process settings and summary pages. Execute ensures the
 * process-level configuration before the base runs, and Complete ensures the activity outcomes.
 * The two flags remember whether those calls changed anything, so OnCancel removes only what this
 * run added. The advanced-mode choice is saved in the definition and shows or hides the settings
 * page.
 */
#region Imports


using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Design.Outcome;
using SourceCode.Workflow.WizardFramework;
using DefaultResource = SourceCode.Workflow.Wizards.ProcessApproval.Resources.Resource;
using PropertyWizardResource = SourceCode.Workflow.WizardFramework.Resources.Resource;
using SourceCode.Workflow.Design.ProcessApproval;
using SourceCode.Workflow.Wizards.ProcessApproval.WizardPages;

#endregion

namespace SourceCode.Workflow.Wizards.ProcessApproval
{
	[ConfigurationName(ConfigurationName)]
	[DisplayName("SourceCode.Workflow.Wizards.ProcessApproval.Resources.Resource", DisplayNameResourceName, typeof(DeployProcessPropertyWizard))]
	[Description("SourceCode.Workflow.Wizards.ProcessApproval.Resources.Resource", DescriptionResourceName, typeof(DeployProcessPropertyWizard))]
	public class DeployProcessPropertyWizard : PropertyWizard
	{
		#region Private Fields
		private DeployProcessEvent _event;

		/// <summary>
		/// Key used by the ConfigurationName attribute to register this property wizard.
		/// </summary>
		private const string ConfigurationName = "3BEDB97E-D64D-45EA-95BF-6EE0E2216518";
		private const string DisplayNameResourceName = "DeployProcessEventItemPropertyWizardDisplayName";
		private const string DescriptionResourceName = "DeployProcessEventItemPropertyWizardDescription";
		/// <summary>
		/// True only when Complete's call to EnsureActivityConfiguration reported a change, so that
		/// cancel undoes just that change.
		/// </summary>
		private bool _activityConfigured;
		private bool _processConfigured;
		private ProcessSettingsPage _processSettingsPage;
		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public DeployProcessPropertyWizard()
		{
			Definition = new DeployProcessPropertyWizardDefinition();
		}

		#endregion

		#region Public Properties

		public DeployProcessPropertyWizardDefinition Definition
		{
			get { return base.Definition as DeployProcessPropertyWizardDefinition; }
			set { base.Definition = value; }
		}

		public DeployProcessEvent Event
		{
			get { return _event; }
		}

		#endregion

		#region Public Methods

		public override bool Complete()
		{
			// The flag is overwritten on each call, so only the latest result decides what
			// OnCancel removes.
			_activityConfigured = Common.EnsureActivityConfiguration(_event);

			return base.Complete();
		}

		public override void Execute(IWizardHostService host)
		{
			_processConfigured = Common.EnsureProcessConfiguration(_event);

			base.Execute(host);
		}

		public override void Initialize(WizardInitializeArgs e)
		{
			base.Initialize(e);

			// Setup the pages
			if (e.Parent is DeployProcessEvent)
				_event = (e.Parent as DeployProcessEvent);
			// The page is built from whatever settings GetSettings returns for the event at the
			// time the wizard is initialized.
			_processSettingsPage = new ProcessSettingsPage(Common.GetSettings(_event));
			Pages.Add(new WelcomePage(WizardType.DeployProcess));
			Pages.Add(_processSettingsPage);
			Pages.Add(new SummaryPage(WizardType.DeployProcess));

			// Index 1 is the process settings page, so this wizard opens past the welcome page.
			StartupPage = Pages[1];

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
			// Removal mirrors the Ensure calls: activity configuration first, then process
			// configuration, and each only if its flag is set.
			if (_activityConfigured)
				Common.RemoveActivityConfiguration(_event);

			if (_processConfigured)
				Common.RemoveProcessConfiguration(_event);

			return base.OnCancel(host);
		}

		protected override void OnWizardModeChanged()
		{
			base.OnWizardModeChanged();

			var run = WizardMode == WizardModes.Advanced;
			// Storing the mode in the definition lets the next Initialize restore it through
			// RunAdvanced.
			Definition.RunAdvanced = run;

			_processSettingsPage.Visible = run;
		}
		#endregion
	}
}
