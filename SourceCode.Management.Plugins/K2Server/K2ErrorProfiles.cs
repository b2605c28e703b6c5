/*
 * Defines a leaf node that opens ErrorLogs.aspx and carries two context menu entries: an edit
 * entry that loads ErrorProfiles.aspx, and a delete entry that calls a script function with values
 * from XData.
 */
using System.Collections.Generic;
using System.Text;
using SourceCode.Management.Plugins.Management;
namespace SourceCode.Management.Plugins.K2Server
{
    public class K2ErrorProfiles : ManagementItem
    {
        public K2ErrorProfiles(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;

        }

        public override void InitializeItem()
        {
            HasPage = true;
            HasSubItems = false;
            Image = "error16x16.gif";
            Page = "ErrorLogs.aspx";
            // Must be set before the menu inserts below, which throw when ContextMenuId is empty;
            // setting it also fixes the item's Key.
            ContextMenuId = "k2ErrProfileCXMenu";
            JScriptFile = "K2Server.js";
            JScriptId = "k2server";
            InsertLoadPageContextMenu(Resources.cx_Edit, "../Images/edit.gif", "ErrorProfiles.aspx");
            // XData must hold ErrLogID, HostServerName and HostServerPort, each escaped before
            // going into the single-quoted script arguments.
            ContextMenuItem.Add("DeleteErrorProfile",
                        new ManagementContextMenu("deleteErrProfile",
                            "TryDeleteErrorProfile('" + EncodeJsString(XData["ErrLogID"]) + "','" + EncodeJsString(XData["HostServerName"]) + "','" + EncodeJsString(XData["HostServerPort"]) + "')",
                            @"../Images/delete.gif",    
                            Resources.cx_Delete));
        }

        private static string EncodeJsString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c < 0x20 || c == '\'' || c == '"' || c == '\\' || c == '<' || c == '>' || c == '&' || c == '\u2028' || c == '\u2029')
                {
                    sb.AppendFormat("\\u{0:x4}", (int)c);
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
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
