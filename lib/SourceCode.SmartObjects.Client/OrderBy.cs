using System;
using System.Collections.Generic;
using System.Linq;

namespace SourceCode.SmartObjects.Client
{
    /// <summary>Sorts list results on one property.</summary>
    [Serializable]
    public class OrderBy
    {
        public OrderBy(SmartProperty property, SortOrder sortOrder)
        {
            Property = property;
            SortOrder = sortOrder;
        }

        public SmartProperty Property { get; private set; }
        public SortOrder SortOrder { get; private set; }

        public override string ToString()
        {
            return string.Format("{0} {1}", Property.Name, SortOrder == SortOrder.Ascending ? "ASC" : "DESC");
        }
    }

    [Serializable]
    public class OrderByCollection : List<OrderBy>
    {
        internal string[] ToWire()
        {
            return this.Select(o => o.ToString()).ToArray();
        }
    }
}
