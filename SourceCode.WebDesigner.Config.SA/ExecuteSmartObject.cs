/*
 * Declares an empty subclass of the shared ExecuteSmartObject type, inheriting all of its
 * behaviour unchanged.
 */
namespace SourceCode.WebDesigner.Config.SA
{
    public class ExecuteSmartObject : SourceCode.WebDesigner.Config.ExecuteSmartObject
    {
    }
}
