/*
 * Leaf tree node with no children that opens ZoneUsers.aspx under the working-hours icon, carrying
 * the XData it was given for that page.
 */
using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;
using SourceCode.Hosting.Client.BaseAPI;

namespace SourceCode.Management.Plugins.K2Server
{
    public class K2UserItem : ManagementItem
    {
        public override string PluginName
        {
            // The getter always returns the resource name; a value given to the setter only
            // reaches the base property and is never read back here.
            get { return Resources.K2Server_PluginName; }

            set
            {
                base.PluginName = value;
            }
        }

        public K2UserItem(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            // Overridden:

            this.Name = name;
            this.XData = xdata;
        }

        public override void InitializeItem()
        {
            this.Image = "WorkingHours.gif";
            this.Page = "ZoneUsers.aspx";
            this.HasSubItems = false;
            this.HasPage = true;
        }
    }
}
