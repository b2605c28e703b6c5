/*
 * A list of name/value entries plus a PrimaryFolder string, with removal and editing by name. Name
 * matching trims surrounding spaces and ignores case. Save writes the count, then PrimaryFolder,
 * then each entry, and Load reads them back in that order.
 */
using System;
using System.Collections;
namespace SourceCode.PrilaLor
{
	[Serializable()]
	public class StringTable: IEnumerable
	{
	#region Private Variables
		internal ArrayList m_Items;
		private string m_PrimaryFolder;
	#endregion

	#region Constructor
		/// <summary>
		/// Being internal, only code in this assembly can create a table, for example
		/// StringTables.Load.
		/// </summary>
		internal StringTable()
		{
			m_Items = new ArrayList();
		}
	#endregion

	#region Public Properties
		public string PrimaryFolder
		{
			get
			{
				return this.m_PrimaryFolder;
			}
			set
			{
				this.m_PrimaryFolder = value;
			}
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return m_Items.GetEnumerator();
		}

		public StringTableEntry this[int index]
		{
			get
			{
				return (StringTableEntry)m_Items[index];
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

		public void Add(StringTableEntry oStringTableEntry)
		{
			m_Items.Add(oStringTableEntry);
		}

		/// <summary>
		/// Keeps every entry whose name does not match and replaces m_Items with that new list, so
		/// all matches are removed. Remove(" Title ") drops both "title" and "TITLE". Any entry
		/// with a null Name throws.
		/// </summary>
		public void Remove(string Name)
		{
			ArrayList Temp = new ArrayList();

			foreach (StringTableEntry Item in this.m_Items)
			{
				if (Item.Name.Trim().ToLower() != Name.Trim().ToLower()) Temp.Add(Item);
			}

			this.m_Items = Temp;
			Temp = null;
		}

		/// <summary>
		/// Every entry matching InitialName is renamed and given the new Value, not only the first
		/// one.
		/// </summary>
		public void Edit(string InitialName, string Name, string Value)
		{
			foreach (StringTableEntry Item in this.m_Items)
			{
				if (Item.Name.Trim().ToLower() == InitialName.Trim().ToLower())
				{
					Item.Name = Name;
					Item.Value = Value;
				}
			}
		}
		#region Save and Load
		internal void Save(SourceCode.Workflow.Runtime.ArchiveX ar)
		{
			try
			{
				// The count is written before PrimaryFolder, and Load relies on that order.
				ar.AddInt32(this.Count);
				ar.AddString(this.m_PrimaryFolder);
				foreach (StringTableEntry Item in this)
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
		/// Adds the read entries after any that are already present.
		/// </summary>
		internal void Load(SourceCode.Workflow.Runtime.ArchiveX ar)
		{
			try
			{
				long Count = ar.GetInt32();
				this.m_PrimaryFolder = ar.GetString();
				for (long ndx = 1; ndx <= Count; ndx++)
				{
					StringTableEntry NewItem = new StringTableEntry();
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
