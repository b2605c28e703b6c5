/*
 * Builds the filter and sort request for custom event queries. Callers add Filter and Sort
 * entries, and the whole object is sent as an argument of Client.GetCustomEvents. Entries are kept
 * in the order they are added. Nothing checks for duplicates or whether a Value suits its field.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SourceCode.EventBus.Management
{
    [Serializable()]
    public class CustomEventCriteria : Criteria
    {
        public enum FilterField
        {
            ID,
            Name,
            Description,
            DateCreatedFrom,
            DateCreatedTo,
            User,
            ObjectBrowserGuid,
            EventName,
            EventData,
            EventTypeID,
            Disabled,
            LogID,
            /// <summary>
            /// RowCountStart and RowCountEnd are present only in FilterField; SortField has no
            /// matching member.
            /// </summary>
            RowCountStart,
            RowCountEnd,
        }
        /// <summary>
        /// Enum members are numbered by position from zero, so inserting or reordering a member
        /// shifts the numbers of every member after it.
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
            Disabled,
            LogID           
        }

        /// <summary>
        /// Carries its own Serializable attribute because its instances sit in the serialized
        /// ArrayList, and the attribute on the outer class does not cover nested types.
        /// </summary>
        [Serializable()]
        public class Filter
        {
            FilterField _filterField;
            /// <summary>
            /// Typed as object, so any value is accepted; what it means depends on the FilterField.
            /// </summary>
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
        /// Creates both lists here because the base class leaves them null, and AddFilterField and
        /// AddSortField rely on them existing.
        /// </summary>
        public CustomEventCriteria()
        {
            _filterField = new ArrayList();
            _sortField = new ArrayList();
        }

        /// <summary>
        /// Adding the same field twice keeps both entries.
        /// </summary>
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
