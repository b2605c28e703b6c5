/*
 * Builds the host-server branch of a management tree from a settings XML file and from live
 * connections to each host. HostServerPlugin creates a root HostServerRootItems whose constructor
 * reads host lists through HostServerData and adds one child node per distinct host and port. In
 * the Descriptive view a host node asks the server which services it runs, loads a configured
 * plugin for each known one, and then adds fixed Roles, User Managers, License and Workspace
 * children; in other views it lists the XML-registered hosts as HostedServers. Each connection
 * authenticates either with Forms profile values or by impersonating the request's Windows
 * identity, and the impersonation is undone in a finally block. A SqlException or
 * InvalidOperationException that is read as the database being unreachable is rewrapped with the
 * ex_SqlNotAvailable resource message.
 */
namespace SourceCode.Management.Plugins.HostServer
{
    using System;
    using System.Collections.Generic;
	using System.Security.Principal;
	using System.Web;
	using System.Web.Configuration;
	using System.Web.Security;
	using SourceCode.Hosting.Client.BaseAPI;
	using SourceCode.Hosting.Client;
    using SourceCode.Management.Plugins.Management;
    using SourceCode.Security.UserRoleManager.Client;
    using System.Resources;
    using System.Xml;
    using System.Xml.XPath;
	using System.IO;

    #region HostedServers

    /// <summary>
    /// Host node used in the non-Descriptive view. Expanding it first checks that the host accepts
    /// a login and only then adds its four fixed children.
    /// </summary>
    public class HostedServers : ManagementItem
    {
        #region Constructors

        public HostedServers(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;
        }

        #endregion

        #region Properties

        public override string PluginName
        {
			get
			{
				return Resources.HostServer_PluginName;
			}
        }
        #endregion

        #region Methods

        /// <summary>
        /// The context menu and script fields are set only in the Descriptive view; in any other
        /// view they keep the values ManagementItem gives them.
        /// </summary>
        public override void InitializeItem()
        {
            HasPage = false;
            HasSubItems = true;
            Image = "server16x16.gif";
            if (this.ManagementViewType == ViewType.Descriptive)
            {
                ContextMenuId = "hostServerLicenseItemDesc";
                JScriptFile = "";
                JScriptId = "";
            }
        }

        /// <summary>
        /// Opens a connection to the host named in XData and closes it again, so this works as a
        /// reachability and credential check. If opening throws, the exception leaves before the
        /// Items.Add calls, so a failing host shows no children.
        /// </summary>
        public override void QueryItem()
        {
			BaseAPI b = new BaseAPI(); 
			b.CreateConnection();

			SCConnectionStringBuilder sb = new SCConnectionStringBuilder();
			sb.Host = XData["HostServerName"].ToString();
			// This parse runs before the try, so a non-numeric or negative HostServerPort throws
			// straight to the caller, without the SQL rewrapping below.
			sb.Port = uint.Parse(XData["HostServerPort"].ToString());

			WindowsImpersonationContext wc = null;

			// The comparison is exact and case-sensitive. Any other value of the setting,
			// including a missing one, selects integrated Windows authentication.
			if (WebConfigurationManager.AppSettings["authenticationMode"] == "Forms")
			{
				string currentUser = Membership.GetUser(true).UserName;
				string password = HttpContext.Current.Profile["Access"].ToString();
				string domain = HttpContext.Current.Profile["Domain"].ToString();
				sb.UserID = HttpContext.Current.Profile["CurrentUser"].ToString();
				sb.Password = HttpContext.Current.Profile["Access"].ToString();
				sb.SecurityLabelName = HttpContext.Current.Profile["SecurityLabel"].ToString();
				// AuthData is set in the Forms branches here and in
				// HostServerUserManagers.InitializeItem, but not in the HostServerData connection
				// helpers.
				sb.AuthData = "1";
			}
			else
			{
				sb.Integrated = true;
				// Impersonation starts before the try, and the finally block undoes it. If
				// Impersonate throws, wc stays null and nothing needs undoing.
				wc = Impersonate();
			}

			sb.IsPrimaryLogin = true;

			try
			{
				b.CreateConnection();
				// The connection is opened only when it is not already connected.
				if (!b.Connection.IsConnected)
					b.Connection.Open(sb.ConnectionString);
            }
			catch (System.Data.SqlClient.SqlException SQLex)
			{
				// A SqlException carrying either of the two listed codes is replaced by a
				// resource-message exception that keeps the original's inner exception. Any other
				// SqlException is rethrown.
				if (SQLex.Number == 233 || SQLex.ErrorCode == -2146232060) //SQL Service Not Available
				{
					throw new Exception(Resources.ex_SqlNotAvailable, SQLex.InnerException);
				}
				throw SQLex;
			}
			catch (System.InvalidOperationException ex)
			{
				// An InvalidOperationException counts as "database unavailable" when its source is
				// System.Data or its message mentions ExecuteReader. Otherwise it is rethrown.
				if (string.Equals(ex.Source, "System.Data") || ex.Message.Contains("ExecuteReader"))
				{
                    throw new Exception(Resources.ex_SqlNotAvailable, ex.InnerException);
				}
				throw ex;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				// Impersonation is undone first, so the code that follows, and the rest of the
				// request, run as the application identity again.
				if (wc != null)
				{
					wc.Undo();
				}
				b.Connection.Close();
				b.Connection.Dispose();
				b.DeleteConnection();
				b = null;
			}

			// All four children receive the same XData dictionary object, not copies.
			// HostServerUserManagers adds a SecurityLabel key to it, and that change is visible to
			// the siblings.
			Items.Add(new HostServerRoles(Resources.node_Roles, XData));
			Items.Add(new HostServerUserManagers(Resources.node_UserManagers, XData));
			Items.Add(new LicenseManagement(Resources.node_LicenseManagement, XData));
			Items.Add(new WorkspaceManagement(Resources.node_WorkspaceManagment, XData));
        }
		/// <summary>
		/// Casts the request's user identity to WindowsIdentity. A non-Windows identity makes the
		/// cast throw InvalidCastException. It is called only from the non-Forms branch.
		/// </summary>
		private static WindowsImpersonationContext Impersonate()
		{
			WindowsIdentity wi = (WindowsIdentity)HttpContext.Current.User.Identity;
			return wi.Impersonate();
		}


