using System.Windows;
using System.Windows.Controls;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.Exchange;
using SourceCode.Workflow.Wizards.Common.Extensions;
using SourceCode.Workflow.Wizards.Exchange.Resources;

namespace SourceCode.Workflow.Wizards.Exchange.WizardPages
{
	/// <summary>
	/// Interaction logic for Exchange Wizard Step 5.
	/// </summary>
	public partial class SetSendMeetingRequestAttendeesPage : SendMeetingRequestPage
	{
		#region Constructors

		public SetSendMeetingRequestAttendeesPage(ExchangeEvent exEvent)
			: base(exEvent)
		{
			// Help index that picks the help topic for this page.
			PageHelpIndex = "62010"; //Note the current index for specific page help
			InitializeComponent();
		}

		/// <summary>
		/// Binds to a new, unattached ExchangeEvent, so edits made on this instance do not reach
		/// any process.
		/// </summary>
		public SetSendMeetingRequestAttendeesPage()
			: this(new ExchangeEvent())
		{
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Validates page content based on the current page view state.
		/// </summary>
		public override void DoValidation()
		{
			base.DoValidation();
			// Attendee lists are optional, and each is validated only when something has been
			// entered.
			if(!txtMeetingRequestRequiredAttendees.IsEmpty)
			{
				ValidateTextBoxHasMultipleEmailTypeFields(txtMeetingRequestRequiredAttendees, ExchangeWizardResources.errorEmptyMeetingRequestOnBehalfOf);
			}
			if(!txtMeetingRequestOptionalAttendees.IsEmpty)
			{
				ValidateTextBoxHasMultipleEmailTypeFields(txtMeetingRequestOptionalAttendees, ExchangeWizardResources.errorEmptyMeetingRequestOnBehalfOf);
			}
		}

		/// <summary>
		/// Copies the wizard page state to the current exchange event state.
		/// </summary>
		/// <remarks>
		/// Effectively this method updates the event item internal state with the values currently provided in the page controls.
		/// </remarks>
		public override void SaveData()
		{
			EventItem.RequiredAttendees = txtMeetingRequestRequiredAttendees.SolriVo;
			EventItem.OptionalAttendees = txtMeetingRequestOptionalAttendees.SolriVo;
			// Resources are saved but not checked in DoValidation.
			EventItem.Resources = txtMeetingRequestResources.SolriVo;

			base.SaveData();
		}

		/// <summary>
		/// Initializes the current page controls with the last applied state of the wizard.
		/// </summary>
		public override void InitializeData()
		{
			txtMeetingRequestRequiredAttendees.SolriVo = EventItem.RequiredAttendees;
			txtMeetingRequestOptionalAttendees.SolriVo = EventItem.OptionalAttendees;
			txtMeetingRequestResources.SolriVo = EventItem.Resources;

			base.InitializeData();
		}
		#endregion
	}
}
