/*
 * Root tree node for authentication management. It always reports that it has child items. When
 * queried outside the descriptive view, it adds an OAuth node and a Claims node and hands this
 * node's XData to both. Those children build form nodes from the HostServerName and HostServerPort
 * entries, so XData must carry both keys.
 */
using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;
using System.Web.Configuration;
using System.Web;
using SourceCode.Hosting.Client.BaseAPI;
using SourceCode.EnvironmentSettings.Client;
using SourceCode.SmartObjects.Client;

namespace SourceCode.Management.Plugins.HostServer
{
    public class AuthenticationManagementRootItem: ManagementItem
    {
        public AuthenticationManagementRootItem(string name, string data) : base(name, data)
        {
            this.PluginName = Resources.AuthenticationManagement_PluginName;
            this.Name = name;
            this.Data = data;
        }

        public AuthenticationManagementRootItem(string name, Dictionary<string, string> xdata) : base(name, xdata)
        {
            this.PluginName = Resources.AuthenticationManagement_PluginName;
            this.Name = name;
            this.XData = xdata;
        }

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
            this.HasSubItems = true;
            this.Image = "authenticationroot.png";
        }
        public override void QueryItem()
        {
            // In the descriptive view no children are added. The node still shows as expandable,
            // because InitializeItem sets HasSubItems regardless of view.
            if (this.ManagementViewType != ViewType.Descriptive)
            {
                Items.Add(new OAuthManagementItem(Resources.node_ManageOAuth, XData));
                Items.Add(new ClaimsManagementItem(Resources.node_ManageClaims, XData));
            }
        }
    }
}
