// Context-browser plug-ins of the web designer, each in a namespace of its own name.
namespace SourceCode.WebDesigner.Config.CtxPlugin.EnvironmentFieldPlugin
{
    public class EnvironmentFieldPlugin
    {
    }
}

namespace SourceCode.WebDesigner.Config.CtxPlugin.InlineFunctionPlugin
{
    public class InlineFunctionPlugin
    {
    }
}

namespace SourceCode.WebDesigner.Config.CtxPlugin.SmartObjectPlugin
{
    public class SmartObjectPlugin
    {
    }
}

namespace SourceCode.WebDesigner.Config.CtxPlugin.ItemReferencesContextPlugin
{
    public class ItemReferencesContextPlugin
    {
    }
}

namespace SourceCode.WebDesigner.Config.CtxPlugin.WorkflowContextPlugin
{
    public class WorkflowContextPlugin
    {
    }
}
