/*
 * Log service contract: an IK2Service that also initializes and executes log contexts.
 */
using SourceCode.Workflow.Runtime;

namespace SourceCode.Workflow.LogExtensions
{
    public interface IK2LogService : IK2Service
    {
        void Initialize();
        bool Execute(IK2LogServiceContext context);
    }
}
