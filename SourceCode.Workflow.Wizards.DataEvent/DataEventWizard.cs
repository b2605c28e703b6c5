/*
 * Runs the designer wizard that adds a data event to a workflow activity or reopens an existing
 * one. Each Initialize override runs its base step first. It then either creates a new event and
 * inserts it into the parent activity, or takes the event being edited from the arguments. Both
 * paths build the five pages and tie page visibility to the event item's Action. Execute comes
 * after initialization and gives the host to the pages before the base wizard runs. OnFinish
 * writes the mode onto the definition only when no page reports an error.
 */
using System;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.DataEvent;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Wizards.DataEvent.Pages;
using SourceCode.Workflow.Wizards.DataEvent.Xml;

namespace SourceCode.Workflow.Wizards.DataEvent
{
	[SourceCode.Configuration.ConfigurationName("916261B2-1024-485f-89AD-A8E509CCEA8C")]
	[DisplayName("SourceCode.Workflow.Wizards.DataEvent.Properties.Resources", "WizardDisplayName", typeof(DataEventWizard))]
	[Description("SourceCode.Workflow.Wizards.DataEvent.Properties.Resources", "WizardDescription", typeof(DataEventWizard))]
	[Category("SourceCode.Workflow.Wizards.DataEvent.Properties.Resources", "ToolboxCategoryOffice", typeof(DataEventWizard))]
	[System.Drawing.ToolboxBitmap(typeof(DataEventWizard), "Resources.DataMappings." + "ico")]
	public class DataEventWizard : Wizard
	{
		internal const string ResourcesFile = "SourceCode.Workflow.Wizards.DataEvent.NewResources";

		private IWizardHostService _wizardHost;
		/// <summary>
		/// The design-time event being configured, either newly created and inserted by
		/// InitializeForAnyNewExecution or taken from the initialization arguments on re-execution.
		/// </summary>
		private SourceCode.Workflow.Design.DataEvent.DataEvent _event;
		private DataEventItem _eventItem;

		/// <summary>
		/// Static, so one cache is shared by every instance of this wizard in the process.
		/// </summary>
		public static System.Net.CredentialCache _credentialCache = new System.Net.CredentialCache();

		public DataEventWizard()
			: base()
		{
			// Created here so that a new event can be given this definition, which OnFinish later
			// casts back to DataEventWizardDefinition.
			Definition = new DataEventWizardDefinition();
		}

		#region "Properties"

		public IWizardHostService WizardHost
		{
			get { return _wizardHost; }
			set { _wizardHost = value; }
		}

		#endregion "Properties"

		#region "Protected/Public Methods"

		/// <summary>
		/// Record the host of the wizard
		/// </summary>
		/// <param name="e"></param>
		public void InitializeWizard(WizardInitializeArgs e)
		{
			Initialize(e);
		}

		/// <summary>
		/// Initialize a new wizard for execution
		/// </summary>
		/// <param name="e"></param>
		public override void InitializeForNewDelayedExecution(WizardInitializeArgs e)
		{
			base.InitializeForNewDelayedExecution(e);
			InitializeForAnyNewExecution(e);
		}

		public override void InitializeForNewExecution(WizardInitializeArgs e)
		{
			base.InitializeForNewExecution(e);
			InitializeForAnyNewExecution(e);
		}

		public override void InitializeForDelayedExecution(WizardInitializeArgs e)
		{
			base.InitializeForDelayedExecution(e);
			InitializeForAnyReExecution(e);
		}

		public override void InitializeForReExecution(WizardInitializeArgs e)
		{
			base.InitializeForReExecution(e);
			InitializeForAnyReExecution(e);
		}

		private void InitializeForAnyNewExecution(WizardInitializeArgs e)
		{
			_event = new SourceCode.Workflow.Design.DataEvent.DataEvent();
			_event.WizardDefinition = Definition;

			// find the current event activity
			Activity eventActivity = WizardHelper.GetEventActivity(e.Parent);
			// Inserts at e.InsertIndex in the events of the activity found from e.Parent, so the
			// event's position follows the host's insert point.
			eventActivity.Events.Insert(e.InsertIndex, _event);
			_eventItem = _event.EventItem;
			// The mode tells Execute to hand the host to the pages and OnFinish what to store.
			SetWizardMode(Status == WizardStatus.NewDelayedExecution ? WizardModes.NewDelayed : WizardModes.New);

			CreatePageCollection();
			WireEvents();
		}

		private void InitializeForAnyReExecution(WizardInitializeArgs e)
		{
			// On re-execution e.Parent must be the existing data event; any other object gives
			// null here and the next line throws.
			_event = e.Parent as SourceCode.Workflow.Design.DataEvent.DataEvent;
			_eventItem = _event.EventItem;
			SetWizardMode(Status == WizardStatus.DelayedExecution ? WizardModes.NewDelayed : WizardModes.New);

			// Pages are created before WireEvents because ChangeRoute looks pages up by name.
			CreatePageCollection();
			WireEvents();
		}

