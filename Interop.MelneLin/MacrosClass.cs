/*
 * Implements Macros with three properties, typed Imports, MacroModules and References. Every get
 * and set accessor on all three throws a plain System.Exception, so a caller cannot obtain or
 * assign these collections through this class. The class keeps no state, and its parameterless
 * constructor does nothing.
 */
using System;

namespace MelneLin
{
    public class MacrosClass : Macros, IMacros
    {
        public MacrosClass()
        {

        }
        #region Macros Members

        public virtual Imports Imports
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

        public virtual MacroModules Modules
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

        public virtual References References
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
