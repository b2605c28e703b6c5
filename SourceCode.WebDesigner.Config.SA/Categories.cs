/*
 * Declares an empty subclass of the shared Categories config type, so all of its behaviour is
 * inherited unchanged.
 */
namespace SourceCode.WebDesigner.Config.SA
{
    public class Categories : SourceCode.WebDesigner.Config.Categories
    {
    }
}
