/*
 * Attribute that attaches a name, set at construction and read-only afterwards, to whatever it
 * decorates.
 */
namespace SourceCode.Workflow.Design.ActiveDirectory
{
    using System;

    public class SmartObjectMethodAttribute : System.Attribute
    {
        public SmartObjectMethodAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

    }
}
