/*
 * Reads and edits the server list in the XML file whose path comes from the "EnvironmentLibrary"
 * "ConfigFile" plugin setting, and opens settings managers. Each read method opens the file again,
 * selects every add element under managementdata/environmentlibraryservers, and matches entries on
 * their name and port attributes. The save and delete methods load the whole file into an
 * XmlDocument, change the environmentlibraryservers element, and write it back to the same path.
 * The methods share no state except that file. GetEnvironmentLibraryManager builds a connection
 * from either the web profile or the caller's Windows identity, calling MustImpersonate to choose,
 * and tests it before returning the manager.
 */
using SourceCode.EnvironmentSettings.Client;
using SourceCode.Hosting.Client.BaseAPI;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Security.Principal;
using System.Web;
using System.Web.Configuration;
using System.Xml;
using System.Xml.XPath;

namespace SourceCode.Management.Plugins.EnvironmentLibrary
{
    /// <summary>
    /// Reads and edits the server list in the XML file named by the plugin's "ConfigFile" setting,
    /// and opens settings managers.
    /// </summary>
    public static class EnvironmentLibraryServerData
    {
        /// <summary>
        /// Matches the server against "name:port" ignoring case. If no entry matches, the result is
        /// empty; if two entries match, Add throws on the repeated key.
        /// </summary>
        public static Dictionary<string, string> GetServerData(string server)
        {
            // When an entry matches, this holds the keys ServerName, ServerPort, HostServerName
            // and HostServerPort, with values copied from that entry's attributes.
            Dictionary<string, string> dictionary = new Dictionary<string, string>();

            try
            {
                PluginSetting settings = new PluginSetting();
                // FileMode.Open throws if the configured file does not exist, and that exception
                // reaches the caller through the catch below.
                FileStream xmlFileStream = new FileStream(settings.GetPluginSettings("EnvironmentLibrary", "ConfigFile"), FileMode.Open, FileAccess.Read);
                XmlReader xmlReader = XmlReader.Create(xmlFileStream);
                XPathDocument xpathDoc = new XPathDocument(xmlReader);
                XPathNavigator xpathNav = xpathDoc.CreateNavigator();

                // The path is relative to the document node, so the root element must be
                // managementdata; with any other root no nodes are selected and the result is
                // empty.
                XPathNodeIterator nodes = xpathNav.Select("managementdata/environmentlibraryservers/add");
                // The result of this call is discarded.
                nodes.Current.GetAttribute("name", "");
                foreach (XPathNavigator node in nodes)
                {
                    // GetAttribute returns an empty string for a missing attribute, so an entry
                    // with name="SRV01" and no port formats as "SRV01:" and matches only a server
                    // string ending in a colon; "srv01:5555" matches name="SRV01" port="5555".
                    if (string.Equals(string.Format("{0}:{1}",node.GetAttribute("name", ""),node.GetAttribute("port", "")), server, StringComparison.InvariantCultureIgnoreCase))
                    {
                        dictionary.Add("ServerName", node.GetAttribute("name", string.Empty));
                        dictionary.Add("ServerPort", node.GetAttribute("port", string.Empty));
                        dictionary.Add("HostServerName", node.GetAttribute("hostServerName", string.Empty));
                        dictionary.Add("HostServerPort", node.GetAttribute("hostServerPort", string.Empty));
                    }
                }

                xmlFileStream.Close();
                xmlFileStream.Dispose();
                return dictionary;
            }
            catch (Exception ex)
            {
                // Passes every failure to the caller; throwing the caught object starts its stack
                // trace again at this line.
                throw ex;
            }
        }

