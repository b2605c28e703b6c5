// Namespace the callers import; the management types live in SourceCode.SmartObjects.Management.
namespace SourceCode.SmartObjects.Management.SmartObjects
{
    internal static class NamespaceMarker { }
}
