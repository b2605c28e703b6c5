/*
 * Declares an empty subclass of the shared Shapes type, inheriting all of its behaviour unchanged.
 */
namespace SourceCode.WebDesigner.Config.SA
{
    public class Shapes : SourceCode.WebDesigner.Config.Shapes
    {
    }
}
