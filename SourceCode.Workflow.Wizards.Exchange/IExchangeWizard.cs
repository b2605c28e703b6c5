using SourceCode.Workflow.Wizards.Common;
using SProcess = SourceCode.Workflow.Authoring.Process;
using SExchangeEvent = SourceCode.Workflow.Design.Exchange.ExchangeEvent;

namespace SourceCode.Workflow.Wizards.Exchange
{
    /// <summary>
    /// Gives the wizard pages access to the step being configured, the page manager and the parent
    /// process.
    /// </summary>
    public interface IExchangeWizard
    {
        SExchangeEvent ExchangeEvent { get; }

        WizardPageManager PageManager { get; }

        /// <summary>
        /// The parent process of the step being configured.
        /// </summary>
        SProcess ParentProcess { get; }
    }
}
