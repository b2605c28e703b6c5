/*
 * Creates a validator by full type name from this assembly; unknown names throw.
 */
using System;
using System.Reflection;

namespace SourceCode.Workflow.Design.ActiveDirectory.Validation
{
    public class ValidatorFactory
    {
        public static IValidator MakeValidator(string className)
        { 
            return (IValidator)Activator.CreateInstance(Assembly.GetExecutingAssembly().GetType(className, true));
        }
    }
}
