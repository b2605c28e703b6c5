/*
 * Declares a wizard definition for reference events, tagged with the ReferenceEventIcon image. It
 * adds no behavior of its own, and both constructors defer to DefaultWizardDefinition, one passing
 * the registered WizardElement.
 */
using SourceCode.Framework.Design;
using SourceCode.Configuration;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.ReferenceEvent.Resources;

namespace SourceCode.Workflow.ReferenceEvent
{
    [K2ImageAttribute(typeof(ReferenceEventIcon))]
    public class ReferenceEventWizardDefinition : DefaultWizardDefinition
    {
        public ReferenceEventWizardDefinition()
        {
        }
        public ReferenceEventWizardDefinition(WizardElement registeredWizard)
            : base(registeredWizard)
        {
        }
    }
}