		private void WireEvents()
		{
			// Applies the current Action once so page visibility is right before any change; the
			// handler subscribed below tracks later changes.
			ChangeRoute(_eventItem.Action);

			_eventItem.PropertyChanged += _eventItem_PropertyChanged;
		}

		private void _eventItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Reacts only to Action, and only when the value actually differs, so setting the same
			// action again does not toggle pages.
			if (e.PropertyName == "Action" && !e.NewValue.Equals(e.OldValue))//old value != new value
			{
				ChangeRoute((DataEventItem.eAction)e.NewValue);
			}
		}

		public override void Execute(IWizardHostService host)
		{
			_wizardHost = host;
			// Done before base.Execute so every page already holds the host when the wizard starts
			// showing pages.
			UpdatePageCollection(_wizardHost);

			base.Execute(host);
		}

		protected override bool OnCanConfigureInstance(object parent)
		{
			// Only an Activity or Process parent is passed on to the base check; any other parent
			// is rejected.
			if (parent is Activity)
			{
				return base.OnCanConfigureInstance(parent);
			}
			else if (parent is Process)
			{
				return base.OnCanConfigureInstance(parent);
			}

			return false;
		}

		protected override bool OnFinish(IWizardHostService host)
		{
			bool result = base.OnFinish(host);
			if (result == false)
			{
				return false;
			}

			// If some page reports an error, the wizard navigates back to it and finishing fails;
			// otherwise the wizard's mode is copied onto the event's definition.
			WizardPage errorPage = WizardHelper.GetErrorPage(host, Pages);
			if (errorPage == null)
			{
				if (this.WizardMode == WizardModes.NewDelayed)
				{
					((_eventItem.Event.WizardDefinition as DataEventWizardDefinition)).WizardMode = WizardModes.NewDelayed;
				}
				else
				{
					((DataEventWizardDefinition)_eventItem.Event.WizardDefinition).WizardMode = WizardModes.New;
				}
				result = true;
			}
			else
			{
				this.OnNavigateToPage(errorPage, Direction.Previous);
				result = false;
			}

			return result;
		}
		#endregion "Protected/Public Methods"

		#region "Private Methods"

		internal void CreatePageCollection()
		{
			Pages.Add(new Start(_event));
			Pages.Add(new Actions(_event));
			Pages.Add(new Mappings(_event));
			// This second Mappings page, named xmlMappingsPage, is the one ChangeRoute shows for
			// the XML action; the other is looked up as mappingsPage.
			Pages.Add(new Mappings(_event, "xmlMappingsPage"));
			Pages.Add(new Finish(_event));
		}

		private void UpdatePageCollection(IWizardHostService WizardHost)
		{
			// Host references are only given to pages in the new modes, which every initialization
			// sets.
			if (this.WizardMode == WizardModes.New || this.WizardMode == WizardModes.NewDelayed)
			{
				if (Pages != null)
				{
					// Pass the host service obj for page navigation
					(Pages["startPage"] as Start).WizardHost = WizardHost;
					(Pages["actionsPage"] as Actions).WizardHost = WizardHost;
					(Pages["mappingsPage"] as Mappings).WizardHost = WizardHost;
					(Pages["xmlMappingsPage"] as Mappings).WizardHost = WizardHost;
					(Pages["finishPage"] as Finish).WizardHost = WizardHost;
				}
			}
		}

		private void ChangeRoute(DataEventItem.eAction eAction)
		{
			// Create and Update show mappingsPage and hide the XML page, XML does the reverse, and
			// any other action leaves both pages as they are.
			switch (eAction)
			{
				case DataEventItem.eAction.Create:
				case DataEventItem.eAction.Update:
					ShowPage("mappingsPage");
					HidePage("xmlMappingsPage");
					break;

				case DataEventItem.eAction.XML:
					ShowPage("xmlMappingsPage");
					HidePage("mappingsPage");
					break;

				default:
					break;
			}
		}

		private void HidePage(string p)
		{
			Pages[p].Visible = false;
			Pages[p].Enabled = false;
		}

		private void ShowPage(string p)
		{
			Pages[p].Visible = true;
			Pages[p].Enabled = true;
		}

		#endregion "Private Methods"

		#region "Override Methods"

		protected override void Dispose(bool disposing)
		{
			_event = null;
			_wizardHost = null;

			if (_eventItem != null)
			{
				// Detached before the reference is cleared, since afterwards the handler could no
				// longer be removed and the event item would keep this wizard reachable.
				_eventItem.PropertyChanged -= _eventItem_PropertyChanged;
			}
			_eventItem = null;

			base.Dispose(disposing);
		}
		#endregion "Override Methods"
	}
}
