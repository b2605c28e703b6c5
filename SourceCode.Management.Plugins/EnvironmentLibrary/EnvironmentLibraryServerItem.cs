/*
 * Represents one configured server below the root in the descriptive view. InitializeItem copies
 * the server, port, connection and domain values from XData and marks the node expandable without
 * a page. QueryItem first checks that the host server answers. Only then does it add the plug-in
 * types, field types and templates nodes, each given this node's XData as is.
 */
using SourceCode.Management.Plugins.Management;
using System;
using System.Collections.Generic;

namespace SourceCode.Management.Plugins.EnvironmentLibrary
{
    public class EnvironmentLibraryServerItem : ManagementItem
    {
        // Environment Data
        string _serverName;
        string _serverPort;
        string _connString;
        string _domain;

        /// <summary>
        /// Initializes a new instance of the EnvironmentLibraryServerItem class.
        /// </summary>
        public EnvironmentLibraryServerItem(string name, string data)
            : base(name, data)
        {
            PluginName = Resources.EnvironmentLibrary_PluginName;
            Name = name;
            Data = data;
        }

        /// <summary>
        /// Initializes a new instance of the EnvironmentLibraryServerItem class.
        /// </summary>
        public EnvironmentLibraryServerItem(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            // Used by EnvironmentLibraryRootItem.GetListofServers with one server's dictionary;
            // InitializeItem is not run here.
            PluginName = Resources.EnvironmentLibrary_PluginName;
            Name = name;
            XData = xdata;
        }

        public string Domain
        {
            get
            { return _domain; }
            set
            { _domain = value; }
        }

        public string ConnString
        {
            get
            { return _connString; }
            set
            { _connString = value; }
        }

        public string ServerPort
        {
            get
            { return _serverPort; }
            set
            { _serverPort = value; }
        }

        public string ServerName
        {
            get
            { return _serverName; }
            set
            { _serverName = value; }
        }

        /// <summary>
        /// Plugin Name
        /// </summary>
        public override string PluginName
        {
            get { return base.PluginName; }
            set { base.PluginName = value; }
        }

        public override string ToolTipText
        {
            get
            {
                return string.Empty;
            }
        }

        public override void InitializeItem()
        {
            // Expandable with no page of its own; the pages belong to the three child nodes.
            HasSubItems = true;
            HasPage = false;
            Image = "server.gif";
            
            // The menu is configured only while ContextMenuId is empty, so a repeated
            // InitializeItem call does not insert a second refresh entry.
            if (string.IsNullOrEmpty(ContextMenuId))
            {
                ContextMenuId = "ELServerItemMenuItem";
                JScriptFile = "EnvironmentLibraryCXMenu.js";
                JScriptId = "EnvironmentLibrary";
                InsertRefreshContextMenu(Resources.cx_Refresh, "");
            }

            // Data stuff
            EnvironmentUnpackageData unpackageData = new EnvironmentUnpackageData(XData);
            ServerName = unpackageData.ServerName;
            ServerPort = unpackageData.ServerPort;
            ConnString = unpackageData.ConnString;
            Domain = unpackageData.Domain;
        }

        public override void QueryItem()
        {
            try
            {
                // Connects to the host server only to check that it is reachable. A failure stops
                // the children from being added, and the returned manager is disposed at once.
                using (EnvironmentLibraryServerData.GetEnvironmentLibraryManager(XData["HostServerName"], XData["HostServerPort"], true)) { }
                // All three children receive the same XData, so they read this server's ServerName
                // and ServerPort. That dictionary must also hold HostServerName and HostServerPort
                // for the check above, or the indexer throws before any child is added.
                Items.Add(new EnvironmentLibraryPluginTypes(Resources.node_Plugins, XData));
                Items.Add(new EnvironmentLibraryFieldTypes(Resources.node_FieldTypes, XData));
                Items.Add(new EnvironmentLibraryTemplates(Resources.node_Templates, XData));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
