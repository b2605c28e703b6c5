/*
 * A mutable, in-memory implementation of IRuntimeDataInfo. Each constructor argument is stored in
 * its own field. The properties dictionary is created empty with the instance, and callers fill it
 * through the getter. Default supplies a fresh readable, writable, non-list string description.
 */
using System;
using System.Collections.Generic;

namespace SourceCode.Framework.Data
{
    public class RuntimeDataValueInfo : IRuntimeDataInfo
    {
        #region Fields (6) 

        bool _canRead;
        bool _canWrite;
        Dictionary<string, string> _properties = new Dictionary<string, string>();
        bool _isList;
        System.Type _getValueType;
        ListType _listType;

        #endregion Fields 

        #region Constructors (2) 

        /// <summary>
        /// The argument order is isList, then canWrite, then canRead, so write comes before read.
        /// The list type defaults to SingleDimensional, and that value matters only when isList is
        /// true.
        /// </summary>
        public RuntimeDataValueInfo(Type valueType, bool isList, bool canWrite, bool canRead)
            : this(valueType, isList, canWrite, canRead, ListType.SingleDimensional)
        {
        }

        public RuntimeDataValueInfo(Type valueType, bool isList, bool canWrite, bool canRead, ListType listType)
        {
            _getValueType = valueType;
            _isList = isList;
            _canWrite = canWrite;
            _canRead = canRead;
            _listType = listType;
        }

        #endregion Constructors 

        #region Properties (7) 

        /// <summary>
        /// This has no setter: callers add entries to this same dictionary, and the builders
        /// serialize every entry as name and value attributes.
        /// </summary>
        public Dictionary<string, string> Properties
        {
            get { return _properties; }
        }

        public Type ValueType
        {
            get { return _getValueType; }
            set { _getValueType = value; }
        }

        public bool IsList
        {
            get { return _isList; }
            set { _isList = value; }
        }

        public bool CanRead
        {
            get { return _canRead; }
            set { _canRead = value; }
        }

        public bool CanWrite
        {
            get { return _canWrite; }
            set { _canWrite = value; }
        }

        public ListType ListType
        {
            get { return _listType; }
            set { _listType = value; }
        }

        /// <summary>
        /// Each call returns a new instance, so changes made to one result, such as a builder
        /// filling in ValueType, never reach other callers.
        /// </summary>
        public static IRuntimeDataInfo Default
        {
            get { return new RuntimeDataValueInfo(typeof(string), false, true, true); }
        }
        #endregion Properties 
    }
}
