/*
 * Communication layer contract: Start takes an XML setup node and a logger, Stop ends it, and
 * events report received buffers, connection decrements and bytes sent.
 */
using System.Xml;
using SourceCode.Logging;

namespace SourceCode.Workflow.Runtime
{
	/// <summary>
	/// Receive handlers get the sending connection, a target byte and the received buffer.
	/// </summary>
	public delegate void ReceiveDelegate(IK2Connection Con, byte Target, byte[] Buffer);
    public delegate void DecrementConcurrentConnectionsDelegate();
	public delegate void IncrementBytesSentDelegate(long bytes);

	public interface IK2Communication
	{
		event ReceiveDelegate Receive;
        event DecrementConcurrentConnectionsDelegate DecrementConcurrentConnections;
		event IncrementBytesSentDelegate IncrementBytesSent;
		void Start(XmlNode Setup, Logger logger);
		void Stop();
	}
}
