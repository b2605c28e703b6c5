/*
 * Holds a detached copy of an assembly reference's full name, file name and global-assembly-cache
 * flag for the IReference interface. The values are copied when the object is built and can be
 * overwritten through the setters; nothing is written back to the project's reference.
 */
namespace MelneLin
{
    using System;
    using System.IO;
    using SourceCode.Framework;

    public class ReferenceClass : Reference, IReference
    {
        private string _fullName;
        private string _name;
        private bool _globalAssemblyCache;

        /// <summary>
        /// Starts with empty values; ReferencesClass.Item fills them in after construction.
        /// </summary>
        internal ReferenceClass()
        {
            _fullName = String.Empty;
            _name = String.Empty;
            _globalAssemblyCache = false;
        }

        /// <summary>
        /// Name is the last path segment with its extension: a path of 'C:\lib\Foo.dll' gives
        /// 'Foo.dll', while a cache reference whose path is just 'System.Data' gives 'System.Data'.
        /// </summary>
        internal ReferenceClass(SourceCode.Framework.IReference authoringReference)
        {
            _fullName = authoringReference.FullName;
            _name = Path.GetFileName(authoringReference.Path);
            _globalAssemblyCache = authoringReference.GlobalAssemblyCache;
        }

        #region IReference Members

        public virtual string FullName
        {
            get
            {
                return _fullName;
            }

            set
            {
                _fullName = value;
            }
        }

        public virtual bool GlobalAssemblyCache
        {
            get
            {
                return _globalAssemblyCache;
            }

            set
            {
                _globalAssemblyCache = value;
            }
        }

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
        #endregion IReference Members
    }
}
