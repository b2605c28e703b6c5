using System;
using System.Collections.Generic;

namespace SourceCode.Workflow.Wizards.References.Event.Shared
{
    /// <summary>
    /// Type comparer is used to sort Type objects
    /// </summary>
    public class TypeComparer<T> : IComparer<T> where T : TypeInfoItem
    {
        /// <summary>
        /// Compare two Type objects
        /// </summary>
        /// <param name="x">The first Type object</param>
        /// <param name="y">The second Type object</param>
        /// <returns>An integer indicating which Type is the smallest
        /// or if they are the same</returns>
        public int Compare(T x, T y)
        {
            // Types are sorted by their short Name, not their FullName. Null items throw.
            if (x != null && y != null)
                return System.Collections.CaseInsensitiveComparer.DefaultInvariant.Compare(x.CurrentType.Name, y.CurrentType.Name);
            else
                throw new InvalidCastException();
        }
    }
}
