/*
 * A single name/value string pair. Save writes the name and then the value, and Load reads back
 * that same layout.
 */
using System;
namespace SourceCode.PrilaLor
{
	[Serializable()]
	public class StringTableEntry
	{
	#region Private Variables
		private string m_Name;
		private string m_Value;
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

		public string Value
		{
			get
			{
				return this.m_Value;
			}
			set
			{
				this.m_Value = value;
			}
		}
	#endregion


		#region Save and Load
		internal void Save(SourceCode.Workflow.Runtime.ArchiveX ar)
		{
			try
			{
				ar.AddString(this.m_Name);
				ar.AddString(this.m_Value);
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
				this.m_Value = ar.GetString();
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
		#endregion

	}

}
