/*
 * Exposes the registered property templates of a configuration collection as IPropertyTemplates.
 * Item looks a template up by name or position and returns a local-mode PropertyTemplateClass
 * filled from it. One wrapper is cached per registered template, so later reads return the same
 * object with any edits made to it. Those edits stay in the wrapper and are not written back to
 * the configuration.
 */
namespace MelneLin
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using SourceCode.Configuration;

    [System.Reflection.DefaultMember("Item")]
    public class PropertyTemplatesClass : PropertyTemplates, IPropertyTemplates
    {
        private PropertyTemplateCollection _configPropertyTemplates;
        /// <summary>
        /// Keyed by the RegisteredPropertyTemplate object and created only by the collection
        /// constructor.
        /// </summary>
        internal Hashtable _objectCache;

        /// <summary>
        /// Private, so an instance can only be built with a collection, which also creates the
        /// cache.
        /// </summary>
        private PropertyTemplatesClass()
        {
        }

        internal PropertyTemplatesClass(PropertyTemplateCollection configPropertyTemplates)
        {
            _configPropertyTemplates = configPropertyTemplates;
            _objectCache = new Hashtable();
        }

        #region IPropertyTemplates Members

        /// <summary>
        /// Returns a new local-mode template carrying only the name; it is placed in neither the
        /// configuration collection nor the cache, so Count and Item do not include it.
        /// </summary>
        public virtual PropertyTemplate Add(string Name)
        {
            PropertyTemplateClass propertyTemplate = new PropertyTemplateClass();
            propertyTemplate.Name = Name;
            return propertyTemplate;
        }

        /// <summary>
        /// Explicit indexer for the PropertyTemplates interface, forwarding to Item.
        /// </summary>
        PropertyTemplate PropertyTemplates.this[object Index]
        {
            get { return Item(Index); }
        }

        public virtual PropertyTemplate Item(Object Index)
        {
            RegisteredPropertyTemplate configTemplate = null;

            if (Index is string)
            {
                configTemplate = _configPropertyTemplates[(string)Index];
            }
            else if (Index is int)
            {
                configTemplate = _configPropertyTemplates[(int)Index];
            }
            else
            {
                throw new Exception("Invalid Index.");
            }

            if (configTemplate == null)
                return null;

            // Values are copied once, when the template is first requested; later changes to the
            // registered template are not seen through the cached wrapper.
            if (!_objectCache.ContainsKey(configTemplate))
            {
                PropertyTemplateClass propertyTemplate = new PropertyTemplateClass();
                propertyTemplate.AssemblyPath = configTemplate.AssemblyPath;
                propertyTemplate.Data = configTemplate.Data;
                propertyTemplate.Name = configTemplate.Name;
                propertyTemplate.Type = configTemplate.Type;
                _objectCache[configTemplate] = propertyTemplate;
            }

            return (PropertyTemplateClass)_objectCache[configTemplate];
        }

        public virtual void Remove(Object Index)
        {
            // Current not Supported
        }

        public virtual Int32 Count
        {
            get
            {
                if (_configPropertyTemplates == null)
                {
                    return 0;
                }

                // Count is read through the NameObjectCollectionBase view of the collection.
                return ((NameObjectCollectionBase)_configPropertyTemplates).Count;
            }

            set
            {
                // NOT Supported
            }
        }
        #endregion IPropertyTemplates Members
    }
}
