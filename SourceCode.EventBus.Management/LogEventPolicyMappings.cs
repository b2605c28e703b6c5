/*
 * Holds a typed, ordered list of LogEventPolicyMapping objects over CollectionBase, with every
 * member delegating to the base List, plus a TotalCount the list operations never touch.
 */
using System;
using System.Collections;

namespace SourceCode.EventBus.Management
{
	/// <summary>
	/// Summary description for LogEventPolicyMappings.
	/// </summary>
	[Serializable]
	public class LogEventPolicyMappings : CollectionBase
	{
		private int _totalCount = -1;

		public LogEventPolicyMapping this[int index]
		{
			get { return (LogEventPolicyMapping) List[index];}
			set { List[index] = value; }
		}

		public int TotalCount
		{
			get {return _totalCount;}
			set {_totalCount = value;}
		}

		public int Add(LogEventPolicyMapping value)
		{
			return List.Add(value);
		}
	
		public int IndexOf(LogEventPolicyMapping value)
		{
			return List.IndexOf(value);
		}
		
		public void Insert(int index, LogEventPolicyMapping value)
		{
			List.Insert(index, value);
		}
		
		public void Remove(LogEventPolicyMapping value)
		{
			List.Remove(value);
		}
		
		/// <summary>
		/// Compares with Equals, which LogEventPolicyMapping leaves as reference equality, so a
		/// separate object with identical properties is not found.
		/// </summary>
		public bool Contains(LogEventPolicyMapping value)
		{
			return(List.Contains(value));
		}
	}
}
