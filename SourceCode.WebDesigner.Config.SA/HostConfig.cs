/*
 * Declares an empty subclass of the shared HostConfig type, inheriting all of its behaviour
 * unchanged.
 */
namespace SourceCode.WebDesigner.Config.SA
{
    public class HostConfig : SourceCode.WebDesigner.Config.HostConfig
    {
    }
}
