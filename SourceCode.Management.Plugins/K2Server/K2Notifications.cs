/*
 * Tree node for notification defaults whose children are the deployed process sets. QueryItem gets
 * a WorkflowManagementServer for ServerName, ServerPort and ConnString. If one is returned, it
 * builds one K2NotifyProcItem per process set, with a new XData made of five keys copied from this
 * node and five taken from the process set. Each child is a leaf that opens NotifyProcItems.aspx.
 */
using System;
using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;
using SourceCode.Workflow.Management;

namespace SourceCode.Management.Plugins.K2Server
{
    public class K2NotifyItem : ManagementItem
    {
        
        #region Properties
        /// <summary>
        /// Backing stores; ServerName, ServerPort and ConnString must be set by the caller before
        /// QueryItem, since this class does not fill them from XData.
        /// </summary>
        private string _serverName;

        private string _serverPort;

        private string _connString;

        private string _domain;

        private string _processFolder;

        public string ProcessFolder
        {
            get { return _processFolder;}
            set { _processFolder = value;}
        }

        public string Domain
        {
            get { return _domain; }
            set { _domain = value;}
        }

        public string ConnString
        {
            get { return _connString; }
            set { _connString = value;}
        }

        public string ServerPort
        {
            get { return _serverPort; }
            set { _serverPort = value; }
        }

        public string ServerName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }
        #endregion


        public K2NotifyItem(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;

        }

        /// <summary>
        /// No context menu and no server call; children come only from QueryItem.
        /// </summary>
        public override void InitializeItem()
        {
            HasSubItems = true;
            HasPage = true;
            Image = "Notify.png";
            Page = "Notifications.aspx";
        }

        public override void QueryItem()
        {
            GetListOfNotifyProcesses();
        }

        public override string ToolTipText
        {
            get { return "Select this node to set default values for notification events"; }
        }

        public override string PluginName
        {
            get { return Resources.K2Server_PluginName; }
            set
            {
                base.PluginName = value;
            }
        }

        private void GetListOfNotifyProcesses()
        {
               // Now check for deployed processes
            WorkflowManagementServer wfManager = K2ServerData.GetK2Manager(ServerName, ServerPort, ConnString);
            // A null manager leaves Items empty instead of throwing.
            if (wfManager != null)
            {
                foreach (ProcessSet ps in wfManager.GetProcSets())
                {
                    Console.WriteLine(ps.StringTable);
                    // A new dictionary rather than a copy, so only these ten keys pass to the
                    // child; this node's XData must hold the five copied keys or the lookup throws
                    // KeyNotFoundException.
                    Dictionary<string, string> ProcXData = new Dictionary<string, string>();
                    ProcXData.Add("ServerName", XData["ServerName"]);
                    ProcXData.Add("ServerPort", XData["ServerPort"]);
                    ProcXData.Add("ConnString", XData["ConnString"]);
                    ProcXData.Add("HostServerName", XData["HostServerName"]);
                    ProcXData.Add("HostServerPort", XData["HostServerPort"]);
                    ProcXData.Add("ProcessFolder", ps.Folder);
                    ProcXData.Add("ProcessName", ps.Name);
                    ProcXData.Add("ProcSetId", ps.ProcSetID.ToString());
                    ProcXData.Add("ProcId", ps.ProcID.ToString());
                    ProcXData.Add("StringTable", ps.StringTable);
                    // The child name is the folder and process name joined by a hyphen, e.g.
                    // folder "HR" and name "Leave" give "HR-Leave".
                    Items.Add(new K2NotifyProcItem(string.Format(@"{0}-{1}", ps.Folder, ps.Name), ProcXData));
                }
            }
        }
    }

    /// <summary>
    /// Leaf node for one process set's notification settings; it keeps the XData built by
    /// GetListOfNotifyProcesses.
    /// </summary>
    public class K2NotifyProcItem : ManagementItem
    {
        public K2NotifyProcItem(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;

        }

        public override void InitializeItem()
        {
            HasSubItems = false;
            HasPage = true;
            Page = "NotifyProcItems.aspx";
            Image = "NotifyProcItems.gif";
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
