/*
 * Implements MacroModule with a COM class identity and no class interface, yet every member, both
 * ExecuteMacro and the two Name accessors, throws a plain System.Exception. It holds no state, so
 * any caller that reaches it must be ready to handle that exception.
 */
using System;

namespace MelneLin
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), System.Runtime.InteropServices.Guid("C917F066-DAC2-4AC6-9633-387CFFBDB82C")]
    public class MacroModuleClass : MacroModule, IMacroModule
    {
        public MacroModuleClass()
        {

        }
        #region MacroModule Members

        public virtual void ExecuteMacro(string Name)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public virtual string Name
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        #endregion
    }
}
