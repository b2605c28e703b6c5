/*
 * Represents an environment template as a tree node whose children are the environments defined in
 * it. The dictionary constructor runs InitializeItem, which copies server and template details out
 * of XData, opens a settings manager for that server and fetches the template by TemplateId. The
 * node is marked expandable only when that template exists and holds at least one environment.
 * QueryItem turns each environment into an EnvironmentItem whose data joins this node's server and
 * template values with the environment's own id and name, and then disposes the manager.
 */
using SourceCode.EnvironmentSettings.Client;
using SourceCode.Management.Plugins.Management;
using System;
using System.Collections.Generic;

namespace SourceCode.Management.Plugins.EnvironmentLibrary
{
    public class EnvironmentItemRoot : ManagementItem
    {
        // Environment Data
        string _serverName;
        string _serverPort;
        string _connString;
        string _domain;
        string _hostServerName;
        string _hostServerPort;
        string _templateName;
        string _templateId;
        /// <summary>
        /// Set by InitializeItem from GetItemById; QueryItem enumerates its Environments and adds
        /// nothing when it is null.
        /// </summary>
        EnvironmentTemplate _template;

        /// <summary>
        /// Opened lazily by EnvironmentLibraryManager and disposed and cleared at the end of
        /// QueryItem.
        /// </summary>
        EnvironmentSettingsManager _environmentSettingsManager;

        /// <summary>
        /// Initializes a new instance of the EnvironmentItemRoot class.
        /// </summary>
        public EnvironmentItemRoot(string name, string data)
            : base(name, data)
        {
            PluginName = Resources.EnvironmentLibrary_PluginName;
            Name = name;
            Data = data;
        }

        /// <summary>
        /// Initializes a new instance of the EnvironmentItemRoot class.
        /// </summary>
        public EnvironmentItemRoot(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            // Only this overload calls InitializeItem; after the string overload the template
            // stays null, so QueryItem adds no children.
            PluginName = Resources.EnvironmentLibrary_PluginName;
            Name = name;
            XData = xdata;
            InitializeItem();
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

        public EnvironmentTemplate Template
        {
            get
            { return _template; }
            set
            { _template = value; }
        }

        /// <summary>
        /// Opens the manager on first read from the current ServerName and ServerPort and reuses it
        /// until QueryItem clears the field, so those two properties have to be set before the
        /// first read.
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
            // Server and port must be in place before the template lookup at the end of this
            // method, since that lookup is what first reads EnvironmentLibraryManager.
            ServerName = unpackageData.ServerName;
            ServerPort = unpackageData.ServerPort;
            ConnString = unpackageData.ConnString;
            Domain = unpackageData.Domain;
            TemplateId = unpackageData.TemplateId;
            TemplateName = unpackageData.TemplateName;

            // Menu Items
            Image = "environment_instance.gif";
            Page = "EnvironmentMgmnt.aspx";
            if (string.IsNullOrEmpty(ContextMenuId))
            {
                ContextMenuId = "ELEnvironmentMenuItem";
                JScriptFile = "EnvironmentLibraryCXMenu.js";
                JScriptId = "EnvironmentLibrary";
                InsertRefreshContextMenu(Resources.cx_Refresh, "");
            }

            // Starts as not expandable; only the check below can switch it on.
            HasSubItems = false;
            HasPage = true;

            // Do lookups...
            this._template = EnvironmentLibraryManager.EnvironmentTemplates.GetItemById(this.TemplateId);
            // Example: a template with three environments sets HasSubItems to true, and QueryItem
            // later adds three EnvironmentItem children. A null template or an empty Environments
            // collection keeps it false.
            if (this._template != null && this._template.Environments.Count > 0)
            {
                HasSubItems = true;
            }
        }

        public override void QueryItem()
        {
            try
            {
                if (this._template != null)
                {
                    foreach (EnvironmentInstance environmentInstance in this._template.Environments)
                    {
                        // A new dictionary per environment gives each child its own key set;
                        // reusing one would make the Add calls below throw on the second pass,
                        // because Dictionary.Add rejects a key that is already present.
                        Dictionary<string, string> data = new Dictionary<string, string>();
                        EnvironmentUnpackageData unpackageData = new EnvironmentUnpackageData(XData);

                        // Server and template values come from this node's XData, while the id and
                        // name come from the environment; EnvironmentItem.InitializeItem then uses
                        // them to open its own manager and run FindEnvironment.
                        data.Add("ServerName", unpackageData.ServerName);
                        data.Add("ServerPort", unpackageData.ServerPort);
                        data.Add("TemplateId", unpackageData.TemplateId);
                        data.Add("TemplateName", unpackageData.TemplateName);
                        data.Add("EnvironmentId", environmentInstance.EnvironmentId);
                        data.Add("EnvironmentName", environmentInstance.EnvironmentName);
                        
                        // The environment's name becomes the child's display name.
                        this.Items.Add(new EnvironmentItem(environmentInstance.EnvironmentName, data));
                    }
                }

                // Runs whether or not a template was found, ending the connection opened in
                // InitializeItem so that a later read of EnvironmentLibraryManager reconnects.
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
