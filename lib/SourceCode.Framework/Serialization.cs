using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using SourceCode.Framework.Serialization;

namespace SourceCode.Framework
{
    /// <summary>
    /// The named properties and lists a persistable object writes in OnSave and reads back in
    /// OnLoad. Reading a property that was not written throws ArgumentOutOfRangeException, so
    /// callers check HasProperty first; reading a list that was not written leaves it as it is.
    /// </summary>
    public interface ISerializationInfo
    {
        /// <summary>The objects being saved or loaded, innermost first.</summary>
        IEnumerable<PersistableObject> ContainerStack { get; }

        bool HasProperty(string name);
        void SetProperty(string name, object value);
        string GetPropertyAsString(string name);
        bool GetPropertyAsBoolean(string name);
        int GetPropertyAsInteger(string name);
        Guid GetPropertyAsGuid(string name);
        Enum GetPropertyAsEnum(string name, Type enumType);
        PersistableObject GetPropertyAsPersistableObject(string name);
        /// <summary>Loads the saved object's state into the given object.</summary>
        void GetPropertyAsPersistableObject(string name, PersistableObject target);

        /// <summary>Writes the persistable items of a list, or the entries of a dictionary.</summary>
        void SetListProperty(string name, IEnumerable list);
        void GetListProperty(string name, IList list);
        void GetListProperty(string name, IDictionary dictionary);
        /// <summary>Reads a dictionary whose items are created by the given factory.</summary>
        void GetListOfNonPublicPersitableObject(string name, IDictionary dictionary, PersistableObjectFactory factory);
    }

    /// <summary>
    /// Saves a persistable object, with everything it writes in OnSave, as XML and loads it back.
    /// Each object is an &lt;Object Type="..."&gt; element holding &lt;Property Name="..."&gt; and
    /// &lt;List Name="..."&gt; elements; list entries of dictionaries are &lt;Entry Key="..."&gt;.
    /// </summary>
    public sealed class SerializationInfoProvider : IDisposable
    {
        internal const string ObjectElement = "Object";
        private readonly Stack<PersistableObject> _containers = new Stack<PersistableObject>();

        internal IEnumerable<PersistableObject> Containers
        {
            get { return _containers; }
        }

        public void Save(PersistableObject value, Stream stream)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, CloseOutput = false };
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
                Save(value, writer);
        }

        public void Save(PersistableObject value, XmlWriter writer)
        {
            ToElement(value).WriteTo(writer);
            writer.Flush();
        }

        public PersistableObject Load(Stream stream)
        {
            using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { CloseInput = false }))
                return Load(reader);
        }

        public PersistableObject Load(XmlReader reader)
        {
            return FromElement(XElement.Load(reader), null);
        }

        public void Dispose()
        {
            _containers.Clear();
        }

        internal XElement ToElement(PersistableObject value)
        {
            XElement element = new XElement(ObjectElement, new XAttribute("Type", TypeName(value.GetType())));
            _containers.Push(value);
            try
            {
                value.OnSave(new XmlSerializationInfo(this, element));
            }
            finally
            {
                _containers.Pop();
            }
            return element;
        }

        internal PersistableObject FromElement(XElement element, PersistableObjectFactory factory)
        {
            Type type = ResolveType((string)element.Attribute("Type"));
            return LoadInto((PersistableObject)(factory != null ? factory(type) : PersistableObject.CreateInstance(type)), element);
        }

        internal PersistableObject LoadInto(PersistableObject value, XElement element)
        {
            if (value.Container == null && _containers.Count > 0)
                value.Container = _containers.Peek();
            _containers.Push(value);
            try
            {
                value.OnLoad(new XmlSerializationInfo(this, element));
            }
            finally
            {
                _containers.Pop();
            }
            value.SetModified(false);
            return value;
        }

        private static string TypeName(Type type)
        {
            return type.FullName + ", " + type.Assembly.GetName().Name;
        }

        private static Type ResolveType(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new XmlException("A persisted object has no type.");
            Type type = Type.GetType(name, false);
            if (type != null)
                return type;
            string fullName = name.Split(',')[0].Trim();
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(fullName, false);
                if (type != null)
                    return type;
            }
            throw new TypeLoadException("The persisted type '" + name + "' could not be found.");
        }
    }
}

namespace SourceCode.Framework.Serialization
{
    /// <summary>
    /// <see cref="ISerializationInfo"/> over the XML element of one object.
    /// </summary>
    public sealed class XmlSerializationInfo : ISerializationInfo
    {
        private readonly SerializationInfoProvider _provider;
        private readonly XElement _element;

