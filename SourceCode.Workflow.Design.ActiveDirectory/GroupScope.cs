/*
 * Group scope choices: local, global, universal, or none.
 */
namespace SourceCode.Workflow.Design.ActiveDirectory
{
    public enum GroupScope
    {
        Local,
        Global,
        Universal,
        None
    }
}
