/*
 * Wraps CollectionBase as a typed, ordered list of LogCustomEvent objects, with every member
 * delegating to the base List, plus a TotalCount kept apart from the list itself.
 */
using System;
using System.Collections;

namespace SourceCode.EventBus.Management
{
	/// <summary>
	/// Summary description for LogCustomEvents.
	/// </summary>
	[Serializable]
	public class LogCustomEvents : CollectionBase
	{
		/// <summary>
		/// Stays -1 until a caller sets TotalCount; adding or removing items never updates it.
		/// </summary>
		private int _totalCount = -1;

		public LogCustomEvent this[int index]
		{
			get { return (LogCustomEvent) List[index];}
			set { List[index] = value; }
		}

		public int TotalCount
		{
			get {return _totalCount;}
			set {_totalCount = value;}
		}

		public int Add(LogCustomEvent value)
		{
			return List.Add(value);
		}
	
		public int IndexOf(LogCustomEvent value)
		{
			return List.IndexOf(value);
		}
		
		public void Insert(int index, LogCustomEvent value)
		{
			List.Insert(index, value);
		}
		
		public void Remove(LogCustomEvent value)
		{
			List.Remove(value);
		}
		
		public bool Contains(LogCustomEvent value)
		{
			return(List.Contains(value));
		}
	}
}
