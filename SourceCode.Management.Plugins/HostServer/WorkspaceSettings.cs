using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;
using System.Resources;

namespace SourceCode.Management.Plugins.HostServer
{
    /// <summary>
    /// This ManagementItem is responsible for creating a treenode in the UserManagement Plugin this plugin is called "WorkspaceSettings"
    /// and it allows the management of the Workspace Settings - that is the Route mapping and the different group providers and
    /// security labels.
    /// </summary>
    public class WorkspaceSettings : ManagementItem
    {
        #region Properties

        public override string PluginName
        {
            get { return "WorkspaceSettings"; }
        }
        #endregion

        #region Constructors

        public WorkspaceSettings(string name, Dictionary<string, string> xdata)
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
            Page = "WorkspaceSettings.aspx";
            Image = "WorkspaceSettings.gif";

            // A leaf node whose context menu contains only refresh, opening
            // WorkspaceSettings.aspx.
            ContextMenuId = "workspaceSettings";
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
