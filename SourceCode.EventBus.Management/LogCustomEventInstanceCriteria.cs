/*
 * Builds the filter and sort request for custom event instance queries, accepted by the several
 * Client.GetLogCustomEventInstances methods. Each AddFilterField or AddSortField call appends one
 * entry to the base lists, in order. It does not check for duplicates or value types.
 */
using System;
using System.Collections;

namespace SourceCode.EventBus.Management
{
    [Serializable()]
    public class LogCustomEventInstanceCriteria : Criteria
    {
        public enum FilterField
        {
            ID,
            CustomEventID,
            CustomEventInstanceGuid,
            /// <summary>
            /// Dates are filtered with From and To pairs, while SortField has a single member for
            /// each date.
            /// </summary>
            RaisedFrom,
            RaisedTo,
            ServiceID,
            CustomEventLogID,
            ExecutionDateFrom,
            ExecutionDateTo,
            /// <summary>
            /// Named Status here, while LogCustomEventInstance exposes the value as StatusID.
            /// </summary>
            Status,
            /// <summary>
            /// RowCountStart and RowCountEnd are present only in FilterField, with no SortField
            /// counterpart.
            /// </summary>
            RowCountStart,
            RowCountEnd
        }
        public enum SortField
        {
            ID,
            CustomEventID,
            CustomEventInstanceGuid,
            Raised,
            ServiceID,
            CustomEventLogID,
            ExecutionDate,
            Status
        }

        /// <summary>
        /// Needs its own Serializable attribute, because the outer attribute does not extend to
        /// nested types and these instances go into the serialized lists.
        /// </summary>
        [Serializable()]
        public class Filter
        {
            FilterField _filterField;
            object _value;

            public Filter(FilterField filterField, object value)
            {
                _filterField = filterField;
                _value = value;
            }

            public FilterField FilterField
            {
                get { return _filterField; }
                set { _filterField = value; }
            }

            public object Value
            {
                get { return _value; }
                set { _value = value; }
            }
        }

        [Serializable()]
        public class Sort
        {
            SortField _sortField;
            SortOrder _sortOrder;

            public SortField SortField
            {
                get { return _sortField; }
                set { _sortField = value; }
            }

            public SortOrder SortOrder
            {
                get { return _sortOrder; }
                set { _sortOrder = value; }
            }

            public Sort(SortField sortField, SortOrder sortOrder)
            {
                _sortField = sortField;
                _sortOrder = sortOrder;
            }
        }


        /// <summary>
        /// Both lists are created here, since the base class leaves them null.
        /// </summary>
        public LogCustomEventInstanceCriteria()
        {
            _filterField = new ArrayList();
            _sortField = new ArrayList();
        }

        public void AddFilterField(FilterField filterField, object value)
        {
            Filter filter = new Filter(filterField, value);
            _filterField.Add(filter);
        }

        public void AddSortField(SortField sortField, SortOrder sortOrder)
        {
            Sort sort = new Sort(sortField, sortOrder);
            _sortField.Add(sort);
        }
    }
}
