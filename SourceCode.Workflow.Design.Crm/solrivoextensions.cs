/*
 * True only for a non-null SolriVo holding at least one part.
 */
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.Crm
{
    public static class SolriVoExtensions
    {
        public static bool IsNotEmpty(this SolriVo field)
        {
            return (field != null && field.Parts.Count > 0);
        }
    }
}