        internal XmlSerializationInfo(SerializationInfoProvider provider, XElement element)
        {
            _provider = provider;
            _element = element;
        }

        public IEnumerable<PersistableObject> ContainerStack
        {
            get { return _provider.Containers; }
        }

        private XElement Find(string kind, string name)
        {
            return _element.Elements(kind).FirstOrDefault(e => (string)e.Attribute("Name") == name);
        }

        private XElement Property(string name)
        {
            XElement property = Find("Property", name);
            if (property == null)
                throw new ArgumentOutOfRangeException("name", name, "The property was not saved.");
            return property;
        }

        public bool HasProperty(string name)
        {
            return Find("Property", name) != null || Find("List", name) != null;
        }

        public void SetProperty(string name, object value)
        {
            XElement old = Find("Property", name);
            if (old != null)
                old.Remove();
            XElement property = new XElement("Property", new XAttribute("Name", name));
            if (value == null)
                property.Add(new XAttribute("Null", true));
            else if (value is PersistableObject)
                property.Add(_provider.ToElement((PersistableObject)value));
            else
                property.Value = ToText(value);
            _element.Add(property);
        }

        private static string ToText(object value)
        {
            if (value is bool)
                return XmlConvert.ToString((bool)value);
            if (value is DateTime)
                return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind);
            if (value is Type)
                return ((Type)value).AssemblyQualifiedName;
            IFormattable formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
        }

        public string GetPropertyAsString(string name)
        {
            XElement property = Property(name);
            return property.Attribute("Null") != null ? null : property.Value;
        }

        public bool GetPropertyAsBoolean(string name)
        {
            return bool.Parse(GetPropertyAsString(name));
        }

        public int GetPropertyAsInteger(string name)
        {
            return int.Parse(GetPropertyAsString(name), CultureInfo.InvariantCulture);
        }

        public Guid GetPropertyAsGuid(string name)
        {
            return new Guid(GetPropertyAsString(name));
        }

        public Enum GetPropertyAsEnum(string name, Type enumType)
        {
            return (Enum)Enum.Parse(enumType, GetPropertyAsString(name));
        }

        public PersistableObject GetPropertyAsPersistableObject(string name)
        {
            XElement value = Property(name).Element(SerializationInfoProvider.ObjectElement);
            return value == null ? null : _provider.FromElement(value, null);
        }

        public void GetPropertyAsPersistableObject(string name, PersistableObject target)
        {
            XElement value = Property(name).Element(SerializationInfoProvider.ObjectElement);
            if (value != null && target != null)
                _provider.LoadInto(target, value);
        }

        public void SetListProperty(string name, IEnumerable list)
        {
            XElement old = Find("List", name);
            if (old != null)
                old.Remove();
            if (list == null)
                return;
            XElement element = new XElement("List", new XAttribute("Name", name));
            foreach (object item in list)
            {
                if (item is PersistableObjectDictionaryEntry)
                {
                    PersistableObjectDictionaryEntry entry = (PersistableObjectDictionaryEntry)item;
                    element.Add(Entry(entry.Key, entry.Value));
                }
                else if (item is DictionaryEntry)
                {
                    DictionaryEntry entry = (DictionaryEntry)item;
                    element.Add(Entry(Convert.ToString(entry.Key, CultureInfo.InvariantCulture), (PersistableObject)entry.Value));
                }
                else if (item != null)
                {
                    element.Add(_provider.ToElement((PersistableObject)item));
                }
            }
            _element.Add(element);
        }

        private XElement Entry(string key, PersistableObject value)
        {
            XElement entry = new XElement("Entry", new XAttribute("Key", key));
            if (value != null)
                entry.Add(_provider.ToElement(value));
            return entry;
        }

        public void GetListProperty(string name, IList list)
        {
            XElement element = Find("List", name);
            if (element == null)
                return;
            foreach (XElement item in element.Elements(SerializationInfoProvider.ObjectElement))
                list.Add(_provider.FromElement(item, null));
        }

        public void GetListProperty(string name, IDictionary dictionary)
        {
            GetListOfNonPublicPersitableObject(name, dictionary, null);
        }

        public void GetListOfNonPublicPersitableObject(string name, IDictionary dictionary, PersistableObjectFactory factory)
        {
            XElement element = Find("List", name);
            if (element == null)
                return;
            foreach (XElement entry in element.Elements("Entry"))
            {
                XElement value = entry.Element(SerializationInfoProvider.ObjectElement);
                dictionary[(string)entry.Attribute("Key")] = value == null ? null : _provider.FromElement(value, factory);
            }
        }
    }
}
