/*
 * Tree node that opens the process instances page for one process and records whether that process
 * is a web export. InitializeItem reads the process identifiers from XData and then calls
 * GetWebExportStatus. That method asks the server for the process and writes the result back into
 * the same XData dictionary as "True" or "False". A second constructor splits a
 * semicolon-separated string instead, but it leaves XData null, so InitializeItem can only succeed
 * on items built with the dictionary constructor.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using SourceCode.Management.Plugins.Management;
using SourceCode.Workflow.Management;


namespace SourceCode.Management.Plugins.K2Server
{
    public class K2InstanceItem : ManagementItem
    {
        /// <summary>
        /// Backing stores for the properties below; _procName has no property, and _serverData is
        /// set only by the string constructor.
        /// </summary>
        private string _procName;
        
        private string _serverData;

        private string _serverName;

        private string _serverPort;

        private string _connString;

        private string _processFolder;

        private string _processName;

        private string _workflowName;
       
        private int _procSetId;
       
        private string _domain;

        private string _procId;

        private bool _isWebExport;

        private string _hostServerName;

        private string _hostServerPort;

        public bool IsWebExport
        {
            get { return _isWebExport; }
            set { _isWebExport = value; }
        }

        public string ProcID
        {
            get { return this._procId; }
            set { this._procId = value; }
        }

        public string Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        public int ProcSetId
        {
            get { return _procSetId; }
            set { _procSetId = value; }
        }

        public string WorkflowName
        {
            get { return _workflowName; }
            set { _workflowName = value; }
        }

        public string ProcessName
        {
            get { return _processName; }
            set { _processName = value; }
        }

        public string ProcessFolder
        {
            get { return _processFolder; }
            set { _processFolder = value; }
        }

        public string ConnString
        {
            get { return _connString; }
            set { _connString = value; }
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

        public string HostServerPort
        {
            get { return _hostServerPort; }
            set { _hostServerPort = value; }
        }

        public string HostServerName
        {
            get { return _hostServerName; }
            set { _hostServerName = value; }
        }


        /// <summary>
        /// The string needs at least three ';'-separated parts or the indexing throws; e.g.
        /// "srv;flow;proc" gives _serverData "srv", WorkflowName "flow" and ProcessName "proc", and
        /// any extra parts are ignored.
        /// </summary>
        public K2InstanceItem(string name, string data)
            : base(name, data)
        {
            Name = name;
            // Data is set here because the base constructor stores nothing.
            Data = data;
            string[] strArData = data.Split(";".ToCharArray());
            this._serverData = strArData[0];
            this.WorkflowName = strArData[1];
            this.ProcessName = strArData[2];
        }

        public K2InstanceItem(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;

        }

        public override void InitializeItem()
        {
            Image = "Process_instances.gif";
            HasSubItems = false;
            HasPage = true;
            Page = "ProcInstances.aspx";
            HostServerName = XData["HostServerName"];
            HostServerPort = XData["HostServerPort"];
            ProcessFolder = XData["ProcessFolder"];
            ProcessName = XData["ProcessName"];
            ProcSetId = int.Parse(XData["ProcSetId"]);
            ProcID = XData["ProcId"];
            // Must follow the assignments above, since it uses HostServerName, HostServerPort and
            // ProcID.
            GetWebExportStatus();
        }

        private void GetWebExportStatus()
        {
            WorkflowManagementServer wfManager = null;
            try
            {
                wfManager = K2ServerData.GetK2Manager(HostServerName, HostServerPort, "");
                // Case-insensitive match on the version label; a non-numeric ProcID throws
                // FormatException before GetProcess is called.
                if ((string.Equals(wfManager.GetProcess(int.Parse(ProcID)).VersionLabel, "Web Export Label", StringComparison.InvariantCultureIgnoreCase)))
                {
                    // Only ever set to true, so once true it stays true on later calls.
                    IsWebExport = true;
                }

                // Add throws on an existing key, hence the branch; XData is the dictionary the
                // caller passed in, so the caller sees this value too.
                if (!XData.ContainsKey("IsWebExport"))
                {
                    XData.Add("IsWebExport", IsWebExport.ToString());
                }
                else
                {
                    XData["IsWebExport"] = IsWebExport.ToString();
                }
                wfManager.Connection.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (wfManager != null)
                {
                    // Runs on success and on failure, whenever a manager was obtained.
                    wfManager.DeleteConnection();
                    wfManager = null;
                }
            }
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
