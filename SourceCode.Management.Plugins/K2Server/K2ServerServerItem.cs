using System;
using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;
using SourceCode.Management.Plugins;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Data;
using SourceCode.Workflow.Management;

namespace SourceCode.Management.Plugins.K2Server
{
    /// <summary>
    /// K2 Server Node
    /// </summary>
    public class K2ServerServerItem : ManagementItem
    {
        private string _serverName;
        private string _serverPort;
        private string _connString;
        private string _domain;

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

        #region Construction
        /// <summary>
        /// Constructor for creating the Root node in the treeview using a seperate Xml Dataset
        /// </summary>
        public K2ServerServerItem(string name, string data)
            : base(name, data)
        {
            // Overridden:

            this.Name = name;
            this.Data = data;
        }

        public K2ServerServerItem(string name, Dictionary<string, string> xdata)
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
            // Overridden Method:
            this.HasSubItems = true;
            this.HasPage = false;

            this.Image = "k2server16x16.gif";


            // HostServerName and HostServerPort must be in XData before this runs, or the indexer
            // throws KeyNotFoundException.
            this.ServerName = XData["HostServerName"];
            this.ServerPort = XData["HostServerPort"];

            // Create Management Context Menu Settings
            this.ContextMenuId = "k2serverrootMenuItem";
            this.JScriptFile = String.Empty;
            this.JScriptId = String.Empty;

            this.InsertLoadPageContextMenu(Resources.cx_Edit, "../Images/edit.gif", "ServerConfig.aspx");

            this.InsertRefreshContextMenu(Resources.cx_Refresh, String.Empty);
        }


        /// <summary>
        /// Builds the rest of the treeview structure from the server node and down. Checks the connection to the server
        /// and creates the server's child Management items with their respective nodes
        /// </summary>
        public override void QueryItem()
        {
            // As in the root item's config, ServerName/ServerPort repeat the host keys and Data is
            // "ProcessFolders": K2StringTableItem copies all five.
            Dictionary<string, string> config = new Dictionary<string, string>();
            config.Add("ServerName", XData["HostServerName"]);
            config.Add("ServerPort", XData["HostServerPort"]);
            config.Add("HostServerName", XData["HostServerName"]);
            config.Add("HostServerPort", XData["HostServerPort"]);
            config.Add("Data", "ProcessFolders");
            // The manager is opened and closed straight away so that an unreachable server throws
            // before any child node is added.
            try
            {
                // The cast expects the returned manager to derive from BaseAPI; any other type
                // throws InvalidCastException.
                SourceCode.Hosting.Client.BaseAPI.BaseAPI api = K2ServerData.GetK2Manager(XData["HostServerName"], XData["HostServerPort"]);
                // The connection is closed, disposed and deleted in this order, so that no
                // connection is left open while the children are built.
                api.Connection.Close();
                api.Connection.Dispose();
                api.DeleteConnection();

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

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }




        private void GetServerData()
        {
            try
            {
                PluginSetting userSettings = new PluginSetting();
                // The settings file is named by the WorkflowServer ConfigFile plugin setting.
                string settingsFile = userSettings.GetPluginSettings("WorkflowServer", "ConfigFile");

                // configuration file search
                FileStream fs = new FileStream(settingsFile, FileMode.Open, FileAccess.Read);

                // create a reader so we can easily extract nodes based on Xpath
                XPathDocument doc = new XPathDocument(XmlReader.Create(fs));

                // retrieve all server nodes
                XPathNavigator nav = doc.CreateNavigator();

                XPathNodeIterator iterator = nav.Select("workflowServers");

                // combine "name" and "port" elements - evaluate one node at a time
                foreach (XPathNavigator node in iterator)
                {
                    string name = iterator.Current.GetAttribute("name", "");

                    // A server entry is used only when its name and port, joined as "host:port",
                    // equal this node's Name; when several entries match, the last one wins.
                    if (string.Equals(node.SelectSingleNode("name").InnerXml + ":" + node.SelectSingleNode("port").InnerXml, Name))
                    {
                        ServerName = (node.SelectSingleNode("name").InnerXml);
                        ServerPort = (node.SelectSingleNode("port").InnerXml);
                        ConnString = (node.SelectSingleNode("connectionString").InnerXml);
                    }
                }
                // The stream is closed only when the reading succeeds; when an exception is thrown
                // it stays open.
                fs.Close();
                fs.Dispose();
            }
            catch (Exception e)
            {
                throw e;
            }
        }




        #endregion

    }
}
