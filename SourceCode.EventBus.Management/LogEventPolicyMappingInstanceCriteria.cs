/*
 * Builds query criteria for mapping instances in the same way as the mapping criteria.
 * AddFilterField and AddSortField wrap their arguments in nested Filter or Sort objects and append
 * them, in call order and with repeats kept, to lists the Criteria base declares.
 */
using System;
using System.Collections;

namespace SourceCode.EventBus.Management
{
	/// <summary>
	/// Summary description for LogEventPolicyMappingInstanceCriteria.
	/// </summary>
	[Serializable]
	public class LogEventPolicyMappingInstanceCriteria : Criteria
	{
		public LogEventPolicyMappingInstanceCriteria() 
		{	
			// Each instance gets its own empty lists, so the new instance LogEventPolicyMapping
			// passes to the Client carries no filters or sorts.
			_filterField = new ArrayList();
			_sortField = new ArrayList();
		}

		public enum FilterField
		{
			ID,
			LogCustomEventInstanceID,
			EventPolicyMappingID,
			PolicyTypeID,
			EventPolicyMappingLogID,
			Status,
			/// <summary>
			/// RowCountStart and RowCountEnd exist only as filters; SortField has none.
			/// </summary>
			RowCountStart,
			RowCountEnd
		}

		public enum SortField
		{
			ID,
			LogCustomEventInstanceID,
			EventPolicyMappingID,
			PolicyTypeID,
			EventPolicyMappingLogID,
			Status
		}

		/// <summary>
		/// The value is stored as an object with no check against the chosen field, so a value of
		/// the wrong type is accepted here.
		/// </summary>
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
				_filterField	= filterField;
				_value			= value;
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
				_sortField		= sortField;
				_sortOrder		= sortOrder;
			}
		}
	}
}
