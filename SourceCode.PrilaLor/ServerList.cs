/*
 * Keeps an ordered list of ServerListItem objects in an ArrayList and exposes indexed access,
 * Count, enumeration and Add. Save writes the item count as an Int32 followed by each item, and
 * Load reads that same layout back.
 */
using System;
using System.Collections;
namespace SourceCode.PrilaLor
{

	[Serializable()]
	public class ServerList: IEnumerable
	{
	#region Private Variables

		internal ArrayList m_Items;
	#endregion
	#region Constructor
		public ServerList()
		{
			m_Items = new ArrayList();
		}
	#endregion

		public System.Collections.IEnumerator GetEnumerator()
		{
			return m_Items.GetEnumerator();
		}

		public ServerListItem this[int index]
		{
			get
			{
				// The cast throws if a non-ServerListItem object was ever placed in m_Items.
				return (ServerListItem)m_Items[index];
			}
		}

		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}

		public void RemoveAll()
		{
			m_Items.Clear();
		}

		public void Add(ServerListItem oServerListItem)
		{
			m_Items.Add(oServerListItem);
		}

		internal void Save(SourceCode.Workflow.Runtime.ArchiveX ar)
		{
			try
			{
				ar.AddInt32(this.Count);
				foreach (ServerListItem Item in this)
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
		/// Appends to the existing items without clearing them first. A count of 0 or less adds
		/// nothing.
		/// </summary>
		internal void Load(SourceCode.Workflow.Runtime.ArchiveX ar)
		{
			try
			{
				long Count = ar.GetInt32();
				for (long ndx = 1; ndx <= Count; ndx++)
				{
					ServerListItem NewItem = new ServerListItem();
					NewItem.Load(ar);
					this.Add(NewItem);
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
	}

}
