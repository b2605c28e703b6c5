/*
 * Wizard definition type for function field parts; it adds no state of its own to
 * WizardDefinition.
 */
using System.Windows;

using SourceCode.Expressions;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Functions.Design;
using SourceCode.Workflow.Functions.Wizard.Properties;
using SourceCode.Workflow.VisualDesigners.WizardHost;
using SourceCode.Framework;
using SourceCode.Workflow.VisualDesigners;
using DS = SourceCode.Workflow.Design;
using WF = SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Functions.Wizard
{
    public class FunctionFieldPartDefinition : WizardDefinition
    {
        public FunctionFieldPartDefinition()
        {
        }

        /// <summary>
        /// Passes the configuration element on to the base WizardDefinition constructor.
        /// </summary>
        public FunctionFieldPartDefinition(SourceCode.Configuration.WizardElement element) : base (element)
        {
        }
    }
}