        #endregion
    }

	/// <summary>
	/// Static helpers that read host lists from the plugin's settings XML and open authenticated
	/// connections for the tree nodes. The path comes from PluginSetting under the
	/// "HostServers"/"ConfigFile" keys.
	/// </summary>
	public class HostServerData
	{
        /// <summary>
        /// Returns one "name|port" string for each managementdata/nlbHosts/add element, in document
        /// order, with the letter case as written and duplicates kept. A missing attribute gives an
        /// empty string from GetAttribute.
        /// </summary>
        public static List<string> GetRegisteredNLBHostServers()
        {
            PluginSetting ps = new PluginSetting();
            FileStream fs = new FileStream(ps.GetPluginSettings("HostServers", "ConfigFile"), FileMode.Open, FileAccess.Read);

            XmlReader xr = XmlReader.Create(fs);

            try
            {
                List<string> regHostServer = new List<string>();
                fs = new FileStream(ps.GetPluginSettings("HostServers", "ConfigFile"), FileMode.Open, FileAccess.Read);
                xr = XmlReader.Create(fs);

                XPathDocument xPathDoc = new XPathDocument(xr);
                XPathNavigator xPathNav = xPathDoc.CreateNavigator();
                XPathNodeIterator xPathNodes = xPathNav.Select("managementdata/nlbHosts/add");

                foreach (XPathNavigator xPathNode in xPathNodes)
                {
                    string serverHostPair = string.Format("{0}|{1}", xPathNode.GetAttribute("hostServerName", ""), xPathNode.GetAttribute("hostServerPort", "")).ToLower();
                    regHostServer.Add(string.Format("{0}|{1}", xPathNode.GetAttribute("hostServerName", ""), xPathNode.GetAttribute("hostServerPort", "")));
                }

                return regHostServer;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                fs.Close();
                fs.Dispose();
                xr.Close();
            }
        }

		/// <summary>
		/// Merges host pairs found by DiscoverHost.Seek for every discoveryPorts/add entry into a
		/// sorted set. Only when discovery yields nothing does it fall back to the
		/// hostedservers/add entries, with names uppercased. Example: Seek returns "srvB|5555",
		/// "srvA|5555", "srvB|5555", and the result is ["srvA|5555", "srvB|5555"].
		/// </summary>
		public static List<string> GetRegisteredHostServers()
		{
			SortedList<string, string> ServerHostList = new SortedList<string, string>();

			PluginSetting ps = new PluginSetting();
			FileStream fs = new FileStream(ps.GetPluginSettings("HostServers", "ConfigFile"), FileMode.Open, FileAccess.Read);

			XmlReader xr = XmlReader.Create(fs);

			try
			{
				List<string> regHostServer = new List<string>();
				fs = new FileStream(ps.GetPluginSettings("HostServers", "ConfigFile"), FileMode.Open, FileAccess.Read);
				xr = XmlReader.Create(fs);

				XPathDocument xPathDoc = new XPathDocument(xr);
				XPathNavigator xPathNav = xPathDoc.CreateNavigator();

                XPathNodeIterator nodeDiscPorts = xPathNav.Select("managementdata/discoveryPorts/add");

                foreach (XPathNavigator discPortNode in nodeDiscPorts)
                {
                    // A port of "0" skips Seek. regHostServer is then the list cleared at the end
                    // of the previous pass, so that entry adds nothing. A missing or non-numeric
                    // port throws FormatException, and timeout is parsed only when the port is
                    // nonzero.
                    if (int.Parse(discPortNode.GetAttribute("port", "")) != 0)
                        regHostServer = DiscoverHost.Seek(int.Parse(discPortNode.GetAttribute("port", "")), int.Parse(discPortNode.GetAttribute("timeout", "")));

                    foreach (string serverHostPair in regHostServer)
					{
						// A discovered pair without '|' makes serverHost[1] throw. Discovered
						// names keep their case, so "a|1" and "A|1" stay as separate entries here.
						string[] serverHost = serverHostPair.Split("|".ToCharArray());
						// Key and value are the same string, so ContainsValue works as the
						// duplicate check. Without it, Add would throw on a repeated key.
						if (!ServerHostList.ContainsValue(string.Format("{0}|{1}", serverHost[0], serverHost[1])))
						{
							ServerHostList.Add(string.Format("{0}|{1}", serverHost[0], serverHost[1]), string.Format("{0}|{1}", serverHost[0], serverHost[1]));
						}
					}
					// The list is cleared so that a later entry with port 0 does not merge the
					// same results again.
					regHostServer.Clear();
				}

				regHostServer.Clear();

				// The hostedservers fallback runs only when every discovery port produced no
				// hosts.
				if (ServerHostList.Count == 0)
				{
					fs = new FileStream(ps.GetPluginSettings("HostServers", "ConfigFile"), FileMode.Open, FileAccess.Read);
					xr = XmlReader.Create(fs);
					
					XPathDocument xPathDocHS = new XPathDocument(xr);
					XPathNavigator xPathNavHS = xPathDocHS.CreateNavigator();

					XPathNodeIterator nodeIteratorHS = xPathNavHS.Select("managementdata/hostedservers/add");

					foreach (XPathNavigator hsNode in nodeIteratorHS)
					{
						if (!ServerHostList.ContainsValue(string.Format("{0}|{1}", hsNode.GetAttribute("hostServerName", "").ToUpper(), hsNode.GetAttribute("hostServerPort", ""))))
						{
							ServerHostList.Add(string.Format("{0}|{1}", hsNode.GetAttribute("hostServerName", "").ToUpper(), hsNode.GetAttribute("hostServerPort", "")), string.Format("{0}|{1}", hsNode.GetAttribute("hostServerName", "").ToUpper(), hsNode.GetAttribute("hostServerPort", "")));
						}
					}
				}

				// Values are copied in the SortedList's key order, so the result is sorted by the
				// default string comparer.
				foreach (KeyValuePair<string, string> serverHost in ServerHostList)
				{
					regHostServer.Add(serverHost.Value);
				}
				return regHostServer;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				fs.Close();
				fs.Dispose();
				xr.Close();
			}
		}

