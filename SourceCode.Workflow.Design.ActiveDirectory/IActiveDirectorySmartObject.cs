/*
 * Supplies a SmartObject's input properties for a named method and its service configuration
 * string.
 */
using SourceCode.SmartObjects.Client;
using System.Collections.Generic;

namespace SourceCode.Workflow.Design.ActiveDirectory
{
    public interface IActiveDirectorySmartObject
    {
        IEnumerable<SmartProperty> GetInputProperties(string methodName);
        string GetServiceConfig();
    }
}
