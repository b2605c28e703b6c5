/*
 * Holds one entry for a combo list: a display name, a stored value and two flags marking whether
 * the entry is an environment field and whether it is the default one, all set by the constructor
 * and wrapped as plain read/write properties.
 */
using System;

namespace SourceCode.MelneLin.Processes
{
    public class ComboItem
    {
        public ComboItem(bool isEnvironmentField, bool isDefaultEnvironmentField, string value, string name)
        {
            IsEnvironmentField = isEnvironmentField;
            IsDefaultEnvironmentField = isDefaultEnvironmentField;
            Value = value;
            Name = name;
        }

        private bool _isEnvironmentField;
        public bool IsEnvironmentField
        {
            get { return _isEnvironmentField; }
            set { _isEnvironmentField = value; }
        }

        private bool _isDefaultEnvironmentField;
        public bool IsDefaultEnvironmentField
        {
            get { return _isDefaultEnvironmentField; }
            set { _isDefaultEnvironmentField = value; }
        }

        /// <summary>
        /// Value and Name start as empty strings, but the constructor overwrites them with whatever
        /// it is given, including null.
        /// </summary>
        private string _value = String.Empty;
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        private string _name = String.Empty;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
