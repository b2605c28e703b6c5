/*
 * Carries a name that GetNonAdditionalPropertyNames reports in place of the name of the property
 * it decorates.
 */
using System;

namespace SourceCode.Workflow.Design.ActiveDirectory
{
    class SmartObjectPropertyAttribute : Attribute
    {
        public SmartObjectPropertyAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
