using System;
using System.Collections.Generic;

namespace SourceCode.Workflow.Wizards.References.Event.Shared
{
    /// <summary>
    /// Comparer used to sort two MethodBaseItem objects based on their name
    /// </summary>
    public class MethodBaseComparer<T> : IComparer<T> where T : MethodBaseItem
    {
        /// <summary>
        /// Compare two methodbase items
        /// </summary>
        /// <param name="x">The first item used for comparison</param>
        /// <param name="y">The second item used for comparison</param>
        /// <returns>Integer value indicating which item is the smallest
        /// or if the items are equals</returns>
        public int Compare(T x, T y)
        {
            // Null items throw instead of sorting first. Names are compared case-insensitively
            // with the invariant culture, so "add" and "Add" are treated as equal.
            if (x != null && y != null)
                return System.Collections.CaseInsensitiveComparer.DefaultInvariant.Compare(x.Name, y.Name); 
            else
                throw new InvalidCastException();
        }

    }
}
