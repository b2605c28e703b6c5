using System;

namespace SourceCode.Framework.Data
{
    /// <summary>
    /// Represents a run-time data value.
    /// </summary>
    public class RuntimeData
    {
        #region Private Variables

        private ResolverManager _resolverManager;
        private string _runtimeData;

        #endregion Private Variables

        #region Constructors

        /// <summary>
        /// Initializes and instance.
        /// </summary>
        internal RuntimeData(ResolverManager resolverManager, string runtimeData)
        {
            _resolverManager = resolverManager;
            _runtimeData = runtimeData;
        }
        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Gets or sets the value of the data.
        /// </summary>
        public object Value
        {
            // Each read resolves again through the manager; a set goes through the manager's
            // SetValue and still needs Commit.
            get { return _resolverManager.GetValue(_runtimeData); }
            set { _resolverManager.SetValue(_runtimeData, value); }
        }

        /// <summary>
        /// Creates a strongly-typed instance of the run-time data.
        /// </summary>
        /// <typeparam name="T">The value type to use.</typeparam>
        public RuntimeData<T> As<T>()
        {
            return As<T>(false);
        }

        /// <summary>
        /// Creates a strongly-typed instance of the run-time data.
        /// </summary>
        /// <param name="valueType">The value type to use.</param>
        public object As(Type valueType)
        {
            return As(valueType, false);
        }

        /// <summary>
        /// Creates a strongly-typed instance of the run-time data.
        /// </summary>
        /// <typeparam name="T">The value type to use.</typeparam>
        /// <param name="flattenList">true to read the first item of an array value; false to read the entire array value as is.</param>
        public RuntimeData<T> As<T>(bool flattenList)
        {
            return new RuntimeData<T>(this, flattenList, false);
        }

        /// <summary>
        /// Creates a strongly-typed instance of the run-time data.
        /// </summary>
        /// <param name="valueType">The value type to use.</param>
        /// <param name="flattenList">true to read the first item of an array value; false to read the entire array value as is.</param>
        public object As(Type valueType, bool flattenList)
        {
            if (valueType == null)
                throw new ArgumentNullException("valueType");

            Type genericType = typeof(RuntimeData<>).MakeGenericType(valueType);
            // CreateInstance picks the public (RuntimeData, bool, bool) constructor.
            return Activator.CreateInstance(genericType, this, flattenList, false);
        }

        /// <summary>
        /// Creates a strongly-typed instance of the run-time data with value type conversion enabled.
        /// </summary>
        /// <typeparam name="T">The value type to use.</typeparam>
        public RuntimeData<T> Convert<T>()
        {
            return Convert<T>(false);
        }

        /// <summary>
        /// Creates a strongly-typed instance of the run-time data with value type conversion enabled.
        /// </summary>
        /// <param name="valueType">The value type to use.</param>
        public object Convert(Type valueType)
        {
            return Convert(valueType, false);
        }

        /// <summary>
        /// Creates a strongly-typed instance of the run-time data with value type conversion enabled.
        /// </summary>
        /// <typeparam name="T">The value type to use.</typeparam>
        /// <param name="flattenList">true to read the first item of an array value; false to read the entire array value as is.</param>
        public RuntimeData<T> Convert<T>(bool flattenList)
        {
            return new RuntimeData<T>(this, flattenList, true);
        }

        /// <summary>
        /// Creates a strongly-typed instance of the run-time data with value type conversion enabled.
        /// </summary>
        /// <param name="valueType">The value type to use.</param>
        /// <param name="flattenList">true to read the first item of an array value; false to read the entire array value as is.</param>
        public object Convert(Type valueType, bool flattenList)
        {
            if (valueType == null)
                throw new ArgumentNullException("valueType");

            Type genericType = typeof(RuntimeData<>).MakeGenericType(valueType);
            return Activator.CreateInstance(genericType, this, flattenList, true);
        }

        #endregion Public Methods
    }

    /// <summary>
    /// Represents a strongly typed run-time data value.
    /// </summary>
    /// <typeparam name="TValue">The type of value.</typeparam>
    public class RuntimeData<TValue>
    {
        #region Constructors

        /// <summary>
        /// Initializes and instance.
        /// </summary>
        /// <param name="untyped">The untyped RuntimeData from a Data Manager.</param>
        /// <param name="flatten">true to read the first item of an array value; false to read the entire array value as is.</param>
        /// <param name="convert">true to enable value type conversion; false to read the entire value as is</param>
        public RuntimeData(RuntimeData untyped, bool flatten, bool convert)
        {
            if (untyped == null)
                throw new ArgumentNullException("untyped");

            _runtimeData = untyped;
            _flatten = flatten;
            _convert = convert;
            _valueType = typeof(TValue);

            // A generic TValue with one type argument converts to that argument, so List<int>
            // converts items to int and Nullable<int> converts to int; two-argument types stay as
            // they are. An array TValue converts items to its element type.
            if (_valueType.IsGenericType)
            {
                Type type = _valueType.GetGenericTypeDefinition();
                Type[] args = _valueType.GetGenericArguments();

                if (args.Length == 1)
                    _valueType = args[0];
            }
            else if (_valueType.IsArray)
                _valueType = _valueType.GetElementType();
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Gets or sets the value of the data.
        /// </summary>
        public TValue Value
        {
            get
            {
                ResolveValue();
                // Overwritten on each read; nothing is kept between reads.
                return _value;
            }

            // Written as given, with no conversion.
            set { _runtimeData.Value = value; }
        }

        #endregion Public Methods

        #region Private Members

        private RuntimeData _runtimeData;
        private bool _flatten;
        private TValue _value;
        private Type _valueType;
        private bool _convert;

        private void ResolveValue()
        {
            object o = _runtimeData.Value;
            // Arrays count as IList; a string does not, so a string value is converted whole.
            System.Collections.IList list = o as System.Collections.IList;
            if (list == null)
            {
                _value = (TValue)ConvertToCorrectType(o);
                return;
            }

            // Flattening keeps only the first item and an empty list gives default(TValue).
            // Otherwise items are converted in place in the resolver's own list, which then must
            // itself be a TValue.
            if (_flatten)
            {
                // flatten list
                if (list.Count == 0)
                {
                    // empty list
                    _value = (TValue)ConvertToCorrectType(null);
                    return;
                }

                _value = (TValue)ConvertToCorrectType(list[0]);
            }
            else
            {
                // not flattening list
                for (int i = 0; i < list.Count; i++)
                    list[i] = ConvertToCorrectType(list[i]);

                _value = (TValue)o;
            }
        }

        private object ConvertToCorrectType(object value)
        {
            // Null becomes default(TValue), e.g. 0 for int.
            if (value == null)
                return default(TValue);

            // Without conversion the value is returned as is, so the later cast to TValue can
            // throw InvalidCastException.
            if (!_convert)
                return value;

            if (value.GetType() == typeof(TValue))
                return value;

            // Convert.ChangeType needs an IConvertible value and uses the current culture, so
            // "1.5" parses differently per culture.
            return Convert.ChangeType(value, _valueType);
        }
        #endregion Private Members
    }
}
