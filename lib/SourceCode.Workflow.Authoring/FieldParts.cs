using System;
using System.Globalization;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design
{
    /// <summary>
    /// A literal value. Its runtime data is the value as invariant text, converted back to
    /// ValueType by the value resolver.
    /// </summary>
    public class ValueTypePart : SolriVoPart
    {
        public const string ValueResolverId = "9f0a1f3e-6b52-4d8c-9a61-2f4c2b7c5a10";

        private object _value;

        public ValueTypePart()
        {
        }

        public ValueTypePart(object value)
        {
            _value = value;
            if (value != null)
                ValueType = value.GetType();
        }

        public object Value
        {
            get { return _value; }
            set { OnNotifyPropertyChanged("Value", ref _value, value); }
        }

        public override string DesignTimeValue
        {
            get { return Convert.ToString(_value, CultureInfo.InvariantCulture) ?? string.Empty; }
        }

        protected override string ResolverId
        {
            get { return ValueResolverId; }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            if (_value != null)
                content.SetProperty("Value", _value);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Value"))
            {
                string text = content.GetPropertyAsString("Value");
                Type type = ValueType;
                if (text != null && type != null && type != typeof(string) && typeof(IConvertible).IsAssignableFrom(type))
                    _value = type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
                else
                    _value = text;
            }
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            ValueTypePart part = clone as ValueTypePart;
            if (part != null)
                part._value = _value;
            return clone;
        }
    }
}