        /// <summary>
        /// The result is keyed by name only, so a second entry with the same name but a different
        /// port is skipped.
        /// </summary>
        public static Dictionary<string, object> GetAllServerData()
        {
            // Maps each server name to an inner Dictionary<string, string> holding the same four
            // keys as GetServerData; the values are typed object, so callers must cast them back.
            Dictionary<string, object> dictionary = new Dictionary<string, object>();

            try
            {
                PluginSetting settings = new PluginSetting();
                FileStream xmlFileStream = new FileStream(settings.GetPluginSettings("EnvironmentLibrary", "ConfigFile"), FileMode.Open, FileAccess.Read);
                XmlReader xmlReader = XmlReader.Create(xmlFileStream);
                XPathDocument xpathDoc = new XPathDocument(xmlReader);
                XPathNavigator xpathNav = xpathDoc.CreateNavigator();

                XPathNodeIterator nodes = xpathNav.Select("managementdata/environmentlibraryservers/add");
                foreach (XPathNavigator node in nodes)
                {
                    // The dictionary uses the default case-sensitive comparer, so entries named
                    // "SRV01" and "srv01" both get their own key, unlike the case-insensitive
                    // match in GetServerData.
                    if (!dictionary.ContainsKey(node.GetAttribute("name", "")))
                    {
                        Dictionary<string, string> serverData = new Dictionary<string, string>();
                        serverData.Add("ServerName", node.GetAttribute("name", string.Empty));
                        serverData.Add("ServerPort", node.GetAttribute("port", string.Empty));
                        serverData.Add("HostServerName", node.GetAttribute("hostServerName", string.Empty));
                        serverData.Add("HostServerPort", node.GetAttribute("hostServerPort", string.Empty));
                        dictionary.Add(node.GetAttribute("name", string.Empty), serverData);
                    }
                }

                xmlReader.Close();
                xmlFileStream.Close();
                xmlFileStream.Dispose();
                return dictionary;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Appends an entry without checking for duplicates. The connection string and domain
        /// arguments are not written.
        /// </summary>
        public static void SaveEnvironmentLibraryData(string serverName, string serverPort, string connectionString, string domain, string hostServerName, string hostServerPort)
        {
            // Unlike the read methods, this path goes through XmlDocument so the file can be
            // changed in memory and saved back.
            PluginSetting settings = new PluginSetting();
            XmlDocument document = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities.
            document.XmlResolver = null;
            document.Load(settings.GetPluginSettings("EnvironmentLibrary", "ConfigFile"));

            // SelectSingleNode returns null if the environmentlibraryservers element is missing,
            // and the AppendChild call below then throws NullReferenceException.
            XmlNode serversNode = document.SelectSingleNode("managementdata/environmentlibraryservers");
            // The element must be created by the same document so it can be appended to it; the
            // four attributes written here are the ones the read methods look for.
            XmlElement node = document.CreateElement("add");
            node.SetAttribute("name", serverName);
            node.SetAttribute("port", serverPort);
            node.SetAttribute("hostServerName", hostServerName);
            node.SetAttribute("hostServerPort", hostServerPort);
            serversNode.AppendChild(node);

            // Writes the whole in-memory document back to the path it was loaded from, replacing
            // the file's contents.
            document.Save(settings.GetPluginSettings("EnvironmentLibrary", "ConfigFile"));
        }

        public static void DeleteServerData(string name)
        {
            PluginSetting settings = new PluginSetting();
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(settings.GetPluginSettings("EnvironmentLibrary", "ConfigFile"));

            XmlNode serversNode = document.SelectSingleNode("managementdata/environmentlibraryservers");

            XmlNodeList serverEntries = serversNode.ChildNodes;
            // Matches on name only, ignoring case, and removes only the first match. The break
            // also avoids changing the node list while it is being enumerated.
            foreach (XmlNode node in serverEntries)
            {
                // Attributes is null for a child that is not an element, such as a comment, and
                // Attributes["name"] is null for an element with no name attribute; either case
                // throws here.
                if (string.Equals(node.Attributes["name"].InnerXml, name, StringComparison.InvariantCultureIgnoreCase))
                {
                    serversNode.RemoveChild(node);
                    break;
                }
            }

            // The file is saved even when no entry matched, so an unknown name leaves the contents
            // the same.
            document.Save(settings.GetPluginSettings("EnvironmentLibrary", "ConfigFile"));
        }

        /// <summary>
        /// Forms mode takes the credentials from the profile. Any other mode uses integrated
        /// security, impersonating the Windows caller only for NTLM or Negotiate. The connection
        /// test runs and disconnects; the manager is returned without reconnecting.
        /// </summary>
        public static EnvironmentSettingsManager GetEnvironmentLibraryManager(string serverName, string serverPort, bool connectToServer)
        {
            // Stays null unless the Windows branch impersonates; the finally block checks it
            // before undoing.
            WindowsImpersonationContext impersonatedUser = null;
            string userName = string.Empty;
            string domain = string.Empty;
            SCConnectionStringBuilder connectionString;
            // The compare is exact and case-sensitive; a missing setting gives null, which takes
            // the integrated-security branch.
            if (WebConfigurationManager.AppSettings["authenticationMode"] == "Forms")
            {
                // Each profile value is converted with ToString, so a profile property that holds
                // null throws NullReferenceException before any connection is tried.
                userName = HttpContext.Current.Profile["CurrentUser"].ToString();
                domain = HttpContext.Current.Profile["Domain"].ToString();
                connectionString = new SCConnectionStringBuilder();
                connectionString.UserID = userName;
                connectionString.Password = HttpContext.Current.Profile["Access"].ToString();
                connectionString.WindowsDomain = domain;
                connectionString.SecurityLabelName = HttpContext.Current.Profile["SecurityLabel"].ToString();
                connectionString.IsPrimaryLogin = true;
                connectionString.Integrated = false;
                connectionString.Host = serverName;
                // Throws if the port is empty or outside the range 0 to 65535.
                connectionString.Port = Convert.ToUInt16(serverPort, CultureInfo.CurrentCulture);
            }
            else
            {
                connectionString = new SCConnectionStringBuilder();
                connectionString.IsPrimaryLogin = true;
                connectionString.Integrated = true;
                connectionString.Host = serverName;
                // For example, "5555" gives 5555; a null string converts to 0 rather than
                // throwing.
                connectionString.Port = Convert.ToUInt16(serverPort, CultureInfo.CurrentCulture);

                if (MustImpersonate(HttpContext.Current.User.Identity.AuthenticationType))
                {
                    // The cast assumes that NTLM or Negotiate callers carry a WindowsIdentity; any
                    // other identity type throws InvalidCastException here.
                    WindowsIdentity aIdentity = (WindowsIdentity)HttpContext.Current.User.Identity;
                    // This impersonation must cover the connection attempt. The finally block
                    // undoes it on both success and failure.
                    impersonatedUser = aIdentity.Impersonate();
                    userName = aIdentity.Name;
                }
                else
                {
                    // The caller's name is recorded for the manager, but no impersonation takes
                    // place.
                    userName = HttpContext.Current.User.Identity.Name;
                }
            }

            // userName comes from the profile, the impersonated identity, or the caller's identity
            // name, depending on the branch taken above.
            EnvironmentSettingsManager manager = new EnvironmentSettingsManager(userName, true, false);

            try
            {
                // The steps run in order: connect with the built string, initialize, then
                // disconnect. A failure at any step skips the rest and goes to the catch blocks.
                manager.ConnectToServer(connectionString.ConnectionString);
                manager.InitializeSettingsManager();
                manager.Disconnect();
            }
            catch (SqlException sqlException)
            {
                // These two error values are treated as "server unreachable" and turned into
                // SqlNotAvailableException.
                if (sqlException.Number == 233 || sqlException.ErrorCode == -2146232060)
                {
                    throw new SqlNotAvailableException(sqlException.InnerException);
                }
                else
                {
                    throw;
                }
            }
            catch (InvalidOperationException invalidOperationException)
            {
                // An InvalidOperationException whose source is "System.Data", or whose message
                // mentions ExecuteReader, is also treated as server unreachable; its inner
                // exception, which may be null, is passed on unchanged.
                if (String.Equals(invalidOperationException.Source, "System.Data") || invalidOperationException.Message.Contains("ExecuteReader"))
                {
                    throw new SqlNotAvailableException(invalidOperationException.InnerException);
                }
                else
                {
                    throw;
                }
            }
            catch (Exception)
            {
                manager = null;
                throw;
            }
            finally
            {
                // Runs on success and after each rethrow, so the thread returns to its own
                // identity before the method exits either way.
                if (impersonatedUser != null)
                {
                    impersonatedUser.Undo();
                }
            }

            return manager;
        }

        /// <summary>
        /// Returns true only for "NTLM" or "Negotiate", in any case; for example "negotiate" gives
        /// true and "Forms" gives false. A null argument throws NullReferenceException.
        /// </summary>
        public static bool MustImpersonate(string authenticationType)
        {
            return authenticationType.Equals("NTLM", StringComparison.OrdinalIgnoreCase) || authenticationType.Equals("NEGOTIATE", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// If several entries match, the last one wins. If none match, the result is an empty
        /// string.
        /// </summary>
        public static string GetSecurityLabel(string server)
        {
            // Stays empty when no entry matches, and GetAttribute also returns empty when a
            // matched entry has no securityLabel attribute, so callers cannot tell these two cases
            // apart.
            string securitylabel = string.Empty;

            try
            {
                PluginSetting settings = new PluginSetting();
                FileStream xmlFileStream = new FileStream(settings.GetPluginSettings("EnvironmentLibrary", "ConfigFile"), FileMode.Open, FileAccess.Read);
                XmlReader xmlReader = XmlReader.Create(xmlFileStream);
                XPathDocument xpathDoc = new XPathDocument(xmlReader);
                XPathNavigator xpathNav = xpathDoc.CreateNavigator();

                XPathNodeIterator nodes = xpathNav.Select("managementdata/environmentlibraryservers/add");
                foreach (XPathNavigator node in nodes)
                {
                    // This is the same "name:port" case-insensitive match used by GetServerData,
                    // so both methods select the same entries for a given server string.
                    if (string.Equals(string.Format("{0}:{1}", node.GetAttribute("name", ""), node.GetAttribute("port", "")), server, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Each match overwrites the value, so the last matching entry in document
                        // order decides the result.
                        securitylabel = node.GetAttribute("securityLabel", string.Empty);
                    }
                }

                xmlFileStream.Close();
                xmlFileStream.Dispose();
                return securitylabel;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
