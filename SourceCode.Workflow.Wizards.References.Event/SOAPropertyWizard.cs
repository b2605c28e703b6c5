using SourceCode.Workflow.WizardFramework;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.References.Event;
using SourceCode.Workflow.Wizards.References.Event.Pages;

namespace SourceCode.Workflow.Wizards.References.Event
{
	/// <summary>
	/// A Wizard used to edit the properties of a .NET event
	/// </summary>
	[SourceCode.Configuration.ConfigurationName("Reference Event Item Property Wizard")]
	[DisplayName("SourceCode.Workflow.Wizards.References.Event.Resources.Resources", "ReferenceEventDisplayName", typeof(SOAPropertyWizard))]
	[Description("SourceCode.Workflow.Wizards.References.Event.Resources.Resources", "ReferenceEventDescription", typeof(SOAPropertyWizard))]
	public class SOAPropertyWizard : PropertyWizard
	{
		/// <summary>
		/// The event being edited, taken from the parent passed to Initialize.
		/// </summary>
		private ReferenceEvent _serverEvent;

		/// <summary>
		/// The constructor for the <see cref="SOAPropertyWizard"/>.
		/// </summary>
		public SOAPropertyWizard()
		{
			// Uses the property-wizard definition rather than the full wizard definition, since
			// this wizard only edits an existing event.
			Definition = new ReferencePropertyWizardDefinition();
		}

		/// <summary>
		/// Returns the process associated to this wizard
		/// </summary>
		private Process GetProcess(WizardInitializeArgs e)
		{
			// Same parent-to-process resolution as the full wizard: process, activity or event;
			// anything else gives null.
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
				return _serverEvent.Activity.Process;
			}

			return null;
		}

		#region Wizard Overriden Methods

		/// <summary>
		/// This method is called to initialize the wizard.
		/// </summary>
		/// <param name="e"><see cref="WizardInitializeArgs"/></param>
		public override void Initialize(WizardInitializeArgs e)
		{
			base.Initialize(e);

			// The property wizard never creates an event; a parent that is not a ReferenceEvent
			// leaves every page with a null event.
			_serverEvent = e.Parent as ReferenceEvent;

			// Same page sequence as the main wizard so editing through properties offers identical
			// steps.
			Pages.Add(new WelcomePage(_serverEvent));
			Pages.Add(new ConfigureServicePage(_serverEvent));
			Pages.Add(new MethodCallEditorPage(_serverEvent, GetProcess(e)));
			Pages.Add(new FinishedPage(_serverEvent));
		}

		/// <summary>
		/// Tells the calling host if this wizard can be executed for this <b>parent</b>.
		/// </summary>
		/// <param name="parent">The parent object to be used.</param>
		/// <returns>True if the parent is a reference event.</returns>
		protected override bool OnCanConfigureInstance(object parent)
		{
			// Only reference event parents are accepted here, matching the cast in Initialize.
			return parent is ReferenceEvent;
		}

		/// <summary>
		/// Releases the references held by the wizard.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			_serverEvent = null;
			base.Dispose(disposing);
		}
		#endregion
	}
}
