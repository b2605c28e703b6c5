/*
 * Strongly typed list of CustomEvent built on CollectionBase, with a TotalCount stored separately
 * from the items.
 */
using System;
using System.Collections;

namespace SourceCode.EventBus.Management
{
    [Serializable()]
    public class CustomEvents : CollectionBase
    {
        public CustomEvent this[int index]
        {
            get { return (CustomEvent)List[index]; }
            set { List[index] = value; }
        }

        /// <summary>
        /// Starts at -1 and changes only through its setter, so Add, Insert and Remove never update
        /// it. After two Adds, Count is 2 while TotalCount stays -1 until it is assigned.
        /// </summary>
        int _totalCount = -1;
        public int TotalCount
        {
            get { return _totalCount; }
            set { _totalCount = value; }
        }

        public int Add(CustomEvent value)
        {
            return (List.Add(value));
        }

        public int IndexOf(CustomEvent value)
        {
            return (List.IndexOf(value));
        }

        public void Insert(int index, CustomEvent value)
        {
            List.Insert(index, value);
        }

        public void Remove(CustomEvent value)
        {
            List.Remove(value);
        }

        public bool Contains(CustomEvent value)
        {
            return (List.Contains(value));
        }
    }
}
