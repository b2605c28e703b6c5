using System;
using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;
using SourceCode.Hosting.Client.BaseAPI;

namespace SourceCode.Management.Plugins.HostServer
{
    /// <summary>
    /// Defines the Management Item class LicenseManagement used for the Management Plugin
    /// </summary>
    public class LicenseManagement : ManagementItem
    {
        #region Constructors
        /// <summary>
        /// Gets the name of the plugin for this item
        /// </summary>
        public override string PluginName
        {
            get { return "LicenseManagement"; }
        }

        /// <summary>
        /// Creates the item of type LicenseManagement
        /// </summary>
        public LicenseManagement(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;
            // As in WorkspaceManagement, an empty SecurityLabel is put into the caller's
            // dictionary when it is missing.
            if (!XData.ContainsKey("SecurityLabel"))
            {
                XData.Add("SecurityLabel", "");
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Defines the item creation protcol method
        /// </summary>
        public override void InitializeItem()
        {
            HasPage = false;
            HasSubItems = true;
            Image = "Licensing.gif";

            ContextMenuId = "licensing";
            JScriptFile = string.Empty;
            JScriptId = string.Empty;

            // Both children are added in InitializeItem, so calling it again duplicates them; they
            // share this item's XData.
            Items.Add(new LicenseAllocated(Resources.node_LicenseAllocation, XData));
            Items.Add(new Licensing(Resources.node_Licensing, XData));
        }
        public static string ConnectionString(string hostServerName, int hostServerPort)
        {
            SCConnectionStringBuilder conn = new SCConnectionStringBuilder();

            try
            {
                conn.Host = hostServerName;
                // A negative port makes the parse fail; the error is written to the console and a
                // connection string without the port is returned.
                conn.Port = UInt32.Parse(hostServerPort.ToString());
                conn.Integrated = true;
                conn.IsPrimaryLogin = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

            return conn.ConnectionString;
        }

        public override void QueryItem()
        {
            // Overridden Method:
        }
        #endregion
    }
}
