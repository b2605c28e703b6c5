/*
 * Reads and edits the SmartBox server list in an XML file whose path comes from the SmartBox
 * plugin's ConfigFile setting. Servers are add elements under managementdata/sbServers, with name,
 * port, connectionString, domain and securityLabel attributes. The readers identify a server by
 * the string name:port, compared ignoring case, which is the same form SmartBoxRootItem uses for
 * node names and lookups. The writers load the whole document, change it and save it back to the
 * same path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.XPath;

namespace SourceCode.Management.Plugins.SmartBox
{
    public static class SmartBoxData
    {
        /// <summary>
        /// Returns ServerName, ServerPort, ConnString and Domain for the entry whose name:port
        /// matches server. For example, name "sb1" with port "5555" matches "SB1:5555". If no entry
        /// matches, the result is an empty dictionary; if two entries match, the second Add of the
        /// same key throws ArgumentException.
        /// </summary>
        public static Dictionary<string, string> GetServerData(string server)
        {
            var returnDictionary = new Dictionary<string, string>();
            try
            {
                var ps = new PluginSetting();
                // When ConfigFile is not set, GetPluginSettings returns an empty string, and
                // opening a FileStream on that path throws.
                var fs = new FileStream(ps.GetPluginSettings("SmartBox", "ConfigFile"), System.IO.FileMode.Open, FileAccess.Read);
                var xr = XmlReader.Create(fs);
                var xd = new XPathDocument(xr);
                var xn = xd.CreateNavigator();
                XPathNodeIterator xi = xn.Select("managementdata/sbServers/add");
                xi.Current.GetAttribute("name", "");

                foreach (XPathNavigator node in xi)
                {
                    if (String.Equals(node.GetAttribute("name", "") + ":" + node.GetAttribute("port", ""), server,
                                      StringComparison.InvariantCultureIgnoreCase))
                    {
                        returnDictionary.Add("ServerName", node.GetAttribute("name", ""));
                        returnDictionary.Add("ServerPort", node.GetAttribute("port", ""));
                        returnDictionary.Add("ConnString", node.GetAttribute("connectionString", ""));
                        returnDictionary.Add("Domain", node.GetAttribute("domain", ""));
                    }
                }
                fs.Close();
                fs.Dispose();
                return returnDictionary;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Appends a new add element with name, port, connectionString and domain, but no
        /// securityLabel. It does not check for an existing entry with the same name and port. The
        /// sbServers element must exist, or AppendChild is called on null.
        /// </summary>
        public static void SaveK2ServerData(string serverName, string serverPort, string connectionString, string domain, string hostServerName, string hostServerPort)
        {
            var ps = new PluginSetting();
            var doc = new XmlDocument();
            // Clearing the resolver means DTDs and external entities referenced by the file are
            // not fetched while it loads.
            doc.XmlResolver = null;
            doc.Load(ps.GetPluginSettings("SmartBox", "ConfigFile"));
            // This path and the element and attribute names match those the readers use
            // ("sbServers", "add" and "connectionString"); XPath and XML names are case-sensitive.
            XmlNode node = doc.SelectSingleNode("managementdata/sbServers");
            XmlElement newNode = doc.CreateElement("add");
            newNode.SetAttribute("name", serverName);
            newNode.SetAttribute("port", serverPort);
            newNode.SetAttribute("connectionString", connectionString);
            newNode.SetAttribute("domain", domain);
            node.AppendChild(newNode);
            doc.Save(ps.GetPluginSettings("SmartBox", "ConfigFile"));
        }

        /// <summary>
        /// Removes the first add element whose name attribute equals name, ignoring case and port.
        /// With entries sb1:5555 and sb1:6666, deleting "sb1" removes only the one that comes first
        /// in the document.
        /// </summary>
        public static void DeleteServerData(string name)
        {
            var ps = new PluginSetting();
            var doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(ps.GetPluginSettings("SmartBox", "ConfigFile"));
            XmlNode node = doc.SelectSingleNode("managementdata/sbServers");
            foreach (XmlNode xmlNode in node.ChildNodes)
            {
                if (String.Equals(xmlNode.Attributes["name"].InnerXml, name,
                                  StringComparison.InvariantCultureIgnoreCase))
                {
                    node.RemoveChild(xmlNode);
                    // The loop stops at the first match, so any later entries with the same name
                    // stay in the file.
                    break;
                }
            }
            doc.Save(ps.GetPluginSettings("SmartBox", "ConfigFile"));
        }

        /// <summary>
        /// Returns the securityLabel attribute of the last entry matching name:port. The result is
        /// an empty string when no entry matches or the attribute is absent, because GetAttribute
        /// returns empty for a missing attribute.
        /// </summary>
        public static string GetSecurityLabel(string server)
        {
            string returnString = string.Empty;

            try
            {
                var ps = new PluginSetting();
                var fs = new FileStream(ps.GetPluginSettings("SmartBox", "ConfigFile"), System.IO.FileMode.Open, FileAccess.Read);
                var xr = XmlReader.Create(fs);
                var xd = new XPathDocument(xr);
                var xn = xd.CreateNavigator();
                XPathNodeIterator xi = xn.Select("managementdata/sbServers/add");


                foreach (XPathNavigator node in xi)
                {
                    if (String.Equals(node.GetAttribute("name", "") + ":" + node.GetAttribute("port", ""), server,
                                      StringComparison.InvariantCultureIgnoreCase))
                    {
                        returnString = node.GetAttribute("securityLabel", "");
                    }
                }
                fs.Close();
                fs.Dispose();
                return returnString;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
