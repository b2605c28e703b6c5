/*
 * Represents one service type under a host in the management tree, with that type's service
 * instances as children. Built from the keys ServicesRootItem passes down, it takes the broker,
 * the host name and port, and the type's GUID and name; the presence of stguid sets Update.
 * QueryItem lists the type's instances through a new ServicesData connection and adds a
 * ServicesInstanceItem for each. GetServiceTypeData loads the type's names, description and
 * assembly path and class for display.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using SourceCode.Management.Plugins.Management;

namespace SourceCode.Management.Plugins.SmartObjects.Services
{
    public class ServicesTypesItem : ManagementItem
    {
        private string _servername;
        private string _serverport;
        private string _brokername;
        private string _servicetypeguid;
        private string _serviceinstanceguid;
        /// <summary>
        /// True only when the stguid key was supplied; GetServiceTypeData does nothing while it is
        /// false.
        /// </summary>
        private bool _update;

        private string _systemname;
        private string _displayname;
        private string _description;
        private string _path;
        private string _classname;

        public override string PluginName
        {
            get { return Resources.SmartObjects_PluginName; }
            set { base.PluginName = value; }
        }

        public string ServerName
        {
            get { return _servername; }
            set { _servername = value; }
        }

        public string ServerPort
        {
            get { return _serverport; }
            set { _serverport = value; }
        }


        public string BrokerName
        {
            get { return _brokername; }
            set { _brokername = value; }
        }

        public bool Update
        {
            get { return _update; }
            set { _update = value; }
        }

        public string ServiceTypeGuid
        {
            get { return _servicetypeguid; }
            set { _servicetypeguid = value; }
        }

        public string ServiceInstanceGuid
        {
            get { return _serviceinstanceguid; }
            set { _serviceinstanceguid = value; }
        }

        public string SystemName
        {
            get { return _systemname; }
            set { _systemname = value; }
        }

        public string DisplayName
        {
            get { return _displayname; }
            set { _displayname = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        
        
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        public string ClassName
        {
            get { return _classname; }
            set { _classname = value; }
        }


        /// <summary>
        /// An item built from a string takes its broker name from Data and starts with Update
        /// false, so GetServiceTypeData returns without loading.
        /// </summary>
        public ServicesTypesItem(string name, string data)
            : base(name, data)
        {

            Name = name;
            Data = data;
            BrokerName = Data;
            Update = false;
        }

        /// <summary>
        /// The broker, HostServerName and HostServerPort keys are required, and a missing one
        /// throws KeyNotFoundException; stguid and stname are optional.
        /// </summary>
        public ServicesTypesItem(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Update = false;
            Name = name;
            XData = xdata;
            BrokerName = XData["broker"];
            if (XData.ContainsKey("stguid"))
            {
                ServiceTypeGuid = XData["stguid"];
                Update = true;
            }
            if (XData.ContainsKey("stname"))
            {
                SystemName = XData["stname"];
            }

            ServerName = XData["HostServerName"];
            ServerPort = XData["HostServerPort"];
        }

        /// <summary>
        /// Reads XData directly, so a missing host key throws here and is rethrown.
        /// </summary>
        public override void InitializeItem()
        {
            try
            {
                HasSubItems = false;
                HasPage = true;
                Page = "ServiceInstanceList.aspx";
                Image = "Service.png";

                ServerName = XData["HostServerName"];
                ServerPort = XData["HostServerPort"];
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public override void QueryItem()
        {
            GetListofServiceInstances();
        }

        private void GetListofServiceInstances()
        {

            // The broker name comes from the broker key, which ServicesRootItem fills with the
            // host name. The connection itself uses ServerName and ServerPort.
            ServicesData sdata = new ServicesData(_brokername);
            sdata.ServerName = ServerName;
            sdata.ServerPort = ServerPort;

            SourceCode.SmartObjects.Services.Management.ServiceManagementServer server = sdata.Server;
            // ServiceTypeGuid must hold a parsable GUID. An empty stguid value, as an item built
            // from a type without a guid attribute would have, throws FormatException here.
            string ServiceInstancesXML = server.GetServiceInstancesCompact(new Guid(ServiceTypeGuid));

            XmlDocument xdoc_si = new XmlDocument();
            xdoc_si.LoadXml(ServiceInstancesXML);
            // Each child node of serviceinstances must carry a guid attribute and a
            // metadata/display/displayname element; a node lacking either throws and stops the
            // listing.
            XmlNodeList serviceinstances = xdoc_si.SelectSingleNode("serviceinstances").ChildNodes;

            for (int idx = 0; idx < serviceinstances.Count; idx++)
            {
                Dictionary<string, string> _keys = new Dictionary<string, string>();
                _keys.Add("broker", _brokername);
                _keys.Add("stguid", ServiceTypeGuid);
                // The siguid key is what makes each child ServicesInstanceItem load as an existing
                // instance.
                _keys.Add("siguid", serviceinstances[idx].Attributes["guid"].Value);

                _keys.Add("HostServerName", XData["HostServerName"]);
                _keys.Add("HostServerPort", XData["HostServerPort"]);

                Items.Add(new ServicesInstanceItem(serviceinstances[idx].SelectSingleNode("metadata/display/displayname").InnerXml, _keys));
            }

            // The connection obtained from sdata.Server is closed once all children are added.
            server.Connection.Close();
        }
        /// <summary>
        /// Loads display and assembly data only when Update is true. It connects through a fresh
        /// ServicesData, so ServerName and ServerPort must be set first.
        /// </summary>
        public void GetServiceTypeData()
        {
            if (Update)
            {
                SourceCode.SmartObjects.Services.Management.ServiceManagementServer server = null;
                server = new SourceCode.SmartObjects.Services.Management.ServiceManagementServer();
                ServicesData sdata = new ServicesData("");
                sdata.ServerName = ServerName;
                sdata.ServerPort = ServerPort;

                SourceCode.SmartObjects.Services.Management.ServiceManagementServer smartObjectManager = sdata.Server;

                string ServiceTypesXML = smartObjectManager.GetServiceType(new Guid(ServiceTypeGuid));
                XmlDocument xdoc_st = new XmlDocument();
                xdoc_st.LoadXml(ServiceTypesXML);
                // The servicetype element must carry a name attribute, and metadata/display and
                // config/assembly must exist with path and class attributes. Otherwise a
                // NullReferenceException ends the load part way through, leaving the earlier
                // properties already set.
                SystemName = xdoc_st.SelectSingleNode("servicetype").Attributes["name"].Value;
                DisplayName = xdoc_st.SelectSingleNode("servicetype/metadata/display/displayname").InnerText;
                Description = xdoc_st.SelectSingleNode("servicetype/metadata/display/description").InnerText;
                Path = xdoc_st.SelectSingleNode("servicetype/config/assembly").Attributes["path"].Value;
                ClassName = xdoc_st.SelectSingleNode("servicetype/config/assembly").Attributes["class"].Value;
            }
        }

        private string BuildServerName(string servername, string port)
        {
            return (servername + ":" + port.ToString());
        }

    }
}