		/// <summary>
		/// Reads only the hostedservers/add entries: names are uppercased, then pairs are
		/// deduplicated and sorted. Example: "srv1|5555" and "SRV1|5555" collapse into one
		/// "SRV1|5555".
		/// </summary>
		public static List<string> GetRegisteredHostServersFromXML()
		{
			SortedList<string, string> ServerHostList = new SortedList<string, string>();
			PluginSetting ps = new PluginSetting();
			FileStream fs = new FileStream(ps.GetPluginSettings("HostServers", "ConfigFile"), FileMode.Open, FileAccess.Read);

			XmlReader xr = XmlReader.Create(fs);

			try
			{
				List<string> regHostServer = new List<string>();
				fs = new FileStream(ps.GetPluginSettings("HostServers", "ConfigFile"), FileMode.Open, FileAccess.Read);
				xr = XmlReader.Create(fs);

				XPathDocument xPathDoc = new XPathDocument(xr);
				XPathNavigator xPathNav = xPathDoc.CreateNavigator();

                XPathNodeIterator nodeIteratorHS = xPathNav.Select("managementdata/hostedservers/add");

                foreach (XPathNavigator hsNode in nodeIteratorHS)
                {
                    if (!ServerHostList.ContainsValue(string.Format("{0}|{1}", hsNode.GetAttribute("hostServerName", "").ToUpper(), hsNode.GetAttribute("hostServerPort", ""))))
                    {
                        ServerHostList.Add(string.Format("{0}|{1}", hsNode.GetAttribute("hostServerName", "").ToUpper(), hsNode.GetAttribute("hostServerPort", "")), string.Format("{0}|{1}", hsNode.GetAttribute("hostServerName", "").ToUpper(), hsNode.GetAttribute("hostServerPort", "")));
                    }
                }

				foreach (KeyValuePair<string, string> serverHost in ServerHostList)
				{
					regHostServer.Add(serverHost.Value);
				}
				return regHostServer;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				fs.Close();
				fs.Dispose();
				xr.Close();
			}
		}

