using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SourceCode.Install.Runtime
{
    /// <summary>
    /// A package execution that can resume after a failure names its state file in the
    /// environment variable SOURCECODE_INSTALL_STATEFILE. The file keeps the variables set so far
    /// and the targets already run:
    /// &lt;State&gt;&lt;Variables&gt;&lt;Variable Name="[X]"&gt;value&lt;/Variable&gt;&lt;/Variables&gt;&lt;Targets&gt;&lt;Target Name="t" /&gt;&lt;/Targets&gt;&lt;/State&gt;
    /// </summary>
    public static class Execution
    {
        public const string StateFileVariable = "SOURCECODE_INSTALL_STATEFILE";

        /// <summary>True, with the state file, when running inside a package execution that has one.</summary>
        public static bool IsRecoverableState(out string stateFile)
        {
            stateFile = Environment.GetEnvironmentVariable(StateFileVariable);
            if (string.IsNullOrEmpty(stateFile) || !File.Exists(stateFile))
            {
                stateFile = string.Empty;
                return false;
            }

            return true;
        }

        public static void UpdateVariableInStatefile(string stateFile, string name, string value)
        {
            Change(stateFile, "Variables", variables =>
            {
                var variable = Find(variables, "Variable", name);
                if (variable == null)
                {
                    variables.Add(variable = new XElement("Variable", new XAttribute("Name", name)));
                }

                variable.Value = value ?? string.Empty;
            });
        }

        public static void RemoveVariableFromStatefile(string stateFile, string name)
        {
            Change(stateFile, "Variables", variables => Find(variables, "Variable", name)?.Remove());
        }

        public static void RemoveTargetFromStateFile(string stateFile, string target)
        {
            Change(stateFile, "Targets", targets => Find(targets, "Target", target)?.Remove());
        }

        private static XElement Find(XElement parent, string element, string name)
        {
            return parent.Elements(element).FirstOrDefault(e => string.Equals((string)e.Attribute("Name"), name, StringComparison.OrdinalIgnoreCase));
        }

        private static void Change(string stateFile, string section, Action<XElement> change)
        {
            var document = XDocument.Load(stateFile);
            var root = document.Root;
            var parent = root.Element(section);
            if (parent == null)
            {
                root.Add(parent = new XElement(section));
            }

            change(parent);
            document.Save(stateFile);
        }
    }
}
