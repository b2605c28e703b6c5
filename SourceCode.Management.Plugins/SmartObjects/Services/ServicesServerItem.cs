/*
 * Builds a host server node in the management tree and, when the node is queried, fills its
 * children with one service-type node for each child element of the server's service types XML.
 * The constructor and InitializeItem both read the host name and port from XData, so XData must
 * hold HostServerName and HostServerPort. QueryItem goes through GetListOfServiceTypes, which gets
 * a server object from ServicesData and reads the type list. Each child is given its own key
 * dictionary with broker, type name, type guid and both host keys.
 */
using System.Collections.Generic;
using System.Xml;
using SourceCode.Management.Plugins.Management;

namespace SourceCode.Management.Plugins.SmartObjects.Services
{
    /// <summary>
    /// A server node. It lists the server's service types in document order, unsorted.
    /// </summary>
    public class ServicesServerItem : ManagementItem
    {
        private string _serverName;
        private string _serverPort;
        private string _brokername;

        public override string PluginName
        {
            get { return Resources.SmartObjects_PluginName; }
            set { base.PluginName = value; }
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

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException if either host key is missing.
        /// </summary>
        public ServicesServerItem(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;
            ServerName = xdata["HostServerName"];
            ServerPort = xdata["HostServerPort"];
        }

        public override void InitializeItem()
        {

            HasSubItems = true;
            HasPage = true;
            Page = "ServiceTypeList.aspx";
            Image = "Server.png";

            // The context menu and its refresh entry are set up only in the Descriptive view.
            if (ManagementViewType == ViewType.Descriptive)
            {
                ContextMenuId = "servicesServerCXMenu";
                JScriptFile = "";
                JScriptId = "";
                InsertRefreshContextMenu(Resources.cx_Refresh, "");
            }
            // These reads overwrite any name or port set through the properties after
            // construction, and they throw if XData is null.
            ServerName = XData["HostServerName"];
            ServerPort = XData["HostServerPort"];
        }

        public override void QueryItem()
        {
            GetListOfServiceTypes();
        }

        private void GetListOfServiceTypes()
        {
            // This reads XData["ServerName"] if the caller supplies it; the root item only adds
            // HostServerName and HostServerPort, so the host server name is used otherwise.
            string brokerName;
            if (!XData.TryGetValue("ServerName", out brokerName))
                brokerName = ServerName;
            ServicesData sdata = new ServicesData(brokerName);
            sdata.ServerName = ServerName;
            sdata.ServerPort = ServerPort;
            // The field keeps the broker so that every child's key set in the loop below carries
            // the same value.
            _brokername = brokerName;

            // The server comes from ServicesData, which was given the broker, host name and port
            // just above.
            SourceCode.SmartObjects.Services.Management.ServiceManagementServer server = sdata.Server;

            string ServiceTypesXML = server.GetServiceTypes();

            XmlDocument xdoc_st = new XmlDocument();
            xdoc_st.LoadXml(ServiceTypesXML);
            // ChildNodes also contains comments or whitespace nodes if present. A child without
            // name or guid attributes throws below.
            XmlNodeList serviceTypes = xdoc_st.SelectSingleNode("servicetypes").ChildNodes;

            for (int idx = 0; idx < serviceTypes.Count; idx++)
            {
                Dictionary<string, string> _keys = new Dictionary<string, string>();
                _keys.Add("broker", _brokername);
                _keys.Add("stname", serviceTypes[idx].Attributes["name"].Value);
                _keys.Add("stguid", serviceTypes[idx].Attributes["guid"].Value);
                _keys.Add("HostServerName", XData["HostServerName"]);
                _keys.Add("HostServerPort", XData["HostServerPort"]);

                // The child's label is the raw InnerXml of metadata/display/displayname. If that
                // node is missing, SelectSingleNode returns null and this line throws
                // NullReferenceException.
                Items.Add(new ServicesTypesItem(serviceTypes[idx].SelectSingleNode("metadata/display/displayname").InnerXml, _keys));
            }


            // Close is reached only after every service type has been added, so an exception in
            // the loop skips it.
            server.Connection.Close();
            server = null;
        }
    }
}
