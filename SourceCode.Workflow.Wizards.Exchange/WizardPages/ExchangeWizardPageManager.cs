/*
 * Builds the ordered list of page states that decides which pages the Exchange event wizard shows.
 * A welcome and action page open the sequence, an edit-mode state carries the advanced settings
 * page, and each action state contributes its own detail pages before a closing summary page.
 * Every page factory reads the same exchange event from the wizard, which must implement
 * IExchangeWizard.
 */
using System;
using System.Linq.Expressions;
using SourceCode.Framework;
using SourceCode.Workflow.Design.Exchange;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.Common.Extensions;
using SourceCode.Workflow.Wizards.Exchange.WizardPages;
using SourceCode.Workflow.WizardFramework;

namespace SourceCode.Workflow.Wizards.Exchange.WizardPages
{
    /// <summary>
    /// Constructs and controls events of the Exchange plugin wizard
    /// </summary>
    public class ExchangeWizardPageManager : WizardPageManager
    {
        /// <summary>
        /// With no action given, the wizard state starts as CreateMailbox.
        /// </summary>
        public ExchangeWizardPageManager(PropertyWizard wizard) : base(wizard, ExchangeEventAction.CreateMailbox) { }
        public ExchangeWizardPageManager(PropertyWizard wizard, ExchangeEventAction action) : base(wizard, action) { }

        /// <summary>
        /// The cast throws InvalidCastException if the wizard does not implement IExchangeWizard.
        /// </summary>
        protected ExchangeEvent ExEvent { get { return ((IExchangeWizard)Wizard).ExchangeEvent; } }

        protected override WizardPageStates GetWizardPageStates()
        {
            var states = new WizardPageStates();
            // Pages are built through factories rather than up front; ActionPage also gets this
            // manager.
            states.Add(new WizardPageState(() => new WelcomePage(ExEvent), () => new ActionPage(ExEvent, this)));

            // This condition checks only the mode and ignores the wizard state.
            states.Add(new WizardPageState(
                           (s, mode) => mode.Is(WizardModes.Edit),
                           WizardPageAction.Replace,
                           () => new AdvancedSettingsPage(ExEvent)
                           )
                );

            // Each action state matches one ExchangeEventAction value and ignores the mode.
            states.Add(new WizardPageState(
                           (whenWizardState, m) => whenWizardState.Is(ExchangeEventAction.CreateMailbox),
                           default(WizardPageAction),
                           () => new SetCreateMailboxDetailsPage(ExEvent))
                );

            states.Add(new WizardPageState(
                           (whenWizardState, m) => whenWizardState.Is(ExchangeEventAction.ExportMailbox),
                           default(WizardPageAction),
                           () => new SetExportMailboxDetailsPage(ExEvent))
                );

            states.Add(new WizardPageState(
                           (whenWizardState, m) => whenWizardState.Is(ExchangeEventAction.DisableMailbox),
                           default(WizardPageAction),
                           () => new SetDisableMailboxDetailsPage(ExEvent))
                );

            // SendTask contributes two pages, listed details first, then body.
            states.Add(new WizardPageState(
                           (whenWizardState, m) => whenWizardState.Is(ExchangeEventAction.SendTask),
                           default(WizardPageAction),
                           () => new SetSendTaskDetailsPage(ExEvent),
                           () => new SetSendTaskBodyPage(ExEvent))
                );

            // SendMeetingRequest contributes three pages: details, body, then attendees.
            states.Add(new WizardPageState(
                           (whenWizardState, m) => whenWizardState.Is(ExchangeEventAction.SendMeetingRequest),
                           default(WizardPageAction),
                           () => new SetSendMeetingRequestDetailsPage(ExEvent),
                           () => new SetSendMeetingRequestBodyPage(ExEvent),
                           () => new SetSendMeetingRequestAttendeesPage(ExEvent))
                );



            // Added last and with no condition.
            states.Add(new WizardPageState(() => new SummaryPage()));
            return states;
        }


    }
}
