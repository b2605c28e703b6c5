/*
 * Parent tree node for workspace management with one child, WorkspaceSettings, which is added
 * during InitializeItem rather than QueryItem. The constructor makes sure XData holds a
 * SecurityLabel entry, defaulting to an empty string, before that dictionary is passed to the
 * child. A static helper builds an integrated-security primary-login connection string from a host
 * and port.
 */
using System;
using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;
using System.Resources;
using System.Management.Instrumentation;
using SourceCode.Hosting.Client.BaseAPI;

namespace SourceCode.Management.Plugins.HostServer
{
    /// <summary>
    /// This ManagementItem is responsible for creating a treenode in the UserManagement Plugin this plugin is called "WorkspaceManagement"
    /// and it creates all the child nodes needed
    /// </summary>
    public class WorkspaceManagement : ManagementItem
    {
        #region Properties
        public override string PluginName
        {
            get { return "WorkspaceManagement"; }
        }
        #endregion
        #region Constructors

        public WorkspaceManagement(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;
            // Adding only when the key is absent keeps any label the caller already supplied and
            // avoids a duplicate-key Add.
            if (!XData.ContainsKey("SecurityLabel"))
            {
                XData.Add("SecurityLabel", string.Empty);
            }
        }

        #endregion
        #region Methods

        public override void InitializeItem()
        {
            HasPage = false;
            HasSubItems = true;
            Image = "WorkspaceManagement.gif";

            ContextMenuId = "workspaceManagement";
            JScriptFile = string.Empty;
            JScriptId = string.Empty;

            // Children are created at initialization, so QueryItem has nothing to add.
            Items.Add(new WorkspaceSettings(Resources.node_WorkspaceSettings, XData));
        }
        public static string ConnectionString(string hostServerName, int hostServerPort)
        {
            SCConnectionStringBuilder conn = new SCConnectionStringBuilder();

            try
            {
                conn.Host = hostServerName;
                // The int is turned into text and parsed back as UInt32. A negative port fails to
                // parse; the exception is only written to the console, and the builder's string is
                // returned as far as it was filled.
                conn.Port = UInt32.Parse(hostServerPort.ToString());
                conn.Integrated = true;
                conn.IsPrimaryLogin = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

            return conn.ConnectionString;
        }


        public override void QueryItem()
        {
            // Overridden Method:
        }

        #endregion
    }
}
