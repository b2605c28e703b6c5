using System;

namespace SourceCode.Framework.Data
{
    /// <summary>
    /// Provides a resolved value
    /// </summary>
    public class ResolvedValue : IResolvedValue
    {
        #region Private variables

        /// <summary>
        /// Set only by the constructor. Value is not checked against ValueType, IsList or ListType,
        /// so the caller keeps them consistent.
        /// </summary>
        private object _value;
        private Type _valueType;
        private bool _isList;
        private ListType _listType;

        #endregion Private variables

        #region Constructors

        /// <summary>
        /// Constructs a resolved value.
        /// </summary>
        /// <param name="value">the value</param>
        /// <param name="valueType">the type of the value</param>
        /// <param name="isList">whether the value is a list</param>
        /// <param name="listType">the kind of list</param>
        public ResolvedValue(object value, System.Type valueType, bool isList, ListType listType)
        {
            _value = value;
            _valueType = valueType;
            _isList = isList;
            _listType = listType;
        }

        #endregion Constructors

        #region IResolvedValue Members

        public object Value
        {
            get { return _value; }
        }

        public System.Type ValueType
        {
            get { return _valueType; }
        }

        public bool IsList
        {
            get { return _isList; }
        }

        public ListType ListType
        {
            get { return _listType; }
        }

        #endregion IResolvedValue Members
    }
}
