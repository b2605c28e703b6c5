/*
 * Represents the top of the services tree for one host and lists that host's service types as
 * children. InitializeItem reads the host name and port from the HostServerName and HostServerPort
 * keys and sets the page and, in the descriptive view, the context menu. QueryItem connects
 * through ServicesData, fetches all service types, sorts them by display name and adds one
 * ServicesTypesItem per type, passing down the host keys and the type's name and GUID.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using SourceCode.Management.Plugins.Management;

namespace SourceCode.Management.Plugins.SmartObjects.Services
{
    [Serializable]
    public class ServicesRootItem : ManagementItem
    {
        private string _itemName;
        private ServicesType _type;
        private string _serverName;
        private uint _serverPort;
        private string _brokername;

        public uint ServerPort
        {
            get { return _serverPort; }
            set { _serverPort = value; }
        }

        public string ServerName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }

        public ServicesType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string ItemName
        {
            get { return _itemName; }
            set { _itemName = value; }
        }

        public override string PluginName
        {
            get { return Resources.SmartObjects_PluginName; }
            set { base.PluginName = value; }
        }

        /// <summary>
        /// This constructor sets XData to null, while InitializeItem and QueryItem index XData
        /// directly, so those calls need an item built with the dictionary constructor.
        /// </summary>
        public ServicesRootItem(string name, string data)
            : base(name, data)
        {

            Name = name;
            Data = data;
            XData = null;
        }

        public ServicesRootItem(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;
        }

        public override void InitializeItem()
        {
            HasSubItems = true;
            Image = "Root.png";

            ServerName = XData["HostServerName"];
            // The port must be numeric text within the unsigned 32-bit range: "5555" becomes 5555,
            // while "" or "-1" throws.
            ServerPort = uint.Parse(XData["HostServerPort"]);

            // Only the descriptive view gets the context menu id and its two entries; other views
            // just get the page.
            if (ManagementViewType == ViewType.Descriptive)
            {
                HasPage = true;
                Page = "ServiceTypeList.aspx";
                ContextMenuId = "servicesRootCXMenu";
                JScriptFile = "";
                JScriptId = "";

                InsertLoadPageContextMenu(Resources.cx_ViewSvcTypeList, @"Plugins/SmartObjects/Images/Root.png", "ServiceTypeList.aspx");
                InsertRefreshContextMenu(Resources.cx_Refresh, "");
            }
            else
            {
                HasPage = true;
                Page = "ServiceTypeList.aspx";
            }
        }

        /// <summary>
        /// Each call builds a new ServicesData and so opens a new connection. The host name also
        /// serves as the broker name, both for ServicesData and for each child's broker key.
        /// </summary>
        public override void QueryItem()
        {
            ServicesData sdata = new ServicesData(XData["HostServerName"]);
            sdata.ServerName = XData["HostServerName"];
            sdata.ServerPort = XData["HostServerPort"];
            ServerName = XData["HostServerName"];
            SourceCode.SmartObjects.Services.Management.ServiceManagementServer server = sdata.Server;

            string ServiceTypesXML = server.GetServiceTypes();
            XmlDocument xdoc_st = new XmlDocument();
            xdoc_st.LoadXml(ServiceTypesXML);

            XPathNavigator nav;
            XPathExpression _xeD, _xeH;

            nav = xdoc_st.DocumentElement.CreateNavigator();
            _xeD = nav.Compile("metadata/display/displayname");
            // The path is absolute, so the selection starts at the document root whatever the
            // navigator moves below do. The sort key is evaluated against each servicetype node,
            // ordering the children by display name text, ascending.
            _xeH = nav.Compile("/servicetypes/servicetype");
            _xeH.AddSort(_xeD, System.Xml.XPath.XmlSortOrder.Ascending, System.Xml.XPath.XmlCaseOrder.None, "", System.Xml.XPath.XmlDataType.Text);

            nav.MoveToRoot();
            nav.MoveToNext();
            nav.MoveToFirstChild();
            XPathNodeIterator serviceTypes = nav.Select(_xeH);
            _brokername = XData["HostServerName"];

            // GetAttribute returns an empty string for a missing name or guid attribute, so every
            // child still gets an stguid key, and its constructor therefore sets Update.
            while (serviceTypes.MoveNext())
            {
                Dictionary<string, string> _keys = new Dictionary<string, string>();
                _keys.Add("broker", _brokername);
                _keys.Add("stname", serviceTypes.Current.GetAttribute("name", ""));
                _keys.Add("stguid", serviceTypes.Current.GetAttribute("guid", ""));
                _keys.Add("HostServerName", XData["HostServerName"]);
                _keys.Add("HostServerPort", XData["HostServerPort"]);

                // Each servicetype must have metadata/display/displayname. A missing one returns
                // null and the InnerXml access throws, leaving in Items the children added so far.
                Items.Add(new ServicesTypesItem(serviceTypes.Current.SelectSingleNode("metadata/display/displayname").InnerXml, _keys));
            }


            server.Connection.Close();
            server = null;
        }

        private void GetListofServers()
        {
            string servername = string.Empty;
            string serverport = string.Empty;
            string notused = string.Empty;

            try
            {
                PluginSetting pluginSetting = new PluginSetting();

                System.IO.FileStream fsXmlSettings = new FileStream(pluginSetting.GetPluginSettings("SmartObjects", "ConfigFile"), FileMode.Open, FileAccess.Read);
                XPathDocument xsettings = new XPathDocument(XmlReader.Create(fsXmlSettings));

                XPathNodeIterator xni;
                XPathNavigator xn;

                xni = xsettings.CreateNavigator().Select("managementdata/svcservers/add");

                while (xni.MoveNext())
                {
                    xn = xni.Current;
                    servername = xn.GetAttribute("server", "");
                    serverport = xn.GetAttribute("port", "");

                    Dictionary<string, string> _keys = new Dictionary<string, string>();
                    _keys.Add("HostServerName", servername);
                    _keys.Add("HostServerPort", serverport);

                    Items.Add(new ServicesServerItem(servername + ":" + serverport, _keys));
                }

                fsXmlSettings.Close();
                fsXmlSettings.Dispose();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
