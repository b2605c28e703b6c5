/*
 * Keeps a typed, ordered list of LogEventPolicyMappingInstance objects over CollectionBase, with a
 * TotalCount held separately from the items.
 */
using System;
using System.Collections;

namespace SourceCode.EventBus.Management
{
	/// <summary>
	/// Summary description for LogEventPolicyMappingInstances.
	/// </summary>
	[Serializable]
	public class LogEventPolicyMappingInstances : CollectionBase
	{
		/// <summary>
		/// Stays -1 until assigned; Add, Insert and Remove leave it unchanged.
		/// </summary>
		private int _totalCount = -1;

		public LogEventPolicyMappingInstance this[int index]
		{
			get { return (LogEventPolicyMappingInstance) List[index];}
			set { List[index] = value; }
		}

		public int TotalCount
		{
			get {return _totalCount;}
			set {_totalCount = value;}
		}

		public int Add(LogEventPolicyMappingInstance value)
		{
			return List.Add(value);
		}
	
		public int IndexOf(LogEventPolicyMappingInstance value)
		{
			return List.IndexOf(value);
		}
		
		public void Insert(int index, LogEventPolicyMappingInstance value)
		{
			List.Insert(index, value);
		}
		
		/// <summary>
		/// Matches by Equals, which LogEventPolicyMappingInstance does not override, so only the
		/// same object reference is removed; CollectionBase throws ArgumentException if it is
		/// absent.
		/// </summary>
		public void Remove(LogEventPolicyMappingInstance value)
		{
			List.Remove(value);
		}
		
		public bool Contains(LogEventPolicyMappingInstance value)
		{
			return(List.Contains(value));
		}
	}
}
