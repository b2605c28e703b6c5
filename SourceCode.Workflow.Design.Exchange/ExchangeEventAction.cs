/*
 * Lists the Exchange operations an event can perform.
 */
namespace SourceCode.Workflow.Design.Exchange
{
	public enum ExchangeEventAction
	{
		CreateMailbox,
		ExportMailbox,
		DisableMailbox,
        SendMeetingRequest,
        SendTask
	}
}
