/*
 * Toolbox wizard that creates a deploy-process event or reopens one. All four initialize entry
 * points run the base step and then InitializeWizard, which switches on Status to either create
 * and insert a new event or reuse the parent event. It then builds the welcome, settings and
 * summary pages. Execute and Complete add the process and activity configuration and record
 * whether they changed anything, and OnCancel undoes only those recorded changes.
 * OnCanConfigureInstance limits the wizard to activity and process parents.
 */
#region Imports

using System.Drawing;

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
	[DisplayName("SourceCode.Workflow.Wizards.ProcessApproval.Resources.Resource", DisplayNameResourceName, typeof(DeployProcessWizard))]
	[Description("SourceCode.Workflow.Wizards.ProcessApproval.Resources.Resource", DescriptionResourceName, typeof(DeployProcessWizard))]
	[ToolboxBitmap(typeof(DeployProcessWizard), IconResourceName)]
	public class DeployProcessWizard : Wizard
	{
		#region Private Fields

		/// <summary>
		/// Key used by the ConfigurationName attribute to register this wizard.
		/// </summary>
		private const string ConfigurationName = "D682B09B-CF65-402C-807F-58030AC8CF7F";
		private const string DisplayNameResourceName = "DeployProcessEventWizardDisplayName";
		private const string DescriptionResourceName = "DeployProcessEventWizardDescription";
		/// <summary>
		/// Embedded icon resource that the ToolboxBitmap attribute resolves relative to this type.
		/// </summary>
		private const string IconResourceName = "Resources.DeployProcessWizard.ico";
		private DeployProcessEvent _event;
		private bool _activityConfigured;
		private bool _processConfigured;
		private ProcessSettingsPage _processSettingsPage;
		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public DeployProcessWizard()
		{
			Definition = new DeployProcessWizardDefinition();
		}

		#endregion

		#region Public Properties

		public DeployProcessWizardDefinition Definition
		{
			get { return base.Definition as DeployProcessWizardDefinition; }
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
			// The flag is set from this call and read by OnCancel to decide whether the activity's
			// outcomes are removed.
			_activityConfigured = Common.EnsureActivityConfiguration(_event);

			return base.Complete();
		}

		public override void Execute(IWizardHostService host)
		{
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
		/// Each initialize override sets Status through its base call before this runs, and the
		/// switch depends on that.
		/// </summary>
		private void InitializeWizard(WizardInitializeArgs e)
		{
			switch (Status)
			{
				case WizardStatus.NewExecution:
					// A new event is linked to this wizard's definition and inserted into the
					// parent's event activity at InsertIndex, so it lands where the designer
					// placed it.
					_event = new DeployProcessEvent();
					_event.WizardDefinition = Definition;

					WizardHelper.GetEventActivity(e.Parent).Events.Insert(e.InsertIndex, _event);
					break;
				case WizardStatus.ReExecution:
				case WizardStatus.DelayedExecution:
					// Re-execution and delayed execution reuse the parent event. If the parent is
					// not a DeployProcessEvent, _event keeps its earlier value.
					if (e.Parent is DeployProcessEvent)
						_event = (e.Parent as DeployProcessEvent);
					break;
				case WizardStatus.NewDelayedExecution:
					_event = new DeployProcessEvent();
					_event.WizardDefinition = Definition;

					WizardHelper.GetEventActivity(e.Parent).Events.Insert(e.InsertIndex, _event);
					// A new delayed execution returns here after inserting the event, so no pages
					// are built and no wizard mode is set.
					return;
			}

			// Unlike the property wizard, no StartupPage is set here, so the start page is left to
			// the base wizard.
			_processSettingsPage = new ProcessSettingsPage(Common.GetSettings(_event));
			Pages.Add(new WelcomePage(WizardType.DeployProcess));
			Pages.Add(_processSettingsPage);
			Pages.Add(new SummaryPage(WizardType.DeployProcess));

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
			if (_activityConfigured)
				Common.RemoveActivityConfiguration(_event);

			if (_processConfigured)
				Common.RemoveProcessConfiguration(_event);

			return base.OnCancel(host);
		}

		/// <summary>
		/// Any other parent type makes the base wizard report that this instance cannot be
		/// configured.
		/// </summary>
		protected override bool OnCanConfigureInstance(object parent)
		{
			// This wizard is only allowed to configure activity and process-level instances
			return parent is Authoring.Activity || parent is Authoring.Process;
		}

		protected override void OnWizardModeChanged()
		{
			base.OnWizardModeChanged();

			var run = WizardMode == WizardModes.Advanced;
			// Storing the mode in the definition lets InitializeWizard restore it through
			// RunAdvanced on the next run.
			Definition.RunAdvanced = run;

			_processSettingsPage.Visible = run;
		}
		#endregion
	}
}
