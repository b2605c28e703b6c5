// Namespace the callers import; the service management types live in SourceCode.SmartObjects.Services.Management.
namespace SourceCode.SmartObjects.Services.Management.ManagementProxy
{
    internal static class NamespaceMarker { }
}
