using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace SourceCode.SmartObjects.Authoring
{
    /// <summary>Level of detail of a service explorer answer.</summary>
    public enum ServiceExplorerLevel { Include_Service, Include_Service_ServiceTypes, Complete }

    /// <summary>Name, display name and description of an authoring object; shows as its display name.</summary>
    public class Metadata
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }

        public static Metadata FromXml(XElement owner)
        {
            var display = owner.Element("metadata")?.Element("display");
            string name = (string)owner.Attribute("name");
            return new Metadata { Name = name, DisplayName = (string)display?.Element("displayname") ?? name, Description = (string)display?.Element("description") ?? string.Empty };
        }

        public XElement ToXml()
        {
            return new XElement("metadata", new XElement("display", new XElement("displayname", DisplayName ?? Name), new XElement("description", Description ?? string.Empty)));
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }

    /// <summary>
    /// Base of the authoring objects: each knows its container and writes itself as XML; as
    /// persistable objects they can be the content of a designer.
    /// </summary>
    public abstract class PersistableContainerObjectXmlTextSerializable : SourceCode.Framework.PersistableContainerObject
    {
        protected PersistableContainerObjectXmlTextSerializable()
        {
            Metadata = new Metadata();
        }

        public string Name { get { return Metadata.Name; } set { Metadata.Name = value; } }
        public string DisplayName { get { return Metadata.DisplayName; } set { Metadata.DisplayName = value; } }
        public Metadata Metadata { get; set; }
        public new object Container { get; set; }
        public bool Inconsistent { get; set; }

        public abstract XElement ToXElement();

        public string ToXml()
        {
            return ToXElement().ToString();
        }

        public void ToXml(Stream stream)
        {
            var bytes = new UTF8Encoding(false).GetBytes(ToXml());
            stream.Write(bytes, 0, bytes.Length);
        }

        public void Export(Stream stream)
        {
            ToXml(stream);
        }

        public new T FindContainerOfType<T>() where T : class
        {
            object current = Container;
            while (current != null)
            {
                if (current is T) return (T)current;
                current = (current as PersistableContainerObjectXmlTextSerializable)?.Container;
            }
            return null;
        }

        protected static string ReadAll(Stream stream)
        {
            using (var reader = new StreamReader(stream, Encoding.UTF8, true, 4096, true))
                return reader.ReadToEnd();
        }

        protected static IEnumerable<XElement> Children(XElement parent, string list, string item)
        {
            return parent.Element(list)?.Elements(item) ?? Enumerable.Empty<XElement>();
        }

        public override string ToString()
        {
            return DisplayName ?? Name;
        }
    }

    /// <summary>A list of authoring objects looked up by name and sorted by display name.</summary>
    public class NamedCollection<T> : List<T> where T : PersistableContainerObjectXmlTextSerializable
    {
        public T this[string name]
        {
            get { return this.FirstOrDefault(i => i.Name == name); }
        }

        public bool ContainsName(string name)
        {
            return this.Any(i => i.Name == name);
        }

        public new void Sort()
        {
            Sort((a, b) => string.Compare(a.DisplayName, b.DisplayName, StringComparison.CurrentCultureIgnoreCase));
        }
    }
}
