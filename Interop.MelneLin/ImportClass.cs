/*
 * Holds a single import name with no link back to any process, so setting Name changes only this
 * object's field and not an import stored on a process. ImportsClass creates these with a name
 * copied from an InteropImport.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Security.Permissions;

namespace MelneLin
{
    [ClassInterface(ClassInterfaceType.None), Guid("B4F18E7E-0A0D-4E18-9BE3-2C1E99D2CAE2")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public class ImportClass : Import, IImport
    {
        private string _name;

        public ImportClass() { }
        internal ImportClass(string name)
        {
            _name = name;
        }

        #region Import Members

        public virtual string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        #endregion
    }
}
