/*
 * Renderer contract: set up from XML, it turns a process instance or definition into a string
 * using properties and a logger.
 */
using SourceCode.Logging;
using System.Xml;

namespace SourceCode.Workflow.Runtime {
	public interface IK2View {
		void Initialize(XmlNode setup);
		string RenderProcessInstance(int procInstId, string definition, IK2ViewProperties properties, ILogger logger);
		string RenderProcessDefinition(int procId, string definition, IK2ViewProperties properties, ILogger logger);
	}
}
