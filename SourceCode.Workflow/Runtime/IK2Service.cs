/*
 * Minimal service lifecycle: Start from an XML setup node, then Stop.
 */
using System.Xml;

namespace SourceCode.Workflow.Runtime
{
	public interface IK2Service
	{
		void Start(XmlNode Setup);
		void Stop();
	}
}
