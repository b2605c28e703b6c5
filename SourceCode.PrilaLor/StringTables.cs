/*
 * A list of StringTable objects. Save writes the table count as an Int32 followed by each table's
 * own layout, and Load rebuilds each table in that same order.
 */
using System;
using System.Collections;
namespace SourceCode.PrilaLor
{
	[Serializable()]
	public class StringTables: IEnumerable
	{
	#region Private Variables
		internal ArrayList m_Items;
	#endregion

	#region Constructor
		/// <summary>
		/// Internal, so only code in this assembly can create the collection.
		/// </summary>
		internal StringTables()
		{
			m_Items = new ArrayList();
		}
	#endregion

	#region Public Properties
		public System.Collections.IEnumerator GetEnumerator()
		{
			return m_Items.GetEnumerator();
		}

		public StringTable this[int index]
		{
			get
			{
				return (StringTable)m_Items[index];
			}
		}

		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}
		#endregion

		public void Add(StringTable oStringTable)
		{
			m_Items.Add(oStringTable);
		}

		#region Save and Load
		internal void Save(SourceCode.Workflow.Runtime.ArchiveX ar)
		{
			try
			{
				ar.AddInt32(this.Count);
				foreach (StringTable Item in this)
				{
					Item.Save(ar);
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		/// <summary>
		/// Appends the tables it reads to any already held. A count of 0 or less adds nothing.
		/// </summary>
		internal void Load(SourceCode.Workflow.Runtime.ArchiveX ar)
		{
			try
			{
				long Count = ar.GetInt32();
				for (long ndx = 1; ndx <= Count; ndx++)
				{
					StringTable NewItem = new StringTable();
					NewItem.Load(ar);
					this.Add(NewItem);
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
		#endregion
	}

}
