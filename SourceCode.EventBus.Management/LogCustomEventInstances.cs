/*
 * Keeps an ordered, typed list of LogCustomEventInstance objects on top of CollectionBase, with
 * each member passing straight to the base List. It also carries a TotalCount that the list
 * operations never change.
 */
using System;
using System.Collections;

namespace SourceCode.EventBus.Management
{
	/// <summary>
	/// Summary description for LogCustomEventInstances.
	/// </summary>
	[Serializable]
	public class LogCustomEventInstances : CollectionBase
	{
		/// <summary>
		/// Starts at -1 and changes only through TotalCount, so it can differ from Count; adding
		/// null through Add is rejected by CollectionBase with ArgumentNullException.
		/// </summary>
		private int _totalCount = -1;

		public LogCustomEventInstance this[int index]
		{
			get { return (LogCustomEventInstance) List[index];}
			set { List[index] = value; }
		}

		public int TotalCount
		{
			get {return _totalCount;}
			set {_totalCount = value;}
		}

		public int Add(LogCustomEventInstance value)
		{
			return List.Add(value);
		}
	
		public int IndexOf(LogCustomEventInstance value)
		{
			return List.IndexOf(value);
		}
		
		public void Insert(int index, LogCustomEventInstance value)
		{
			List.Insert(index, value);
		}
		
		public void Remove(LogCustomEventInstance value)
		{
			List.Remove(value);
		}
		
		public bool Contains(LogCustomEventInstance value)
		{
			return(List.Contains(value));
		}
	}
}
