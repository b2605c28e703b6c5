/*
 * Declares an empty subclass of the shared Wizards type, inheriting all of its behaviour
 * unchanged.
 */
namespace SourceCode.WebDesigner.Config.SA
{
    public class Wizards : SourceCode.WebDesigner.Config.Wizards
    {
    }
}
