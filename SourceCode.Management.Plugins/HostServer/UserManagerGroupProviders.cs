using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;
using System.Resources;

namespace SourceCode.Management.Plugins.HostServer
{
    /// <summary>
    /// This ManagementItem is responsible for creating a treenode in the UserManagement Plugin this plugin is called "GroupProviders"
    /// and it allows the management of the group providers.
    /// </summary>
    internal class UserManagerGroupProviders : ManagementItem
    {
        #region Properties

        public override string PluginName
        {
            // Fixed plugin name "UserManagers"; it has no setter, unlike the K2Server items.
            get { return "UserManagers"; }
        }
        #endregion

        #region Constructors

        public UserManagerGroupProviders(string name, Dictionary<string, string> xdata)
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
            Page = "GroupProviders.aspx";
            Image = "People_and_Groups_closed.gif";

            // A leaf node whose context menu contains only refresh.
            ContextMenuId = "UserManagerGroupProviders";
            JScriptFile = string.Empty;
            JScriptId = string.Empty;

            // Create Context Menu Settings:
            InsertRefreshContextMenu(Resources.cx_Refresh, string.Empty);
        }

        #endregion
    }
}
