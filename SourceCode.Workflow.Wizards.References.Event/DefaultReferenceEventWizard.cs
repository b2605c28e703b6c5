using System;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Framework.Serialization;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.References.Event;
using SourceCode.Workflow.Wizards;
using SourceCode.Workflow.Wizards.References.Event.Pages;

namespace SourceCode.Workflow.Wizards.References.Event
{
	/// <summary>
	/// A wizard for configuring a server event
	/// </summary>
	[SourceCode.Configuration.ConfigurationName("Reference Event Wizard")]
	[DisplayName("SourceCode.Workflow.Wizards.References.Event.Resources.Resources", "ReferenceEventDisplayName", typeof(DefaultReferenceEventWizard))]
	[Description("SourceCode.Workflow.Wizards.References.Event.Resources.Resources", "ReferenceEventDescription", typeof(DefaultReferenceEventWizard))]
	[System.Drawing.ToolboxBitmap(typeof(DefaultReferenceEventWizard), "Resources.ReferenceEvent.ico")]
	[Framework.Design.WizardToolboxItem]
	public class DefaultReferenceEventWizard : Wizard
	{
		/// <summary>
		/// Holds the event being configured; a new instance for new executions, otherwise the event
		/// passed in as the parent.
		/// </summary>
		private ReferenceEvent _serverEvent;

		/// <summary>
		/// The constructor for the <see cref="DefaultReferenceEventWizard"/>.
		/// </summary>
		public DefaultReferenceEventWizard()
		{
			// A fresh ReferenceWizardDefinition per wizard instance; new events are bound to it in
			// InitializeWizard, so it must exist before any initialize override runs.
			Definition = new ReferenceWizardDefinition();
		}

		/// <summary>
		/// Returns the process associated to this wizard
		/// </summary>
		private Process GetProcess(WizardInitializeArgs e)
		{
			// Resolves the owning process from whichever level the wizard was opened on: a
			// process, an activity or an event. Any other parent yields null, which is passed
			// straight to the method call editor page.
			var _serverProcess = e.Parent as Process;
			if (_serverProcess != null)
			{
				return _serverProcess;
			}
			var _serverActivity = e.Parent as Activity;
			if (_serverActivity != null)
			{
				return _serverActivity.Process;
			}
			var _serverEvent = e.Parent as Authoring.Event;
			if (_serverEvent != null)
			{
				// Assumes an event parent is always attached to an activity; a detached event
				// would throw here.
				return _serverEvent.Activity.Process;
			}

			return null;
		}

		#region Wizard Overridden Methods

		/// <summary>
		/// This method is called after the wizardhost has been given a chance to initialize itself using the String Table
		/// supplied in the ConfigurationData member
		/// Any UI specific initialization can go here. A wizard constructor would not have access to the 
		/// Stringtable or WorkflowDesigner instance.  Nor would the constructor know if the wizard was being created
		/// for the first time or being re-executed for modification to the product.
		/// </summary>
		/// <remarks> StringTable object is not available in the constructor.</remarks>
		public override void InitializeForDelayedExecution(WizardInitializeArgs e)
		{
			base.InitializeForDelayedExecution(e);
			// Every initialize entry point funnels into InitializeWizard, which reads Status set
			// by the base call, so the base call must come first.
			InitializeWizard(e);
		}

		/// <summary>
		/// Called after InitializeForDelayedExecution when the client hosting the wizard needs product specific data added
		/// </summary>
		/// <param name="e"></param>
		public override void InitializeForNewDelayedExecution(WizardInitializeArgs e)
		{
			base.InitializeForNewDelayedExecution(e);
			InitializeWizard(e);
		}

		/// <summary>
		/// This method is called after the wizardhost has been given a chance to initialize itself using the String Table
		/// supplied in the ConfigurationData member
		/// Any UI specific initialization can go here. A wizard constructor would not have access to the 
		/// Stringtable or WorkflowDesigner instance.  Nor would the constructor know if the wizard was being created
		/// for the first time or being re-executed for modification to the product.
		/// </summary>
		/// <remarks> StringTable object is not available in the constructor.</remarks>
		public override void InitializeForNewExecution(WizardInitializeArgs e)
		{
			base.InitializeForNewExecution(e);
			InitializeWizard(e);
		}

