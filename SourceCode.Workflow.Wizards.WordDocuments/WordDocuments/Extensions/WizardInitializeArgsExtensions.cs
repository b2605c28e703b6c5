using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Wizards.Common.Extensions
{
    public static class WizardInitializeArgsExtensions
    {
        /// <summary>
        /// Resolves the owning process from a Process, Line, Activity or Event parent; any other
        /// parent, including null, yields null, so callers must check the result.
        /// </summary>
        public static SourceCode.Workflow.Authoring.Process GetProcess(this SourceCode.Framework.WizardInitializeArgs args)
        {
            if (args.Parent is SourceCode.Workflow.Authoring.Process)
            {
                return args.Parent as SourceCode.Workflow.Authoring.Process;
            }
            else if (args.Parent is SourceCode.Workflow.Authoring.Line)
            {
                return (args.Parent as SourceCode.Workflow.Authoring.Line).Process;
            }
            else if (args.Parent is SourceCode.Workflow.Authoring.Activity)
            {
                return (args.Parent as SourceCode.Workflow.Authoring.Activity).Process;
            }
            else if (args.Parent is SourceCode.Workflow.Authoring.Event)
            {
                return (args.Parent as SourceCode.Workflow.Authoring.Event).Activity?.Process;
            }

            return null;
        }
    }
}
