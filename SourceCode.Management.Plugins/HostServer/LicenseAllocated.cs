using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;
using System.Resources;

namespace SourceCode.Management.Plugins.HostServer
{
    /// <summary>
    /// This ManagementItem is responsible for creating a treenode in the UserManagement Plugin this plugin is called "LicenseAllocated"
    /// and it allows the querying of the LicenseAllocated information from the system
    /// </summary>
    public class LicenseAllocated : ManagementItem
    {
        #region Properties

        public override string PluginName
        {
            get { return "LicenseAllocated"; }
        }
        #endregion

        #region Constructors

        public LicenseAllocated(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Defines the item creation protcol method
        /// </summary>
        public override void InitializeItem()
        {
            HasPage = true;
            HasSubItems = false;
            Page = "LicenseAllocated.aspx";
            Image = "licence_Allocation.gif";

            // A leaf node opening LicenseAllocated.aspx, with a refresh-only context menu.
            ContextMenuId = "licenseAllocated";
            JScriptFile = string.Empty;
            JScriptId = string.Empty;

            // Create UserManagement Settings Context Menu Settings:
            InsertRefreshContextMenu(Resources.cx_Refresh, string.Empty);
        }

        public override void QueryItem()
        {
            // Overridden Method:
        }

        #endregion
    }
}
