using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;


namespace SourceCode.Management.Plugins.SmartObjects
{
    /// <summary>
    /// The class for saving and deleting CALRELIO server information.
    /// </summary>
    public static class SmartObjectsData
    {

        /// <summary>
        /// Gets the CALRELIO server information.
        /// </summary>
        /// <param name="server">A string of the server name and port 'ServerName:Port'.</param>
        /// <returns>A dictionary containing ServerName, ServerPort, ConnString and Domain.</returns>
        public static Dictionary<string, string> GetServerData(string server)
        {
            // Returned empty when no configured entry matches the server.
            Dictionary<string, string> sInfo = new Dictionary<string, string>();
            try
            {
                PluginSetting settingParam = new PluginSetting();
                // Reads the file configured under the SmartBox plugin settings, not the
                // SmartObjects ones.
                FileStream stream = new FileStream(settingParam.GetPluginSettings("SmartBox", "ConfigFile"), FileMode.Open, FileAccess.Read);
                XPathDocument doc = new XPathDocument(XmlReader.Create(stream));

                // The XPath is case-sensitive and selects sbServers/add, where Save and Delete
                // work too.
                XPathNodeIterator xIter = doc.CreateNavigator().Select("managementdata/sbServers/add");
                xIter.Current.GetAttribute("name", "");
                foreach (XPathNavigator nav in xIter)
                {
                    // Compares "name:port" case-insensitively, e.g. "host1:5555" matches an entry
                    // with name="HOST1" port="5555".
                    if (string.Equals(nav.GetAttribute("name", "") + ":" + nav.GetAttribute("port", ""), server, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // If two entries share the same name and port, the second Add throws
                        // ArgumentException for the duplicate key.
                        sInfo.Add("ServerName", nav.GetAttribute("name", ""));
                        sInfo.Add("ServerPort", nav.GetAttribute("port", ""));
                        sInfo.Add("ConnString", nav.GetAttribute("connectionString", ""));
                        sInfo.Add("Domain", nav.GetAttribute("domain", ""));
                    }
                }
                // The stream is closed only on success; an exception in the loop leaves it open
                // until finalization.
                stream.Close();
                stream.Dispose();
                return sInfo;

            }
            catch (Exception ex)
            {
                throw ex;
            }
         }


        /// <summary>
        /// Saves a new k2 server.
        /// </summary>
        /// <param name="serverName">The name of the server.</param>
        /// <param name="serverPort">The port used when connecting to the server.</param>
        /// <param name="connectionString">The credentials used to connect to the server.</param>
        /// <param name="domain">The domain of the server.</param>
        /// <param name="hostServerName">The name of the host server.</param>
        /// <param name="hostServerPort">The port used when connecting to the host server.</param>
        public static void SaveK2ServerData(string serverName, string serverPort, string connectionString, string domain, string hostServerName, string hostServerPort)
        {
            PluginSetting settingParam = new PluginSetting();
            XmlDocument settingsDoc = new XmlDocument();
            // A null resolver keeps external entities and DTDs in the settings file from being
            // fetched.
            settingsDoc.XmlResolver = null;
            settingsDoc.Load(settingParam.GetPluginSettings("SmartBox", "ConfigFile"));

            // SelectSingleNode returns null when no sbServers element exists, and AppendChild then
            // throws NullReferenceException.
            XmlNode serversNode = settingsDoc.SelectSingleNode("managementdata/sbServers");

            XmlElement childNode = settingsDoc.CreateElement("add");
            childNode.SetAttribute("name", serverName);
            childNode.SetAttribute("port", serverPort);
            // Only name, port, connectionString and domain are written; the host parameters are
            // accepted but not stored.
            childNode.SetAttribute("connectionString", connectionString);
            childNode.SetAttribute("domain", domain);
            serversNode.AppendChild(childNode);

            // Overwrites the whole settings file with the document loaded above.
            settingsDoc.Save(settingParam.GetPluginSettings("SmartBox", "ConfigFile"));
        }


        /// <summary>
        /// Deletes a k2 server.
        /// </summary>
        /// <param name="name">The name of the server to be deleted.</param>
        public static void DeleteServerData(string name)
        {
            PluginSetting settingParam = new PluginSetting();
            XmlDocument settingsDoc = new XmlDocument();
            settingsDoc.XmlResolver = null;
            settingsDoc.Load(settingParam.GetPluginSettings("SmartBox", "ConfigFile"));
            XmlNode serversNode = settingsDoc.SelectSingleNode("managementdata/sbServers");
            // Only the first child with a matching name is removed; the break also avoids changing
            // ChildNodes while iterating it.
            foreach (XmlNode node in serversNode.ChildNodes)
            {
                // A child without a name attribute throws NullReferenceException here; the port is
                // not compared, so the first match by name alone is removed.
                if (string.Equals(node.Attributes["name"].InnerXml, name, StringComparison.InvariantCultureIgnoreCase))
                {
                    serversNode.RemoveChild(node);
                    break;
                }
            }
            settingsDoc.Save(settingParam.GetPluginSettings("SmartBox", "ConfigFile"));
        }
        /// <summary>
        /// Returns the securityLabel of the last entry matching "name:port", or an empty string
        /// when none matches.
        /// </summary>
        public static string GetSecurityLabel(string server)
        {
            string sLabel = string.Empty;
            try
            {

                PluginSetting settingParam = new PluginSetting();
                FileStream stream = new FileStream(settingParam.GetPluginSettings("SmartBox", "ConfigFile"), FileMode.Open, FileAccess.Read);
                XPathDocument doc = new XPathDocument(XmlReader.Create(stream));

                foreach (XPathNavigator nav in doc.CreateNavigator().Select("managementdata/sbServers/add"))
                {
                    if (string.Equals(nav.GetAttribute("name", "") + ":" + nav.GetAttribute("port", ""), server, StringComparison.InvariantCultureIgnoreCase))
                    {
                        sLabel = nav.GetAttribute("securityLabel", "");
                    }
                }
                stream.Close();
                stream.Dispose();
                return sLabel;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

    }
}
