/*
 * Property wizard definition for the reference event. Its only addition to the default wizard is
 * the event's icon; both constructors pass straight to the base class.
 */
using SourceCode.Configuration;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.ReferenceEvent.Resources;

namespace SourceCode.Workflow.ReferenceEvent
{
    [K2ImageAttribute(typeof(ReferenceEventIcon))]
    public class ReferenceEventPropertyWizardDefinition : DefaultPropertyWizardDefinition
    {
        public ReferenceEventPropertyWizardDefinition()
        {
        }

        public ReferenceEventPropertyWizardDefinition(PropertyWizardElement registeredPropertyWizard)
            : base(registeredPropertyWizard)
        {
        }
    }
}
