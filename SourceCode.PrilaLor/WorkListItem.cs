/*
 * Holds one worklist entry and writes it to, or reads it from, an ArchiveX. The fields are written
 * in a fixed order, and Load reads them back in that same order. The status byte is written and
 * read only when the archive version is above 3. For older archives, Load leaves Status at its
 * default, Available.
 */
using System;
using SRC = SourceCode.Workflow.Runtime;

namespace SourceCode.PrilaLor
{
	[Serializable]
	public class WorkListItem
	{
		private long m_ID;
		private string m_ProcName;
		private string m_ActivityName;
		private string m_EventName;
		private string m_Folio;
		private DateTime m_StartDate;
		private string m_Destination;
		private WorklistStatus m_Status;

		/// <summary>
		/// The byte base type lets a status travel as the single byte written by AddByte.
		/// </summary>
		public enum WorklistStatus : byte
		{
			Available = 0,
			Open = 1,
			Allocated = 2,
			Sleep = 3
		}

		public WorkListItem()
		{

		}

		public long ID
		{
			get
			{
				return m_ID;
			}
			set
			{
				m_ID = value;
			}
		}
		public string ProcName
		{
			get
			{
				return m_ProcName;
			}
			set
			{
				m_ProcName = value;
			}
		}
		public string ActivityName
		{
			get
			{
				return m_ActivityName;
			}
			set
			{
				m_ActivityName = value;
			}
		}
		public string EventName
		{
			get
			{
				return m_EventName;
			}
			set
			{
				m_EventName = value;
			}
		}
		public string Folio
		{
			get
			{
				return m_Folio;
			}
			set
			{
				m_Folio = value;
			}
		}
		public DateTime StartDate
		{
			get
			{
				return m_StartDate;
			}
			set
			{
				m_StartDate = value;
			}
		}
		public string Destination
		{
			get
			{
				return m_Destination;
			}
			set
			{
				m_Destination = value;
			}
		}
		public WorklistStatus Status
		{
			get
			{
				return m_Status;
			}
			set
			{
				m_Status = value;
			}
		}

		internal void Save(SRC.ArchiveX ar)
		{ 
			try
			{
				// The archive stores the ID as 32 bits, so an ID such as 3,000,000,000 makes the
				// checked cast throw an OverflowException, which is then rethrown as a plain
				// Exception.
				ar.AddInt32( checked((int) m_ID) );
				ar.AddString( m_ProcName );
				ar.AddString( m_ActivityName );
				ar.AddString( m_EventName );
				ar.AddString( m_Folio );
				ar.AddDateTime( m_StartDate );
				ar.AddString( m_Destination );
				// Converts the archive version to a short, so version 4 adds the status byte and
				// version 3 omits it.
				if(System.Convert.ToInt16(ar.Version) > 3)
				{
					ar.AddByte( (byte) m_Status );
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
				// The 32-bit value widens back into the long field.
				this.m_ID = ar.GetInt32();
				this.m_ProcName = ar.GetString();
				this.m_ActivityName = ar.GetString();
				this.m_EventName = ar.GetString();
				this.m_Folio = ar.GetString();
				this.m_StartDate = ar.GetDateTime();
				this.m_Destination = ar.GetString();
				// Uses the same version test as Save so both sides agree on whether the trailing
				// byte exists.
				if(System.Convert.ToInt16(ar.Version) > 3)
				{
					this.m_Status = (WorklistStatus) ar.GetByte();
				}
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
	}
}
