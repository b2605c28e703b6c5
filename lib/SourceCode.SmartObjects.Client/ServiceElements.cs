using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace SourceCode.SmartObjects.Client
{
    /// <summary>
    /// A value the service behind a SmartObject keeps on a property's metadata (for example
    /// "validationClass" and "regularExpression" of the directory service's properties).
    /// </summary>
    [Serializable]
    public class ServiceElement
    {
        public ServiceElement(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public string Value { get; set; }
    }

    /// <summary>The service elements of one metadata, by name (case-sensitive); the indexer throws for an unknown name.</summary>
    [Serializable]
    public class ServiceElementCollection : IEnumerable<ServiceElement>
    {
        private readonly Dictionary<string, ServiceElement> _items = new Dictionary<string, ServiceElement>();

        public ServiceElement this[string name]
        {
            get { return _items[name]; }
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public bool ContainsKey(string name)
        {
            return _items.ContainsKey(name);
        }

        /// <summary>Sets the named element's value, adding the element when it is new.</summary>
        public void Add(string name, string value)
        {
            _items[name] = new ServiceElement(name, value);
        }

        public IEnumerator<ServiceElement> GetEnumerator()
        {
            return _items.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Metadata.ServiceElements: the service elements kept for each metadata object, empty until
    /// the service's values are added.
    /// </summary>
    public static class MetadataServiceElements
    {
        private static readonly ConditionalWeakTable<Metadata, ServiceElementCollection> _elements = new ConditionalWeakTable<Metadata, ServiceElementCollection>();

        extension(Metadata metadata)
        {
            public ServiceElementCollection ServiceElements
            {
                get { return _elements.GetValue(metadata, m => new ServiceElementCollection()); }
            }
        }
    }
}
