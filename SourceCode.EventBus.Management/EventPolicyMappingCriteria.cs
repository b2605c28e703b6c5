/*
 * Builds the filter and sort request for event policy mapping queries, which
 * Client.GetEventPolicyMappings sends together with a custom event ID. Filter and Sort entries are
 * appended to the base lists in call order. Nothing checks for duplicates or for the type of a
 * filter value.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace SourceCode.EventBus.Management
{
    [Serializable()]
    public class EventPolicyMappingCriteria : Criteria
    {
        public enum FilterField
        {
            /// <summary>
            /// Members are numbered from zero by position, so inserting one shifts every later
            /// value.
            /// </summary>
            ID,
            EventPolicyMappingID,
            SfName,
            SfNameSpace,
            SfMajorVersion,
            AssemblyFullName,
            AssemblyTypeName,
            AssemblyMethodSignature,
            ExecutableTypeID,
            PolicyTypeID,
            LogID,
            /// <summary>
            /// RowCountStart and RowCountEnd appear only in FilterField, with no SortField
            /// counterpart.
            /// </summary>
            RowCountStart,
            RowCountEnd,
        }
        public enum SortField
        {
            ID,
            EventPolicyMappingID,
            SfName,
            SfNameSpace,
            SfMajorVersion,
            AssemblyFullName,
            AssemblyTypeName,
            AssemblyMethodSignature,
            ExecutableTypeID,
            PolicyTypeID,
            LogID           
        }

        /// <summary>
        /// Each nested type needs its own Serializable attribute, because its instances are stored
        /// in the serialized lists and nested types do not take the outer class's attribute.
        /// </summary>
        [Serializable()]
        public class Filter
        {
            FilterField _filterField;
            /// <summary>
            /// Any object is accepted; nothing here checks it against the field.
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
        /// The base class leaves both lists null, so they are created here, before any Add call.
        /// </summary>
        public EventPolicyMappingCriteria()
        {
            _filterField = new ArrayList();
            _sortField = new ArrayList();
        }

        /// <summary>
        /// Duplicate fields are kept as separate entries.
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
