/*
 * Connection contract: session data, sending a whole buffer or a slice, and named properties.
 */
namespace SourceCode.Workflow.Runtime
{
	public interface IK2Connection
	{
		SessionData Data {get;}
		void Send(byte [] SendBuffer, byte Target);
		void Send(byte [] SendBuffer, byte Target, int StartPosition, int Length);
		object GetConnectionProperty(string propertyName);
	}
}
