using System;
using System.Xml.Linq;

namespace SourceCode.SmartObjects.Client
{
    /// <summary>A SmartObject property and the value it carries to and from a method.</summary>
    [Serializable]
    public class SmartProperty
    {
        public string Name { get; set; }
        public PropertyType Type { get; set; }
        public Metadata Metadata { get; set; }
        public bool IsUnique { get; set; }
        public ValueBehaviour ValueBehaviour { get; set; }
        public virtual string Value { get; set; }

        /// <summary>In a join result, the result name of the SmartObject the value comes from.</summary>
        public string ResultName { get; set; }

        internal static SmartProperty Create(XElement element)
        {
            var type = (PropertyType)Enum.Parse(typeof(PropertyType), (string)element.Attribute("type") ?? "Text", true);
            SmartProperty property;
            switch (type)
            {
                case PropertyType.File: property = new SmartFileProperty(); break;
                case PropertyType.Image: property = new SmartImageProperty(); break;
                case PropertyType.HyperLink: property = new SmartHyperlinkProperty(); break;
                default: property = new SmartProperty(); break;
            }
            property.Name = (string)element.Attribute("name");
            property.Type = type;
            property.IsUnique = (bool?)element.Attribute("unique") ?? false;
            property.Metadata = Metadata.FromXml(element);
            return property;
        }

        internal XElement ToXml()
        {
            return new XElement("property", new XAttribute("name", Name), new XAttribute("type", Type), new XAttribute("unique", IsUnique), Metadata.ToXml());
        }

        public override string ToString()
        {
            return Metadata.DisplayName;
        }
    }

    /// <summary>Base of the properties whose value holds two parts in a small XML document.</summary>
    [Serializable]
    public abstract class SmartCompositeProperty : SmartProperty
    {
        private readonly string _root, _first, _second;
        protected string First, Second;

        protected SmartCompositeProperty(string root, string first, string second)
        {
            _root = root; _first = first; _second = second;
        }

        public override string Value
        {
            get
            {
                if (First == null && Second == null) return null;
                return new XElement(_root, new XElement(_first, First), new XElement(_second, Second)).ToString(SaveOptions.DisableFormatting);
            }
            set
            {
                First = Second = null;
                if (string.IsNullOrEmpty(value)) return;
                if (value.TrimStart().StartsWith("<"))
                {
                    var element = XElement.Parse(value);
                    First = (string)element.Element(_first);
                    Second = (string)element.Element(_second);
                }
                else
                {
                    First = value;
                }
            }
        }
    }

    [Serializable]
    public class SmartFileProperty : SmartCompositeProperty
    {
        public SmartFileProperty() : base("file", "name", "content") { }
        public string FileName { get { return First; } set { First = value; } }
        public string Content { get { return Second; } set { Second = value; } }
    }

    [Serializable]
    public class SmartImageProperty : SmartCompositeProperty
    {
        public SmartImageProperty() : base("image", "name", "content") { }
        public string FileName { get { return First; } set { First = value; } }
        public string Content { get { return Second; } set { Second = value; } }
    }

    [Serializable]
    public class SmartHyperlinkProperty : SmartCompositeProperty
    {
        public SmartHyperlinkProperty() : base("hyperlink", "link", "display") { }
        public string Link { get { return First; } set { First = value; } }
        public string Display { get { return Second; } set { Second = value; } }
    }
}
