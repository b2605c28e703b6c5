/*
 * Leaf tree node for a single zone, created by K2ZoneItem with HostServerName, HostServerPort and
 * ZoneName in XData. It opens Zones.aspx, and its context menu offers a delete entry that calls a
 * script function with the zone name and server address.
 */
using System.Collections.Generic;
using System.Web;
using SourceCode.Management.Plugins.Management;
using SourceCode.Hosting.Client.BaseAPI;

namespace SourceCode.Management.Plugins.K2Server
{
    public class K2ZonesItem : ManagementItem
    {
        public override string PluginName
        {
            get { return Resources.K2Server_PluginName; }

            set
            {
                base.PluginName = value;
            }
        }


        public K2ZonesItem(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            // Overridden:

            this.Name = name;
            this.XData = xdata;
        }

        public override void InitializeItem()
        {
            // Overridden Method:            
            this.Image = "availability16pix.gif";
            this.Page = "Zones.aspx";
            this.HasSubItems = false;
            this.HasPage = true;

            // The empty check prevents a repeated initialization from adding the DeleteZone entry
            // a second time.
            if (string.IsNullOrEmpty(this.ContextMenuId))
            {
                // Create Management Context Menu Settings
                this.ContextMenuId = "deleteZoneMenu";
                this.JScriptFile = "K2Server.js";
                this.JScriptId = "k2serverZone";

                this.ContextMenuItem.Add("DeleteZone", new ManagementContextMenu("deleteZone", "javascript:TryDeleteZone('" + HttpUtility.JavaScriptStringEncode(this.Name) + "', '" + HttpUtility.JavaScriptStringEncode(XData["HostServerName"]) + "', '" + HttpUtility.JavaScriptStringEncode(XData["HostServerPort"]) + "');", "../Images/delete.gif", Resources.cx_Delete));
            }

        }
    }
}
