using System;
using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;

namespace SourceCode.Management.Plugins
{
    /// <summary>
    /// A dictionary of ManagmentItems, keyed by the item key.
    /// </summary>
    public class ManagementItemCollection : Dictionary<String, ManagementItem>
    {
        /// <summary>
        /// Only code in this assembly can create the collection.
        /// </summary>
        internal ManagementItemCollection()
        {
        }

        public void Add(ManagementItem item)
        {
            // Adding a second item with an equal Key throws, because Dictionary.Add rejects
            // duplicate keys.
            Add(item.Key, item);
        }

        public void Remove(ManagementItem item)
        {
            Remove(item.Key);
        }
    }
}
