/*
 * Builds the filter and sort request for log custom event queries, which Client.GetLogCustomEvents
 * passes alongside a custom event ID. Entries go into the base lists in the order they are added.
 * Duplicates and mismatched values are not rejected.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SourceCode.EventBus.Management
{
    [Serializable()]
    public class LogCustomEventCriteria : Criteria
    {
        public enum FilterField
        {
            ID,
            Name,
            Description,
            /// <summary>
            /// The creation date is filtered through separate From and To members, while sorting
            /// uses the single DateCreated member.
            /// </summary>
            DateCreatedFrom,
            DateCreatedTo,
            User,
            ObjectBrowserGuid,
            EventName,
            EventData,
            EventTypeID,
            Disabled,
            /// <summary>
            /// RowCountStart and RowCountEnd exist only in FilterField; SortField has no matching
            /// member.
            /// </summary>
            RowCountStart,
            RowCountEnd,
        }
        /// <summary>
        /// Values follow declaration order from zero, so reordering members changes the numbers
        /// sent for them.
        /// </summary>
        public enum SortField
        {
            ID,
            Name,
            Description,
            DateCreated,
            User,
            ObjectBrowserGuid,
            EventName,
            EventData,
            EventTypeID,
            Disabled           
        }

        /// <summary>
        /// Marked Serializable separately, because nested types do not take the outer attribute and
        /// these instances go into the serialized lists.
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
        /// Creates the lists that the base class leaves null; without this, the Add methods would
        /// throw NullReferenceException.
        /// </summary>
        public LogCustomEventCriteria()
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
