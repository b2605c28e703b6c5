// Namespaces the callers import; the authoring types they use all live in SourceCode.SmartObjects.Authoring.
namespace SourceCode.SmartObjects.Authoring.Interfaces
{
    internal static class NamespaceMarker { }
}

namespace SourceCode.SmartObjects.Authoring.Services.ServiceInstance
{
    internal static class NamespaceMarker { }
}
