using System;
using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;
using SourceCode.Workflow.Management;

namespace SourceCode.Management.Plugins.K2Server
{
    /// <summary>
    /// Creates a StringTable Management Item and also creates its children directly without querying a database through a persisted Dataset.
    /// This is neccesary as it is a ManagementItem that requires direct processing. The children are based on the ProcessSets connected to this
    /// StringTable.
    /// </summary>
    public class K2StringTableItem : ManagementItem
    {
        public override string PluginName
        {
            get { return Resources.K2Server_PluginName; }

            set
            {
                base.PluginName = value;
            }
        }

        public K2StringTableItem(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            // Overridden:
            this.Name = name;
            this.XData = xdata;
        }


        public override void InitializeItem()
        {
            // Overridden Method:
            this.HasSubItems = true;
            this.HasPage = false;
            this.Image = "string_table_2.gif";
            this.Page = "";
        }

        public override void QueryItem()
        {

            // The connection string is passed empty, so only the host name and port pick the
            // server.
            WorkflowManagementServer handle = K2ServerData.GetK2Manager(XData["HostServerName"], XData["HostServerPort"], string.Empty);
            try
            {
            StringTables result = handle.GetStringTables();

            foreach (StringTable st in result)
            {
                // Process sets are fetched again for every string table; each string table gets at
                // most one child, for the first process set whose StringTable matches its
                // PrimaryFolder, ignoring case.
                ProcessSets procSets = handle.GetProcSets();
                foreach (ProcessSet ps in procSets)
                {
                    if (string.Equals(ps.StringTable, st.PrimaryFolder, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // XData must contain ServerName, ServerPort and Data as well as the host
                        // keys.
                        Dictionary<string, string> hash = new Dictionary<string, string>();
                        hash.Add("HostServerName", XData["HostServerName"]);
                        hash.Add("HostServerPort", XData["HostServerPort"]);
                        hash.Add("ServerName", XData["ServerName"]);
                        hash.Add("ServerPort", XData["ServerPort"]);
                        hash.Add("Data", XData["Data"]);
                        hash.Add("ProcessFolder", ps.Folder);
                        hash.Add("ProcessName", ps.Name);
                        hash.Add("ProcSetId", ps.ProcSetID.ToString());
                        hash.Add("StringTable", st.PrimaryFolder);
                        K2OtherItem item = new K2OtherItem(Resources.node_StringTable + " (" + st.PrimaryFolder + ")", hash);
                        Items.Add(item);
                        break;
                    }
                }
            }
            }
            finally
            {
                handle.Connection.Close();
            }
        }
    }
}
