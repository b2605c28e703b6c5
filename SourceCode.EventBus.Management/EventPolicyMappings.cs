/*
 * Strongly typed list of EventPolicyMapping built on CollectionBase, plus a TotalCount held apart
 * from the items.
 */
using System;
using System.Collections;

namespace SourceCode.EventBus.Management
{
    [Serializable()]
    public class EventPolicyMappings : CollectionBase
    {
        public EventPolicyMapping this[int index]
        {
            get { return (EventPolicyMapping)List[index]; }
            set { List[index] = value; }
        }


        /// <summary>
        /// Defaults to -1 and is never changed by Add, Insert or Remove. With three mappings added,
        /// Count is 3 and TotalCount remains -1 until it is set.
        /// </summary>
        int _totalCount = -1;
        public int TotalCount
        {
            get { return _totalCount; }
            set { _totalCount = value; }
        }

        public int Add(EventPolicyMapping value)
        {
            return (List.Add(value));
        }

        public int IndexOf(EventPolicyMapping value)
        {
            return (List.IndexOf(value));
        }

        public void Insert(int index, EventPolicyMapping value)
        {
            List.Insert(index, value);
        }

        public void Remove(EventPolicyMapping value)
        {
            List.Remove(value);
        }

        public bool Contains(EventPolicyMapping value)
        {
            return (List.Contains(value));
        }
    }
}
