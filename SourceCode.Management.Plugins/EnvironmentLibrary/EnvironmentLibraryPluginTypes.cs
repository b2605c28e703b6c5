/*
 * Represents the plug-in types node under a server, a leaf whose page is PluginMgmnt.aspx.
 * InitializeItem copies server, connection, domain and host server values out of XData into plain
 * properties and sets the image and context menu. Neither constructor calls it, and the class
 * keeps no settings manager and adds no children.
 */
using SourceCode.Management.Plugins.Management;
using System;
using System.Collections.Generic;

namespace SourceCode.Management.Plugins.EnvironmentLibrary
{
    public class EnvironmentLibraryPluginTypes : ManagementItem
    {
        // Environment Data
        string _serverName;
        string _serverPort;
        string _connString;
        string _domain;
        string _hostServerName;
        string _hostServerPort;

        /// <summary>
        /// Initializes a new instance of the EnvironmentLibraryPluginTypes class.
        /// </summary>
        public EnvironmentLibraryPluginTypes(string name, string data)
            : base(name, data)
        {
            PluginName = Resources.EnvironmentLibrary_PluginName;
            Name = name;
            Data = data;
        }

        /// <summary>
        /// Initializes a new instance of the EnvironmentLibraryPluginTypes class.
        /// </summary>
        public EnvironmentLibraryPluginTypes(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            // This overload does not run InitializeItem, so the properties stay null until
            // InitializeItem is called.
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

        public string HostServerPort
        {
            get
            { return _hostServerPort; }
            set
            { _hostServerPort = value; }
        }

        public string HostServerName
        {
            get
            { return _hostServerName; }
            set
            { _hostServerName = value; }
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
            // Data stuff
            EnvironmentUnpackageData unpackageData = new EnvironmentUnpackageData(XData);
            // When EnvironmentLibraryRootItem creates this node outside the descriptive view, the
            // ServerName and HostServerName keys carry the same value, and so do the two port
            // keys.
            ServerName = unpackageData.ServerName;
            ServerPort = unpackageData.ServerPort;
            ConnString = unpackageData.ConnString;
            Domain = unpackageData.Domain;
            HostServerName = unpackageData.HostServerName;
            HostServerPort = unpackageData.HostServerPort;
            
            // Menu Items
            Image = "plug-in_types.gif";
            Page = "PluginMgmnt.aspx";
            // The menu is configured only while ContextMenuId is empty, so a repeated
            // InitializeItem call does not insert a second refresh entry.
            if (string.IsNullOrEmpty(ContextMenuId))
            {
                ContextMenuId = "ELPluginTypesMenuItem";
                JScriptFile = "EnvironmentLibraryCXMenu.js";
                JScriptId = "EnvironmentLibrary";
                InsertRefreshContextMenu(Resources.cx_Refresh, "");
            }

            // The node has a page but no children.
            HasSubItems = false;
            HasPage = true;
        }
    }
}
