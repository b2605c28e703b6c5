using System;
using System.Collections;
using SRC = SourceCode.Workflow.Runtime;

namespace SourceCode.PrilaLor
{
	// Users inheriting from IEnumerable to imitate the structure of a collection returned by the User Service

	[Serializable]
	public class Users : IEnumerable
	{
		internal ArrayList m_Items; 

		public Users() 
		{
			m_Items = new ArrayList();
		}

		public IEnumerator GetEnumerator()  // Implement members of IEnumerable 
		{
			return m_Items.GetEnumerator() ;
		}

		// Index Reader
		public User this[int index]
		{
			get
			{
				return (User)m_Items[index];
			}
		}

		// Property to return the number of Users available in this structure
		public int Count 
		{
			get
			{
				return m_Items.Count;
			}
		}

		// Clear out all the items in this collection
		public void RemoveAll()
		{
			m_Items.Clear();
		}

		// Adds a user to this collection
		public void Add(User oUser) 
		{
			m_Items.Add(oUser);
		}

		/// <summary>
		/// Layout is a 32-bit count followed by each user in enumeration order; Load depends on
		/// this exact sequence.
		/// </summary>
		internal void Save(SRC.ArchiveX ar) 
		{ 
			try
			{
				ar.AddInt32(this.Count);
				foreach (User oUser in this)
				{
					oUser.Save( ar );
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
				// A count of zero or less reads no users; loaded users are appended to whatever
				// the collection already holds.
				long UserCount = ar.GetInt32();
				for (int i = 1; i <= UserCount; i++)
				{
					User User = new User();
					User.Load( ar );
					Add( User );
				}
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
	} 
}
