using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;
using System.Resources;

namespace SourceCode.Management.Plugins.HostServer
{
    /// <summary>
    /// This ManagementItem is responsible for creating a treenode in the UserManagement Plugin this plugin is called "Licensing"
    /// and it allows the querying of the Licensing information from the system
    /// </summary>
    public class Licensing : ManagementItem
    {
        #region Properties

        public override string PluginName
        {
            get { return "Licensing"; }
        }
        #endregion

        #region Constructors

        public Licensing(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;
        }

        #endregion

        #region Methods

        public override void InitializeItem()
        {
            HasPage = true;
            HasSubItems = false;
            Page = "Licensing.aspx";
            Image = "Licensing.gif";

            // This uses the same ContextMenuId, "licensing", as its parent LicenseManagement node.
            ContextMenuId = "licensing";
            JScriptFile = string.Empty;
            JScriptId = string.Empty;

            // Create Context Menu Settings:
            InsertRefreshContextMenu(Resources.cx_Refresh, string.Empty);
        }

        public override void QueryItem()
        {
            // Overridden Method:
        }

        #endregion
    }
}
