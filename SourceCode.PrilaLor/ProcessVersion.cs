using System;
using System.Data.SqlClient;
using System.Security.Principal;
using System.Security.Cryptography;

/// <summary>
/// The Serializable attribute lets runtime formatters such as BinaryFormatter copy every field,
/// including the private backing fields below.
/// </summary>
[Serializable]
public class ProcessVersion
{
	#region "Public Properties"

	string m_MetaData;

	/// <summary>
	/// Leaves every string property null and both integers zero until a caller sets them.
	/// </summary>
	public ProcessVersion()
	{
	}

#region "Getters/Setters"

	/// <summary>
	/// Each property stores and returns its value unchanged, with no validation, so null, empty or
	/// negative values pass straight through.
	/// </summary>
	public string MetaData {
		get { return m_MetaData; }
		set { m_MetaData = value; }
	}

	private int m_Priority;
	public int Priority {
		get { return m_Priority; }
		set { m_Priority = value; }
	}

	private int m_ExpectedDuration;
	public int ExpectedDuration {
		get { return m_ExpectedDuration; }
		set { m_ExpectedDuration = value; }
	}

	private string m_BusinessOwner;
	public string BusinessOwner {
		get { return m_BusinessOwner; }
		set { m_BusinessOwner = value; }
	}

	private string m_TechnicalOwner;
	public string TechnicalOwner {
		get { return m_TechnicalOwner; }
		set { m_TechnicalOwner = value; }
	}

	private string m_ExportUser;
	public string ExportUser {
		get { return m_ExportUser; }
		set { m_ExportUser = value; }
	}
}


#endregion

#endregion
