/*
 * Runs an administrative session against a workflow server. One Server object holds the
 * connection, the logged-on user, the admin flag and a client whose Call method carries every
 * request built here. Each operation fills a request ArchiveX in a fixed order, calls Update, and
 * sends it as an Admin, Request or Security message. Most methods start with an operation name,
 * and some put the client version first. Queries load the reply archive into a typed collection,
 * while commands ignore the reply and return true once the call returns. Login comes first, most
 * methods then run ValidateAdminRights, and string table edits are queued in a shared archive
 * until UpdateStringTable sends them.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using SourceCode.Workflow.Client;
using SourceCode.Workflow.Runtime;

namespace SourceCode.PrilaLor
{
	/// <summary>
	/// The class is serializable and exposed as a web service. Only the two Login overloads and
	/// GetErrorLogs carry WebMethod, and the Login overloads get distinct MessageName values so
	/// that each has its own web operation name. One instance holds one Server session, so all
	/// calls on it share that login and the pending string table batch.
	/// </summary>
	[System.Serializable()]
	[System.Web.Services.WebService(Namespace = "SourceCode.PrilaLor")]
	public class K2Manager
	{
		#region Constants
		/// <summary>
		/// Compared with the first string of the GetUserManagerType reply using a case-sensitive
		/// binary comparison, so "ads" would not match.
		/// </summary>
		private const string ACTIVEDIRECTORY = "ADS";
		private const string EXTERNAL = "External";
		/// <summary>
		/// Message type passed to CSCClient.Call for the server user requests SaveServerUsers and
		/// RemoveAdminUsers.
		/// </summary>
		private const Workflow.Client.MessageType ServerUsersMessage = Workflow.Client.MessageType.Security;
		#endregion

		#region enums
		/// <summary>
		/// Result of GetUserManagerType. The values start at 1, so default(UserManagerType), which
		/// that method returns when there is no client, is 0 and matches no member.
		/// </summary>
		public enum UserManagerType : int
		{
			ActiveDirectory = 1,
			External = 2, 
			Unknown = 3
		}
		#endregion

		#region Public Class Variables and Objects
		
		/// <summary>
		/// Public and created by the constructor. Login fills its Name and Port, and every later
		/// call reads its CSCClient, LoggedOnUser and AdminRights. Replacing or nulling it from
		/// outside changes the session that all methods use; ValidateAdminRights reports a null
		/// Server as not logged on.
		/// </summary>
		public Server Server;
		
		#endregion

		#region Private Class Variables and Objects
		
		/// <summary>
		/// Pending SaveStringTable batch, where null means nothing is queued. The first Add, Edit
		/// or Delete entry call creates it with the operation name, and later calls append to it.
		/// UpdateStringTable sends it and sets it back to null.
		/// </summary>
		private ArchiveX arStringTable;
		
		#endregion

		#region Constructor/Destructors
		
		/// <summary>
		/// Starts with a fresh Server and no queued string table changes; no connection is made
		/// until Login is called.
		/// </summary>
		public K2Manager()
		{

			Server = new Server();
			arStringTable = null;

		}
		
		#endregion

		#region Support Methods
		
		/// <summary>
		/// Guard called first by most methods. The checks run in order: a null Server, a
		/// LoggedOnUser that is Nothing, one that is empty or only spaces, then AdminRights being
		/// false. The first check that fails throws a plain Exception with its message, and passing
		/// all four simply lets the caller continue.
		/// </summary>
		public void ValidateAdminRights()
		{
			if (this.Server == null)
			{
                throw new Exception("Please log on to the K2.net server by using the Login function before making any additional calls to the Server.");
			}
			else if (Information.IsNothing(this.Server.LoggedOnUser))
			{
				// Checked before the Trim below, so a user manager that returns no name gets this
				// message instead of a null reference failure.
				throw new Exception("Please make sure that the K2UserManager used implements a Login function which returns a user name before making any additional calls to the Server.");
			}
			else if (this.Server.LoggedOnUser.Trim().Length == 0)
			{
				throw new Exception("Please log on to the K2.net server by using the Login function before making any additional calls to the Server.");
			}
			else if (! this.Server.AdminRights)
			{

				// Reached only with a non-blank user name, which is echoed into the message
				// unchanged.
				throw new Exception("The User : '" + this.Server.LoggedOnUser + "' does not have the necessary rights to perform this action, please contact your System Administrator");

			}
		}
		
		#endregion

		#region K2 Communication Methods
		
		/// <summary>
		/// This function is called to Login onto a server
		/// </summary>
		/// <param name="ServerName"> The servername or IP Address of the Server to connect to.</param>
		/// <param name="PortID"> The Port Number of the server.</param>
		[System.Web.Services.WebMethod(MessageName = "LoginAuth")]
		public bool Login(string ServerName, int PortID)
		{
			// Name and port are stored on Server before the login. The port is kept as text and
			// converted back for the call, so 1234 becomes "1234" and then 1234 again.
			Server.Name = ServerName;
			Server.Port = Conversions.ToString(PortID);
			// Returns Server.Login's result directly. There is no try block here, so its
			// exceptions reach the caller with their own type.
			return Server.Login(Server.Name, Conversions.ToInteger(Server.Port));
		}

		/// <summary>
		/// This Function needs to be called when one wishes to logon to a Process Server and provide a different connection string than the one stored in the registry.
		/// </summary>
		[System.Web.Services.WebMethod(MessageName = "LoginConstr")]
		public bool Login(string ServerName, int PortID, string ConStr)
		{
			// Name and port are stored exactly as in the two-argument Login.
			Server.Name = ServerName;
			Server.Port = Conversions.ToString(PortID);
			// ConStr must not be null, because it is trimmed before the test. An empty or
			// all-space value such as "  " falls back to the Server.Login call without a
			// connection string.
			if (ConStr.Trim().Length == 0)
			{
				return Server.Login(Server.Name, Conversions.ToInteger(Server.Port));
			}
			else
			{
				// Any other value is passed unchanged, surrounding spaces included, because only
				// the test used the trimmed copy.
				return Server.Login(Server.Name, Conversions.ToInteger(Server.Port), ConStr);
			}
		}

		/// <summary>
		/// Calls Server.Logout only when Server exists, so a null Server makes this a no-op. Server
		/// and the queued string table batch are left as they are.
		/// </summary>
		public void Logout()
		{
			try
			{
				if (!Information.IsNothing(Server))
				{
					Server.Logout();
				}
			}
			catch (Exception ex)
			{
				// Rewraps the failure with only its message, so callers lose the original
				// exception type and stack trace. Every catch in the class except
				// ReleaseWorklistItem's follows this pattern.
				throw new Exception(ex.Message);
			}
		}

		/// <summary>
		/// This function is called to get the list of all the string tables on the server.
		/// </summary>
		public StringTables GetStringTableList()
		{
			// Typical query shape: check rights, build a request holding only the operation name,
			// send it as an Admin message, and load the reply into a new collection.
			try
			{
				ValidateAdminRights();
				StringTables strTables = new StringTables();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				// CSCClient is null when no connection exists. In that case nothing is sent and
				// the method returns null, whereas a null reply below still returns the empty
				// collection, so callers must handle both null and empty.
				if (!Information.IsNothing(Server.CSCClient))
				{
					// The operation name is the first field of the request, and Update is called
					// after the last field and before Call, as in the other requests.
					AArchive.AddString("GetStringTableList");
					AArchive.Update();
					// The Archive instance created above is only a placeholder; the reply replaces
					// it here.
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						strTables.Load(Archive);
					}
					return strTables;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// This function is called to get the list of process sets present on the K2.net server.
		/// </summary>
		/// <returns>array of Process sets</returns>
		public ProcessSets GetProcSets()
		{
			try
			{
				ValidateAdminRights();
				ProcessSets ProcSets = new ProcessSets();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("GetProcSets");
					// Here the client version follows the operation name, while several other
					// methods put the version before the name. The order must match what this
					// operation expects.
					AArchive.AddVersion(Server.CSCClient.Version);
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						ProcSets.Load(Archive);
					}
					return ProcSets;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Gets the process versions of a process set.
		/// </summary>
		public Processes GetProcessVersions(long ProcSetID)
		{
			try
			{
				ValidateAdminRights();
				Processes Procs = new Processes();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("GetProcessVersions");
					// Checked conversion: an id above int.MaxValue, for example 3000000000, throws
					// OverflowException, which the catch turns into a plain Exception before
					// anything is sent.
					AArchive.AddInt32(checked((int) ProcSetID));
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						Procs.Load(Archive);
					}
					return Procs;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Same query shape as GetStringTableList, with the operation name as the only field.
		/// Returns null without a client and an empty collection on a null reply.
		/// </summary>
		public ProcessFolders GetProcessFolders()
		{
			try
			{
				ValidateAdminRights();
				ProcessFolders Folders = new ProcessFolders();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("GetProcessFolders");
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						Folders.Load(Archive);
					}
					return Folders;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Unfiltered form. It is the only GetProcessInstances overload that sends the client
		/// version, placed before the name. It is also the only one that returns the empty
		/// collection instead of null when there is no client.
		/// </summary>
		public ProcessInstances GetProcessInstances()
		{
			try
			{
				ValidateAdminRights();
				ProcessInstances PIs = new ProcessInstances();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddVersion(Server.CSCClient.Version);
					AArchive.AddString("GetProcessInstances");
					//ProcId
					AArchive.AddInt32(0);
					//Folio
					AArchive.AddString("");
					// The trailing 0 after the folio is sent by every GetProcessInstances
					// overload, so each request has three fields after the name.
					AArchive.AddInt32(0);
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						PIs.Load(Archive);
					}
				}
				return PIs;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Filters by process id alone, with the folio field sent empty. The id goes through a
		/// checked Int32 conversion, so values above int.MaxValue fail before sending.
		/// </summary>
		public ProcessInstances GetProcessInstances(long ProcID)
		{
			try
			{
				ValidateAdminRights();
				ProcessInstances PIs = new ProcessInstances();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("GetProcessInstances");
					AArchive.AddInt32(checked((int) ProcID));
					//Folio
					AArchive.AddString("");
					AArchive.AddInt32(0);
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						PIs.Load(Archive);
					}
					return PIs;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Sends both filters. Folio goes to AddString as given, with no replacement of null by an
		/// empty string.
		/// </summary>
		public ProcessInstances GetProcessInstances(long ProcID, string Folio)
		{
			try
			{
				ValidateAdminRights();
				ProcessInstances PIs = new ProcessInstances();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("GetProcessInstances");
					AArchive.AddInt32(checked((int) ProcID));
					AArchive.AddString(Folio);
					AArchive.AddInt32(0);
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						PIs.Load(Archive);
					}
					return PIs;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Folio-only search. The process id field is sent as 0, in the position the other
		/// overloads use for ProcID.
		/// </summary>
		public ProcessInstances GetProcessInstances(string Folio)
		{
			try
			{
				ValidateAdminRights();
				ProcessInstances PIs = new ProcessInstances();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("GetProcessInstances");
					AArchive.AddInt32(0);
					AArchive.AddString(Folio);
					AArchive.AddInt32(0);
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						PIs.Load(Archive);
					}
					return PIs;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// DateTime overload. The fields follow the name in a fixed order: process set id, folio,
		/// originator, from date, to date. A null folio or originator is sent as an empty string so
		/// that every field is present.
		/// </summary>
		public ProcessInstances GetProcessInstancesProcSet(System.DateTime FromDate, System.DateTime ToDate, long ProcSetID, string Folio = null, string Originator = null)
		{
			try
			{
				ValidateAdminRights();
				ProcessInstances PIs = new ProcessInstances();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("GetProcessInstancesProcSet");
					AArchive.AddInt32(checked((int) ProcSetID));
					if (Information.IsNothing(Folio))
					{
						AArchive.AddString("");
					}
					else
					{
						AArchive.AddString(Folio);
					}
					if (Information.IsNothing(Originator))
					{
						AArchive.AddString("");
					}
					else
					{
						AArchive.AddString(Originator);
					}
					if (Information.IsNothing(FromDate))
					{
						AArchive.AddDateTime(System.DateTime.MinValue);
					}
					else
					{
						AArchive.AddDateTime(FromDate);
					}
					if (Information.IsNothing(ToDate))
					{
						AArchive.AddDateTime(System.DateTime.MinValue);
					}
					else
					{
						AArchive.AddDateTime(ToDate);
					}
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						PIs.Load(Archive);
					}
					return PIs;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Text-date overload with the same field order as the DateTime one. A null date text sends
		/// DateTime.MinValue. Any other text is parsed by Conversions.ToDate with the current
		/// culture, and text that cannot be parsed throws InvalidCastException, which surfaces as a
		/// plain Exception.
		/// </summary>
		public ProcessInstances GetProcessInstancesProcSet(long ProcSetID, string Folio = null, string Originator = null, string FromDate = null, string ToDate = null)
		{
			try
			{
				ValidateAdminRights();
				ProcessInstances PIs = new ProcessInstances();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("GetProcessInstancesProcSet");
					AArchive.AddInt32(checked((int) ProcSetID));
					if (Information.IsNothing(Folio))
					{
						AArchive.AddString("");
					}
					else
					{
						AArchive.AddString(Folio);
					}
					if (Information.IsNothing(Originator))
					{
						AArchive.AddString("");
					}
					else
					{
						AArchive.AddString(Originator);
					}
					// IsNothing is true only for null, so an empty string "" goes to
					// Conversions.ToDate and fails there instead of sending MinValue.
					if (Information.IsNothing(FromDate))
					{
						AArchive.AddDateTime(System.DateTime.MinValue);
					}
					else
					{
						AArchive.AddDateTime(Conversions.ToDate(FromDate));
					}
					if (Information.IsNothing(ToDate))
					{
						AArchive.AddDateTime(System.DateTime.MinValue);
					}
					else
					{
						AArchive.AddDateTime(Conversions.ToDate(ToDate));
					}
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						PIs.Load(Archive);
					}
					return PIs;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Searches across processes. The version goes first, then the operation name, then
		/// FullName, folio, originator, from date and to date. Null texts become empty strings and
		/// null date texts become DateTime.MinValue.
		/// </summary>
		public ProcessInstances GetProcessInstancesAll(string FullName = null, string Folio = null, string Originator = null, string FromDate = null, string ToDate = null)
		{
			try
			{
				ValidateAdminRights();
				ProcessInstances PIs = new ProcessInstances();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddVersion(Server.CSCClient.Version);
					AArchive.AddString("GetProcessInstancesAll");
					if (Information.IsNothing(FullName))
					{
						AArchive.AddString("");
					}
					else
					{
						AArchive.AddString(FullName);
					}
					if (Information.IsNothing(Folio))
					{
						AArchive.AddString("");
					}
					else
					{
						AArchive.AddString(Folio);
					}
					if (Information.IsNothing(Originator))
					{
						AArchive.AddString("");
					}
					else
					{
						AArchive.AddString(Originator);
					}
					if (Information.IsNothing(FromDate))
					{
						AArchive.AddDateTime(System.DateTime.MinValue);
					}
					else
					{
						AArchive.AddDateTime(Conversions.ToDate(FromDate));
					}
					if (Information.IsNothing(ToDate))
					{
						AArchive.AddDateTime(System.DateTime.MinValue);
					}
					else
					{
						AArchive.AddDateTime(Conversions.ToDate(ToDate));
					}
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						PIs.Load(Archive);
					}
					return PIs;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// DateTime variant of GetProcessInstancesAll. The dates lead the parameter list, but in
		/// the request they still come after the three text filters, matching the text-date
		/// overload.
		/// </summary>
		public ProcessInstances GetProcessInstancesAll(System.DateTime FromDate, System.DateTime ToDate, string FullName = null, string Folio = null, string Originator = null)
		{
			try
			{
				ValidateAdminRights();
				ProcessInstances PIs = new ProcessInstances();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddVersion(Server.CSCClient.Version);
					AArchive.AddString("GetProcessInstancesAll");
					if (Information.IsNothing(FullName))
					{
						AArchive.AddString("");
					}
					else
					{
						AArchive.AddString(FullName);
					}
					if (Information.IsNothing(Folio))
					{
						AArchive.AddString("");
					}
					else
					{
						AArchive.AddString(Folio);
					}
					if (Information.IsNothing(Originator))
					{
						AArchive.AddString("");
					}
					else
					{
						AArchive.AddString(Originator);
					}
					if (Information.IsNothing(FromDate))
					{
						AArchive.AddDateTime(System.DateTime.MinValue);
					}
					else
					{
						AArchive.AddDateTime(FromDate);
					}
					if (Information.IsNothing(ToDate))
					{
						AArchive.AddDateTime(System.DateTime.MinValue);
					}
					else
					{
						AArchive.AddDateTime(ToDate);
					}
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						PIs.Load(Archive);
					}
					return PIs;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Name-only Admin query for the error profiles. Returns null without a client and an empty
		/// collection on a null reply.
		/// </summary>
		public ErrorProfiles GetErrorProfiles()
		{
			try
			{
				ValidateAdminRights();
				ErrorProfiles Profiles = new ErrorProfiles();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("GetErrorProfiles");
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						Profiles.Load(Archive);
					}
					return Profiles;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Sends InsertErrorProfile followed by whatever the profile's Save writes into the
		/// request. The reply's first Int64 becomes the return value and is also stored in
		/// oErrorProfile.ID. A null reply leaves ID untouched and returns 0, as does a missing
		/// client.
		/// </summary>
		public long CreateErrorProfile(ref ErrorProfile oErrorProfile)
		{
			try
			{
				ValidateAdminRights();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				long RetID = 0;
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("InsertErrorProfile");
					oErrorProfile.Save(AArchive);
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						RetID = Archive.GetInt64();
						oErrorProfile.ID = RetID;
					}
					return RetID;
				}
				return 0;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Same request shape as CreateErrorProfile, under the UpdateErrorProfile name. The result
		/// is the reply's Boolean, or false when the reply is null or there is no client.
		/// </summary>
		public bool UpdateErrorProfile(ErrorProfile oErrorProfile)
		{
			try
			{
				ValidateAdminRights();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				bool RetBool = false;
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("UpdateErrorProfile");
					oErrorProfile.Save(AArchive);
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						RetBool = Archive.GetBool();
					}
					return RetBool;
				}
				return false;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// The id is sent as a full Int64, so no narrowing check applies here, unlike the methods
		/// that convert ids to Int32. The result is the reply's Boolean, or false on a null reply.
		/// </summary>
		public bool DeleteErrorProfile(long ErrorProfileID)
		{
			try
			{
				ValidateAdminRights();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				bool RetBool = false;
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("DeleteErrorProfile");
					AArchive.AddInt64(ErrorProfileID);
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						RetBool = Archive.GetBool();
					}
					return RetBool;
				}
				return false;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// The version precedes the name, followed by the profile id as Int64. The reply is loaded
		/// into an ErrorLog, which is returned empty on a null reply and null without a client.
		/// </summary>
		[System.Web.Services.WebMethod()]
		public ErrorLog GetErrorLogs(long ErrorProfileID)
		{
			try
			{
				ValidateAdminRights();
				ErrorLog Logs = new ErrorLog();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddVersion(Server.CSCClient.Version);
					AArchive.AddString("GetErrorLogs");
					AArchive.AddInt64(ErrorProfileID);
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						Logs.Load(Archive);
					}
					return Logs;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Name-only Admin query for the destination queues, with the same null and empty outcomes
		/// as the other list queries.
		/// </summary>
		public DestQueues GetDestQueues()
		{
			try
			{
				ValidateAdminRights();
				DestQueues Queues = new DestQueues();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("GetDestQueues");
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						Queues.Load(Archive);
					}
					return Queues;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// This function is called to get the string table from the server based on the folder name passed.
		/// </summary>
		public StringTable GetStringTable(string PrimaryFolder)
		{
			// Sends the operation name and then PrimaryFolder, passed as given. The reply fills
			// one StringTable.
			try
			{
				ValidateAdminRights();
				StringTable strTable = new StringTable();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("GetStringTable");
					AArchive.AddString(PrimaryFolder);
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						strTable.Load(Archive);
					}
					return strTable;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Queues an add in arStringTable without contacting the server. Rights are checked at
		/// queue time, so a failed check throws here and nothing is appended. Each entry starts
		/// with an action byte, 1 here, followed by folder, name and value.
		/// </summary>
		public void AddStringTableEntry(string PrimaryFolder, string Name, string Value)
		{
			ValidateAdminRights();
			// Starts the batch lazily. The operation name is written once, before the first entry,
			// so every queued entry shares one SaveStringTable request.
			if (arStringTable == null)
			{
				arStringTable = new ArchiveX();
				arStringTable.AddString("SaveStringTable");
			}
			
			arStringTable.AddByte(1);
			arStringTable.AddString(PrimaryFolder);
			arStringTable.AddString(Name);
			arStringTable.AddString(Value);
		}

		/// <summary>
		/// Action byte 2 marks this entry kind. InitialName is written before Name and Value, so an
		/// edit entry has four strings where an add has three.
		/// </summary>
		public void EditStringTableEntry(string PrimaryFolder, string InitialName, string Name, string Value)
		{
			ValidateAdminRights();
			if (arStringTable == null)
			{
				arStringTable = new ArchiveX();
				arStringTable.AddString("SaveStringTable");
			}
			
			arStringTable.AddByte(2);
			arStringTable.AddString(PrimaryFolder);
			arStringTable.AddString(InitialName);
			arStringTable.AddString(Name);
			arStringTable.AddString(Value);
		}

		/// <summary>
		/// Action byte 3, followed only by folder and name. A batch keeps call order, so an Add
		/// followed by a Delete appends 1, folder, name, value and then 3, folder, name.
		/// </summary>
		public void DeleteStringTableEntry(string PrimaryFolder, string Name)
		{
			ValidateAdminRights();
			if (arStringTable == null)
			{
				arStringTable = new ArchiveX();
				arStringTable.AddString("SaveStringTable");
			}
			
			arStringTable.AddByte(3);
			arStringTable.AddString(PrimaryFolder);
			arStringTable.AddString(Name);
		}

		/// <summary>
		/// Sends the queued batch as a Request message. With nothing queued it returns false
		/// without contacting the server.
		/// </summary>
		public bool UpdateStringTable()
		{
			try
			{
				ValidateAdminRights();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (! Information.IsNothing(arStringTable))
				{
					// The field is cleared before the client check and before the call. The batch
					// is therefore discarded when there is no client (false is returned) or when
					// Call throws, and the entries must be queued again in those cases.
					AArchive = arStringTable;
					arStringTable = null;
					if (!Information.IsNothing(Server.CSCClient))
					{
						AArchive.Update();
						// The reply is not read; true means only that Call returned without an
						// exception.
						Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Request);
						return true;
					}
					else
					{
						return false;
					}
				}
				return false;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// The request is built before the client check and dropped, with false returned, when
		/// there is no client. The queue id and the interval are both sent as Int32, in that order.
		/// </summary>
		public bool UpdateDestQueue(int DestQueueID, int Interval)
		{
			try
			{
				ValidateAdminRights();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				AArchive.AddString("SaveDestQueue");
				AArchive.AddInt32(DestQueueID);
				AArchive.AddInt32(Interval);
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.Update();
					Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Request);
					return true;
				}
				else
				{
					return false;
				}
				
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Same shape as UpdateDestQueue with only the queue id. The reply is ignored.
		/// </summary>
		public bool RefreshDestQueue(int DestQueueID)
		{
			try
			{
				ValidateAdminRights();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				AArchive.AddString("RefreshDestQueue");
				AArchive.AddInt32(DestQueueID);
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.Update();
					Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Request);
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Does not call ValidateAdminRights, like GetUserManagerType, GetUsers, GetGroups and
		/// Export. It needs a client but not a logged-on admin.
		/// </summary>
		public Domains GetDomains()
		{
			try
			{
				Domains Doms = new Domains();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("GetDomains");
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						Doms.Load(Archive);
					}
					return Doms;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// This function is used to get the code details for a particular code id from the server.
		/// </summary>
		/// <param name="CodeID">The unique id of the code</param>
		/// <returns>A code item</returns>
		public CodeItem GetCodeItem(long CodeID)
		{
			// The code id is sent as Int64, and the reply is loaded into a single CodeItem instead
			// of a collection. A null reply still returns the new, unloaded item.
			try
			{
				ValidateAdminRights();
				CodeItem Item = new CodeItem();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("GetCodeItem");
					AArchive.AddInt64(CodeID);
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						Item.Load(Archive);
					}
					return Item;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// The id is sent as Int64. A null reply gives an empty details object, and a missing
		/// client gives null.
		/// </summary>
		public IPCErrorDetails GetIPCErrorDetails(long ID)
		{
			try
			{
				ValidateAdminRights();
				IPCErrorDetails Errors = new IPCErrorDetails();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("GetIPCErrorDetails");
					AArchive.AddInt64(ID);
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						Errors.Load(Archive);
					}
					return Errors;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Same shape as GetIPCErrorDetails, under the GetIPCReturnErrorDetails operation name and
		/// result type.
		/// </summary>
		public IPCReturnErrorDetails GetIPCReturnErrorDetails(long ID)
		{
			try
			{
				ValidateAdminRights();
				IPCReturnErrorDetails Errors = new IPCReturnErrorDetails();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("GetIPCReturnErrorDetails");
					AArchive.AddInt64(ID);
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						Errors.Load(Archive);
					}
					return Errors;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Sends the process instance id before the error id, both narrowed with checked Int32
		/// conversions, then the code text. An id above int.MaxValue throws before anything is
		/// sent. The reply is ignored, and true is returned once Call returns.
		/// </summary>
		public bool RepairError(long ErrorID, long ProcInstID, string CodeText)
		{
			try
			{
				ValidateAdminRights();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("RepairError");
					AArchive.AddInt32(checked((int) ProcInstID));
					AArchive.AddInt32(checked((int) ErrorID));
					AArchive.AddString(CodeText);
					AArchive.Update();
					Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Request);
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Field order is error id (checked Int32), server name, port, connection string, process
		/// name. All of these travel inside this one request to the connected server; no connection
		/// to K2Server is made here.
		/// </summary>
		public bool RepairIPCError(long ErrorID, string K2Server, int Port, string Constr, string Process)
		{
			try
			{
				ValidateAdminRights();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("RepairIPCError");
					AArchive.AddInt32(checked((int) ErrorID));
					AArchive.AddString(K2Server);
					AArchive.AddInt32(Port);
					AArchive.AddString(Constr);
					AArchive.AddString(Process);
					AArchive.Update();
					Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Request);
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Like RepairIPCError, without the connection string and process fields.
		/// </summary>
		public bool RepairIPCReturnError(long ErrorID, string K2Server, int Port)
		{
			try
			{
				ValidateAdminRights();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("RepairIPCReturnError");
					AArchive.AddInt32(checked((int) ErrorID));
					AArchive.AddString(K2Server);
					AArchive.AddInt32(Port);
					AArchive.Update();
					Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Request);
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Sends the same RepairError request as the three-argument overload with the process
		/// instance field fixed at 0, so for ErrorID 7 the fields are 0, 7, CodeText.
		/// </summary>
		public bool RepairError(long ErrorID, string CodeText)
		{
			try
			{
				ValidateAdminRights();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("RepairError");
					AArchive.AddInt32(0);
					AArchive.AddInt32(checked((int) ErrorID));
					AArchive.AddString(CodeText);
					AArchive.Update();
					Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Request);
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Sends StartStoppedProcessInstance with one instance id, narrowed with a checked Int32
		/// conversion. The reply is ignored.
		/// </summary>
		public bool StartProcessInstances(long ProcInstID)
		{
			try
			{
				ValidateAdminRights();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("StartStoppedProcessInstance");
					AArchive.AddInt32(checked((int) ProcInstID));
					AArchive.Update();
					Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Request);
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Sends StopProcessInstance with the same single-id layout as StartProcessInstances.
		/// </summary>
		public bool StopProcessInstances(long ProcInstID)
		{
			try
			{
				ValidateAdminRights();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("StopProcessInstance");
					AArchive.AddInt32(checked((int) ProcInstID));
					AArchive.Update();
					Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Request);
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// RemoveProcessInstance carries the instance id followed by DeleteLogEntries as a Boolean.
		/// </summary>
		public bool DeleteProcessInstances(long ProcInstID, bool DeleteLogEntries)
		{
			try
			{
				ValidateAdminRights();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("RemoveProcessInstance");
					AArchive.AddInt32(checked((int) ProcInstID));
					AArchive.AddBool(DeleteLogEntries);
					AArchive.Update();
					Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Request);
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// With a client there are three outcomes. A reply whose first string equals
		/// ACTIVEDIRECTORY gives ActiveDirectory, any other string gives External, and a null reply
		/// gives Unknown. Without a client the method returns 0, which is none of the named values.
		/// </summary>
		public UserManagerType GetUserManagerType()
		{
			try
			{
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddVersion(Server.CSCClient.Version);
					AArchive.AddString("GetUserManagerType");
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						// Binary comparison, so a reply of "ADS" matches while "Ads" falls through
						// to External.
						if (Operators.CompareString(Archive.GetString(), ACTIVEDIRECTORY, false) == 0)
						{
							return UserManagerType.ActiveDirectory;
						}
						else
						{
							return UserManagerType.External;
						}
					}
					else
					{
						return UserManagerType.Unknown;
					}
				}
				return default(UserManagerType);
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// These overloads chain to the four-argument GetUsers with null for the missing filters,
		/// so GetUsers("a") runs GetUsers("a", null, null) and then GetUsers("a", null, null, "").
		/// </summary>
		public Users GetUsers(string UserName)
		{
			return GetUsers(UserName, null, null);
		}

		public Users GetUsers(string UserName, string Description)
		{
			return GetUsers(UserName, Description, null);
		}

		public Users GetUsers(string UserName, string Description, string EmailAddress)
		{
			// The LDAP path is fixed to an empty string here, and it is only sent when the client
			// version is at least 2.
			string LDAPPath = "";
			return GetUsers(UserName, Description, EmailAddress, LDAPPath);
		}

		/// <summary>
		/// Normalizes each filter before sending. Null, empty, or a value that trims to "*", "**"
		/// or "==" becomes the empty string. Other values keep their original spacing, because only
		/// the comparisons use Trim, so " ab " is sent as " ab " while " * " is sent as "". The
		/// version goes first, then GetUsers and the three filters.
		/// </summary>
		public Users GetUsers(string UserName, string Description, string EmailAddress, string LDAPPath)
		{
			
			try
			{
				Users Usrs = new Users();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddVersion(Server.CSCClient.Version);
					if (UserName != null)
					{
						if (UserName.Length == 0)
						{
							UserName = "";
						}
						else if (Operators.CompareString(UserName.Trim(), "*", false) == 0)
						{
							UserName = "";
						}
						else if (Operators.CompareString(UserName.Trim(), "**", false) == 0)
						{
							UserName = "";
						}
						else if (Operators.CompareString(UserName.Trim(), "==", false) == 0)
						{
							UserName = "";
						}
					}
					else
					{
						UserName = "";
					}
					if (Description != null)
					{
						if (Description.Length == 0)
						{
							Description = "";
						}
						else if (Operators.CompareString(Description.Trim(), "*", false) == 0)
						{
							Description = "";
						}
						else if (Operators.CompareString(Description.Trim(), "**", false) == 0)
						{
							Description = "";
						}
						else if (Operators.CompareString(Description.Trim(), "==", false) == 0)
						{
							Description = "";
						}
					}
					else
					{
						Description = "";
					}
					if (EmailAddress != null)
					{
						if (EmailAddress.Length == 0)
						{
							EmailAddress = "";
						}
						else if (Operators.CompareString(EmailAddress.Trim(), "*", false) == 0)
						{
							EmailAddress = "";
						}
						else if (Operators.CompareString(EmailAddress.Trim(), "**", false) == 0)
						{
							EmailAddress = "";
						}
						else if (Operators.CompareString(EmailAddress.Trim(), "==", false) == 0)
						{
							EmailAddress = "";
						}
					}
					else
					{
						EmailAddress = "";
					}
					AArchive.AddString("GetUsers");
					AArchive.AddString(UserName);
					AArchive.AddString(Description);
					AArchive.AddString(EmailAddress);
					// Servers at version 2 or higher also get the LDAP path; for lower versions
					// the request ends after the e-mail filter. The version goes through
					// Convert.ToInt32, so a value that cannot be converted throws and is
					// rewrapped.
					if (Convert.ToInt32((Server.CSCClient.Version)) >= 2)
					{
						AArchive.AddString(LDAPPath);
					}
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						Usrs.Load(Archive);
					}
					return Usrs;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		public Groups GetGroups(string GroupName)
		{
			// GetGroups(name) and GetGroups(name, description) both end in the three-argument
			// overload with an empty LDAP path, and a null description is normalized there.
			return GetGroups(GroupName, null);
		}

		public Groups GetGroups(string GroupName, string Description)
		{
			return GetGroups(GroupName, Description, "");
		}

		/// <summary>
		/// Applies the same wildcard normalization as GetUsers to the group name and description.
		/// It then sends version, GetGroups, name, description and, from version 2, the LDAP path.
		/// </summary>
		public Groups GetGroups(string GroupName, string Description, string LDAPPath)
		{
			
			try
			{
				Groups Grps = new Groups();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddVersion(Server.CSCClient.Version);
					if (GroupName != null)
					{
						if (GroupName.Length == 0)
						{
							GroupName = "";
						}
						else if (Operators.CompareString(GroupName.Trim(), "*", false) == 0)
						{
							GroupName = "";
						}
						else if (Operators.CompareString(GroupName.Trim(), "**", false) == 0)
						{
							GroupName = "";
						}
						else if (Operators.CompareString(GroupName.Trim(), "==", false) == 0)
						{
							GroupName = "";
						}
					}
					else
					{
						GroupName = "";
					}
					if (Description != null)
					{
						if (Description.Length == 0)
						{
							Description = "";
						}
						else if (Operators.CompareString(Description.Trim(), "*", false) == 0)
						{
							Description = "";
						}
						else if (Operators.CompareString(Description.Trim(), "**", false) == 0)
						{
							Description = "";
						}
						else if (Operators.CompareString(Description.Trim(), "==", false) == 0)
						{
							Description = "";
						}
					}
					else
					{
						Description = "";
					}
					AArchive.AddString("GetGroups");
					AArchive.AddString(GroupName);
					AArchive.AddString(Description);
					if (Convert.ToInt32((Server.CSCClient.Version)) >= 2)
					{
						
						AArchive.AddString(LDAPPath);
					}
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						Grps.Load(Archive);
					}
					return Grps;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Sends version, operation name and user name, and loads the reply into a Permissions
		/// collection. GetGroupPermissions below differs only in operation name and argument.
		/// </summary>
		public Permissions GetUserPermissions(string UserName)
		{
			try
			{
				ValidateAdminRights();
				Permissions Permissions = new Permissions();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddVersion(Server.CSCClient.Version);
					AArchive.AddString("GetUserPermissions");
					AArchive.AddString(UserName);
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						Permissions.Load(Archive);
					}
					return Permissions;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Group counterpart of GetUserPermissions, sending GetGroupPermissions and the group name.
		/// </summary>
		public Permissions GetGroupPermissions(string GroupName)
		{
			try
			{
				ValidateAdminRights();
				Permissions Permissions = new Permissions();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddVersion(Server.CSCClient.Version);
					AArchive.AddString("GetGroupPermissions");
					AArchive.AddString(GroupName);
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						Permissions.Load(Archive);
					}
					return Permissions;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Queries by process set instead of by user. The id is already an int and is sent
		/// unchanged.
		/// </summary>
		public Permissions GetProcessUserPermissions(int ProcSetID)
		{
			try
			{
				ValidateAdminRights();
				Permissions Permissions = new Permissions();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddVersion(Server.CSCClient.Version);
					AArchive.AddString("GetProcSetUserPermissions");
					AArchive.AddInt32(ProcSetID);
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						Permissions.Load(Archive);
					}
					return Permissions;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Group counterpart of GetProcessUserPermissions, using GetProcSetGroupPermissions.
		/// </summary>
		public Permissions GetProcessGroupPermissions(int ProcSetId)
		{
			try
			{
				ValidateAdminRights();
				Permissions Permissions = new Permissions();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddVersion(Server.CSCClient.Version);
					AArchive.AddString("GetProcSetGroupPermissions");
					AArchive.AddInt32(ProcSetId);
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						Permissions.Load(Archive);
					}
					return Permissions;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// SaveRights requests share one layout: version, operation name, a target byte, a key,
		/// then one record per permission. This class uses byte 0 for a process set's users, 1 for
		/// its groups, 2 for one user and 3 for one group. A null oPermissions sends nothing and
		/// returns false, while an empty collection still sends the header and returns true.
		/// </summary>
		public bool UpdateUserPermissions(string UserName, Permissions oPermissions)
		{
			try
			{
				ValidateAdminRights();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddVersion(Server.CSCClient.Version);
					if (!Information.IsNothing(oPermissions))
					{
						AArchive.AddString("SaveRights");
						AArchive.AddByte(2);
						AArchive.AddString(UserName);
						// For a user target, each record starts with the process set id (checked
						// Int32), then Admin, Start, View and ViewPart, with ServerEvent only from
						// version 2. On version 2, two entries add 2 x 6 = 12 fields after the
						// header.
						foreach (ProcSetPermissions Perm in oPermissions)
						{
							AArchive.AddInt32(checked((int) Perm.ProcSetID));
							AArchive.AddBool(Perm.Admin);
							AArchive.AddBool(Perm.Start);
							AArchive.AddBool(Perm.View);
							AArchive.AddBool(Perm.ViewPart);
							if (Convert.ToInt32((Server.CSCClient.Version)) >= 2)
							{
								AArchive.AddBool(Perm.ServerEvent);
							}
						}
						AArchive.Update();
						Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Request);
						return true;
					}
				}
				
				return false;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Group form of UpdateUserPermissions: target byte 3 with the group name as key, and the
		/// same per-set record.
		/// </summary>
		public bool UpdateGroupPermissions(string GroupName, Permissions oPermissions)
		{
			try
			{
				ValidateAdminRights();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddVersion(Server.CSCClient.Version);
					if (!Information.IsNothing(oPermissions))
					{
						AArchive.AddString("SaveRights");
						AArchive.AddByte(3);
						AArchive.AddString(GroupName);
						foreach (ProcSetPermissions Perm in oPermissions)
						{
							AArchive.AddInt32(checked((int) Perm.ProcSetID));
							AArchive.AddBool(Perm.Admin);
							AArchive.AddBool(Perm.Start);
							AArchive.AddBool(Perm.View);
							AArchive.AddBool(Perm.ViewPart);
							if (Convert.ToInt32((Server.CSCClient.Version)) >= 2)
							{
								AArchive.AddBool(Perm.ServerEvent);
							}
						}
						AArchive.Update();
						Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Request);
						return true;
					}
				}
				
				return false;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Target byte 0 keys the request by process set, and each record begins with Perm.UserName
		/// instead of a process set id.
		/// </summary>
		public bool UpdateProcUserPermissions(int ProcSetID, Permissions oPermissions)
		{
			try
			{
				ValidateAdminRights();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddVersion(Server.CSCClient.Version);
					if (!Information.IsNothing(oPermissions))
					{
						AArchive.AddString("SaveRights");
						AArchive.AddByte(0);
						AArchive.AddInt32(ProcSetID);
						foreach (ProcSetPermissions Perm in oPermissions)
						{
							AArchive.AddString(Perm.UserName);
							AArchive.AddBool(Perm.Admin);
							AArchive.AddBool(Perm.Start);
							AArchive.AddBool(Perm.View);
							AArchive.AddBool(Perm.ViewPart);
							if (Convert.ToInt32((Server.CSCClient.Version)) >= 2)
							{
								AArchive.AddBool(Perm.ServerEvent);
							}
						}
						AArchive.Update();
						Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Request);
						return true;
					}
				}
				
				return false;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Target byte 1, keyed by process set, with Perm.GroupName leading each record.
		/// </summary>
		public bool UpdateProcGroupPermissions(int ProcSetID, Permissions oPermissions)
		{
			try
			{
				ValidateAdminRights();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddVersion(Server.CSCClient.Version);
					if (!Information.IsNothing(oPermissions))
					{
						AArchive.AddString("SaveRights");
						AArchive.AddByte(1);
						AArchive.AddInt32(ProcSetID);
						foreach (ProcSetPermissions Perm in oPermissions)
						{
							AArchive.AddString(Perm.GroupName);
							AArchive.AddBool(Perm.Admin);
							AArchive.AddBool(Perm.Start);
							AArchive.AddBool(Perm.View);
							AArchive.AddBool(Perm.ViewPart);
							if (Convert.ToInt32((Server.CSCClient.Version)) >= 2)
							{
								AArchive.AddBool(Perm.ServerEvent);
							}
						}
						AArchive.Update();
						Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Request);
						return true;
					}
				}
				
				return false;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Sends SaveProcVerDefault with the process set name and the process id. The reply is
		/// ignored, and true is returned once Call returns.
		/// </summary>
		public bool SetDefaultProcess(string ProcSetName, int ProcessID)
		{
			try
			{
				ValidateAdminRights();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("SaveProcVerDefault");
					AArchive.AddString(ProcSetName);
					AArchive.AddInt32(ProcessID);
					AArchive.Update();
					Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Request);
					return true;
				}
				return false;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Writes the Server object's settings back in two calls. The first is an Admin
		/// UpdateServerSettings request with XML settings plus database, thread pool and trace
		/// values. The second is a Request SaveAnonymous carrying the anonymous flag. The result is
		/// text: "True" after both calls, "False" without a client.
		/// </summary>
		public string UpdateServerSettings()
		{
			try
			{
				ValidateAdminRights();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				string Query = "";
				// The name and ServerID are added before the client check, so without a client
				// this partly built request is simply dropped.
				AArchive.AddString("UpdateServerSettings");
				AArchive.AddInt32(Server.ServerID);
				if (!Information.IsNothing(Server.CSCClient))
				{
					// The settings are built as XML by plain concatenation. Text values are
					// escaped so that they stay inside their attribute.
					Query += "<Root>";
					Query += "<ServerSetting Name=\"Anonymous\"";
					// Conversions.ToString writes this Boolean as "True" or "False".
					Query += " Value=\"" + Conversions.ToString(Server.AllowAnonymous) + "\"/>";
					// Captured here so the second request sends the same value that went into the
					// XML.
					bool Anon = Server.AllowAnonymous;
					Query += "<ServerSetting Name=\"UMName\"";
					// For example, a name a"b&c is written as a&quot;b&amp;c.
					Query += " Value=\"" + System.Security.SecurityElement.Escape(Server.UMName) + "\"/>";
					Query += "<ServerSetting Name=\"UMAssembly\"";
					Query += " Value=\"" + System.Security.SecurityElement.Escape(Server.UMAssembly) + "\"/>";
					Query += "<ServerSetting Name=\"UMType\"";
					Query += " Value=\"" + System.Security.SecurityElement.Escape(Server.UMType) + "\"/>";
					Query += "<ServerSetting Name=\"UMData\"";
					Query += " Value=\"" + System.Security.SecurityElement.Escape(Server.UMData) + "\"/>";
					Query += "<ServerSetting Name=\"IPCRetryCount\"";
					Query += " Value=\"" + Conversions.ToString(Server.IPCRetryCount) + "\"/>";
					Query += "<ServerSetting Name=\"IPCRetryInterval\"";
					Query += " Value=\"" + Conversions.ToString(Server.IPCRetryInterval) + "\"/>";

					Query += "<ServerSetting Name=\"ManagedUsers\"";
					Query += " Value=\"" + Conversions.ToString(Server.ManagedUsersEnableForWorklist) + "\"/>";

					Query += "</Root>";

					// After the XML come the main database settings, then the log database
					// settings, thread pooling, framework version and trace settings, in exactly
					// this order.
					AArchive.AddString(Query);
					AArchive.AddString(Server.DBServer);
					AArchive.AddString(Server.DBName);
					AArchive.AddString(Server.DBUser);
					AArchive.AddString(Server.DBPassword);
					AArchive.AddBool(Server.DBUseWinAuth);
					AArchive.AddString(Server.LogDBServer);
					AArchive.AddString(Server.LogDBName);
					AArchive.AddString(Server.LogDBUser);
					AArchive.AddString(Server.LogDBPassword);
					AArchive.AddBool(Server.LogDBUseWinAuth);
					AArchive.AddString(Server.ThreadPooling);
					// Both pool counts are narrowed with checked Int16 conversions, so a count
					// above 32767 throws before either request is sent.
					AArchive.AddInt16(checked((short) Server.ThreadPoolingCount));
					AArchive.AddString(Server.LogThreadPoolingPriority);
					AArchive.AddInt16(checked((short) Server.LogThreadPoolingCount));
					AArchive.AddString(Server.FrameworkVersion);
					AArchive.AddBool(Server.Trace);
					AArchive.AddString(Server.TraceFile);
					AArchive.Update();
					// The reply to the settings request is not read.
					Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					AArchive = null;
					// A fresh archive is used so that none of the settings fields precede
					// SaveAnonymous in the second request.
					AArchive = new ArchiveX();
					AArchive.AddString("SaveAnonymous");
					AArchive.AddBool(Anon);
					AArchive.Update();
					Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Request);
					// Conversions.ToString(true) yields "True", so callers comparing the result
					// must expect that text.
					return Conversions.ToString(true);
				}
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
			
			return Conversions.ToString(false);
		}

		/// <summary>
		/// Activities of one process instance by id. GetProcActivities below uses the same layout
		/// with a process id.
		/// </summary>
		public Activities GetProcInstActivities(int ProcInstId)
		{
			try
			{
				ValidateAdminRights();
				Activities Acts = new Activities();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("GetProcInstActivities");
					AArchive.AddInt32(ProcInstId);
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						Acts.Load(Archive);
					}
					return Acts;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}
		
		public enum IPCErrorType : int
		{
			IPCSend = 20, 
			IPCReturn = 21,
			IPCFetch = 22, 
			IPCDelete = 23
		}
		
		/// <summary>
		/// Same request shape as GetProcInstActivities, under the GetProcActivities name.
		/// </summary>
		public Activities GetProcActivities(int ProcId)
		{
			
			try
			{
				ValidateAdminRights();
				Activities Acts = new Activities();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("GetProcActivities");
					AArchive.AddInt32(ProcId);
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						Acts.Load(Archive);
					}
					return Acts;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Events of one activity, loaded into an Events collection.
		/// </summary>
		public Events GetActivityEvents(int ActId)
		{
			try
			{
				ValidateAdminRights();
				Events Evts = new Events();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("GetActivityEvents");
					AArchive.AddInt32(ActId);
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						Evts.Load(Archive);
					}
					return Evts;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Sends the process id and then the activity id. GetActivityXmlFields uses the same pair
		/// for XML fields.
		/// </summary>
		public ActivityDataFields GetActivityDataFields(int ProcId, int ActId)
		{
			try
			{
				ValidateAdminRights();
				ActivityDataFields ADF = new ActivityDataFields();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("GetActivityDataFields");
					AArchive.AddInt32(ProcId);
					AArchive.AddInt32(ActId);
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						ADF.Load(Archive);
					}
					return ADF;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Process-level data fields, keyed by process id only.
		/// </summary>
		public ProcessDataFields GetProcessDataFields(int ProcId)
		{
			try
			{
				ValidateAdminRights();
				ProcessDataFields PDF = new ProcessDataFields();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("GetProcessDataFields");
					AArchive.AddInt32(ProcId);
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						PDF.Load(Archive);
					}
					return PDF;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// XML-field counterpart of GetProcessDataFields with the same single id.
		/// </summary>
		public ProcessXmlFields GetProcessXmlFields(int ProcId)
		{
			try
			{
				ValidateAdminRights();
				ProcessXmlFields PXF = new ProcessXmlFields();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("GetProcessXmlFields");
					AArchive.AddInt32(ProcId);
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						PXF.Load(Archive);
					}
					return PXF;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Same request shape as GetActivityDataFields, under the GetActivityXmlFields name.
		/// </summary>
		public ActivityXmlFields GetActivityXmlFields(int ProcId, int ActId)
		{
			try
			{
				ValidateAdminRights();
				ActivityXmlFields ADF = new ActivityXmlFields();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("GetActivityXmlFields");
					AArchive.AddInt32(ProcId);
					AArchive.AddInt32(ActId);
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						ADF.Load(Archive);
					}
					return ADF;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Sends the instance id, the activity name and a constant false as the last field. The
		/// reply is not read.
		/// </summary>
		public bool GotoActivity(int ProcInstID, string ActivityName)
		{
			try
			{
				ValidateAdminRights();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("GotoActivity");
					AArchive.AddInt32(ProcInstID);
					AArchive.AddString(ActivityName);
					AArchive.AddBool(false);
					AArchive.Update();
					Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Request);
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Sends version and operation name, then five text filters (destination, process,
		/// activity, event, folio) and two dates. Null texts become empty strings and null date
		/// texts DateTime.MinValue. Other date text is parsed by Conversions.ToDate and throws if
		/// it cannot be parsed.
		/// </summary>
		public WorkListItems GetWorkListItems(string Destination = null, string ProcessName = null, string ActivityName = null, string EventName = null, string Folio = null, string FromDate = null, string ToDate = null)
		{
			
			try
			{
				ValidateAdminRights();
				WorkListItems WListItems = new WorkListItems();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddVersion(Server.CSCClient.Version);
					AArchive.AddString("GetWorkListItems");
					if (Information.IsNothing(Destination))
					{
						AArchive.AddString("");
					}
					else
					{
						AArchive.AddString(Destination);
					}
					if (Information.IsNothing(ProcessName))
					{
						AArchive.AddString("");
					}
					else
					{
						AArchive.AddString(ProcessName);
					}
					if (Information.IsNothing(ActivityName))
					{
						AArchive.AddString("");
					}
					else
					{
						AArchive.AddString(ActivityName);
					}
					if (Information.IsNothing(EventName))
					{
						AArchive.AddString("");
					}
					else
					{
						AArchive.AddString(EventName);
					}
					if (Information.IsNothing(Folio))
					{
						AArchive.AddString("");
					}
					else
					{
						AArchive.AddString(Folio);
					}
					if (Information.IsNothing(FromDate))
					{
						AArchive.AddDateTime(System.DateTime.MinValue);
					}
					else
					{
						AArchive.AddDateTime(Conversions.ToDate(FromDate));
					}
					if (Information.IsNothing(ToDate))
					{
						AArchive.AddDateTime(System.DateTime.MinValue);
					}
					else
					{
						AArchive.AddDateTime(Conversions.ToDate(ToDate));
					}
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						WListItems.Load(Archive);
					}
					return WListItems;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// DateTime overload of GetWorkListItems. The request layout is the same, but the dates are
		/// taken as values instead of being parsed.
		/// </summary>
		public WorkListItems GetWorkListItems(System.DateTime FromDate, System.DateTime ToDate, string Destination = null, string ProcessName = null, string ActivityName = null, string EventName = null, string Folio = null)
		{
			try
			{
				ValidateAdminRights();
				WorkListItems worklistItems = new WorkListItems();
				ArchiveX archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddVersion(Server.CSCClient.Version);
					AArchive.AddString("GetWorkListItems");
					if (Information.IsNothing(Destination))
					{
						AArchive.AddString("");
					}
					else
					{
						AArchive.AddString(Destination);
					}
					if (Information.IsNothing(ProcessName))
					{
						AArchive.AddString("");
					}
					else
					{
						AArchive.AddString(ProcessName);
					}
					if (Information.IsNothing(ActivityName))
					{
						AArchive.AddString("");
					}
					else
					{
						AArchive.AddString(ActivityName);
					}
					if (Information.IsNothing(EventName))
					{
						AArchive.AddString("");
					}
					else
					{
						AArchive.AddString(EventName);
					}
					if (Information.IsNothing(Folio))
					{
						AArchive.AddString("");
					}
					else
					{
						AArchive.AddString(Folio);
					}
					if (Information.IsNothing(FromDate))
					{
						AArchive.AddDateTime(System.DateTime.MinValue);
					}
					else
					{
						AArchive.AddDateTime(FromDate);
					}
					if (Information.IsNothing(ToDate))
					{
						AArchive.AddDateTime(System.DateTime.MinValue);
					}
					else
					{
						AArchive.AddDateTime(ToDate);
					}
					AArchive.Update();
					archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					
					if (!Information.IsNothing(archive))
					{
						worklistItems.Load(archive);												
					}
					return worklistItems;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}

		}

		/// <summary>
		/// Sends the worklist item id and the target user name. True means only that Call returned.
		/// </summary>
		public bool RedirectWorklistItem(int WorklistItemID, string UserName)
		{
			try
			{
				ValidateAdminRights();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("RedirectWorklistItem");
					AArchive.AddInt32(WorklistItemID);
					AArchive.AddString(UserName);
					AArchive.Update();
					Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Request);
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// The one method whose catch returns false instead of rethrowing. A failed rights check, a
		/// missing login and a failing call therefore all look the same to the caller as having no
		/// client.
		/// </summary>
		public bool ReleaseWorklistItem(int WorklistItemID)
		{
			try
			{
				ValidateAdminRights();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("ReleaseWorklistItem");
					AArchive.AddInt32(WorklistItemID);
					AArchive.Update();
					Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Request);
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Sends the whole list of server users as one SaveServerUsers request under the Security
		/// message type. Each entry adds UserName, Admin and Export, plus CanImpersonate when the
		/// client version is 10 or more, so three users on version 10 give 12 fields after the
		/// name.
		/// </summary>
		public bool UpdateAdminUsers(AdminPermissions oAdminPermissions)
		{
			try
			{
				ValidateAdminRights();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddVersion(Server.CSCClient.Version);
					AArchive.AddString("SaveServerUsers");
					int i;
					// Count - 1 bounds the inclusive loop; with Count 0, loopTo is -1 and the body
					// is skipped, sending only version and name. A null oAdminPermissions throws
					// here and is rewrapped.
					int loopTo = oAdminPermissions.Count - 1;
					for (i = 0; i <= loopTo; i++)
					{
						AArchive.AddString(oAdminPermissions[i].UserName);
						AArchive.AddBool(oAdminPermissions[i].Admin);
						AArchive.AddBool(oAdminPermissions[i].Export);
						if (Convert.ToInt32((Server.CSCClient.Version)) >= 10)
						{
							AArchive.AddBool(oAdminPermissions[i].CanImpersonate);
						}
					}
					AArchive.Update();
					Server.CSCClient.Call(AArchive, ServerUsersMessage);
					return true;
				}
				return false;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Admin query GetAdminExportUsers with the version first, loaded into the same
		/// AdminPermissions type that UpdateAdminUsers sends.
		/// </summary>
		public AdminPermissions GetAdminPermissions()
		{
			try
			{
				ValidateAdminRights();
				AdminPermissions Permissions = new AdminPermissions();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddVersion(Server.CSCClient.Version);
					AArchive.AddString("GetAdminExportUsers");
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						Permissions.Load(Archive);
					}
					return Permissions;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		public bool RemoveAdminUsers(string UserName)
		{
			try
			{
				ValidateAdminRights();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				bool RetBool = false;
				// Refuses to remove the logged-on user. Both names are upper-cased and trimmed, so
				// "user1 " and "USER1" match and throw before any request is built. UserName must
				// not be null.
				if (Operators.CompareString(UserName.ToUpper().Trim(), (Server.LoggedOnUser.ToUpper().Trim()), false) == 0)
				{
					throw new Exception("The Currently logged on user cannot delete itself from the Admin users");
				}
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("RemoveAdminUsers");
					AArchive.AddString(UserName);
					AArchive.Update();
					// Uses ServerUsersMessage like UpdateAdminUsers and reads a Boolean from the
					// reply. A null reply gives false.
					Archive = Server.CSCClient.Call(AArchive, ServerUsersMessage);
					if (! Information.IsNothing(Archive))
					{
						RetBool = Archive.GetBool();
					}
					return RetBool;
				}
				return false;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Does not check admin rights. Sends the export XML and then, for each entry, file name,
		/// modified date and file bytes. No count field is written, and with Count 0 only the name
		/// and XML go out.
		/// </summary>
		public bool Export(Export ExportObj)
		{
			try
			{
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("Export");
					AArchive.AddString(ExportObj.Xml);
					int i;
					int loopTo = ExportObj.Count - 1;
					for (i = 0; i <= loopTo; i++)
					{
						AArchive.AddString(ExportObj[i].FileName);
						AArchive.AddDateTime(ExportObj[i].ModifiedDate);
						AArchive.AddByteArray(ExportObj[i].FileBytes);
					}
					AArchive.Update();
					Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Request);
					return true;
				}
				return false;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		/// <summary>
		/// Name-only Admin query, loaded into a ServerList. Returns an empty list on a null reply
		/// and null without a client.
		/// </summary>
		public ServerList GetServerList()
		{
			try
			{
				ValidateAdminRights();
				ServerList SList = new ServerList();
				ArchiveX Archive = new ArchiveX();
				ArchiveX AArchive = new ArchiveX();
				if (!Information.IsNothing(Server.CSCClient))
				{
					AArchive.AddString("GetServerList");
					AArchive.Update();
					Archive = Server.CSCClient.Call(AArchive, Workflow.Client.MessageType.Admin);
					if (! Information.IsNothing(Archive))
					{
						SList.Load(Archive);
					}
					return SList;
				}
				return null;
			}
			catch (Exception exp)
			{
				throw new Exception(exp.Message);
			}
		}

		#endregion

		#region Public Structures and Enums

		internal enum CallApp : int
		{
			ServerCall = 2, 
			KmsvrCall = 3,
			CallBothServerKmsvr = 4
		}
		
		#endregion		

	}
}
