/*
 * Collects filter and sort requests for querying policy mappings. Each Add call wraps an enum
 * member and a value or order in a nested Filter or Sort object and appends it to a list inherited
 * from Criteria. The lists keep call order and accept repeats, and nothing checks the value's type
 * against the field.
 */
using System;
using System.Collections;

namespace SourceCode.EventBus.Management
{
	/// <summary>
	/// Summary description for LogEventPolicyMappingCriteria.
	/// </summary>
	[Serializable]
	public class LogEventPolicyMappingCriteria : Criteria
	{
		public LogEventPolicyMappingCriteria() 
		{	
			// Fresh lists per instance, so two criteria objects never share filters or sorts.
			_filterField = new ArrayList();
			_sortField = new ArrayList();
		}

		/// <summary>
		/// Members take implicit values from 0 upward, so inserting or reordering one shifts the
		/// numbers of every member after it.
		/// </summary>
		public enum FilterField
		{
			ID,
			EventPolicyMappingID,
			LogCustomEventID,
			SfName,
			SfNameSpace,
			SfMajorVersion,
			AssemblyFullName,
			AssemblyTypeName,
			AssemblyMethodSignature,
			ExecutableTypeID,
			PolicyTypeID,
			/// <summary>
			/// Only the filter enum has RowCountStart and RowCountEnd; SortField has no members for
			/// them.
			/// </summary>
			RowCountStart,
			RowCountEnd
		}

		public enum SortField
		{
			ID,
			EventPolicyMappingID,
			LogCustomEventID,
			SfName,
			SfNameSpace,
			SfMajorVersion,
			AssemblyFullName,
			AssemblyTypeName,
			AssemblyMethodSignature,
			ExecutableTypeID,
			PolicyTypeID	
		}

		public void AddFilterField(FilterField filterField, object value)
		{
			Filter f = new Filter(filterField, value);
			_filterField.Add( f );
		}

		public void AddSortField(SortField sortField, SortOrder sortOrder)
		{
			Sort s = new Sort(sortField, sortOrder);
			_sortField.Add( s );
		}

		[Serializable]
		public class Filter
		{
			private FilterField		_filterField;
			private object			_value;

			public FilterField FilterField
			{
				get{return _filterField;}
				set{_filterField = value;}
			}

			public object Value
			{
				get{ return _value;}
				set{ _value = value;}
			}

			public Filter(FilterField filterField, object value)
			{
				_filterField = filterField;
				_value		= value;
			}
		}

		[Serializable]
		public class Sort
		{
			private SortField		_sortField;
			private SortOrder		_sortOrder;

			public SortField SortField
			{
				get{return _sortField;}
				set{_sortField = value;}
			}

			public SortOrder SortOrder
			{
				get{ return _sortOrder;}
				set{ _sortOrder = value;}
			}

			public Sort(SortField sortField, SortOrder sortOrder)
			{
				_sortField = sortField;
				_sortOrder		= sortOrder;
			}
		}
	}
}
