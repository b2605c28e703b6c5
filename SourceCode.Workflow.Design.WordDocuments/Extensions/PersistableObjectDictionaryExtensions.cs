using SourceCode.Framework;

namespace SourceCode.Workflow.Design.WordDocuments.Extensions
{
    /// <summary>
    /// Extension methods for the persistable object dictionary
    /// </summary>
    public static class PersistableObjectDictionaryExtensions
    {
        /// <summary>
        /// Generic clone method that clones each item in the dictionary
        /// </summary>
        /// <typeparam name="T">PersistableObject</typeparam>
        /// <param name="dictionary">PersistableObject Dictionary</param>
        /// <returns><typeparamref name="T"/> Dictionary</returns>
        public static PersistableObjectDictionary<T> Clone<T>(this PersistableObjectDictionary<T> dictionary) where T : PersistableObject
        {
            var result = new PersistableObjectDictionary<T>();

            // Each value is cloned through Clone<T> under its original key, so the result shares
            // no values with the source; the keys themselves are reused as they are.
            foreach(PersistableObjectDictionaryEntry item in dictionary)
            {
                result[item.Key] = item.Value.Clone<T>();
            }

            return result;
        }
    }
}
