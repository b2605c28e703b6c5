/*
 * Leaf tree node with no children that opens TaskRightsPerUser.aspx under the ActionRights icon,
 * passing along the XData it was given.
 */
using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;
using SourceCode.Hosting.Client.BaseAPI;
using System.Resources;

namespace SourceCode.Management.Plugins.K2Server
{
    public class K2TaskRightsPerUser : ManagementItem
    {
        /// <summary>
        /// Unlike its sibling nodes, this one returns a fixed literal rather than a resource string
        /// and overrides no setter.
        /// </summary>
        public override string PluginName
        {
            get
            {
                return "K2Server";
            }
        }

        public K2TaskRightsPerUser(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            // Overridden:
            this.Name = name;
            this.XData = xdata;
        }

        public override void InitializeItem()
        {
            this.Image = "ActionRights.gif";
            this.HasPage = true;
            this.Page = "TaskRightsPerUser.aspx";
            this.HasSubItems = false;
        }
    }
}
