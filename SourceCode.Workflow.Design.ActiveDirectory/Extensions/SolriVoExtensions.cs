/*
 * Finds a method by reflection across a fixed set of loaded assemblies and appends it to a field
 * as a function part.
 */
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Functions.Design;
using System.Linq;
using System.Reflection;

namespace SourceCode.Workflow.Design.ActiveDirectory.Extensions
{
    public static class SolriVoExtensions
    {
        private static Assembly[] _assemblies;

        /// <summary>
        /// Runs once, before the class is first used, loading every assembly path from
        /// Utility.GetAssemblies; later calls reuse this array.
        /// </summary>
        static SolriVoExtensions()
        {
            _assemblies = Utility.GetAssemblies()
                                .Select(f => Assembly.LoadFrom(f))
                                .ToArray();
        }

        public static void AddFunctionFieldPart(this SolriVo field, string namespaceName, string className, string methodName)
        {
            // Namespace and class name must match exactly; the first public method with the given
            // name is taken, and with no match the field stays unchanged.
            var method = _assemblies
                            .SelectMany(a => a.GetTypes())
                            .Where(t => t.Namespace == namespaceName && t.Name == className)
                            .SelectMany(t => t.GetMethods())
                            .FirstOrDefault(m => m.Name == methodName);

            if (method != null)
            {
                var functionFieldPart = new FunctionFieldPart(method);
                functionFieldPart.Name = Utility.GetName(method);
                field.Parts.Add(functionFieldPart);
            }
        }
    }
}
