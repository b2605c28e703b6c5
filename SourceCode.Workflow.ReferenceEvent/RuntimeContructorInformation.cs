/*
 * Resolves a constructor for a reference event step by matching the public instance constructors
 * of the containing type against MethodSignature. The match is cached in _methodInfo, so later
 * calls return it directly.
 */
using SourceCode.Framework;
using System;
using System.Reflection;

namespace SourceCode.Workflow.ReferenceEvent
{
    public class RuntimeContructorInformation : RuntimeMethodInformation
    {
        public override MethodBase CreateMethod()
        {
            if (_methodInfo != null)
                return _methodInfo;

            if (ContainingType == null)
                throw new ArgumentNullException("ContainingType");
            
            Type typ = ContainingType.CreateType();
            if (typ == null)
                return null;

            // Returns null when the type cannot be created or no constructor's ToString text
            // equals MethodSignature.
            foreach (ConstructorInfo cons in typ.GetConstructors(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
                if (cons.ToString() == this.MethodSignature)
                {
                    _methodInfo = cons;
                    return _methodInfo;
                }
            return null;
        }
    }
}
