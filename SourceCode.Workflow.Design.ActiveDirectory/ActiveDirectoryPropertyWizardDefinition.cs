/*
 * Uses the default property wizard unchanged and adds only the ActiveDirectoryEventImage32 image
 * attribute.
 */
namespace SourceCode.Workflow.Design.ActiveDirectory
{
    using Framework.Design;

    [K2Image(typeof(ActiveDirectoryEventImage32))]
    public class ActiveDirectoryPropertyWizardDefinition : DefaultPropertyWizardDefinition
    {
    }
}
