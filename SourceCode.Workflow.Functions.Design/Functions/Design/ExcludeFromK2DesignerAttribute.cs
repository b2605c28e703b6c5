using System;

namespace SourceCode.Workflow.Functions.Design
{
    /// <summary>
    /// Attribute that will signify that a class we own that shouldn't be shown in the Function Designer.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class ExcludeFromK2DesignerAttribute : Attribute
    {
     
    }
}
