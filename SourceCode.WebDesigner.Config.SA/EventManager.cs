/*
 * Declares an empty subclass of the event platform EventManager, inheriting all of its behaviour
 * unchanged.
 */
namespace SourceCode.WebDesigner.Config.SA
{
    public class EventManager : SourceCode.WebDesigner.Config.EventPlatform.EventManager
    {
    }
}
