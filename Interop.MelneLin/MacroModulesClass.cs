/*
 * Implements MacroModules with Item as its default member, but Item and both Count accessors throw
 * a plain System.Exception, so neither indexing nor counting succeeds, and callers walking macro
 * modules must catch that exception.
 */
using System;

namespace MelneLin
{
    [System.Reflection.DefaultMember("Item")]
    public class MacroModulesClass : MacroModules, IMacroModules
    {
        public MacroModulesClass()
        {
        }

        #region MacroModules Members

        public virtual MacroModule Item(object Index)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
        #region IMacroModules Members


        public virtual int Count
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
