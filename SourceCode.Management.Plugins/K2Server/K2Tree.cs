/*
 * Builds the tree of management nodes for workflow servers, plus the helpers that read and write
 * the server list and open server connections. Each node type derives from ManagementItem:
 * InitializeItem sets its icon, page and menu from its Name and its XData dictionary, and
 * QueryItem creates its child nodes. QueryItem hands children either XData as it is or a copy with
 * extra keys. A server node leads to a process root, which lists folders, which list process sets,
 * which list rights, instances, versions, string table, roles and one node per Action event. Each
 * query that talks to the server gets a connected WorkflowManagementServer from
 * K2ServerData.GetK2Manager and closes its connection in a finally block, and K2OtherItem,
 * K2ProcessesItem and K2ProcessItem need HostServerName and HostServerPort in XData to initialize.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Security.Principal;
using System.Web.Configuration;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Web;
using System.Web.Security;
using SourceCode.Hosting.Client.BaseAPI;
using SourceCode.Workflow.Management;
using SourceCode.Management.Plugins.Management;

namespace SourceCode.Management.Plugins.K2Server
{
    #region K2 Other Items
    /// <summary>
    /// Catch-all node whose role is picked by its Name: users and groups, process rights, server
    /// security, string table, worklist, versions, error profiles or roles. Some roles read process
    /// keys from XData that only a process-level parent supplies.
    /// </summary>
    public class K2OtherItem : ManagementItem
    {
        #region Class Variables
        private string _serverName;
        private string _serverPort;
        private string _connString;
        private string _processFolder;
        private string _processName;
        private string _workflowName;
        private string _domain;
        /// <summary>
        /// Parsed from the ProcSetId entry in InitializeItem for string table, versions and roles
        /// nodes; it stays 0 for the other roles.
        /// </summary>
        private int _procSetId;
        private string _hostServerName;
        private string _hostServerPort;
        private string _stringTableName;
        private string _procId;
        #endregion

        #region Properties
        public string ProcID
        {
            get { return _procId; }
            set { _procId = value; }
        }

        public string StringTableName
        {
            get { return _stringTableName; }
            set { _stringTableName = value; }
        }

        public string Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        public int ProcSetId
        {
            get { return _procSetId; }
            set { _procSetId = value; }
        }

        public string WorkflowName
        {
            get { return _workflowName; }
            set { _workflowName = value; }
        }

        public string ProcessName
        {
            get { return _processName; }
            set { _processName = value; }
        }

        public string ProcessFolder
        {
            get { return _processFolder; }
            set { _processFolder = value; }
        }

        public string ConnString
        {
            get { return _connString; }
            set { _connString = value; }
        }

        public string ServerPort
        {
            get { return _serverPort; }
            set { _serverPort = value; }
        }

        public string ServerName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }

        public string HostServerPort
        {
            get { return _hostServerPort; }
            set { _hostServerPort = value; }
        }

        public string HostServerName
        {
            get { return _hostServerName; }
            set { _hostServerName = value; }
        }

        /// <summary>
        /// Reading always returns the resource name. An assigned value goes to the base setter but
        /// does not change what this getter returns.
        /// </summary>
        public override string PluginName
        {
            get
            {
                return SourceCode.Management.Plugins.Resources.K2Server_PluginName;
            }
            set
            {
                base.PluginName = value;
            }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Used for the error-profile placeholder built in QueryItem, where the node gets a
        /// semicolon-joined string instead of a dictionary.
        /// </summary>
        public K2OtherItem(string name, string data)
            : base(name, data)
        {
            Name = name;
            Data = data;
        }

        public K2OtherItem(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;                    
        }
        #endregion
        
        #region Methods
        /// <summary>
        /// Every role first needs HostServerName and HostServerPort in XData, so a missing key
        /// throws KeyNotFoundException before any name is checked. Names are compared ignoring
        /// case, except in the string table test.
        /// </summary>
        public override void InitializeItem()
        {
            HostServerName = XData["HostServerName"];
            HostServerPort = XData["HostServerPort"];

            // Branches are tested in this order and the first match wins. A name that matches none
            // of them leaves Image and Page unset by this method.
            if (String.Equals(Name, Resources.node_UsersGroups, StringComparison.InvariantCultureIgnoreCase))
            {
                // Users and groups is a folder node: its children are built in QueryItem and it
                // has no page of its own.
                Image = "People_and_Groups_closed.gif";
                Page = "UsersGroups.aspx";
                HasSubItems = true;
                HasPage = false;
            }
          else if (String.Equals(Name, Resources.node_ProcessRights, StringComparison.InvariantCultureIgnoreCase))
            {
                // Process rights opens the same UsersGroups.aspx page as its parent, but as a
                // leaf.
                Image = "users.gif";
                Page = "UsersGroups.aspx";
                HasSubItems = false;
                HasPage = true;
            }

            else if (String.Equals(Name, Resources.node_ServerSecurity, StringComparison.InvariantCultureIgnoreCase))
            {
                Image = "ServerRights.gif";
                Page = "Security.aspx";
                HasSubItems = false;
                HasPage = true;
            }

            else if (Name.Contains(Resources.node_StringTable))
            {
                // The string table test uses a case-sensitive Contains rather than equality
                // because the process node names this child node_StringTable + " (" + table + ")";
                // a table named Main gives a name ending in "(Main)". ProcSetId must be an integer
                // string, or Int32.Parse throws FormatException.
                ProcessFolder = XData["ProcessFolder"];                
                ProcessName = XData["ProcessName"];
                ProcSetId = Int32.Parse(XData["ProcSetId"]);
                StringTableName = XData["StringTable"];

                Image = "string_table_2.gif";
                Page = "StringTable.aspx";
                HasSubItems = false;
                HasPage = true;
            }
            else if (String.Equals(Name, Resources.node_Worklist, StringComparison.InvariantCultureIgnoreCase))
            {

                Image = "worklists16x16.gif";
                Page = "Worklist.aspx";
                HasSubItems = false;
                HasPage = true;
            }

            else if (String.Equals(Name, Resources.node_Versions, StringComparison.InvariantCultureIgnoreCase))
            {
                // Versions also keeps ProcId as text. All four keys come from the process-set
                // entries added in K2ProcessesItem.GetListofProcessItems.
                ProcessFolder = XData["ProcessFolder"];
                ProcessName = XData["ProcessName"];
                ProcSetId = Int32.Parse(XData["ProcSetId"]);
                ProcID = XData["ProcId"];

                Image = "process_versions.gif";
                Page = "Versions.aspx";
                HasSubItems = false;
                HasPage = true;
            }
            else if (String.Equals(Name, Resources.node_ErrorProfiles, StringComparison.InvariantCultureIgnoreCase))
            {
                Image = "process_versions.gif";
                HasSubItems = true;
                HasPage = false;
                ContextMenuId = "k2MainErrProfileItems";
                JScriptFile = "";
                JScriptId = "";

                // The error profiles menu has two entries: one loads ErrorProfiles.aspx to add a
                // profile, and the other refreshes the node.
                InsertLoadPageContextMenu(Resources.cx_AddErrProfile, "../Images/add.gif", "ErrorProfiles.aspx");
                InsertRefreshContextMenu(Resources.cx_Refresh, "");
            }
            else if (String.Equals(Name, Resources.node_Roles, StringComparison.InvariantCultureIgnoreCase))
            {
                // Roles needs only folder, process name and set id; it reads no ProcId.
                ProcessFolder = XData["ProcessFolder"];                
                ProcessName = XData["ProcessName"];
                ProcSetId = Int32.Parse(XData["ProcSetId"]);

                Image = "People_and_Groups_closed.gif";
                Page = "Roles.aspx";
                HasSubItems = false;
                HasPage = true;
            }
        }

        /// <summary>
        /// Builds children by name. Users and groups gets four fixed children, error profiles gets
        /// one child per profile on the server, and any other name gets a single placeholder child.
        /// </summary>
        public override void QueryItem()
        {
            if (String.Equals(Name, Resources.node_UsersGroups, StringComparison.InvariantCultureIgnoreCase))
            {
                // Each of these four children is given this node's XData directly, without adding
                // keys.
                Items.Add(new K2OtherItem(Resources.node_ProcessRights, XData));
                Items.Add(new K2UserItem(Resources.node_ZoneUsers, XData));
                Items.Add(new K2TaskRightsPerUser(Resources.node_ActionRights, XData));
                Items.Add(new OutOfOffice(Resources.node_OutOfOffice, XData));
            }

            #region Error Profile Item
            else if (String.Equals(Name, Resources.node_ErrorProfiles, StringComparison.InvariantCultureIgnoreCase))
            {
                WorkflowManagementServer wfManager;                
                Dictionary<string, string> xData;

                // Uses the two-argument overload with the host entries read in InitializeItem.
                // That overload either returns after opening the connection or throws.
                wfManager = K2ServerData.GetK2Manager(HostServerName, HostServerPort);
                
                List<ErrorProfile> lstErrorProfile;
                // The profile list is fully fetched before the finally closes the connection, so
                // the loop below makes no further server calls.
                try
                {
                    lstErrorProfile = wfManager.GetErrorProfiles();
                }
                finally
                {
                    wfManager.Connection.Close();
                }
                foreach (ErrorProfile ep in lstErrorProfile)
                {
                    // Each profile gets its own dictionary: the parent's entries plus five profile
                    // keys, so this node's XData is not changed. If XData already holds one of
                    // those five keys, Add throws ArgumentException.
                    xData = new Dictionary<string, string>();
                    foreach (KeyValuePair<string, string> kvp in XData)
                    {
                        xData.Add(kvp.Key, kvp.Value);
                    }
                    xData.Add("ErrorLogName", ep.Name);
                    xData.Add("ErrLogID", ep.ID.ToString());
                    xData.Add("ProcSetName", ep.ProcessSetName);
                    xData.Add("ProcSetID", ep.ProcessSetID.ToString());
                    xData.Add("Mode", "Edit");
                    Items.Add(new K2ErrorProfiles(ep.Name, xData));
                }
            }
            #endregion
            else
            {
                // Any name other than users and groups or error profiles, such as worklist,
                // versions or roles, ends here. It gets a placeholder child built from the string
                // "ErrorProfiles;All".
                Items.Add(new K2OtherItem(Resources.K2Server_ErrorProfilesAll, "ErrorProfiles;All"));
            }
        }
        #endregion
    }
    #endregion 

    #region K2 Process Item
    /// <summary>
    /// Plays two roles. As the process root (Name equals node_Processes and XData has no
    /// ProcessFolder key) it lists folders; as a folder node it lists the process sets in that
    /// folder.
    /// </summary>
    public class K2ProcessesItem : ManagementItem
    {
        #region Class Variables

        private string _serverName;
        private string _serverPort;
        private string _connString;
        private string _domain;
        private string _processFolder;
        #endregion

        #region Properties
        public string ProcessFolder
        {
            get { return _processFolder; }
            set { _processFolder = value; }
        }

        public string Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        public string ConnString
        {
            get { return _connString; }
            set { _connString = value; }
        }

        public string ServerPort
        {
            get { return _serverPort; }
            set { _serverPort = value; }
        }

        public string ServerName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }

        public override string PluginName
        {
            get
            {
                return SourceCode.Management.Plugins.Resources.K2Server_PluginName;
            }
            set
            {
                base.PluginName = value;
            }
        }

        #endregion

        #region Constructors
        public K2ProcessesItem(string name, string data)
            : base(name, data)
        {
            Name = name;
            Data = data;
        }

        public K2ProcessesItem(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;                    
        }
        #endregion

        #region Methods
        public override void InitializeItem()
        {
            // The ProcessFolder check stops a folder that shares the root's name from being
            // treated as the root, because GetServerProcess always gives folder nodes that key.
            if (String.Equals(Name, Resources.node_Processes, StringComparison.InvariantCultureIgnoreCase) && (!XData.ContainsKey("ProcessFolder")))
            {
                // Root role: it has folder children, a menu item that opens the all-instances
                // page, and a refresh item.
                Image = "ProcessesRoot.gif";
                HasSubItems = true;
                HasPage = false;
                ContextMenuId = "k2ProcessItems";
                JScriptFile = "";
                JScriptId = "";

                InsertLoadPageContextMenu("Manage Process Instances", "", "ProcInstancesAll.aspx");
                InsertRefreshContextMenu(Resources.cx_Refresh, "");
            }
            else
            {
                // Folder role: like the root it has children, but its menu uses a script file and
                // id, and it has only a refresh item.
                Image = "k2_process.gif";
                HasSubItems = true;
                HasPage = false;
                ContextMenuId = "k2ProcessesItems";
                JScriptFile = "K2Server.js";
                JScriptId = "k2server";

                InsertRefreshContextMenu("Refresh", "");
            }
            // These are read after the branch, so both roles have them. The QueryItem helpers pass
            // them to GetK2Manager, which makes InitializeItem a prerequisite for QueryItem.
            ServerName = XData["HostServerName"];
            ServerPort = XData["HostServerPort"];
        }

        public override void QueryItem()
        {
            // Uses the same test as InitializeItem, so a node's icon role and its children role
            // always agree.
            if (String.Equals(Name, Resources.node_Processes, StringComparison.InvariantCultureIgnoreCase) && ((!XData.ContainsKey("ProcessFolder"))))
                GetServerProcess();
            else
                GetListofProcessItems(); //Gets the list of process names in the folder
        }

        /// <summary>
        /// Fetches every process set on the server and keeps those whose Folder equals this node's
        /// Name, ignoring case by upper-casing both. For example, folder "Sales" matches a node
        /// named "SALES".
        /// </summary>
        private void GetListofProcessItems()
        {
            WorkflowManagementServer wfServer = K2ServerData.GetK2Manager(ServerName, ServerPort, ConnString);
            if (wfServer != null)
            {
                ProcessSets processSets;
                try
                {
                    // Closing in the finally releases the connection even if GetProcSets throws.
                    // On success the sets are already fetched before the loop runs.
                    processSets = wfServer.GetProcSets();
                }
                finally
                {
                    wfServer.Connection.Close();
                }

                foreach (ProcessSet ps in processSets)
                {
                    if (ps.Folder.ToUpper() == Name.ToUpper())
                    {
                        Console.WriteLine(ps.StringTable);
                        // Each process child gets a fresh dictionary with exactly the seven keys
                        // that K2ProcessItem reads. ProcessFolder is copied from this node's
                        // XData, not from ps.Folder, so its case follows the folder node.
                        Dictionary<string, string> xData = new Dictionary<string, string>();
                        xData.Add("HostServerName", XData["HostServerName"]);
                        xData.Add("HostServerPort", XData["HostServerPort"]);
                        xData.Add("ProcessFolder", XData["ProcessFolder"]);
                        xData.Add("ProcessName", ps.Name);
                        xData.Add("ProcSetId", ps.ProcSetID.ToString());
                        xData.Add("ProcId", ps.ProcID.ToString());
                        xData.Add("StringTable", ps.StringTable);

                        Items.Add(new K2ProcessItem(ps.Name, xData));
                    }
                }
            }
        }

        /// <summary>
        /// Lists the server's folders as folder nodes. A server with no folders is reported by
        /// throwing an exception whose message starts with "INFORMATION:", not by showing an empty
        /// list.
        /// </summary>
        private void GetServerProcess()
        {
            WorkflowManagementServer wfServer = K2ServerData.GetK2Manager(ServerName, ServerPort, ConnString);
            if (wfServer != null)
            {
                ProcessFolders processFolders;
                try
                {
                    processFolders = wfServer.GetProcessFolders();
                }
                finally
                {
                    wfServer.Connection.Close();
                }
                
                if (processFolders.Count == 0)
                {
                    throw new Exception("INFORMATION:" + Resources.ex_NoProcesses);
                }
                else
                {
                    foreach (ProcessFolder folder in processFolders)
                    {
                        // Folder children carry only three keys. Having ProcessFolder sends them
                        // down the folder branch in both InitializeItem and QueryItem.
                        Dictionary<string, string> xData = new Dictionary<string, string>();
                        xData.Add("ProcessFolder", folder.FolderName);
                        xData.Add("HostServerName", XData["HostServerName"]);
                        xData.Add("HostServerPort", XData["HostServerPort"]);
                        Items.Add(new K2ProcessesItem(folder.FolderName, xData));
                    }
                }
            }
        }
        #endregion
    }
    #endregion

    #region K2 Process Item
    /// <summary>
    /// One process set. Its children are five fixed nodes plus one node per Action event of its
    /// activities, read from the server at query time.
    /// </summary>
    public class K2ProcessItem : ManagementItem
    {
        #region Class Variables

        /// <summary>
        /// Filled only by the string constructor, and only when the data contains at least one ';'.
        /// </summary>
        private string _itemName;
        private string _serverData;
        private string _serverName;
        private string _serverPort;
        private string _connString;
        private string _processFolder;
        private string _processName;
        private string _workflowName;
        private int _procSetId;
        private string _domain;
        private string _hostServerName;
        private string _hostServerPort;
        /// <summary>
        /// Kept as text and parsed with int.Parse only when the activities are queried.
        /// </summary>
        private string _procId;

        #endregion

        #region Properties
        public string ProcID
        {
            get { return _procId; }
            set { _procId = value; }
        }

        public string HostServerPort {
            get { return _hostServerPort; }
            set { _hostServerPort = value; }
        }

        public string HostServerName
        {
            get { return _hostServerName; }
            set { _hostServerName = value; }
        }
        public string Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        public int ProcSetId
        {
            get { return _procSetId; }
            set { _procSetId = value; }
        }

        public string WorkflowName
        {
            get { return _workflowName; }
            set { _workflowName = value; }
        }

        public string ProcessName
        {
            get { return _processName; }
            set { _processName = value; }
        }

        public string ProcessFolder
        {
            get { return _processFolder; }
            set { _processFolder = value; }
        }

        public string ConnString
        {
            get { return _connString; }
            set { _connString = value; }
        }

        public string ServerPort
        {
            get { return _serverPort; }
            set { _serverPort = value; }
        }

        public string ServerName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }

        public override string PluginName
        {
            get
            {
                return SourceCode.Management.Plugins.Resources.K2Server_PluginName;
            }
            set
            {
                base.PluginName = value;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// For data "a;b;c" the split gives _itemName "a" and _serverData "b", and "c" is ignored.
        /// Data without ';' leaves both null. Data is stored whole in both cases.
        /// </summary>
        public K2ProcessItem(string name, string data)
            : base(name, data)
        {
            string[] processData;
            processData = data.Split(";".ToCharArray());
            Name = name;
            if (processData.Length > 1)
            {
                Data = data;
                _itemName = processData[0];
                _serverData = processData[1];
            }
            else
            {
                Data = data;
            }
        }

        public K2ProcessItem(string name, Dictionary<string, string> xData)
            : base(name, xData)
        {
            Name = name;
            XData = xData;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Requires all six keys added by K2ProcessesItem.GetListofProcessItems. A missing key
        /// throws KeyNotFoundException, and a non-numeric ProcSetId throws FormatException.
        /// </summary>
        public override void InitializeItem()
        {
            Image = "K2_Processes.gif";
            HasSubItems = true;
            HasPage = false;

            HostServerName = XData["HostServerName"];
            HostServerPort = XData["HostServerPort"];
            ProcessFolder = XData["ProcessFolder"];
            ProcessName = XData["ProcessName"];
            ProcSetId = Int32.Parse(XData["ProcSetId"]);
            ProcID = XData["ProcId"];

            string xData = ProcessFolder.Replace(@"\", @"\\") + @"\\" + ProcessName.Replace(@"\", @"\\");
        }

        /// <summary>
        /// The fixed children get this node's XData as it is. The string table child's name has the
        /// table name in parentheses, which is why K2OtherItem matches it with Contains.
        /// </summary>
        public override void QueryItem()
        {
            Items.Add(new K2ProcessUserItem(Resources.node_ProcessRights, XData));
            Items.Add(new K2InstanceItem(Resources.node_Instances, XData));
            Items.Add(new K2OtherItem(Resources.node_Versions, XData));
            Items.Add(new K2OtherItem(Resources.node_StringTable + " (" + XData["StringTable"] + ")", XData));
            Items.Add(new K2OtherItem(Resources.node_Roles, XData));

            #region Activities
            ProcID = XData["ProcId"];
            // One connection serves the activity query and every per-activity event query, so it
            // is closed only in the finally after the whole loop.
            WorkflowManagementServer wfManager = K2ServerData.GetK2Manager(HostServerName, HostServerPort, "");
            try
            {
            // int.Parse throws FormatException for a ProcId that is not an integer, for example an
            // empty string.
            ActivityCollection activities = wfManager.GetProcActivities(int.Parse(ProcID)); 

            foreach (Activity activity in activities)
            {
                // Activities are matched by the text of their ProcID, so only those for this
                // node's ProcId are kept. ProcId was stored with ToString, so both sides use the
                // same format.
                if (activity.ProcID.ToString() == ProcID)
                {
                    #region Events

                    EventCollection eventCol = wfManager.GetActivityEvents(activity.ID); 

                    foreach (Event anEvent in eventCol)
                    {
                        // Only Action events become children; events of any other type are
                        // skipped.
                        if ((EventTypes)Enum.Parse(typeof(EventTypes), anEvent.EventType.ToString()) == EventTypes.Action)
                        {
                            // Each event child gets its own copy of XData plus five activity and
                            // event keys, so siblings never share or overwrite each other's
                            // entries. A key already in XData makes Add throw ArgumentException.
                            Dictionary<string, string> eventXData = new Dictionary<string, string>();
                            foreach (KeyValuePair<string, string> kvp in this.XData)
                            {
                                eventXData.Add(kvp.Key, kvp.Value);
                            }

                            eventXData.Add("ActID", activity.ID.ToString());
                            eventXData.Add("ActivityName", activity.Name);
                            eventXData.Add("EventID", anEvent.ID.ToString());                            
                            eventXData.Add("EventName", anEvent.Name);
                            eventXData.Add("ActivityDisplayName", activity.DisplayName);

                            // The child's name is the activity display name, a backslash, then the
                            // event name, for example "Approve\Manager Review".
                            if (anEvent.EventType == EventTypes.Action)
                                Items.Add(new ActivityItem(activity.DisplayName + @"\" + anEvent.Name, eventXData));
                        }
                    }

                    #endregion
                }
            }
            }
            finally
            {
                wfManager.Connection.Close();
            }

            #endregion
        }
        #endregion
    }
    #endregion

    #region K2 User Item
    /// <summary>
    /// Leaf node for a process's rights page. It has no children and reads nothing from XData when
    /// it initializes.
    /// </summary>
    public class K2ProcessUserItem : ManagementItem
    {
        #region Properties
        public override string PluginName
        {
            get
            {
                return SourceCode.Management.Plugins.Resources.K2Server_PluginName;
            }
            set
            {
                base.PluginName = value;
            }
        }
        #endregion

        #region Constructors
        public K2ProcessUserItem(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;
        }
        #endregion
        
        #region Methods
        public override void InitializeItem()
        {
            Image = "users.gif";
            Page = "ProcessMgmnt.aspx";
            HasSubItems = false;
            HasPage = true;
        }
        #endregion
    }
    #endregion

    /// <summary>
    /// Static helpers. They read, add and remove entries in the workflowServers list of the XML
    /// file named by the WorkflowServer/ConfigFile plugin setting, and they open authenticated
    /// connections to a workflow server.
    /// </summary>
    public static class K2ServerData
    {
        #region GetServerData
        /// <summary>
        /// Finds entries whose "name:port" attribute pair equals server, ignoring case; name="srv"
        /// with port="5555" matches "SRV:5555". Returns five of the entry's attributes, with an
        /// absent attribute read as an empty string. No match returns an empty dictionary, and two
        /// matches make Add throw ArgumentException.
        /// </summary>
        public static Dictionary<string, string> GetServerData(string server)
        {
            Dictionary<string, string> serverData = new Dictionary<string, string>();

            try
            {
                PluginSetting ps = new PluginSetting();
                // A missing config file throws from the FileStream constructor before anything is
                // read.
                FileStream fs = new FileStream(ps.GetPluginSettings("WorkflowServer", "ConfigFile"), FileMode.Open, FileAccess.Read);
                XmlReader xr = XmlReader.Create(fs);
                XPathDocument xd = new XPathDocument(xr);
                XPathNavigator xn = xd.CreateNavigator();
                XPathNodeIterator iterator = xn.Select("managementdata/workflowServers/add");
                XPathNavigator nav = iterator.Current;
                string serverName = nav.GetAttribute("name", "");
                foreach (XPathNavigator config in iterator)
                {
                    string hostServer = config.GetAttribute("name", "") + ":" + config.GetAttribute("port", "");
                    if (String.Equals(hostServer, server, StringComparison.InvariantCultureIgnoreCase))
                    {
                        serverData.Add("ServerName", config.GetAttribute("name", ""));
                        serverData.Add("ServerPort", config.GetAttribute("port", ""));
                        serverData.Add("ConnString", config.GetAttribute("connectionString", ""));
                        serverData.Add("HostServerName", config.GetAttribute("hostServerName", ""));
                        serverData.Add("HostServerPort", config.GetAttribute("hostServerPort", ""));
                    }
                }

                fs.Close();
                fs.Dispose();
                xr.Close();

                return serverData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region GetAllServerData
        /// <summary>
        /// Returns one entry per workflowServers add element, keyed by its name attribute, each
        /// holding only the host name and host port. Two elements with the same name make Add throw
        /// ArgumentException.
        /// </summary>
        public static Dictionary<string, object> GetAllServerData()
        {
            Dictionary<string, object> serverData = new Dictionary<string, object>();
            FileStream fs = null;
            XmlReader xr = null;
            try
            {
                PluginSetting ps = new PluginSetting();
                fs = new FileStream(ps.GetPluginSettings("WorkflowServer", "ConfigFile"), FileMode.Open, FileAccess.Read);
                xr = XmlReader.Create(fs);
                XPathDocument xd = new XPathDocument(xr);
                XPathNavigator xn = xd.CreateNavigator();
                XPathNodeIterator iterator = xn.Select("managementdata/workflowServers/add");
                foreach (XPathNavigator config in iterator)
                {
                    Dictionary<string, string> details = new Dictionary<string, string>();
                    details.Add("HostServerName", config.GetAttribute("hostServerName", ""));
                    details.Add("HostServerPort", config.GetAttribute("hostServerPort", ""));
                    serverData.Add(config.GetAttribute("name", ""), details);                    
                }

                return serverData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The finally closes the stream and the reader whether the read succeeded or
                // threw.
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
                if (xr != null)
                    xr.Close();
            }
        }
        #endregion

        #region Save Server
        /// <summary>
        /// Duplicates are detected by hostServerName:hostServerPort, ignoring case. The new entry
        /// uses that "host:port" pair as its "name" attribute, so the same host on another port
        /// gets its own name, and gets no connectionString or plain "port" attribute.
        /// </summary>
        public static void SaveK2ServerData(string hostServerName, string hostServerPort)
        {
            PluginSetting ps = new PluginSetting();
            XmlDocument xd = new XmlDocument();
            // A null resolver stops Load from fetching any external DTD or entity that the file
            // refers to.
            xd.XmlResolver = null;
            xd.Load(ps.GetPluginSettings("WorkflowServer", "ConfigFile"));
            XPathNodeIterator iterator = xd.CreateNavigator().Select("managementdata/workflowServers/add");

            //Validate if the server already exists
            foreach (XPathNavigator config in iterator)
            {
                string server = config.GetAttribute("hostServerName", "") + ":" + config.GetAttribute("hostServerPort", "");
                string hostServer = string.Format("{0}:{1}", hostServerName, hostServerPort);
                if (String.Equals(server, hostServer, StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new Exception("Server already exists");
                }
            }

            // If the file has no managementdata/workflowServers element, SelectSingleNode returns
            // null and AppendChild throws NullReferenceException.
            XmlNode parentNode = xd.SelectSingleNode("managementdata/workflowServers");
            XmlElement nodeToAdd = xd.CreateElement("add");

            nodeToAdd.SetAttribute("name", hostServerName + ":" + hostServerPort);
            nodeToAdd.SetAttribute("hostServerName", hostServerName);
            nodeToAdd.SetAttribute("hostServerPort", hostServerPort);
            parentNode.AppendChild(nodeToAdd);
            // Writes the whole document back over the same file path.
            xd.Save(ps.GetPluginSettings("WorkflowServer", "ConfigFile"));
        }
        #endregion

        #region DeleteServerData
        /// <summary>
        /// Removes the first server entry whose name attribute equals name, ignoring case, then
        /// saves the file. An unknown name saves the file unchanged.
        /// </summary>
        public static void DeleteServerData(string name)
        {
            PluginSetting ps = new PluginSetting();
            XmlDocument xd = new XmlDocument();
            xd.XmlResolver = null;
            xd.Load(ps.GetPluginSettings("WorkflowServer", "ConfigFile"));
            XmlNode parentNode = xd.SelectSingleNode("managementdata/workflowServers");
            // A child without a name attribute, such as an XML comment, throws
            // NullReferenceException here before any later entries are checked.
            foreach (XmlNode childNode in parentNode.ChildNodes)
            {
                if(String.Equals(childNode.Attributes["name"].InnerXml, name, StringComparison.InvariantCultureIgnoreCase))
                {
                    parentNode.RemoveChild(childNode);
                    // Stopping right after RemoveChild keeps the loop from stepping through a
                    // child list that has just changed.
                    break;
                }
            }
            xd.Save(ps.GetPluginSettings("WorkflowServer", "ConfigFile"));
        }

        #endregion

        #region Get K2 Manager
        /// <summary>
        /// Opens a connection to serverName:serverPort and returns the manager, or throws. Forms
        /// authentication sends credentials from the user's profile; any other mode uses integrated
        /// security under the request's Windows identity.
        /// </summary>
        public static WorkflowManagementServer GetK2Manager(string serverName, string serverPort, string connString)
        {
            WorkflowManagementServer wfManager = new WorkflowManagementServer();
            SCConnectionStringBuilder connectionString = new SCConnectionStringBuilder();
            connectionString.Host = serverName;
            // Convert.ToUInt16 throws FormatException for a non-numeric port and OverflowException
            // outside 0 to 65535, for example "70000". A null port becomes 0.
            connectionString.Port = Convert.ToUInt16(serverPort);
            WindowsImpersonationContext identity = null;
            // The authenticationMode app setting is compared exactly, so "forms" in lower case
            // takes the integrated branch.
            if (WebConfigurationManager.AppSettings["authenticationMode"] == "Forms")
            {
                MembershipUser user = System.Web.Security.Membership.GetUser(true);
                string username = user.UserName;
                string usersecurityToken = HttpContext.Current.Profile.GetPropertyValue("Access").ToString();
                string usersecurityDomain = HttpContext.Current.Profile.GetPropertyValue("Domain").ToString();
                // UserID, Password and SecurityLabelName come from the current request's profile
                // properties CurrentUser, Access and SecurityLabel.
                connectionString.UserID = HttpContext.Current.Profile.GetPropertyValue("CurrentUser").ToString();
                connectionString.Password = HttpContext.Current.Profile.GetPropertyValue("Access").ToString();
                connectionString.SecurityLabelName = HttpContext.Current.Profile.GetPropertyValue("SecurityLabel").ToString();
                connectionString.AuthData = "1";
                
            }
            else
            {
                // Impersonation starts here and lasts only until the finally below. It covers
                // opening the connection, but later calls on the returned manager run after it has
                // been undone.
                connectionString.Integrated = true;
                identity = Impersonate();
            }
            connectionString.IsPrimaryLogin = true;
            try
            {
                wfManager.CreateConnection();
                // Open is called only when CreateConnection has not already left the connection
                // open.
                if (!wfManager.Connection.IsConnected)
                    wfManager.Connection.Open(connectionString.ConnectionString);
                return wfManager;
            }
            catch (SqlException sqlEx)
            {
                // Only these two error values are turned into the SQL-unavailable message; any
                // other SqlException is rethrown. The new exception wraps the SqlException's inner
                // exception, not the SqlException itself.
                if (sqlEx.Number == 233 || sqlEx.ErrorCode == -2146232060)
                {
                    throw new Exception(Resources.ex_SqlNotAvailable, sqlEx.InnerException);
                }
                else
                {
                    throw sqlEx;
                }
            }
            catch (InvalidOperationException invalidOpEx)
            {
                // An InvalidOperationException whose source is System.Data, or whose message
                // mentions ExecuteReader, is mapped to the same SQL-unavailable message.
                if (invalidOpEx.Source == "System.Data" || invalidOpEx.Message.Contains("ExecuteReader"))
                {
                    throw new Exception(Resources.ex_SqlNotAvailable, invalidOpEx.InnerException);
                }
                else
                {
                    throw invalidOpEx;
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Undo runs after both a return and a throw, restoring the thread's identity in
                // every case.
                if (identity != null)
                {
                    identity.Undo();
                }
            }
        }

        /// <summary>
        /// Same connection steps as the three-argument overload, without the membership lookup. It
        /// sets IsPrimaryLogin before choosing the authentication mode, which does not change the
        /// result.
        /// </summary>
        public static WorkflowManagementServer GetK2Manager(string serverName, string serverPort)
        {
            WorkflowManagementServer wfManager = new WorkflowManagementServer();
            SCConnectionStringBuilder connectionString = new SCConnectionStringBuilder();
            connectionString.Host = serverName;
            connectionString.Port = Convert.ToUInt16(serverPort);
            connectionString.IsPrimaryLogin = true;
            WindowsImpersonationContext identity = null;
            if (WebConfigurationManager.AppSettings["authenticationMode"] == "Forms")
            {
                connectionString.UserID = HttpContext.Current.Profile.GetPropertyValue("CurrentUser").ToString();
                connectionString.Password = HttpContext.Current.Profile.GetPropertyValue("Access").ToString();
                connectionString.SecurityLabelName = HttpContext.Current.Profile.GetPropertyValue("SecurityLabel").ToString();
                connectionString.AuthData = "1";
            }
            else
            {
                // Integrated mode passes no user name or password; the identity comes from the
                // impersonation that starts on the next line.
                connectionString.Integrated = true;
                identity = Impersonate();
            }
            try
            {                
                wfManager.CreateConnection();
                if (!wfManager.Connection.IsConnected)
                    wfManager.Connection.Open(connectionString.ConnectionString);
                return wfManager;
            }
            catch (SqlException sqlEx)
            {
                if (sqlEx.Number == 233 || sqlEx.ErrorCode == -2146232060)
                {
                    throw new Exception(Resources.ex_SqlNotAvailable, sqlEx.InnerException);
                }
                else
                {
                    throw sqlEx;
                }
            }
            catch (InvalidOperationException invalidOpEx)
            {
                if (invalidOpEx.Source == "System.Data" || invalidOpEx.Message.Contains("ExecuteReader"))
                {
                    throw new Exception(Resources.ex_SqlNotAvailable, invalidOpEx.InnerException);
                }
                else
                {
                    throw invalidOpEx;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (identity != null)
                {
                    identity.Undo();
                }
            } 
        }
        #endregion

        #region GetSecurityLabel

        public static string GetSecurityLabel(string server)
        {
            string strPassword = string.Empty;
            try
            {
                PluginSetting ps = new PluginSetting();
                FileStream fs = new FileStream(ps.GetPluginSettings("WorkflowServer", "ConfigFile"), FileMode.Open, FileAccess.Read);
                XmlReader xr = XmlReader.Create(fs);
                XPathDocument xd = new XPathDocument(xr);
                XPathNavigator xn = xd.CreateNavigator();
                XPathNodeIterator iterator = xn.Select("managementdata/workflowServers/add");
                XPathNavigator nav = iterator.Current;
                string serverName = nav.GetAttribute("name", "");

                foreach (XPathNavigator config in iterator)
                {
                    string hostServer = config.GetAttribute("name", "") + ":" + config.GetAttribute("port", "");
                    String.Equals(hostServer, server, StringComparison.InvariantCultureIgnoreCase);
                }

                fs.Close();
                fs.Dispose();
                return strPassword;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Impersonation
        /// <summary>
        /// Impersonates the identity of the current request. The cast throws InvalidCastException
        /// if the request user is not a WindowsIdentity.
        /// </summary>
        static WindowsImpersonationContext Impersonate()
        {
            return ((WindowsIdentity)HttpContext.Current.User.Identity).Impersonate();
        }
        #endregion
    }

    #region K2 Server Function Item
    /// <summary>
    /// Top node for one workflow server. Its query adds connection entries to XData and creates six
    /// section nodes under it.
    /// </summary>
    public class K2ServerFuncItem : ManagementItem
    {
        #region Class Variables

        private string _serverName;
        private string _serverPort;
        private string _connString;
        private string _domain;
        #endregion

        #region Properties
        public string Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        public string ConnString
        {
            get { return _connString; }
            set { _connString = value; }
        }

        public string ServerPort
        {
            get { return _serverPort; }
            set { _serverPort = value; }
        }

        public string ServerName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }

        public override string PluginName
        {
            get
            {
                return Resources.K2Server_PluginName; 
            }
            set
            {
                base.PluginName = value;
            }
        }

        #endregion
        
        #region Constructors
        public K2ServerFuncItem(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            // The name argument is ignored, so every instance is shown as "Workflow Server".
            Name = "Workflow Server";
            XData = xdata;
        }
        #endregion
        
        #region Methods
        public override void InitializeItem()
        {
            HasSubItems = true;
            HasPage = false;                        
            Image = "Root.gif";
        }

        public override void QueryItem()
        {
            // These entries are added before the children are created. Dictionary.Add throws
            // ArgumentException if any of these keys is already present, for example when
            // QueryItem runs twice on the same node.
            XData.Add("Data", "ProcessFolders");
            XData.Add("ServerName", "devhost.example");
            XData.Add("ServerPort", "5252");
            XData.Add("ConnString", "[;];Authentication=Windows;");

            // The process root is created with node_Processes-independent naming: its Name is the
            // K2Server_Processes resource, and XData here has no ProcessFolder key unless the
            // caller supplied one.
            Items.Add(new K2ProcessesItem(Resources.K2Server_Processes, XData));
            Items.Add(new K2OtherItem(Resources.node_UsersGroups, XData));
            Items.Add(new K2OtherItem(Resources.node_Worklist, XData));            
            Items.Add(new K2StringTableItem(Resources.node_StringTable, XData));
            Items.Add(new K2ZoneItem(Resources.node_Zones, XData));
            Items.Add(new K2ArchiveItem(Resources.node_Archiving, XData));
        }
        #endregion
    }
    #endregion
}
