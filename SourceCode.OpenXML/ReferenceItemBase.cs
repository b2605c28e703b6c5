/*
 * Holds the filename and full location that every reference kind shares. Both are set once,
 * through the protected constructor, so only subclasses create instances.
 */
using System.Xml.XPath;

namespace SourceCode.OpenXML
{
    public class ReferenceItemBase : IReferenceItem
    {
        #region Constructor
        protected ReferenceItemBase(string filename, string location)
        {
            this.Filename = filename;
            this.Location = location;
        }
        #endregion
        
        #region IReferenceItem Implementation

        public string Filename
        {
            get;
            private set;
        }

        public string Location
        {
            get;
            private set;
        }

        
        #endregion
    }
}
