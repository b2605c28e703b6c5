/*
 * Holds the connection to one workflow server together with that server's settings and licence
 * details, and moves those values between this object and ArchiveX messages. Login opens and
 * authenticates an InternalConnection, stores it in m_CSCClient, then calls
 * LoadServerSettingsLight. Every remote operation goes through that stored connection: it builds
 * an ArchiveX holding a command string, sends it with Call, and reads the reply field by field.
 * Save/Load and SaveLight/LoadLight write and read fields in one fixed order, with some fields
 * gated by archive version, so each pair must always be changed together. Every failure is
 * rethrown as a plain Exception that keeps only the original message.
 */
using System;

using Microsoft.VisualBasic;
namespace SourceCode.PrilaLor
{

	[Serializable()]
	public class Server
	{
	
	#region Enums

		/// <summary>
		/// The numeric values here are 0 to 2, but LoadServerInfo receives the licence type as a
		/// byte of 1 to 3. It maps each byte with an explicit switch, so a cast between the byte
		/// and this enum would give the wrong member.
		/// </summary>
		public enum LICENSETYPEENUM: int
		{
			Users,
			CPU,
			Evaluation
		};
	#endregion

	#region Private Variables

		private int m_ServerID;
		private string m_Name;
		/// <summary>
		/// Held as text. Both Login overloads store Convert.ToString of the int argument, so port
		/// 1234 is kept as "1234".
		/// </summary>
		private string m_Port;
		/// <summary>
		/// Set only from the reply to GetServerSettingsLight, and exposed read-only along with
		/// m_LoggedOnUser.
		/// </summary>
		private bool m_AdminRights;
		private string m_LoggedOnUser;
		private string m_DBServer;
		private string m_DBName;
		private string m_DBUser;
		private string m_DBPassword;
		private bool m_DBUseWinAuth;
		private string m_LogDBServer;
		private string m_LogDBName;
		private string m_LogDBUser;
		private string m_LogDBPassword;
		private bool m_LogDBUseWinAuth;
		/// <summary>
		/// The single connection shared by all remote calls. Every remote method except
		/// ValidateAdmin skips its call when this is null.
		/// </summary>
		SourceCode.Workflow.Client.InternalConnection m_CSCClient;
		private bool m_AllowAnonymous;
		private string m_UMName;
		private string m_UMAssembly;
		private string m_UMType;
		private string m_UMData;
		/// <summary>
		/// Starts as true and is overwritten only when a light archive is version 4 or later, so
		/// older archives leave it true.
		/// </summary>
		private bool m_ManagedUsersEnableForWorklist;
		private string m_ThreadPooling;
		private int m_ThreadPoolingCount;
		private string m_LogThreadPoolingPriority;
		private int m_LogThreadPoolingCount;
		private string m_FrameworkVersion;
		private bool m_Trace;
		private string m_TraceFile;
		private int m_IPCRetryCount;
		private int m_IPCRetryInterval;
		/// <summary>
		/// The licence fields from here to m_CPUConfig are filled only by LoadServerInfo. Save and
		/// Load never write or read them.
		/// </summary>
		private string m_LicenseKey;
		LICENSETYPEENUM m_LicenseType;
		private string m_SystemKey;
		private int m_NumberofUsers;
		private byte m_NumberofProcessors;
		private DateTime m_ServerExpiryDate;
		/// <summary>
		/// A comma-separated list of decimal byte values, such as "0,1".
		/// </summary>
		private string m_CPUConfig;
	#endregion

	#region Public Methods

