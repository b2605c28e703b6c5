/*
 * Declares an empty subclass of the shared CustomSteps type, inheriting all of its behaviour
 * unchanged.
 */
namespace SourceCode.WebDesigner.Config.SA
{
    public class CustomSteps : SourceCode.WebDesigner.Config.CustomSteps.CustomSteps
    {
    }
}
