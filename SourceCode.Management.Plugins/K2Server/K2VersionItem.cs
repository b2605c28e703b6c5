/*
 * Tree node built from a name and a plain data string rather than a dictionary; it has no page, no
 * children, no icon and no context menu.
 */
using SourceCode.Management.Plugins.Management;
using SourceCode.Hosting.Client.BaseAPI;
using System.Resources;

namespace SourceCode.Management.Plugins.K2Server
{
    public class K2VersionItem : ManagementItem
    {
        public override string PluginName
        {
            get { return Resources.K2Server_PluginName; }

            set
            {
                base.PluginName = value;
            }
        }

        public K2VersionItem(string name, string data)
            : base(name, data)
        {
            // Overridden:
            this.Name = name;
            this.Data = data;
        }

        /// <summary>
        /// All display settings are cleared or set to false, so the node carries nothing beyond its
        /// name and data.
        /// </summary>
        public override void InitializeItem()
        {
            this.HasSubItems = false;
            this.HasPage = false;
            this.Image = "";
            this.Page = "";
        }
    }
}
