/*
 * Root node of the server tree, whose behavior depends on the management view type. In the
 * descriptive view it lists one K2ServerServerItem per stored server, named "host:port", and
 * offers add-server and refresh menu entries. Otherwise it represents the single server named in
 * XData, builds that server's fixed set of child nodes, and offers edit and refresh entries. All
 * children in the non-descriptive branch receive one config dictionary that repeats the host name
 * and port under two key pairs and adds a Data entry.
 */
using System;
using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;
using SourceCode.Management.Plugins;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;
using SourceCode.Workflow.Management;


namespace SourceCode.Management.Plugins.K2Server
{
    /// <summary>
    /// K2 Server Node
    /// </summary>
    public class K2ServerRootItem : ManagementItem
    {
        /// <summary>
        /// Backing fields for the public properties below; GetServerProcess reads ServerName,
        /// ServerPort and ConnString when looking up the server.
        /// </summary>
        private string _itemName;
        private string _serverName;
        private string _serverPort;
        private string _connString;
        private string _processFolder;
        private string _processName;
        private string _workflowName;
        private int _procSetId;
        private string _domain;



        #region Properties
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

        public string ItemName
        {
            get { return _itemName; }
            set { _itemName = value; }
        }

        /// <summary>
        /// The getter always returns the resource name and ignores any assigned value; the setter
        /// only writes to the base property.
        /// </summary>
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

        #region Construction
        /// <summary>
        /// Constructor for creating the Root node in the treeview using a seperate Xml Dataset
        /// </summary>
        public K2ServerRootItem(string name, string data)
            : base(name, data)
        {
            // Overridden:
            this.Name = name;
            this.Data = data;
        }

        /// <summary>
        /// In the non-descriptive view xdata must contain HostServerName and HostServerPort,
        /// because QueryItem reads both.
        /// </summary>
        public K2ServerRootItem(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            // Overridden

            this.Name = name;
            this.XData = xdata;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Sets display attributes for the Root node and creates the context menu for it
        /// </summary>
        public override void InitializeItem()
        {
            // Overridden Method
            this.HasSubItems = true;
            this.Image = "Root.gif";
            if (base.ManagementViewType == ViewType.Descriptive)
            {
                this.HasPage = false;
            }
            else
            {
                this.HasPage = false;
            }

            // Menu entries are inserted only while no ContextMenuId is set. Both branches set it,
            // so a repeated InitializeItem call does not insert the entries twice.
            if (string.IsNullOrEmpty(this.ContextMenuId))
            {
                // Create Management Context Menu Settings
                if (base.ManagementViewType == ViewType.Descriptive)
                {

                    this.ContextMenuId = "k2rootMenuItem";
                    this.JScriptFile = string.Empty;
                    this.JScriptId = string.Empty;

                    // Descriptive view: the menu loads ServerMgmnt.aspx to add a server and then
                    // offers refresh.
                    this.InsertLoadPageContextMenu(Resources.cx_AddNewServer, "../Images/add.gif", "ServerMgmnt.aspx");

                    this.InsertRefreshContextMenu(Resources.cx_Refresh, string.Empty);
                    // Returning here keeps the per-server edit entry below off the descriptive
                    // root.
                    return;
                }
                this.ContextMenuId = "k2rootMenuItem";
                this.JScriptFile = string.Empty;
                this.JScriptId = string.Empty;

                // Per-server view: the menu loads ServerConfig.aspx to edit this server and then
                // offers refresh.
                this.InsertLoadPageContextMenu(Resources.cx_Edit, "../Images/edit.gif", "ServerConfig.aspx");

                this.InsertRefreshContextMenu(Resources.cx_Refresh, string.Empty);
            }
        }

        /// <summary>
        /// Creates the process folder subnodes in the treeview
        /// </summary>
        private void GetServerProcess()
        {
            // If the manager lookup returns null, nothing is added. Otherwise each process folder
            // becomes a child of this same type, named after the folder and carrying the data
            // string "Folder".
            WorkflowManagementServer wfmgr = K2ServerData.GetK2Manager(ServerName, ServerPort, ConnString);
            if (wfmgr != null)
            {
                ProcessFolders pfs = wfmgr.GetProcessFolders();
                foreach (ProcessFolder pf in pfs)
                {
                    K2ServerRootItem f = new K2ServerRootItem(pf.FolderName, "Folder");
                    this.Items.Add(f);
                }
            }
        }


        public void GetListofServers()
        {
            ManagementItem item;

            try
            {
                // Each value in the returned dictionary must be a Dictionary<string, string> with
                // HostServerName and HostServerPort. A value of another type makes the cast below
                // throw.
                Dictionary<string, object> allServers = K2ServerData.GetAllServerData();
                Dictionary<string, string> serverData = new Dictionary<string, string>();

                foreach (KeyValuePair<string, object> child in allServers)
                {
                    serverData = (Dictionary<string, string>)child.Value;
                    // Example: HostServerName "srv1" and HostServerPort "5555" give a child named
                    // "srv1:5555", which receives the whole server dictionary as its XData.
                    item = new K2ServerServerItem(string.Format("{0}:{1}", serverData["HostServerName"], serverData["HostServerPort"]), serverData);
                    Items.Add(item);
                }

                return;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the rest of the treeview structure from the Root node and down. Lists the servers in the descriptive view,
        /// otherwise creates the server's child Management items with their respective nodes
        /// </summary>
        public override void QueryItem()
        {
            // The view type chooses between listing every stored server and building the children
            // of the one server in XData.
            if (ManagementViewType == ViewType.Descriptive)
            {
                GetListofServers();
            }
            else
            {

                // ServerName and ServerPort repeat the host values because K2StringTableItem
                // copies both pairs, plus Data, into each of its children. Add throws on a
                // duplicate key, so each key is added exactly once.
                Dictionary<string, string> config = new Dictionary<string, string>();
                config.Add("ServerName", XData["HostServerName"]);
                config.Add("ServerPort", XData["HostServerPort"]);
                config.Add("HostServerName", XData["HostServerName"]);
                config.Add("HostServerPort", XData["HostServerPort"]);

                // Data is fixed to "ProcessFolders" here; it is forwarded unchanged to the
                // string-table children.
                config.Add("Data", "ProcessFolders");
                // The same config dictionary is handed to all eight children: four K2OtherItem
                // nodes and the processes, string table, zones and archiving nodes.
                K2OtherItem item = new K2OtherItem(Resources.node_ServerSecurity, config);
                Items.Add(item);
                K2ProcessesItem process = new K2ProcessesItem(Resources.K2Server_Processes, config);
                Items.Add(process);
                item = new K2OtherItem(Resources.node_UsersGroups, config);
                Items.Add(item);
                item = new K2OtherItem(Resources.node_Worklist, config);
                Items.Add(item);
                item = new K2OtherItem(Resources.node_ErrorProfiles, config);
                Items.Add(item);
                K2StringTableItem stringTableItem = new K2StringTableItem(Resources.node_StringTable, config);
                Items.Add(stringTableItem);
                K2ZoneItem zoneItem = new K2ZoneItem(Resources.node_Zones, config);
                Items.Add(zoneItem);
                K2ArchiveItem archiveItem = new K2ArchiveItem(Resources.node_Archiving, config);
                Items.Add(archiveItem);
                return;
            }
        }
        #endregion
    }

}
