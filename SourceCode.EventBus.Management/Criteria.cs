/*
 * Base for the criteria classes. It holds the filter and sort lists that each subclass creates in
 * its constructor and fills through its own Add methods.
 */
using System;
using System.Collections;

namespace SourceCode.EventBus.Management
{
    [Serializable()]
    public class Criteria
    {
        public enum SortOrder
        {
            Ascending,
            Descending,
        }
        

        internal ArrayList _filterField;
        public ArrayList FilterFields {
            get { return _filterField; }
            set { _filterField = value; }
        }

        internal ArrayList _sortField;
        public ArrayList SortFields {
            get { return _sortField; }
            set { _sortField = value; }
        }

    }
}