		/// <summary>
		/// Connects to the host and maps the four recognized hosted-server type names to short
		/// names. Any other name is dropped, and the order follows ListHostedServers. An empty
		/// result makes HostServerRootItems.QueryItem throw ex_ServerNotHosting.
		/// </summary>
		public static List<string> GetAllServices(string hostServerName, int hostServerPort)
		{
			try
			{
				SourceCode.Hosting.Client.ManagementAPI rm = new SourceCode.Hosting.Client.ManagementAPI();
				List<string> ServiceList = new List<string>();

				SCConnectionStringBuilder sb = new SCConnectionStringBuilder();
				sb.Host = hostServerName;
				// Convert.ToUInt16 throws OverflowException for a port below 0 or above 65535. The
				// outer catch rethrows it.
				sb.Port = Convert.ToUInt16(hostServerPort);
				sb.IsPrimaryLogin = true;

				WindowsImpersonationContext wc=null;

                if (WebConfigurationManager.AppSettings["authenticationMode"] == "Forms")
                {
                    sb.UserID = HttpContext.Current.Profile["CurrentUser"].ToString();
                    sb.Password = HttpContext.Current.Profile["Access"].ToString();
                    sb.SecurityLabelName = HttpContext.Current.Profile["SecurityLabel"].ToString();
                }
                else
                {
					sb.Integrated = true;
					wc = Impersonate();
                }

				try
				{
				rm.CreateConnection();
				rm.Connection.Open(sb.ConnectionString);

				foreach (string service in rm.ListHostedServers())
				{
					switch (service)
					{
						case "K2Server":
							ServiceList.Add("WorkflowServer");
							break;
						case "SourceCode.SmartObjects.Runtime.SmartObjectClientServer":
							ServiceList.Add("SmartBox");
							break;
						case "SourceCode.SmartObjects.Runtime.SmartObjectManagementServer":
							ServiceList.Add("SmartObjects");
							break;
						case "SourceCode.EnvironmentSettings.Runtime.EnvironmentSettingsHostableServer":
							ServiceList.Add("EnvironmentLibrary");
							break;
					}
				}

				// On success rm is set to null so the finally block skips a second close. On
				// failure the finally block closes the connection and deletes it.
				rm.DeleteConnection();
				rm = null;

				return ServiceList;
				}
				finally
				{
					if (wc != null)
					{
						wc.Undo();
					}
					if (rm != null && rm.Connection != null)
					{
						rm.Connection.Close();
						rm.DeleteConnection();
					}
				}
			}
			catch (System.Data.SqlClient.SqlException SQLex)
			{
				// The inner try has only a finally, so errors from Open or ListHostedServers reach
				// these handlers after impersonation has already been undone.
				if (SQLex.Number == 233 || SQLex.ErrorCode == -2146232060) //SQL Service Not Available
				{
                    throw new Exception(Resources.ex_SqlNotAvailable, SQLex.InnerException);
				}
				throw SQLex;
			}
			catch (System.InvalidOperationException ex)
			{
				if (string.Equals(ex.Source, "System.Data") || ex.Message.Contains("ExecuteReader"))
				{
                    throw new Exception(Resources.ex_SqlNotAvailable, ex.InnerException);
				}
				throw ex;
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

		/// <summary>
		/// Returns a UserRoleManager whose connection is already open. The caller owns it and must
		/// Close it and call DeleteConnection, as HostServerRoles.QueryItem does. The string port
		/// is converted with Convert.ToUInt16.
		/// </summary>
		public static SourceCode.Security.UserRoleManager.Management.UserRoleManager GetUserRoleManager(string serverName, string serverPort)
		{
			try
			{
				SourceCode.Security.UserRoleManager.Management.UserRoleManager user = new SourceCode.Security.UserRoleManager.Management.UserRoleManager();
				user.CreateConnection();

				SCConnectionStringBuilder sb = new SCConnectionStringBuilder();
				sb.Host = serverName;
				sb.Port = Convert.ToUInt16(serverPort);
				sb.IsPrimaryLogin = true;

				WindowsImpersonationContext wc = null;

                if (WebConfigurationManager.AppSettings["authenticationMode"] == "Forms")
                {
                    sb.UserID = HttpContext.Current.Profile["CurrentUser"].ToString();
                    sb.Password = HttpContext.Current.Profile["Access"].ToString();
                    sb.SecurityLabelName = HttpContext.Current.Profile["SecurityLabel"].ToString();
                }
                else
                {
					sb.Integrated = true;
					wc = Impersonate();
                }

				try
				{
					user.Connection.Open(sb.ConnectionString);
					// The finally block runs before the return completes. The connection is opened
					// under impersonation, but the caller uses it under its own identity.
					return user;
				}
				catch (System.Data.SqlClient.SqlException SQLex)
				{
					if (SQLex.Number == 233 || SQLex.ErrorCode == -2146232060) //SQL Service Not Available
					{
                        throw new Exception(Resources.ex_SqlNotAvailable, SQLex.InnerException);
					}
					throw SQLex;
				}
				catch (System.InvalidOperationException ex)
				{
					if (string.Equals(ex.Source, "System.Data") || ex.Message.Contains("ExecuteReader"))
					{
                        throw new Exception(Resources.ex_SqlNotAvailable, ex.InnerException);
					}
					throw ex;
				}
				catch (Exception ex)
				{
					throw ex;
				}
				finally
				{
					if(wc != null)
					{
						wc.Undo();
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

		/// <summary>
		/// Same identity cast as HostedServers.Impersonate. The rethrow adds no handling.
		/// </summary>
		private static WindowsImpersonationContext Impersonate()
		{
			try
			{
				WindowsIdentity wi = (WindowsIdentity)HttpContext.Current.User.Identity;
				return wi.Impersonate();
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}
	}


    #endregion

    #region HostServerUserManagers

    /// <summary>
    /// Node for a host's user managers. Its children are built in InitializeItem from the security
    /// labels on the server, and its QueryItem does nothing.
    /// </summary>
    public class HostServerUserManagers : ManagementItem
    {
        #region Constructors

        public HostServerUserManagers(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;
           
            // Adds an empty SecurityLabel only when the key is absent, so Add cannot throw on a
            // duplicate. The dictionary is shared with sibling nodes, so they see the key as well.
            if ( !this.XData.ContainsKey("SecurityLabel") )
            {
               this.XData.Add("SecurityLabel", string.Empty);
            }
        }

        #endregion

        #region Properties

        public override string PluginName
        {
            get
            {
				return "UserManagers";
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Connects to the user role manager server while building the node and adds one child per
        /// label whose provider matches. A settings node always goes last on success.
        /// </summary>
        public override void InitializeItem()
        {
			WindowsImpersonationContext wc = null;
			try
			{
				HasPage = false;
				HasSubItems = true;
				Image = "groups.gif";
				ContextMenuId = "hostServerUserManagers";
				JScriptFile = "";
				JScriptId = "";

				UserRoleManagerServer urmServer = new UserRoleManagerServer();

				SCConnectionStringBuilder sb = new SCConnectionStringBuilder();
				sb.Host = XData["HostServerName"].ToString();
				sb.Port = Convert.ToUInt16(XData["HostServerPort"].ToString());
				sb.IsPrimaryLogin = true;

                if (WebConfigurationManager.AppSettings["authenticationMode"] == "Forms")
                {
                    sb.UserID = HttpContext.Current.Profile["CurrentUser"].ToString();
                    sb.Password = HttpContext.Current.Profile["Access"].ToString();
                    sb.SecurityLabelName = HttpContext.Current.Profile["SecurityLabel"].ToString();
                    sb.AuthData = "1";
                }
                else
                {
                    sb.Integrated = true;
                    wc = Impersonate();
                }

				urmServer.CreateConnection();
				urmServer.Connection.Open(sb.ConnectionString);

				// Only two provider names produce nodes; labels from any other provider are
				// skipped. The first comparison is case-sensitive, the second ignores case.
				foreach (string label in urmServer.GetLabels())
				{
					string provider = urmServer.GetLabelProvider(label);

					if (provider == "ADUM.K2UserManager2")
					{
						// Each label gets its own copy of XData, so setting SecurityLabel does not
						// overwrite the shared dictionary or other labels. Example: labels "A" and
						// "B" give two dictionaries holding "A" and "B", while XData keeps "".
						Dictionary<string, string> data = new Dictionary<string, string>(XData);
						data["SecurityLabel"] = label;
						Items.Add(new UserManagerDomainLabel(label, data));
					}
					else if (string.Equals(provider, "SourceCode.Security.Providers.SharePoint.RoleProvider", StringComparison.OrdinalIgnoreCase))
					{
						Dictionary<string, string> data = new Dictionary<string, string>(XData);
						data["SecurityLabel"] = label;
						Items.Add(new UserManagerSecurityLabels(label, data));
					}
				}

				urmServer.Connection.Close();
				urmServer.DeleteConnection();

				Items.Add(new UserManagerSettings(Resources.node_UserManagerSettings, XData));
			}
			catch (System.Data.SqlClient.SqlException SQLex)
			{
				if (SQLex.Number == 233 || SQLex.ErrorCode == -2146232060) //SQL Service Not Available
				{
                    throw new Exception(Resources.ex_SqlNotAvailable, SQLex.InnerException);
				}
				throw SQLex;
			}
			catch (System.InvalidOperationException ex)
			{
				if (string.Equals(ex.Source, "System.Data") || ex.Message.Contains("ExecuteReader"))
				{
                    throw new Exception(Resources.ex_SqlNotAvailable, ex.InnerException);
				}
				throw ex;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (wc != null)
				{
					wc.Undo();
				}
			}
        }

        /// <summary>
        /// Builds an integrated-security, primary-login connection string for the host. If setting
        /// a property throws, the exception is written to the console and the string is built from
        /// whatever was set before the failure.
        /// </summary>
        public static String ConnectionString(String hostServerName, Int32 hostServerPort)
        {
            SCConnectionStringBuilder connBuilder = new SCConnectionStringBuilder();
            try
            {
                connBuilder.Host = hostServerName; //serverName
                // The int is formatted and reparsed as uint, so a negative port throws
                // OverflowException, which the catch below swallows.
                connBuilder.Port = uint.Parse(hostServerPort.ToString()); //server port
                connBuilder.Integrated = true; //hostSecurityIntegrated
                connBuilder.IsPrimaryLogin = true;

            }
            catch (Exception e) { System.Console.WriteLine(e.ToString()); }

            return connBuilder.ConnectionString;
        }

        public override void QueryItem()
        {
        }

		private static WindowsImpersonationContext Impersonate()
		{
			try
			{
				WindowsIdentity wi = (WindowsIdentity)HttpContext.Current.User.Identity;
				return wi.Impersonate();
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

        #endregion
    }
    #endregion

    #region HostServerPlugin

    /// <summary>
    /// Creating the plugin builds the root at once, and that constructor reads the settings file
    /// and may run network discovery.
    /// </summary>
    public class HostServerPlugin : ManagementPlugin
    {
        #region Constructors

        public HostServerPlugin()
        {
            PluginName = Resources.HostServer_PluginName;
			Root = new HostServerRootItems("", "Root");
        }

        #endregion
    }
    #endregion

    #region HostServerRoles

    /// <summary>
    /// Lists the host's roles. QueryItem gets an open connection from GetUserRoleManager, adds one
    /// HostServerRoleItem per role and closes the connection in a finally block. If
    /// GetUserRoleManager throws, the try is never entered and there is nothing to close.
    /// </summary>
    public class HostServerRoles : ManagementItem
    {
        #region Constructors

        public HostServerRoles(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;
        }

        #endregion

        #region Properties

        public override string PluginName
        {
            get
            {
				return Resources.HostServer_PluginName;
            }
        }

        #endregion

        #region Methods

        public override void InitializeItem()
        {
            HasPage = false;
            HasSubItems = true;
            Page = "Roles.aspx";
            Image = "People_and_Groups_closed.gif";
            ContextMenuId = "hostServerRoles";
            JScriptFile = "";
            JScriptId = "";
			InsertRefreshContextMenu(Resources.cx_Refresh, "");
        }

        public override void QueryItem()
        {

			SourceCode.Security.UserRoleManager.Management.UserRoleManager urm = HostServerData.GetUserRoleManager(
				XData["HostServerName"], XData["HostServerPort"]);
			try
			{
			foreach (SourceCode.Security.UserRoleManager.Management.Role role in urm.GetRoles())
			{
					// Each role gets a new dictionary holding only the host, port and role fields,
					// so SecurityLabel or other XData keys are not carried over.
					Dictionary<string, string> xroleData = new Dictionary<string, string>();
					xroleData.Add("HostServerName", XData["HostServerName"]);
					xroleData.Add("HostServerPort", XData["HostServerPort"]);
					xroleData.Add("RoleName", role.Name);
					xroleData.Add("RoleDesc", role.Description);
					xroleData.Add("RoleGuid", role.Guid.ToString());
					Items.Add(new HostServerRoleItem(role.Name, xroleData));
			}
			}
			finally
			{
				urm.Connection.Close();
				urm.DeleteConnection();
			}
        }

        #endregion
    }
    #endregion

    #region HostServerRoleItem

    /// <summary>
    /// Leaf node for one role, shown on Roles.aspx; its data comes from the dictionary
    /// HostServerRoles builds.
    /// </summary>
    public class HostServerRoleItem : ManagementItem
    {
        #region Constructors

        public HostServerRoleItem(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;
        }

        #endregion

        #region Properties

        public override string PluginName
        {
			get
			{
				return Resources.HostServer_PluginName;
            }
        }

        #endregion

        #region Methods

        public override void InitializeItem()
        {
            HasPage = true;
            HasSubItems = false;
            Page = "Roles.aspx";
            Image = "users.gif";
            JScriptFile = "";
            JScriptId = "";
            ContextMenuId = "roleCXMenuId";

        }

        #endregion
    }
    #endregion

    #region SecurityLabels
    /// <summary>
    /// Expandable node whose QueryItem adds nothing, so it shows no children unless something else
    /// adds them.
    /// </summary>
    public class SecurityLabels : ManagementItem
    {
        #region Constructors
        public SecurityLabels(String name, Dictionary<String, String> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;
        }

        #endregion
        #region Properties

        public override string PluginName
        {
            get
            {
                return "HostServer";
            }
        }

        #endregion
        #region Methods

        public override void InitializeItem()
        {
            HasPage = false;
            HasSubItems = true;
            Image = "users.gif";
        }

        public override void QueryItem()
        {

        }

        #endregion
    }

    #endregion

    #region SecurityLabel
    /// <summary>
    /// Leaf node pointing to Roles.aspx, with no context menu or script set.
    /// </summary>
    public class SecurityLabel : ManagementItem
    {
        #region Constructors
        public SecurityLabel(String name, Dictionary<String, String> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;
        }

        #endregion
        #region Properties

        public override string PluginName
        {
            get
            {
                return "HostServer";
            }
        }

        #endregion
        #region Methods

        public override void InitializeItem()
        {
            HasPage = true;
            HasSubItems = false;
            Page = "Roles.aspx";
            Image = "users.gif";
        }

        #endregion
    }
    #endregion

    #region HostServerRootItems

	/// <summary>
	/// Serves two roles. The string constructor builds the tree root from the configured host
	/// lists, and the dictionary constructor builds one node per host.
	/// </summary>
	public class HostServerRootItems : ManagementItem
	{
		#region Constructors
		public HostServerRootItems(string name, string data)
			: base(name, data)
        {
            // Both lookups run during construction. NLB hosts are processed first, so on a
            // duplicate the NLB spelling wins.
            List<string> nlbHosts = HostServerData.GetRegisteredNLBHostServers();
            List<string> regHosts = HostServerData.GetRegisteredHostServers();
            List<string> dataHosts = new List<string>();

            Name = "";
			Data = "";
			PluginName = Resources.HostServer_PluginName;

            for (int i = 0; i < nlbHosts.Count; i++) 
            {
				Dictionary<string, string> xdata = new Dictionary<string, string>();
                // An entry without '|' makes serverHostPair[1] throw IndexOutOfRangeException and
                // aborts construction of the root.
                string[] serverHostPair = nlbHosts[i].Split(new char[] { '|' });
                string hostName = serverHostPair[0];
                string port = serverHostPair[1];
				xdata.Add("HostServerName", hostName);
				xdata.Add("HostServerPort", port);

                // Duplicates are detected by lowercased "host:port". Example: NLB "Srv1|5555" and
                // discovered "SRV1|5555" both give "srv1:5555", so only the NLB node, named
                // "Srv1:5555", is added.
                if (!dataHosts.Contains(string.Format("{0}:{1}", hostName, port).ToLower()))
                {
                    dataHosts.Add(string.Format("{0}:{1}", hostName, port).ToLower());
                    Items.Add(new HostServerRootItems(string.Format("{0}:{1}", hostName, port), xdata));
                }
			}
            
            for(int i = 0; i < regHosts.Count; i++)
            {
				Dictionary<string, string> xdata = new Dictionary<string, string>();
                string[] serverHostPair = regHosts[i].Split(new char[] { '|' });
                string hostName = serverHostPair[0];
                string port = serverHostPair[1];
				xdata.Add("HostServerName", hostName);
				xdata.Add("HostServerPort", port);

                if (!dataHosts.Contains(string.Format("{0}:{1}", hostName, port).ToLower()))
                {
                    dataHosts.Add(string.Format("{0}:{1}", hostName, port).ToLower());
					Items.Add(new HostServerRootItems(string.Format("{0}:{1}", hostName, port), xdata));
                }
            }

		}

		/// <summary>
		/// Host node constructor. Unlike the root, it sets PluginName to a fixed literal rather
		/// than the resource string.
		/// </summary>
		public HostServerRootItems(string name, Dictionary<string, string> xdata)
			: base(name, xdata)
		{
			Name = name;
			XData = xdata;
			PluginName = "HostServer";
		}

        #endregion

		#region Methods
		/// <summary>
		/// Same setup as HostedServers.InitializeItem except for the context menu id and image
		/// path.
		/// </summary>
		public override void InitializeItem()
		{
			HasPage = false;
			HasSubItems = true;
			Image = "../../../Images/BP_StudioServer16pix.gif";
			if (this.ManagementViewType == ViewType.Descriptive)
			{
				ContextMenuId = "hostServerLicenseItem";
				JScriptFile = "";
				JScriptId = "";
			}
		}

		/// <summary>
		/// In the Descriptive view, fetches the services the host runs and then adds the fixed
		/// children. In any other view, this node resets its own Name, Data and PluginName like the
		/// root and lists the XML-registered hosts as HostedServers.
		/// </summary>
		public override void QueryItem()
		{
            if (this.ManagementViewType == ViewType.Descriptive)
            {
                // int.Parse throws for a non-numeric HostServerPort before any connection is made.
                List<string> tmp = HostServerData.GetAllServices(XData["HostServerName"], int.Parse(XData["HostServerPort"]));

                // A host with no recognized service gets no children; the exception reaches the
                // caller instead.
                if (tmp.Count == 0)
                {
                    throw new Exception(Resources.ex_ServerNotHosting);
                }

                // Plugin roots are added in service order, before the four fixed nodes.
                for (int i = 0; i < tmp.Count; i++)
                {
                    this.ListServices(tmp[i]);
                }

                Items.Add(new HostServerRoles(Resources.node_Roles, XData));
                Items.Add(new HostServerUserManagers(Resources.node_UserManagers, XData));
                Items.Add(new LicenseManagement(Resources.node_LicenseManagement, XData));
                Items.Add(new WorkspaceManagement(Resources.node_WorkspaceManagment, XData));
            }
            else // Registered hosts from the XML settings file
            {
                List<string> ServerHostList = HostServerData.GetRegisteredHostServersFromXML();
                List<string> tmp = new List<string>();

                this.Name = "";
                this.Data = "";
                this.PluginName = Resources.HostServer_PluginName;

                for (int i = 0; i < ServerHostList.Count; i++)
                {
                    Dictionary<string, string> xdata = new Dictionary<string, string>();
                    string[] serverHostPair = ServerHostList[i].Split(new char[] { '|' });
                    string hostName = serverHostPair[0];
                    string port = serverHostPair[1];
                    xdata.Add("HostServerName", hostName);
                    xdata.Add("HostServerPort", port);

                    this.Items.Add(new HostedServers(hostName, xdata));
                }
            }
		}

		/// <summary>
		/// Looks up the plugins config section entry named by the service short name. If the lookup
		/// throws, for example on a missing section or entry, the method returns without adding
		/// anything. Otherwise it loads the configured assembly and type and adds the plugin's Root
		/// when the instance is a ManagementPlugin.
		/// </summary>
		private void ListServices(string serviceName)
		{
			// Load our defined in the config file
			PluginsSection sec = (PluginsSection)WebConfigurationManager.GetSection("plugins");

			try
			{
				string pluginName = sec.Plugins[serviceName].Name;
			}
			catch
			{
				return;
			}

			object instance = null;

			Type tobj = System.Reflection.Assembly.Load(sec.Plugins[serviceName].Assembly).GetType(sec.Plugins[serviceName].Type);

			try
			{
				// A constructor taking this node's XData is tried first. Any exception, such as a
				// missing matching constructor, falls back to the parameterless constructor.
				instance = System.Activator.CreateInstance(tobj, new object[] { this.XData });
			}
			catch
			{
				instance = System.Activator.CreateInstance(tobj);
			}

			if (instance is ManagementPlugin)
			{
				// The plugin root inherits this node's view type, so its own view-dependent code
				// follows the same branch.
				this.Items.Add((instance as ManagementPlugin).Root);
				(instance as ManagementPlugin).Root.ManagementViewType = this.ManagementViewType;
			}
		}
		#endregion
    }
    #endregion

    #region UserManagerDomainLabel

    /// <summary>
    /// User manager node for an Active Directory label. Its two children are added when the node is
    /// initialized and share this node's XData, which holds that label's SecurityLabel.
    /// </summary>
    internal class UserManagerDomainLabel : ManagementItem
	{
        #region Constructors

        public UserManagerDomainLabel(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;
        }

        #endregion

        #region Properties

        public override string PluginName
        {
            get
            {
                return "UserManagers";
            }
        }

        #endregion

        #region Methods

        public override void InitializeItem()
        {
            HasPage = false;
            HasSubItems = true;
            Image = "Organizational_Units.gif";
			ContextMenuId = "UserManagerDomainLabel";
			JScriptFile = "";
			JScriptId = "";
			InsertRefreshContextMenu(Resources.cx_Refresh, "");
			Items.Add(new UserManagerDomains(Resources.node_Domains, XData));
			Items.Add(new UserManagerDomainSettings(Resources.node_DomainSettings, XData));
        }

        public override void QueryItem()
        {
           
        }

        #endregion
    }

    #endregion

    #region UserManagerDomains

    /// <summary>
    /// Leaf showing Domains.aspx for the label in XData, with a refresh menu entry.
    /// </summary>
    internal class UserManagerDomains : ManagementItem
	{
        #region Constructors

        public UserManagerDomains(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;
        }

        #endregion

        #region Properties

        public override string PluginName
        {
            get
            {
                return "UserManagers";
            }
        }

        #endregion

        #region Methods

        public override void InitializeItem()
        {
            HasPage = true;
            HasSubItems = false;
            Page = "Domains.aspx";
            Image = "Domains.gif";
			ContextMenuId = "UserManagerDomain";
			JScriptFile = "";
			JScriptId = "";
			InsertRefreshContextMenu(Resources.cx_Refresh, "");
        }

        public override void QueryItem()
        {
        }

        #endregion
    }
    #endregion

    #region UserManagerDomainSettings

    /// <summary>
    /// Leaf showing DomainSettings.aspx for the label in XData, with a refresh menu entry.
    /// </summary>
    internal class UserManagerDomainSettings : ManagementItem
	{
        #region Constructors

        public UserManagerDomainSettings(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;
        }

        #endregion

        #region Properties

        public override string PluginName
        {
            get
            {
                return "UserManagers";
            }
        }

        #endregion

        #region Methods

        public override void InitializeItem()
        {
            HasPage = true;
            HasSubItems = false;
            Page = "DomainSettings.aspx";
            Image = "Domain_Settings.gif";
			ContextMenuId = "UserManagerDomainSettings";
			JScriptFile = "";
			JScriptId = "";
			InsertRefreshContextMenu(Resources.cx_Refresh, "");
        }

        public override void QueryItem()
        {
           
        }

        #endregion
    }
    #endregion

    #region UserManagerSecurityLabels

    /// <summary>
    /// User manager node for a role-provider label. It adds a single group providers child that
    /// shares this node's XData.
    /// </summary>
    internal class UserManagerSecurityLabels : ManagementItem
	{
        #region Constructors

        public UserManagerSecurityLabels(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;
        }

        #endregion

        #region Properties

        public override string PluginName
        {
            get
            {
                return "UserManagers";
            }
        }

        #endregion

        #region Methods

        public override void InitializeItem()
        {
            HasPage = false;
            HasSubItems = true;
            Image = "Organizational_Units.gif";
			ContextMenuId = "UserManagerSecurityLabels";
			JScriptFile = "";
			JScriptId = "";
			InsertRefreshContextMenu(Resources.cx_Refresh, "");
			Items.Add(new UserManagerGroupProviders(Resources.node_GroupProviders, XData));
        }

        public override void QueryItem()
        {
           
        }

        #endregion
    }
    #endregion

    #region UserManagerSettings

    /// <summary>
    /// Leaf showing UserManagerSettings.aspx. It receives the host's shared XData, not a per-label
    /// copy.
    /// </summary>
    internal class UserManagerSettings : ManagementItem
	{
        #region Constructors

        public UserManagerSettings(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;
        }

        #endregion

        #region Properties

        public override string PluginName
        {
            get
            {
                return "UserManagers";
            }
        }

        #endregion

        #region Methods

        public override void InitializeItem()
        {
            HasPage = true;
            HasSubItems = false;
            Page = "UserManagerSettings.aspx";
            Image = "UserManager_Settings.gif";
			ContextMenuId = "UserManagerSettings";
			JScriptFile = "";
			JScriptId = "";
			InsertRefreshContextMenu(Resources.cx_Refresh, "");
        }

        public override void QueryItem()
        {
           
        }

        #endregion
    }
    #endregion
}
