using System;
using System.ComponentModel;
using System.Globalization;

namespace SourceCode.Framework
{
    /// <summary>
    /// Shows the members of an enum by the texts of the resources "&lt;enum namespace&gt;.Properties.Resources"
    /// in the enum's assembly, under the key "&lt;enum name&gt;_&lt;member&gt;"; a member without a text
    /// shows its name. Texts convert back to members the same way.
    /// </summary>
    public class EnumToStringUsingResourceFile : EnumConverter
    {
        public EnumToStringUsingResourceFile(Type type)
            : base(type)
        {
        }

        private string Text(object value)
        {
            string name = Enum.GetName(EnumType, value);
            if (name == null)
                return null;
            string text = ResourceText.Get(EnumType.Namespace + ".Properties.Resources", EnumType.Name + "_" + name, EnumType);
            return text == EnumType.Name + "_" + name ? name : text;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null && value.GetType() == EnumType)
                return Text(value) ?? base.ConvertTo(context, culture, value, destinationType);
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text != null)
                foreach (object member in Enum.GetValues(EnumType))
                    if (Text(member) == text)
                        return member;
            return base.ConvertFrom(context, culture, value);
        }
    }
}
