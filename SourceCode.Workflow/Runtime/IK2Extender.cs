/*
 * Extension contract: Init takes a configuration string; Execute takes an untyped context and a
 * data string.
 */
namespace SourceCode.Workflow.Runtime
{
    public interface IK2Extender
    {
        void Init(string configData);

        void Execute(object context, string data);
    }
}