		/// <summary>
		/// Returns true or throws. It never returns false. The new connection is stored only after
		/// both Connect and Authenticate succeed, so a failed login leaves any earlier connection
		/// and the earlier Name and Port in place.
		/// </summary>
		public bool Login(string ServerName, int Port)
		{
			bool functionReturnValue = false;

			try
			{
                SourceCode.Workflow.Client.InternalConnection oConnection = new SourceCode.Workflow.Client.InternalConnection();
                SourceCode.Workflow.Client.ConnectionSetup oK2ConnectionStr = new SourceCode.Workflow.Client.ConnectionSetup();
                oK2ConnectionStr.ConnectionParameters[SourceCode.Workflow.Client.ConnectionSetup.ParamKeys.Host] = ServerName;
                oK2ConnectionStr.ConnectionParameters[SourceCode.Workflow.Client.ConnectionSetup.ParamKeys.Port] = System.Convert.ToString(Port);
                oConnection.Connect(oK2ConnectionStr.ConnectionParameters);
				oConnection.Authenticate();

				m_CSCClient = oConnection;

				m_Name = ServerName;
				m_Port = System.Convert.ToString(Port);
				// This must come after m_CSCClient is assigned, because the method reads through
				// CSCClient and does nothing while it is null. It fills AdminRights and
				// LoggedOnUser.
				this.LoadServerSettingsLight();

				functionReturnValue = true;
			}
			catch (Exception ex)
			{
				// Only the message survives, so callers always see System.Exception and never the
				// original exception type.
				throw new Exception(ex.Message);
			}

			return functionReturnValue;
		}

		/// <summary>
		/// Works the same as the two-argument overload, except that ConnStr is also set as the
		/// setup's ConnectionString before the parameters are passed to Connect.
		/// </summary>
		public bool Login(string ServerName, int Port, string ConStr)
		{
			bool functionReturnValue = false;

			try
			{
                SourceCode.Workflow.Client.InternalConnection oConnection = new SourceCode.Workflow.Client.InternalConnection();
                SourceCode.Workflow.Client.ConnectionSetup oK2ConnectionStr = new SourceCode.Workflow.Client.ConnectionSetup();
                oK2ConnectionStr.ConnectionParameters[SourceCode.Workflow.Client.ConnectionSetup.ParamKeys.Host] = ServerName;
                oK2ConnectionStr.ConnectionParameters[SourceCode.Workflow.Client.ConnectionSetup.ParamKeys.Port] = System.Convert.ToString(Port);
                oK2ConnectionStr.ConnectionString = ConStr;
                oConnection.Connect(oK2ConnectionStr.ConnectionParameters);
				oConnection.Authenticate();

				m_CSCClient = oConnection;

				m_Name = ServerName;
				m_Port = System.Convert.ToString(Port);
				LoadServerSettingsLight();

				functionReturnValue = true;
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}

			return functionReturnValue;
		}

