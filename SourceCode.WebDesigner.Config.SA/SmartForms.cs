/*
 * Declares an empty subclass of the shared SmartForms type, inheriting all of its behaviour
 * unchanged.
 */
namespace SourceCode.WebDesigner.Config.SA
{
    public class SmartForms : SourceCode.WebDesigner.Config.SmartForms
    {
    }
}
