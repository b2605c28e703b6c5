/*
 * Represents one environment instance as a node in the management tree. The dictionary constructor
 * runs InitializeItem right away. InitializeItem copies the connection and template details out of
 * XData, opens a settings manager for ServerName and ServerPort, and looks up the matching
 * EnvironmentInstance by EnvironmentId. QueryItem later adds a single fields node built from the
 * same XData, then disposes the manager, so the next read of EnvironmentLibraryManager opens a new
 * one.
 */
using SourceCode.EnvironmentSettings.Client;
using SourceCode.Management.Plugins.Management;
using System;
using System.Collections.Generic;

namespace SourceCode.Management.Plugins.EnvironmentLibrary
{
    public class EnvironmentItem : ManagementItem
    {
        string _environmentName;
        string _environmentId;
        string _templateId;
        string _templateName;
        string _serverName;
        string _serverPort;
        string _domain;
        string _connString;
        /// <summary>
        /// Set by InitializeItem to whatever FindEnvironment returns for EnvironmentId; QueryItem
        /// leaves it in place after disposing the manager.
        /// </summary>
        EnvironmentInstance _environmentInstance;

        /// <summary>
        /// Created lazily by EnvironmentLibraryManager and disposed and cleared in QueryItem, so it
        /// is null before the first read and after each query.
        /// </summary>
        EnvironmentSettingsManager _environmentSettingsManager;

        /// <summary>
        /// Initializes a new instance of the EnvironmentItem class.
        /// </summary>
        public EnvironmentItem(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            // Only this overload calls InitializeItem, so a node built from the string overload
            // has no connection details or environment lookup until InitializeItem is called
            // separately.
            Name = name;
            XData = xdata;
            PluginName = Resources.EnvironmentLibrary_PluginName;
            InitializeItem();
        }

        /// <summary>
        /// Initializes a new instance of the EnvironmentItem class.
        /// </summary>
        public EnvironmentItem(string name, string data)
            : base(name, data)
        {
            Name = name;
            Data = data;
            PluginName = Resources.EnvironmentLibrary_PluginName;
        }

        public string Domain
        {
            get
            { return _domain; }
            set
            { _domain = value; }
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

        public string ConnString
        {
            get
            { return _connString; }
            set
            { _connString = value; }
        }

        public string EnvironmentName
        {
            get
            { return _environmentName; }
            set
            { _environmentName = value; }
        }

        public string EnvironmentId
        {
            get
            { return _environmentId; }
            set
            { _environmentId = value; }
        }

        public string TemplateName
        {
            get
            { return _templateName; }
            set
            { _templateName = value; }
        }

        public string TemplateId
        {
            get
            { return _templateId; }
            set
            { _templateId = value; }
        }

        public EnvironmentInstance EnvironmentInstance
        {
            get
            { return _environmentInstance; }
            set
            { _environmentInstance = value; }
        }

        /// <summary>
        /// Opens the manager on first read using the current ServerName and ServerPort, and reuses
        /// it until QueryItem clears the field. A read before those two properties are set passes
        /// their default null values; the false argument is passed on unchanged.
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
            try
            {
                // The node expands to the fields node added in QueryItem and opens
                // EnvironmentActions.aspx as its page.
                HasSubItems = true;
                HasPage = true;

                // The menu is set up only while ContextMenuId is empty, so a second InitializeItem
                // call keeps the existing menu and does not insert a second refresh entry.
                if (string.IsNullOrEmpty(ContextMenuId))
                {
                    ContextMenuId = "ELItemMenuItem";
                    JScriptFile = "EnvironmentLibraryCXMenu.js";
                    JScriptId = "EnvironmentLibrary";
                    InsertRefreshContextMenu(Resources.cx_Refresh, "");
                }

                Page = "EnvironmentActions.aspx";
                Image = "environments.gif";

                // Data stuff
                EnvironmentUnpackageData unpackageData = new EnvironmentUnpackageData(XData);
                // Server and port must be assigned before the lookup at the end of this block,
                // because that lookup is the first read of EnvironmentLibraryManager and opens the
                // connection with them. The lookup searches EnvironmentTemplates for EnvironmentId
                // and stores the result straight into the field.
                ServerName = unpackageData.ServerName;
                ServerPort = unpackageData.ServerPort;
                ConnString = unpackageData.ConnString;
                Domain = unpackageData.Domain;
                TemplateId = unpackageData.TemplateId;
                TemplateName = unpackageData.TemplateName;
                EnvironmentId = unpackageData.EnvironmentId;
                EnvironmentName = unpackageData.EnvironmentName;
                
                // Do lookups...
                this._environmentInstance = EnvironmentLibraryManager.EnvironmentTemplates.FindEnvironment(EnvironmentId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public override void QueryItem()
        {
            try
            {
                // The child receives this node's XData as is, so it reads the same server,
                // template and environment keys.
                this.Items.Add(new EnvironmentLibraryFields(Resources.node_EnvironmentFields, XData));

                // Ends the connection opened during InitializeItem; clearing the field makes the
                // next read of EnvironmentLibraryManager open a fresh manager instead of returning
                // the disposed one.
                if (_environmentSettingsManager != null)
                {
                    _environmentSettingsManager.Dispose();
                    _environmentSettingsManager = null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
