/*
 * Tree node under the authentication root that expands into two form leaf nodes, Issuers and
 * Claims, each a SmartFormsTemplateItem. For each child, QueryItem fills a new parameter
 * dictionary with the form type, form guid, icon, host server name and port copied from XData, a
 * breadcrumb and a help id. SmartFormsTemplateItem later reads these keys to choose its icon,
 * connect to the server and build the form URL.
 */
using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;

namespace SourceCode.Management.Plugins.HostServer
{
    public class ClaimsManagementItem : ManagementItem
    {
        public ClaimsManagementItem(string name, string data) : base(name, data)
        {
            this.PluginName = Resources.AuthenticationManagement_PluginName;
            this.Name = name;
            this.Data = data;
        }

        public ClaimsManagementItem(string name, Dictionary<string, string> xdata) : base(name, xdata)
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

        /// <summary>
        /// HasPage is false, so this node opens no page of its own; only its two children do.
        /// </summary>
        public override void InitializeItem()
        {
            this.Image = "Manage_Claims_Settings16.png";
            this.HasSubItems = true;
            this.HasPage = false;
        }

        public override void QueryItem()
        {
            // Shared breadcrumb prefix that each child extends with its own label, e.g. " >
            // Authentication > Manage Claims > Issuers".
            string breadCrumbPath = " > Authentication > Manage Claims > ";

            Dictionary<string, string> claimsParams = new Dictionary<string, string>();
            // SmartFormsTemplateItem joins "type" and "guid" into the page URL as "<runtime
            // url>/form.aspx?_id=<guid>".
            claimsParams["type"] = "form";
            claimsParams["guid"] = "f31d228c-21c4-4d24-979c-cf5f8643f292";
            claimsParams["Image"] = "Issuers16.png";
            // Both host keys must be present in XData, since the child uses them to open its
            // server connection.
            claimsParams["HostServerName"] = XData["HostServerName"];
            claimsParams["HostServerPort"] = XData["HostServerPort"];
            claimsParams["NavCrumb"] = breadCrumbPath + "Issuers";
            claimsParams["HelpFileId"] = "1";
            Items.Add(new SmartFormsTemplateItem("Issuers", claimsParams));

            // Each child gets its own dictionary because SmartFormsTemplateItem writes an SFUrl
            // entry into its XData. A shared dictionary would also make the children overwrite
            // each other's guid, Image and NavCrumb.
            Dictionary<string, string> claimssetiingsParams = new Dictionary<string, string>();
            claimssetiingsParams["type"] = "form";
            claimssetiingsParams["guid"] = "78fd5995-0f2b-4740-bc58-3b1800f2e6b6";
            claimssetiingsParams["Image"] = "Claims16.png";
            claimssetiingsParams["HostServerName"] = XData["HostServerName"];
            claimssetiingsParams["HostServerPort"] = XData["HostServerPort"];
            claimssetiingsParams["NavCrumb"] = breadCrumbPath + "Claims";
            claimssetiingsParams["HelpFileId"] = "1";
            Items.Add(new SmartFormsTemplateItem("Claims", claimssetiingsParams));
        }
    }
}
