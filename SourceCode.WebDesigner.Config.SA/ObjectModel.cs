/*
 * Declares an empty subclass of the shared ObjectModel type, inheriting all of its behaviour
 * unchanged.
 */
namespace SourceCode.WebDesigner.Config.SA
{
    public class ObjectModel : SourceCode.WebDesigner.Config.ObjectModel
    {
    }

}
