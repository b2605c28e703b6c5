/*
 * Root node of the SmartBox tree. In the descriptive view it adds one child per configured server.
 * In any other view it looks up a single server named by HostServerName and HostServerPort in
 * XData and adds a security node carrying that server's data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using SourceCode.Management.Plugins.Management;

namespace SourceCode.Management.Plugins.SmartBox
{
    public class SmartBoxRootItem : ManagementItem
    {
        public SmartBoxRootItem(String name, String data)
            : base(name, data)
        {
            Name = name;
            Data = data;
            PluginName = "SmartBox";
        }

        public SmartBoxRootItem(String name, Dictionary<String, String> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;
            PluginName = "SmartBox";
        }

        public override void InitializeItem()
        {
            HasPage = false;
            HasSubItems = true;
            Image = "Root.gif";
        }

        /// <summary>
        /// Outside the descriptive view, XData must hold HostServerName and HostServerPort. For
        /// example, "sb1" and "5555" form the key "sb1:5555" passed to GetServerData.
        /// </summary>
        public override void QueryItem()
        {
            if (ManagementViewType == ViewType.Descriptive)
            {
                GetListofServers();
            }
            else
            {

                // If no server matches, tempDic is empty, and the security node later fails when
                // it reads XData["ConnString"] from it.
                Dictionary<string, string> tempDic = SmartBoxData.GetServerData(XData["HostServerName"] + ":" + XData["HostServerPort"]);
                

                //MANAGEMENT
                Items.Add(new SmartBoxSecurityItem(Resources.node_Security, tempDic));
            }
        }

        /// <summary>
        /// Re-reads the config file and adds one SmartBoxServerItem per add element, in document
        /// order. Each item is named name:port and gets the same four keys GetServerData returns,
        /// so server nodes and later lookups use matching data.
        /// </summary>
        public void GetListofServers()
        {
            string name = String.Empty;
            string port = String.Empty;
            string connectionString = String.Empty;
            string domain = String.Empty;

            try
            {

                var ps = new PluginSetting();
                FileStream fs = null;
                XmlReader xr = null;
                try
                {
                    fs = new FileStream(ps.GetPluginSettings("SmartBox", "ConfigFile"), System.IO.FileMode.Open, FileAccess.Read);
                    xr = XmlReader.Create(fs);
                }
                catch (FieldAccessException ex)
                {
                    throw ex;
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                XPathDocument xd = new XPathDocument(xr);
                XPathNavigator xn = xd.CreateNavigator();
                XPathNodeIterator xi = xn.Select("managementdata/sbServers/add");

                foreach (XPathNavigator node in xi)
                {
                    name = node.GetAttribute("name", "");
                    port = node.GetAttribute("port", "");
                    connectionString = node.GetAttribute("connectionString", "");
                    domain = node.GetAttribute("domain", "");

                    Dictionary<string, string> tempDic = new Dictionary<string, string>();
                    tempDic.Add("ServerName", name);
                    tempDic.Add("ServerPort", port);
                    tempDic.Add("ConnString", connectionString);
                    tempDic.Add("Domain", domain);
                    
                    Items.Add(new SmartBoxServerItem(name + ":" + port, tempDic));
                }
                fs.Close();
                fs.Dispose();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
