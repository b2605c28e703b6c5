using System.Collections.Generic;

namespace SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard
{
    /// <summary>The dictionary writes the connection settings page makes (.NET Framework 4.8 has no Dictionary.TryAdd).</summary>
    internal static class DictionaryExtensions
    {
        /// <summary>Adds the entry unless the key is there already; true when it was added.</summary>
        public static bool TryAdd<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            if (dictionary.ContainsKey(key))
                return false;
            dictionary.Add(key, value);
            return true;
        }

        /// <summary>Adds the entry, or replaces the value of the key when it is there already.</summary>
        public static void TryAddUpdate<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            dictionary[key] = value;
        }
    }
}
