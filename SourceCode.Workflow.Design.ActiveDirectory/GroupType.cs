/*
 * Group type choices: security, distribution, or none.
 */
namespace SourceCode.Workflow.Design.ActiveDirectory
{
    public enum GroupType
    {
        Security,
        Distribution,
        None
    }
}
