/*
 * A server name and port pair. The port is stored as a string but exposed and archived as an int.
 * Save writes the name and then the port as an Int32, and Load reads back that same layout,
 * converting the port to text again.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
namespace SourceCode.PrilaLor
{
	[Serializable()]
	public class ServerListItem
	{
	#region Private Variables
		private string m_Name;
		private string m_Port;
	#endregion

	#region Public Properties
		public string Name
		{
			get
			{
				return this.m_Name;
			}
			set
			{
				this.m_Name = value;
			}
		}

		public int Port
		{
			get
			{
				// Conversions.ToInteger parses the stored text on each read, so a value such as
				// "1234" returns 1234.
				return Conversions.ToInteger(this.m_Port);
			}
			set
			{
				this.m_Port = System.Convert.ToString(value);
			}
		}

	#endregion
	#region Save and Load
		internal void Save(SourceCode.Workflow.Runtime.ArchiveX ar)
		{
			try
			{
				ar.AddString(this.m_Name);
				// The port goes into the archive as an Int32, not as the stored string, which
				// matches the GetInt32 in Load.
				ar.AddInt32(Conversions.ToInteger(this.m_Port));
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		internal void Load(SourceCode.Workflow.Runtime.ArchiveX ar)
		{
			try
			{
				this.m_Name = ar.GetString();
				this.m_Port = System.Convert.ToString(ar.GetInt32());
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
		#endregion
	}

}
