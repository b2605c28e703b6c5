/*
 * Represents the fields node shown under an environment, a leaf whose page is FieldMgmnt.aspx.
 * InitializeItem copies the server, connection, domain, template and environment values out of
 * XData and then sets the image and context menu. Neither constructor runs it. A settings manager
 * can be opened on demand through EnvironmentLibraryManager from ServerName and ServerPort and is
 * kept for later reads.
 */
using SourceCode.EnvironmentSettings.Client;
using SourceCode.Management.Plugins.Management;
using System;
using System.Collections.Generic;

namespace SourceCode.Management.Plugins.EnvironmentLibrary
{
    public class EnvironmentLibraryFields : ManagementItem
    {
        // Environment Data
        string _serverName;
        string _serverPort;
        string _connString;
        string _domain;
        string _hostServerName;
        string _hostServerPort;

        // Environment Fields Data       
        string _templateId;
        string _templateName;
        string _environmentId;
        string _environmentName;

        /// <summary>
        /// Stays null until EnvironmentLibraryManager is first read.
        /// </summary>
        EnvironmentSettingsManager _environmentSettingsManager;

        /// <summary>
        /// Initializes a new instance of the EnvironmentLibraryFields class.
        /// </summary>
        public EnvironmentLibraryFields(string name, string data)
            : base(name, data)
        {
            PluginName = Resources.EnvironmentLibrary_PluginName;
            Name = name;
            Data = data;
        }

        /// <summary>
        /// Initializes a new instance of the EnvironmentLibraryFields class.
        /// </summary>
        public EnvironmentLibraryFields(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            // EnvironmentItem.QueryItem builds this node through this overload and passes its own
            // XData. The constructor does not run InitializeItem, so the properties stay null
            // until that call.
            PluginName = Resources.EnvironmentLibrary_PluginName;
            Name = name;
            XData = xdata;
        }

        public string TemplateId
        {
            get
            { return _templateId; }
            set
            { _templateId = value; }
        }

        public string TemplateName
        {
            get
            { return _templateName; }
            set
            { _templateName = value; }
        }

        public string EnvironmentId
        {
            get
            { return _environmentId; }
            set
            { _environmentId = value; }
        }

        public string EnvironmentName
        {
            get
            { return _environmentName; }
            set
            { _environmentName = value; }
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
        /// Opens the manager on first read from the current ServerName and ServerPort, so
        /// InitializeItem must run before it or the call receives null values. Later reads return
        /// the same instance.
        /// </summary>
        public EnvironmentSettingsManager EnvironmentLibraryManager
        {
            get
            {
                if (_environmentSettingsManager == null)
                {
                    _environmentSettingsManager = EnvironmentLibraryServerData.GetEnvironmentLibraryManager(ServerName, ServerPort, false); 
                }
                return _environmentSettingsManager;
            }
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
            // Both the template keys and the environment keys are read here.
            // EnvironmentItemRoot.QueryItem places them in the dictionary that reaches this node
            // through EnvironmentItem.
            ServerName = unpackageData.ServerName;
            ServerPort = unpackageData.ServerPort;
            ConnString = unpackageData.ConnString;
            Domain = unpackageData.Domain;
            TemplateId = unpackageData.TemplateId;
            TemplateName = unpackageData.TemplateName;
            EnvironmentId = unpackageData.EnvironmentId;
            EnvironmentName = unpackageData.EnvironmentName;

            // Menu Items
            Image = "field.gif";
            Page = "FieldMgmnt.aspx";
            // The menu is configured only while ContextMenuId is empty, so a repeated call keeps
            // the existing refresh entry instead of adding another.
            if (string.IsNullOrEmpty(ContextMenuId))
            {
                ContextMenuId = "ELFieldMenuItem";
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
