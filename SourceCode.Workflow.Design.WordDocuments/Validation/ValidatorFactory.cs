/*
 * Creates a validator by its type name. The name must be namespace-qualified and found in this
 * assembly, or GetType throws. The type needs a public parameterless constructor and must
 * implement IValidator.
 */
using System;
using System.Reflection;

namespace SourceCode.Workflow.Design.WordDocuments.Validation
{
    public class ValidatorFactory
    {
        public static IValidator MakeValidator( string className )
        {
            Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            System.Type type = thisExe.GetType( className,true );
            return ( IValidator )System.Activator.CreateInstance( type );
        }
    }
}
