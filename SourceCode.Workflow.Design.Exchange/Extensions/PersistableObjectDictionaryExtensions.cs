/*
 * Deep-copies a PersistableObjectDictionary. The new dictionary gets the same keys, and each value
 * is replaced by its own Clone<T> copy.
 */
using SourceCode.Framework;

namespace SourceCode.Workflow.Design.Exchange.Extensions
{
    public static class PersistableObjectDictionaryExtensions
	{
		public static PersistableObjectDictionary<T> Clone<T>(this PersistableObjectDictionary<T> dictionary) where T : PersistableObject
		{
			var clone = new PersistableObjectDictionary<T>();

			foreach (PersistableObjectDictionaryEntry entry in dictionary)
			{
				clone[entry.Key] = entry.Value.Clone<T>();
			}

			return clone;
		}
	}
}
