using System;
using System.Collections.Generic;

namespace SourceCode.Workflow.Wizards.References.Event.Shared
{
    /// <summary>
    /// Comparer used to sort NamespaceItem objects
    /// </summary>
    public class NamespaceComparer<T> : IComparer<T> where T : NamespaceItem
    {
        /// <summary>
        /// Compare two namespace items
        /// </summary>
        /// <param name="x">The first item</param>
        /// <param name="y">The second item</param>
        /// <returns>An integer indicating which item is the smallest or 
        /// are the items are equal</returns>
        public int Compare(T x, T y)
        {
            // Null items throw. Namespaces are compared case-insensitively with the invariant
            // culture.
            if (x != null && y != null)
                return System.Collections.CaseInsensitiveComparer.DefaultInvariant.Compare(x.Namespace, y.Namespace); 
            else
                throw new InvalidCastException();
        }

    }
}
