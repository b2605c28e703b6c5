/*
 * Top node of the plugin tree, whose children depend on the view type. In the descriptive view
 * QueryItem lists every server returned by EnvironmentLibraryServerData.GetAllServerData as a
 * server node. Otherwise it adds the plug-in types, field types and templates nodes directly, all
 * aimed at the host server named in XData. InitializeItem sets the image, and in the descriptive
 * view only, the page name and context menu.
 */
using SourceCode.Management.Plugins.Management;
using System;
using System.Collections.Generic;

namespace SourceCode.Management.Plugins.EnvironmentLibrary
{
    public class EnvironmentLibraryRootItem : ManagementItem
    {
        /// <summary>
        /// Initializes a new instance of the EnvironmentLibraryRootItem class.
        /// </summary>
        public EnvironmentLibraryRootItem(string name, string data)
            : base(name, data)
        {
            PluginName = Resources.EnvironmentLibrary_PluginName;
            Name = name;
            Data = data;
        }

        /// <summary>
        /// Initializes a new instance of the EnvironmentLibraryRootItem class.
        /// </summary>
        public EnvironmentLibraryRootItem(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            PluginName = Resources.EnvironmentLibrary_PluginName;
            Name = name;
            XData = xdata;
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
            HasSubItems = true;
            Image = "environment_gif.gif";
            // HasPage is false in both branches; the descriptive view differs only in that it also
            // sets Page.
            if (ManagementViewType == ViewType.Descriptive)
            {
                HasPage = false;
                Page = "ServerMgmnt.aspx";
            }
            else
            {
                HasPage = false;
            }

            if (string.IsNullOrEmpty(ContextMenuId))
            {
                // The context menu is added only in the descriptive view and only while
                // ContextMenuId is empty.
                if (ManagementViewType == ViewType.Descriptive)
                {
                    ContextMenuId = "ELRootItemMenuItem";
                    JScriptFile = "EnvironmentLibraryCXMenu.js";
                    JScriptId = "EnvironmentLibrary";
                    InsertRefreshContextMenu(Resources.cx_Refresh, "");
                }
            }
        }

        public void GetListofServers()
        {
            try
            {
                // Each value must be a Dictionary<string, string> that holds ServerName and
                // ServerPort keys. Otherwise the cast or the indexer throws, and no later servers
                // are added.
                Dictionary<string, object> serversList = EnvironmentLibraryServerData.GetAllServerData();
                Dictionary<string, string> serverData = new Dictionary<string, string>();

                foreach (KeyValuePair<string, object> serverListItem in serversList)
                {
                    serverData = (Dictionary<string, string>) serverListItem.Value;
                    // The node is named server:port. For example, ServerName "srv01" with
                    // ServerPort "5555" gives "srv01:5555". It receives that server's own
                    // dictionary as its XData.
                    this.Items.Add(new EnvironmentLibraryServerItem(string.Format("{0}:{1}", serverData["ServerName"], serverData["ServerPort"]), serverData));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public override void QueryItem()
        {
            if (ManagementViewType == ViewType.Descriptive)
            {
                GetListofServers();
            }
            else
            {
                // Outside the descriptive view the host server is also the target server, so
                // ServerName equals HostServerName and ServerPort equals HostServerPort. XData
                // must hold both host keys or the indexer throws KeyNotFoundException.
                Dictionary<string, string> data = new Dictionary<string, string>();
                data.Add("ServerName", XData["HostServerName"]);
                data.Add("ServerPort", XData["HostServerPort"]);
                data.Add("HostServerName", XData["HostServerName"]);
                data.Add("HostServerPort", XData["HostServerPort"]);
                // All three children are handed the same dictionary instance.
                Items.Add(new EnvironmentLibraryPluginTypes(Resources.node_Plugins, data));
                
                Items.Add(new EnvironmentLibraryFieldTypes(Resources.node_FieldTypes, data));
                
                Items.Add(new EnvironmentLibraryTemplates(Resources.node_Templates, data));
            }
        }
    }
}