		/// <summary>
		/// This method is called after the wizardhost has been given a chance to initialize itself using the String Table
		/// supplied in the ConfigurationData member
		/// Any UI specific initialization can go here. A wizard constructor would not have access to the 
		/// Stringtable or WorkflowDesigner instance.  Nor would the constructor know if the wizard was being created
		/// for the first time or being re-executed for modification to the product.
		/// </summary>
		/// <remarks> StringTable object is not available in the constructor.</remarks>
		public override void InitializeForReExecution(WizardInitializeArgs e)
		{
			base.InitializeForReExecution(e);
			InitializeWizard(e);
		}

		/// <summary>
		/// Initializes the wizard
		/// </summary>
		/// <param name="e"></param>
		void InitializeWizard(WizardInitializeArgs e)
		{
			// New executions create and insert the event; delayed and re-executions reuse the
			// existing event, which must itself be the parent. Any other status leaves
			// _serverEvent unchanged, possibly null.
			switch (Status)
			{
				case WizardStatus.NewExecution:
					{
						_serverEvent = new ReferenceEvent();
						// Binds the new event to this wizard's definition before insertion so it
						// can be reopened later with the same wizard.
						_serverEvent.WizardDefinition = Definition;
						// Inserts at the host-supplied index so the event lands where the author
						// dropped it within the activity's event list.
						WizardHelper.GetEventActivity(e.Parent).Events.Insert(e.InsertIndex, _serverEvent);

						break;
					}

				case WizardStatus.NewDelayedExecution:
					{
						_serverEvent = new ReferenceEvent();
						_serverEvent.WizardDefinition = Definition;
						WizardHelper.GetEventActivity(e.Parent).Events.Insert(e.InsertIndex, _serverEvent);
						break;
					}

				case WizardStatus.DelayedExecution:
				case WizardStatus.ReExecution:
					{
						// If the parent is not a ReferenceEvent this is null and every page
						// receives a null event.
						_serverEvent = e.Parent as ReferenceEvent;
						break;
					}
			}

			// Page order defines the wizard flow; GetErrorPage in OnFinish scans these pages, so
			// the first unconfigured one in this order is shown.
			Pages.Add(new WelcomePage(_serverEvent));
			Pages.Add(new ConfigureServicePage(_serverEvent));
			Pages.Add(new MethodCallEditorPage(_serverEvent, GetProcess(e)));
			Pages.Add(new FinishedPage(_serverEvent));
		}

		/// <summary>
		/// This method is called any time the user hits the Finish button in the wizard. Finish Button can be
		/// pressed at any time by the user. Once all validation rules are set and checked, the overridden
		/// method should call this base implementation to allow the underlying architecture to mark the state
		/// of the wizard as complete.
		/// </summary>
		/// <param name="host">Wizard Host interface that give access to WizardHostService methods</param>
		/// <returns>True if all validation passes.  False if any error occur.</returns>
		protected override bool OnFinish(IWizardHostService host)
		{
			// The base result is kept but overridden to false whenever any page is unconfigured,
			// so Finish never completes with a gap.
			bool Result = base.OnFinish(host);

			//If any page is not configured, display the first non-configured page.
			WizardPage errorPage = WizardHelper.GetErrorPage(Host, Pages);
			if (errorPage != null)
			{
				// Only switches pages when needed, avoiding a redundant deactivate/activate cycle
				// on the current page.
				if (host.CurrentWizard.CurrentPage != errorPage)
				{
					host.CurrentWizard.CurrentPage = errorPage;
				}

				Result = false;
			}

			return Result;
		}

		protected override void Dispose(bool disposing)
		{
			// Drops the reference to the event so the wizard does not keep the process model alive
			// after disposal.
			_serverEvent = null;
			base.Dispose(disposing);
		}
		#endregion
	}
}
