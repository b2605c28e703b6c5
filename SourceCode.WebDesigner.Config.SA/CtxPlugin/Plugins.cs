/*
 * Declares five empty subclasses, each deriving from a context plugin base class of the same or a
 * near-identical name in the shared config namespace; none adds members, so all behaviour comes
 * from the base classes.
 */
namespace SourceCode.WebDesigner.Config.SA.CtxPlugin
{
    public class EnvironmentFieldPlugin : SourceCode.WebDesigner.Config.CtxPlugin.EnvironmentFieldPlugin.EnvironmentFieldPlugin
    {
    }

    public class SmartObjectPlugin : SourceCode.WebDesigner.Config.CtxPlugin.SmartObjectPlugin.SmartObjectPlugin
    {
    }

    public class ItemReferencesContextPlugin : SourceCode.WebDesigner.Config.CtxPlugin.ItemReferencesContextPlugin.ItemReferencesContextPlugin
    {
    }

    /// <summary>
    /// The base namespace and class use the singular InlineFunctionPlugin, while this subclass is
    /// named InlineFunctionsPlugin.
    /// </summary>
    public class InlineFunctionsPlugin : SourceCode.WebDesigner.Config.CtxPlugin.InlineFunctionPlugin.InlineFunctionPlugin
    {
    }

    public class WorkflowContextPlugin: SourceCode.WebDesigner.Config.CtxPlugin.WorkflowContextPlugin.WorkflowContextPlugin
    {
    }
}
