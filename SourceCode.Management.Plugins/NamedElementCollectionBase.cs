/*
 * Typed base for configuration collections whose children derive from NamedElement. A subclass
 * supplies the tag name through ElementName. The configuration system then creates each child as a
 * T and keys it by its Name. Callers can read children back by position or by name, and a child
 * that is not a T comes back as null.
 */
using System;
using System.Configuration;

namespace SourceCode.Management.Plugins
{
    public abstract class NamedElementCollectionBase<T> : ConfigurationElementCollection where T : NamedElement
    {
        protected abstract override string ElementName { get; }

        public T this[int index]
        {
            get { return BaseGet(index) as T; }
        }

        /// <summary>
        /// The lookup key is the value GetElementKey returns, which is the element's Name, as in
        /// PluginSetting's loop matching plugin.Name.
        /// </summary>
        public T this[string name]
        {
            get { return BaseGet(name) as T; }
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            // T needs a public parameterless constructor, because Activator.CreateInstance is
            // called once for each child element read from the file.
            return (ConfigurationElement)Activator.CreateInstance(typeof(T));
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((T)element).Name;
        }

        public void Add(T item)
        {
            BaseAdd(item);
        }
    }
}