		/// <summary>
		/// Closes the connection only if one is set. m_CSCClient still refers to it afterwards.
		/// </summary>
		public void Logout()
		{
			try
			{
				if (! Information.IsNothing(m_CSCClient))
				{
					m_CSCClient.Close();
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		public bool AdminRights
		{
			get
			{
				return this.m_AdminRights;
			}
		}

		public string LoggedOnUser
		{
			get
			{
				return this.m_LoggedOnUser;
			}
		}

		/// <summary>
		/// Returns true or throws. Calling it before a connection exists fails inside
		/// CSCClient.Call and surfaces as an Exception.
		/// </summary>
		internal bool ValidateAdmin()
		{
			bool functionReturnValue = false;

			try
			{
				SourceCode.Workflow.Runtime.ArchiveX oOut = new SourceCode.Workflow.Runtime.ArchiveX();
				SourceCode.Workflow.Runtime.ArchiveX oRet = new SourceCode.Workflow.Runtime.ArchiveX();
				bool rAdmin = false;
				string rUserName = "";

				// Unlike the settings requests, this request has no version prefix. The reply is
				// read as a bool, then the user name.
				oOut.AddString("ValidateAdmin");
				oOut.Update();

				oRet = this.CSCClient.Call(oOut, SourceCode.Workflow.Client.MessageType.Request);
				// A null reply leaves rAdmin false and the name empty, which produces the generic
				// message without a user name.
				if (! Information.IsNothing(oRet))
				{
					rAdmin = oRet.GetBool();
					rUserName = oRet.GetString();
				}

				if (! rAdmin)
				{
					if (rUserName.Length == 0)
					{
						throw new Exception("The User does not have the necessary rights to perform this action, please contact your Administrator");
					}
					else
					{
						throw new Exception(rUserName + " does not have the necessary rights to perform this action, please contact your Administrator");
					}
				}

				functionReturnValue = rAdmin;
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}

			return functionReturnValue;
		}

	#endregion

	#region Public Properties

		public int ServerID
		{
			get
			{
				return this.m_ServerID;
			}
			set
			{
				this.m_ServerID = value;
			}
		}

		public string Port
		{
			get
			{
				return this.m_Port;
			}
			set
			{
				this.m_Port = value;
			}
		}

		/// <summary>
		/// A caller can set an already-open connection here instead of calling Login. AdminRights
		/// and LoggedOnUser then keep their defaults until LoadServerSettingsLight is called.
		/// </summary>
		public SourceCode.Workflow.Client.InternalConnection CSCClient
		{
			get
			{
				return this.m_CSCClient;
			}
			set
			{
				this.m_CSCClient = value;
			}
		}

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

		public string DBServer
		{
			get
			{
				return this.m_DBServer;
			}
			set
			{
				this.m_DBServer = value;
			}
		}

		public string DBName
		{
			get
			{
				return this.m_DBName;
			}
			set
			{
				this.m_DBName = value;
			}
		}

		public string DBUser
		{
			get
			{
				return this.m_DBUser;
			}
			set
			{
				this.m_DBUser = value;
			}
		}

		public string DBPassword
		{
			get
			{
				return this.m_DBPassword;
			}
			set
			{
				this.m_DBPassword = value;
			}
		}

		public bool DBUseWinAuth
		{
			get
			{
				return this.m_DBUseWinAuth;
			}
			set
			{
				this.m_DBUseWinAuth = value;
			}
		}

		public string LogDBServer
		{
			get
			{
				return this.m_LogDBServer;
			}
			set
			{
				this.m_LogDBServer = value;
			}
		}

		public string LogDBName
		{
			get
			{
				return this.m_LogDBName;
			}
			set
			{
				this.m_LogDBName = value;
			}
		}

		public string LogDBUser
		{
			get
			{
				return this.m_LogDBUser;
			}
			set
			{
				this.m_LogDBUser = value;
			}
		}

		public string LogDBPassword
		{
			get
			{
				return this.m_LogDBPassword;
			}
			set
			{
				this.m_LogDBPassword = value;
			}
		}

		public bool LogDBUseWinAuth
		{
			get
			{
				return this.m_LogDBUseWinAuth;
			}
			set
			{
				this.m_LogDBUseWinAuth = value;
			}
		}

		public bool AllowAnonymous
		{
			get
			{
				return this.m_AllowAnonymous;
			}
			set
			{
				this.m_AllowAnonymous = value;
			}
		}

		public string UMName
		{
			get
			{
				return this.m_UMName;
			}
			set
			{
				this.m_UMName = value;
			}
		}

		public string UMAssembly
		{
			get
			{
				return this.m_UMAssembly;
			}
			set
			{
				this.m_UMAssembly = value;
			}
		}

		public string UMType
		{
			get
			{
				return this.m_UMType;
			}
			set
			{
				this.m_UMType = value;
			}
		}

		public string UMData
		{
			get
			{
				return this.m_UMData;
			}
			set
			{
				this.m_UMData = value;
			}
		}

		public string ThreadPooling
		{
			get
			{
				return this.m_ThreadPooling;
			}
			set
			{
				this.m_ThreadPooling = value;
			}
		}

		public int ThreadPoolingCount
		{
			get
			{
				return this.m_ThreadPoolingCount;
			}
			set
			{
				this.m_ThreadPoolingCount = value;
			}
		}

		public string LogThreadPoolingPriority
		{
			get
			{
				return this.m_LogThreadPoolingPriority;
			}
			set
			{
				this.m_LogThreadPoolingPriority = value;
			}
		}

		public int LogThreadPoolingCount
		{
			get
			{
				return this.m_LogThreadPoolingCount;
			}
			set
			{
				this.m_LogThreadPoolingCount = value;
			}
		}

		public string FrameworkVersion
		{
			get
			{
				return this.m_FrameworkVersion;
			}
			set
			{
				this.m_FrameworkVersion = value;
			}
		}

		public bool Trace
		{
			get
			{
				return this.m_Trace;
			}
			set
			{
				this.m_Trace = value;
			}
		}

		public string TraceFile
		{
			get
			{
				return this.m_TraceFile;
			}
			set
			{
				this.m_TraceFile = value;
			}
		}

		public int IPCRetryCount
		{
			get
			{
				return this.m_IPCRetryCount;
			}
			set
			{
				this.m_IPCRetryCount = value;
			}
		}

		public int IPCRetryInterval
		{
			get
			{
				return this.m_IPCRetryInterval;
			}
			set
			{
				this.m_IPCRetryInterval = value;
			}
		}

		public string LicenseKey
		{
			get
			{
				return this.m_LicenseKey;
			}
			set
			{
				this.m_LicenseKey = value;
			}
		}

		public string SystemKey
		{
			get
			{
				return this.m_SystemKey;
			}
			set
			{
				this.m_SystemKey = value;
			}
		}

		public LICENSETYPEENUM LicenseType
		{
			get
			{
				return this.m_LicenseType;
			}
			set
			{
				this.m_LicenseType = value;
			}
		}

		public int NumberofUsers
		{
			get
			{
				return this.m_NumberofUsers;
			}
			set
			{
				this.m_NumberofUsers = value;
			}
		}

		public byte NumberofProcessors
		{
			get
			{
				return this.m_NumberofProcessors;
			}
			set
			{
				this.m_NumberofProcessors = value;
			}
		}

		public DateTime ServerExpiryDate
		{
			get
			{
				return this.m_ServerExpiryDate;
			}
			set
			{
				this.m_ServerExpiryDate = value;
			}
		}

		public string CPUConfig
		{
			get
			{
				return this.m_CPUConfig;
			}
			set
			{
				this.m_CPUConfig = value;
			}
		}

		public bool ManagedUsersEnableForWorklist
		{
			get
			{
				return m_ManagedUsersEnableForWorklist;
			}
			set
			{
				m_ManagedUsersEnableForWorklist = value;
			}
		}
		#endregion

	#region Constructor
		/// <summary>
		/// Most string fields start as "" rather than null, so Save can write them. LicenseKey and
		/// CPUConfig are not set here and stay null. ServerID starts at 1.
		/// </summary>
		public Server()
		{
			this.m_ServerID = 1;
			this.m_Name = "";
			this.m_Port = "";
			this.m_AdminRights = false;
			this.m_LoggedOnUser = "";
			this.m_DBServer = "";
			this.m_DBName = "";
			this.m_DBUser = "";
			this.m_DBPassword = "";
			this.m_DBUseWinAuth = false;
			this.m_LogDBServer = "";
			this.m_LogDBName = "";
			this.m_LogDBUser = "";
			this.m_LogDBPassword = "";
			this.m_LogDBUseWinAuth = false;
			this.m_AllowAnonymous = false;
			this.m_UMName = "";
			this.m_UMAssembly = "";
			this.m_UMType = "";
			this.m_UMData = "";
			this.m_ManagedUsersEnableForWorklist = true;
			this.m_ThreadPooling = "";
			this.m_ThreadPoolingCount = 0;
			this.m_LogThreadPoolingPriority = "";
			this.m_LogThreadPoolingCount = 0;
			this.m_FrameworkVersion = "";
			this.m_Trace = false;
			this.m_TraceFile = "";
			this.m_IPCRetryCount = 0;
			this.m_IPCRetryInterval = 0;
			this.m_SystemKey = "";
		}
	#endregion


	#region Save and Load
		/// <summary>
		/// The field order must match Load exactly. With an archive of version 1, the thread-pool
		/// and trace block is written, but neither WinAuth flag nor the two IPC retry values are.
		/// </summary>
		internal void Save(SourceCode.Workflow.Runtime.ArchiveX ar)
		{
			try
			{
				ar.AddInt32(this.m_ServerID);
				ar.AddString(this.m_Name);
				ar.AddString(this.m_Port);
				ar.AddString(this.m_DBServer);
				ar.AddString(this.m_DBName);
				ar.AddString(this.m_DBUser);
				ar.AddString(this.m_DBPassword);
				// From version 2 on, this flag sits between DBPassword and LogDBServer. The
				// version-2 flag for the log database is placed the same way.
				if (System.Convert.ToInt32(ar.Version) >= 2) ar.AddBool(this.m_DBUseWinAuth);
				ar.AddString(this.m_LogDBServer);
				ar.AddString(this.m_LogDBName);
				ar.AddString(this.m_LogDBUser);
				ar.AddString(this.m_LogDBPassword);
				if (System.Convert.ToInt32(ar.Version) >= 2) ar.AddBool(this.m_LogDBUseWinAuth);
				ar.AddBool(this.m_AllowAnonymous);
				ar.AddString(this.m_UMName);
				ar.AddString(this.m_UMAssembly);
				ar.AddString(this.m_UMType);
				ar.AddString(this.m_UMData);
				if (System.Convert.ToInt32(ar.Version) >= 1)
				{
					ar.AddString(this.m_ThreadPooling);
					// Convert.ToInt16 throws OverflowException for counts outside -32768 to 32767.
					// Load reads the value back with GetInt16.
					ar.AddInt16(System.Convert.ToInt16(this.m_ThreadPoolingCount));
					ar.AddString(this.m_LogThreadPoolingPriority);
					ar.AddInt16(System.Convert.ToInt16(this.m_LogThreadPoolingCount));
					ar.AddString(this.m_FrameworkVersion);
					ar.AddBool(this.m_Trace);
					ar.AddString(this.m_TraceFile);
				}
				if (System.Convert.ToInt32(ar.Version) >= 2)
				{
					ar.AddInt32(this.m_IPCRetryCount);
					ar.AddInt32(this.m_IPCRetryInterval);
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		/// <summary>
		/// Writes the subset of fields that LoadLight reads, in the same order. The worklist flag
		/// is added only from version 4.
		/// </summary>
		internal void SaveLight(SourceCode.Workflow.Runtime.ArchiveX ar)
		{
			try
			{
				ar.AddInt32(this.m_ServerID);
				ar.AddString(this.m_Name);
				ar.AddString(this.m_Port);
				ar.AddBool(this.m_AllowAnonymous);
				ar.AddString(this.m_UMName);
				ar.AddString(this.m_UMAssembly);
				ar.AddString(this.m_UMType);
				ar.AddString(this.m_UMData);
				if (System.Convert.ToInt32(ar.Version) >= 4)
				{
					ar.AddBool(this.m_ManagedUsersEnableForWorklist);
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		/// <summary>
		/// Returns false without sending anything when there is no connection. A null CPUConfig
		/// fails at Split.
		/// </summary>
		public bool SaveServerInfo(int Port, string LicenseKey, string CPUConfig)
		{
			bool functionReturnValue = false;

			try
			{
				SourceCode.Workflow.Runtime.ArchiveX oArchive = new SourceCode.Workflow.Runtime.ArchiveX();

				if (! Information.IsNothing(this.CSCClient))
				{
					oArchive.AddString("SaveServerInfo");

					oArchive.AddInt32(Port);
					oArchive.AddString(LicenseKey);

					// "0,1,3" becomes three bytes 0, 1 and 3 after the port and licence key, and
					// "2" becomes one byte. Convert.ToByte throws for any piece that is not a
					// number from 0 to 255.
					string[] CPU = CPUConfig.Split(',');
					if (Strings.InStr(CPUConfig, ",", Constants.vbBinaryCompare) != 0)
					{
						short i;
						for (i = 0; i <= (CPU.GetUpperBound(0)); i++)
						{
							oArchive.AddByte(System.Convert.ToByte(CPU.GetValue(i)));
						}
					}
					else
					{
						oArchive.AddByte(System.Convert.ToByte(CPUConfig));
					}
					oArchive.Update();
					// The reply is ignored. True means only that Call returned without throwing.
					this.CSCClient.Call(oArchive, SourceCode.Workflow.Client.MessageType.Update);

					functionReturnValue = true;

				}

			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}

			return functionReturnValue;
		}

		/// <summary>
		/// Mirrors SaveLight. For archives below version 4, the worklist flag keeps its current
		/// value.
		/// </summary>
		internal void LoadLight(SourceCode.Workflow.Runtime.ArchiveX ar)
		{
			try
			{
				m_ServerID = ar.GetInt32();
				m_Name = ar.GetString();
				m_Port = ar.GetString();
				m_AllowAnonymous = ar.GetBool();
				m_UMName = ar.GetString();
				m_UMAssembly = ar.GetString();
				m_UMType = ar.GetString();
				m_UMData = ar.GetString();
				if (System.Convert.ToInt32(ar.Version) >= 4)
				{
					m_ManagedUsersEnableForWorklist = ar.GetBool();
				}
				
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		/// <summary>
		/// Mirrors Save field for field. The two Int16 counts are widened into int fields.
		/// </summary>
		internal void Load(SourceCode.Workflow.Runtime.ArchiveX ar)
		{
			try
			{
				this.m_ServerID = ar.GetInt32();
				this.m_Name = ar.GetString();
				this.m_Port = ar.GetString();
				this.m_DBServer = ar.GetString();
				this.m_DBName = ar.GetString();
				this.m_DBUser = ar.GetString();
				this.m_DBPassword = ar.GetString();
				if (System.Convert.ToInt32(ar.Version) >= 2) this.m_DBUseWinAuth = ar.GetBool();
				this.m_LogDBServer = ar.GetString();
				this.m_LogDBName = ar.GetString();
				this.m_LogDBUser = ar.GetString();
				this.m_LogDBPassword = ar.GetString();
				if (System.Convert.ToInt32(ar.Version) >= 2) this.m_LogDBUseWinAuth = ar.GetBool();
				this.m_AllowAnonymous = ar.GetBool();
				this.m_UMName = ar.GetString();
				this.m_UMAssembly = ar.GetString();
				this.m_UMType = ar.GetString();
				this.m_UMData = ar.GetString();
				if (System.Convert.ToInt32(ar.Version) >= 1)
				{
					this.m_ThreadPooling = ar.GetString();
					this.m_ThreadPoolingCount = ar.GetInt16();
					this.m_LogThreadPoolingPriority = ar.GetString();
					this.m_LogThreadPoolingCount = ar.GetInt16();
					this.m_FrameworkVersion = ar.GetString();
					this.m_Trace = ar.GetBool();
					this.m_TraceFile = ar.GetString();
				}
				if (System.Convert.ToInt32(ar.Version) >= 2)
				{
					this.m_IPCRetryCount = ar.GetInt32();
					this.m_IPCRetryInterval = ar.GetInt32();
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
		/// <summary>
		/// The request carries the connection's version and then the command name. The reply holds
		/// the light fields, then the admin flag, then the user name. LoadLight must consume
		/// exactly the fields the server wrote, or the two trailing reads take the wrong data.
		/// </summary>
		public void LoadServerSettingsLight()
		{
			try
			{
				SourceCode.Workflow.Runtime.ArchiveX oOut = new SourceCode.Workflow.Runtime.ArchiveX();
				SourceCode.Workflow.Runtime.ArchiveX oRet = new SourceCode.Workflow.Runtime.ArchiveX();

				if (! Information.IsNothing(this.CSCClient))
				{
					oOut.AddVersion(this.CSCClient.Version);
					oOut.AddString("GetServerSettingsLight");
					oOut.Update();

					oRet = this.CSCClient.Call(oOut, SourceCode.Workflow.Client.MessageType.Request);
					if (! Information.IsNothing(oRet))
					{
						LoadLight(oRet);
						this.m_AdminRights = oRet.GetBool();
						this.m_LoggedOnUser = oRet.GetString();
					}
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		/// <summary>
		/// Replaces the full settings through Load. It leaves AdminRights, LoggedOnUser and the
		/// licence fields untouched.
		/// </summary>
		public void LoadServerSettings()
		{
			try
			{
				SourceCode.Workflow.Runtime.ArchiveX oOut = new SourceCode.Workflow.Runtime.ArchiveX();
				SourceCode.Workflow.Runtime.ArchiveX oRet = new SourceCode.Workflow.Runtime.ArchiveX();

				if (! Information.IsNothing(this.CSCClient))
				{
					oOut.AddVersion(this.CSCClient.Version);
					oOut.AddString("GetServerSettings");
					oOut.Update();

					oRet = this.CSCClient.Call(oOut, SourceCode.Workflow.Client.MessageType.Request);
					if (! Information.IsNothing(oRet))
					{
						Load(oRet);
					}
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		/// <summary>
		/// Reads licence details and the CPU list into the licence fields. Nothing is read when
		/// there is no connection or the reply is null.
		/// </summary>
		public void LoadServerInfo()
		{
			try
			{
				SourceCode.Workflow.Runtime.ArchiveX oOut = new SourceCode.Workflow.Runtime.ArchiveX();
				SourceCode.Workflow.Runtime.ArchiveX oRet = new SourceCode.Workflow.Runtime.ArchiveX();
				string CPUConfigurations = "";

				if (! Information.IsNothing(this.CSCClient))
				{
					oOut.AddVersion(this.CSCClient.Version);
					oOut.AddString("GetServerInfo");
					oOut.Update();

					// This read is sent with MessageType.Update, while the settings reads use
					// Request.
					oRet = this.CSCClient.Call(oOut, SourceCode.Workflow.Client.MessageType.Update);
					if (! Information.IsNothing(oRet))
					{
						// The leading Int32 is read and discarded so that the next read lands on
						// the licence key.
						oRet.GetInt32();
						this.LicenseKey = oRet.GetString();
						// The system key is present only when the connection's version is 2 or
						// more. This checks CSCClient.Version, not the reply archive's version.
						if (System.Convert.ToInt32(this.CSCClient.Version) >= 2) this.SystemKey = oRet.GetString();
						// Any byte other than 1, 2 or 3 leaves LicenseType and the counts
						// unchanged and reads nothing more before the CPU list.
						switch (oRet.GetByte())
						{
							case 1:
								this.LicenseType = LICENSETYPEENUM.Users;
								this.NumberofUsers = oRet.GetInt32();
								break;
							case 2:
								this.LicenseType = LICENSETYPEENUM.CPU;
								this.NumberofProcessors = oRet.GetByte();
								break;
							case 3:
								this.LicenseType = LICENSETYPEENUM.Evaluation;
								this.ServerExpiryDate = oRet.GetDateTime();
								break;
						}

						// Every remaining byte in the reply is one CPU entry. For example, bytes 0
						// and 2 build "0,2,".
						while (oRet.Position < oRet.Size)
						{
							CPUConfigurations = CPUConfigurations + System.Convert.ToString(oRet.GetByte()) + ",";
						}

						// Drops the final comma, so "0,2," becomes "0,2". An empty list stays "".
						if (CPUConfigurations.Trim().EndsWith(","))
						{
							CPUConfigurations = Strings.Left(CPUConfigurations.Trim(), CPUConfigurations.Length - 1);
						}

						this.CPUConfig = CPUConfigurations.Trim();
					}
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
