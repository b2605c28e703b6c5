/*
 * Tree node under the authentication root that expands into three form leaf nodes: Resources,
 * Resource Types and Tokens. For each child, QueryItem builds a separate dictionary with the form
 * type, form guid, icon, the host server name and port from XData, a breadcrumb and a help id. It
 * passes that dictionary to a SmartFormsTemplateItem, which resolves the actual page URL when it
 * is initialized.
 */
using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;

namespace SourceCode.Management.Plugins.HostServer
{
    public class OAuthManagementItem : ManagementItem
    {
        public OAuthManagementItem(string name, string data) : base(name, data)
        {
            this.PluginName = Resources.AuthenticationManagement_PluginName;
            this.Name = name;
            this.Data = data;
        }

        public OAuthManagementItem(string name, Dictionary<string, string> xdata) : base(name, xdata)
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
        /// HasPage is false, so selecting this node opens nothing; only the three form children
        /// show pages.
        /// </summary>
        public override void InitializeItem()
        {
            this.Image = "Manage_OAuth_Settings16.png";
            this.HasSubItems = true;
            this.HasPage = false;
        }

        public override void QueryItem()
        {
            // Breadcrumb prefix; for example the first child's NavCrumb becomes " > Authentication
            // > Manage OAuth > Resources".
            string breadCrumbPath = " > Authentication > Manage OAuth > ";

            // A fresh dictionary per child is needed because SmartFormsTemplateItem stores its
            // computed SFUrl in the dictionary it receives. With a shared one, the last child
            // initialized would set the URL for all three.
            Dictionary<string, string> claimsParams = new Dictionary<string, string>();
            claimsParams["type"] = "form";
            // This guid becomes the _id query value of the form URL built by
            // SmartFormsTemplateItem.
            claimsParams["guid"] = "d34c86a8-6a91-4dfb-b183-6d64ebe8c5d1";
            claimsParams["Image"] = "Resources16.png";
            // XData must already hold HostServerName and HostServerPort; the child uses them to
            // reach the server.
            claimsParams["HostServerName"] = XData["HostServerName"];
            claimsParams["HostServerPort"] = XData["HostServerPort"];
            claimsParams["NavCrumb"] = breadCrumbPath + "Resources";
            claimsParams["HelpFileId"] = "1";
            Items.Add(new SmartFormsTemplateItem("Resources", claimsParams));

            Dictionary<string, string> claimssetiingsParams = new Dictionary<string, string>();
            claimssetiingsParams["type"] = "form";
            claimssetiingsParams["guid"] = "c50c555e-b4bf-46d9-802e-1bdb735d8178";
            claimssetiingsParams["Image"] = "ResourcesTypes16.png";
            claimssetiingsParams["HostServerName"] = XData["HostServerName"];
            claimssetiingsParams["HostServerPort"] = XData["HostServerPort"];
            claimssetiingsParams["NavCrumb"] = breadCrumbPath + "Resource Types";
            claimssetiingsParams["HelpFileId"] = "1";
            Items.Add(new SmartFormsTemplateItem("Resource Types", claimssetiingsParams));

            // Same key set as the two children above; only guid, Image, NavCrumb and the node name
            // differ.
            Dictionary<string, string> config = new Dictionary<string, string>();
            config["type"] = "form";
            config["guid"] = "6ed0ac2a-185b-4026-8d40-6ba18b877f1d";
            config["Image"] = "Tokens16.png";
            config["HostServerName"] = XData["HostServerName"];
            config["HostServerPort"] = XData["HostServerPort"];
            config["NavCrumb"] = breadCrumbPath + "Tokens";
            config["HelpFileId"] = "1";
            Items.Add(new SmartFormsTemplateItem("Tokens", config));


        }
    }
}
