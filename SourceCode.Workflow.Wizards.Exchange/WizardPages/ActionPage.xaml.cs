#region Using Directives

using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Exchange;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.Common.Extensions;
using SourceCode.Workflow.Wizards.Exchange.Resources;

#endregion

namespace SourceCode.Workflow.Wizards.Exchange.WizardPages
{
	/// <summary>
	/// Interaction logic for Exchange Wizard Step 1.
	/// </summary>
	public partial class ActionPage : ExchangeEventPage
	{
		#region pagememvars

		private readonly WizardPageManager _wizardPageManager;

		#endregion

		#region Form events

		public K2ActionSelector ActionSelector { get; private set; }

		public ActionPage(ExchangeEvent exEvent, WizardPageManager wizardPageManager)
			: base(exEvent)
		{
			_wizardPageManager = wizardPageManager;
			InitializeComponent();
			// Help index that picks the help topic for this page.
			PageHelpIndex = "62002"; //Note the current index for specific page help
		}

		#endregion

		#region Form variables

		protected ExchangeEvent ExEvent
		{
			// The page's data object must be an ExchangeEvent, or this cast throws.
			get { return (ExchangeEvent) DataObject; }
		}

		#endregion

		#region Form Methods

		protected override void OnInitialized(EventArgs e)
		{
			// Actions are built before base initialization, so ActionSelector is non-null when
			// later handlers run.
			InitializeActions();

			base.OnInitialized(e);
		}

		/// <summary>
		/// This method is used to set the state of the ExchangeEvent person when a change is made in the wizard's UI.
		/// </summary>
		public override void SaveData()
		{
			// The selected action comes from the page manager's state rather than straight from
			// the selector.
			ExEvent.Action = (ExchangeEventAction)_wizardPageManager.CurrentState;
			// An empty name leaves the existing event name as it was.
			if(!string.IsNullOrEmpty(txtEventName.SolriVo.DesignTimeValue))
			{
				ExEvent.Name = txtEventName.SolriVo.DesignTimeValue;
			}

			// When the Page Data is saved, we also want to save the data of our associate pages
			if(Wizard != null)
			{
				// The advanced settings page is saved together with this one, so its value is
				// stored even if that page is never opened.
				var advSettingsPage = Wizard.Pages.GetPage<AdvancedSettingsPage>();
				if(advSettingsPage != null)
				{
					advSettingsPage.SaveData();
				}
			}
		}

		/// <summary>
		/// This method is used to fill out the controls on the page.
		/// </summary>
		public override void InitializeData()
		{
			txtEventName.SolriVo = new SolriVo(new SolriVoPart[] { new ValueTypePart(ExEvent.Name)});
			SetSelectedItem();

			ExEvent.PropertyChanged += ExEvent_PropertyChanged;
		}

		/// <summary>
		/// Called when the data is activated
		/// </summary>
		/// <returns></returns>
		protected override bool OnActivate()
		{
			// The PropertyChanged handler added in InitializeData is removed here, and from then
			// on the selector drives the action.
			ExEvent.PropertyChanged -= ExEvent_PropertyChanged;
			ActionSelector.SelectedItemChanged += ActionSelector_SelectedItemChanged;
			return base.OnActivate();
		}

		private void ActionSelector_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			// The handler is unhooked while updating so that changes made during the update do not
			// run it again.
			ActionSelector.SelectedItemChanged -= ActionSelector_SelectedItemChanged;
			UpdateEventWizardState();
			ActionSelector.SelectedItemChanged += ActionSelector_SelectedItemChanged;
		}

		private void UpdateEventWizardState()
		{
			// Unhooked so that setting Action below does not call back into
			// ExEvent_PropertyChanged.
			ExEvent.PropertyChanged -= ExEvent_PropertyChanged;
			var exEvent = (ExchangeEventAction) ((K2ActionItem) ActionSelector.SelectedItem).Tag;
			ExEvent.Action = exEvent;
			_wizardPageManager.CurrentState = (ExchangeEventAction)((K2ActionItem)ActionSelector.SelectedItem).Tag;
		}

		private void ExEvent_PropertyChanged(object sender, SourceCode.Framework.PropertyChangedEventArgs e)
		{
			var selectedTag = (ExchangeEventAction) ((K2ActionItem) ActionSelector.SelectedItem).Tag;
			// The selection is synced again only when Action changes to a value the selector does
			// not already show.
			if(e.PropertyName == "Action" && (ExchangeEventAction)e.NewValue != selectedTag)
			{
				SetSelectedItem();
				UpdateEventWizardState();
			}
		}

		private void SetSelectedItem()
		{
			// If no item carries the event's action, actionItem is null and the cast below throws.
			var actionItem =
				ActionSelector.Items.Cast<object>().FirstOrDefault(
					i => ((ExchangeEventAction) ((K2ActionItem) i).Tag) == ExEvent.Action);
			((K2ActionItem)actionItem).IsSelected = true;
		}

		/// <summary>
		/// This method is used to validate the required fields on the page
		/// </summary>
		public override void DoValidation()
		{
			ValidateControl(TextBoxIsNotEmpty, txtEventName, ExchangeWizardResources.errorEmptyEventName);
		}

		/// <summary>
		/// This method configures the initial items in the ActionTree.  By explicitly tagging the actions, we
		/// decouple the UI text from the internal Action enumeration.
		/// </summary>
		public void InitializeActions()
		{
			// Each item's Tag holds its ExchangeEventAction; the handlers above cast Tag straight
			// back to that enum.
			ActionSelector = new K2ActionSelector();
			var exchangeEvent = new K2ActionItem {Text = ExchangeWizardResources.txtActionCreateMailbox, Tag = ExchangeEventAction.CreateMailbox};
			var exchangeEvent2 = new K2ActionItem {Text = ExchangeWizardResources.txtActionDisableMailbox, Tag = ExchangeEventAction.DisableMailbox};
			var exchangeEvent3 = new K2ActionItem {Text = ExchangeWizardResources.txtActionMeetingRequest, Tag = ExchangeEventAction.SendMeetingRequest};
			var exchangeEvent4 = new K2ActionItem {Text = ExchangeWizardResources.txtActionSendTask, Tag = ExchangeEventAction.SendTask};
			ActionSelector.Items.Add(exchangeEvent);
			ActionSelector.Items.Add(exchangeEvent2);
			ActionSelector.Items.Add(exchangeEvent3);
			ActionSelector.Items.Add(exchangeEvent4);

			// CreateMailbox is selected by default until SetSelectedItem applies the event's saved
			// action.
			exchangeEvent.IsSelected = true;
			grdActions.Children.Add(ActionSelector);
		}


		#endregion
	}
}
