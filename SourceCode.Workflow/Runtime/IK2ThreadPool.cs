/*
 * Thread pool contract configured from XML, queuing callbacks with state, with overrides for
 * thread count and priority.
 */
using System.Threading;
using System.Xml;
namespace SourceCode.Workflow.Runtime
{
	public interface IK2ThreadPool
	{
		void Start(XmlNode Setup);

		void Stop();

		void QueueUserWorkItem(WaitCallback callBack, object state);

		void OverrideThreadCount(int maxthreads);

		void OverrideThreadPriority(ThreadPriority threadpriority);
	}
}
