using System;
using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;
using SourceCode.Hosting.Client.BaseAPI;

namespace SourceCode.Management.Plugins.K2Server
{
    /// <summary>
    /// Creates a Zone Management Item and also creates its children directly without querying a database through a persisted Dataset.
    /// This is neccesary as it is a ManagementItem that requires direct processing. The children are based on the Zones
    /// defined on the server.
    /// </summary>
    public class K2ZoneItem : ManagementItem
    {
        public override string PluginName
        {
            get { return Resources.K2Server_PluginName; }

            set
            {
                base.PluginName = value;
            }
        }

        #region Construction
        public K2ZoneItem(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            // Overridden:

            this.Name = name;
            this.XData = xdata;
        }
        #endregion

        #region Method
        public override void InitializeItem()
        {
            // Overridden Method:            
            this.HasPage = false;
            this.HasSubItems = true;
            this.Image = "WorkingHours.gif";

            // As with the root item, the menu is built only the first time, so the add and refresh
            // entries are never duplicated.
            if (string.IsNullOrEmpty(this.ContextMenuId))
            {
                // Create Management Context Menu Settings
                this.ContextMenuId = "zoneMenu";
                this.JScriptFile = string.Empty;
                this.JScriptId = string.Empty;

                this.InsertLoadPageContextMenu(Resources.cx_AddZone, "../Images/add.gif", "Zones.aspx");

                this.InsertRefreshContextMenu(Resources.cx_Refresh, string.Empty);
            }

        }

        /// <summary>
        /// Builds the children of the Zone node from the zones listed on the server. Creates a Management item
        /// of type K2ZonesItem for each zone.
        /// </summary>
        public override void QueryItem()
        {
            GetListOfZones();
        }

        private void GetListOfZones()
        {
            // The zone list comes from the host's ZoneListAll; there is one child per zone name,
            // in the order the server returns them.
            List<string> zones = K2ServerData.GetK2Manager(XData["HostServerName"], XData["HostServerPort"]).ZoneListAll();
            // An empty list is reported by throwing; the "INFORMATION:" prefix marks the message
            // as informational for whoever catches it.
            if (zones.Count == 0)
            {
                throw new Exception("INFORMATION:" + Resources.ex_NoZones);
            }
            for (int x = 0; x < zones.Count; x++)
            {
                Dictionary<string, string> config = new Dictionary<string, string>();
                config.Add("HostServerName", XData["HostServerName"]);
                config.Add("HostServerPort", XData["HostServerPort"]);
                config.Add("ZoneName", zones[x]);
                K2ZonesItem item = new K2ZonesItem(zones[x], config);
                Items.Add(item);
            }
        }
        #endregion
    }
}
