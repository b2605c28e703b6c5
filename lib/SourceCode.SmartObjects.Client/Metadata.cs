using System;
using System.Xml.Linq;

namespace SourceCode.SmartObjects.Client
{
    /// <summary>Name, display name and description of a SmartObject, property or method; shows as its display name.</summary>
    [Serializable]
    public class Metadata
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }

        internal static Metadata FromXml(XElement owner)
        {
            var display = owner.Element("metadata")?.Element("display");
            string name = (string)owner.Attribute("name");
            return new Metadata
            {
                Name = name,
                DisplayName = (string)display?.Element("displayname") ?? name,
                Description = (string)display?.Element("description") ?? string.Empty
            };
        }

        internal XElement ToXml()
        {
            return new XElement("metadata", new XElement("display", new XElement("displayname", DisplayName), new XElement("description", Description)));
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
