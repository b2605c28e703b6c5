/*
 * Defines three nodes that make no server calls: an out-of-office list page with a refresh menu, a
 * leaf event page created by ActivityItem.QueryItem, and a task rights page.
 */
using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;


namespace SourceCode.Management.Plugins.K2Server
{

    public class OutOfOffice : ManagementItem
    {
        public OutOfOffice(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;

        }

        public override void InitializeItem()
        {
            HasPage = true;
            HasSubItems = false;
            Page = "OutOfOfficeUsers.aspx";
            Image = "userOutOfOffice.gif";
            // Set before InsertRefreshContextMenu, which throws without it.
            ContextMenuId = "OutOfOfficeUsers";
            JScriptFile = "";
            JScriptId = "";
            InsertRefreshContextMenu(Resources.cx_Refresh, "");
        }

        /// <summary>
        /// Empty, so this node never gets children.
        /// </summary>
        public override void QueryItem()
        {
        }
        public override string PluginName
        {
            // Returns a literal rather than the shared resource, so any page path built from
            // PluginName uses this folder name.
            get { return "OutOfOffice"; }
        }
    }

    public class K2EventItem : ManagementItem
    {
        public K2EventItem(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;

        }

        public override void InitializeItem()
        {
            HasPage = true;
            // Opens the same page as K2TaskRights.
            Page = "TaskRights.aspx";
            HasSubItems = false;
            Image = "event.gif";
        }

        public override string PluginName
        {
            get { return Resources.K2Server_PluginName; }
        }
    }

    public class K2TaskRights : ManagementItem
    {
        public K2TaskRights(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;

        }

        public override void InitializeItem()
        {
            Image = "ActionRights.gif";
            HasPage = true;
            Page = "TaskRights.aspx";
            // Marked as having sub-items, but without a QueryItem override the base method adds
            // none.
            HasSubItems = true;
        }

        public override string PluginName
        {
            get { return Resources.K2Server_PluginName; }
            set
            {
                base.PluginName = value;
            }
        }
    }
}
