using System;
using System.Collections;
using SRC = SourceCode.Workflow.Runtime;

namespace SourceCode.PrilaLor
{
	// WorkListItems inheriting from IEnumerable to imitate the structure of a collection returned by the User Service

	[Serializable]
	public class WorkListItems : IEnumerable
	{
		internal ArrayList m_Items; 

		/// <summary>
		/// Only code in this assembly can create the collection, so outside callers receive it
		/// filled.
		/// </summary>
		internal WorkListItems() 
		{
			m_Items = new ArrayList();
		}

		public IEnumerator GetEnumerator()  // Implement members of IEnumerable 
		{
			return m_Items.GetEnumerator() ;
		}

		// Index Reader
		public WorkListItem this[int index]
		{
			get
			{
				return (WorkListItem)m_Items[index];
			}
		}

		// Property to return the number of WorkListItems available in this structure
		public int Count 
		{
			get
			{
				return m_Items.Count;
			}
		}

		// Adds a WorkListItem to this collection
		public void Add(WorkListItem oWorkListItem) 
		{
			m_Items.Add(oWorkListItem);
		}

		/// <summary>
		/// Layout is a 32-bit count, then each item in enumeration order; Load reads the same
		/// sequence.
		/// </summary>
		internal void Save(SRC.ArchiveX ar) 
		{ 
			try
			{
				ar.AddInt32(this.Count);
				foreach (WorkListItem oWorkListItem in this)
				{
					oWorkListItem.Save( ar );
				}
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		internal void Load(SRC.ArchiveX ar) 
		{ 
			try
			{
				// A zero or negative count reads nothing; items are appended after any already in
				// the collection.
				long WorkListItemCount = ar.GetInt32();
				for (int i = 1; i <= WorkListItemCount; i++)
				{
					WorkListItem WorkListItem = new WorkListItem();
					WorkListItem.Load( ar );
					Add( WorkListItem );
				}
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
	} 
}
