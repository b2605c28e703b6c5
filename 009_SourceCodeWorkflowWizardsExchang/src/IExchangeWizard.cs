using SourceCode.Workflow.Wizards.Common;
using SEventEnabledSmartObject = SourceCode.Workflow.Authoring.Process;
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
        /// Typed through an alias of Process, so it holds the parent process, not a smart object.
        /// </summary>
        SEventEnabledSmartObject ParentProcess { get; }
    }
}
