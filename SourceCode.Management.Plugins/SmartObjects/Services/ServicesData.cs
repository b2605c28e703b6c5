/*
 * Opens a connection to a SmartObject service management server for one host and hands it out
 * through the Server property. Callers set ServerName and ServerPort first; the first read of
 * Server then calls GetServer, which builds a connection string from those values and the web
 * request's authentication, opens the connection and caches the server object in _server. In Forms
 * mode the credentials come from the current user's profile; otherwise the request's Windows
 * identity is impersonated only while the connection opens.
 */
using System;
using System.Security.Principal;
using System.Web;
using System.Web.Configuration;
using System.Web.Security;
using System.Xml;
using System.Xml.XPath;
using SourceCode.Management.Plugins.Management;

namespace SourceCode.Management.Plugins.SmartObjects.Services
{
    public class ServicesData
    {
        /// <summary>
        /// Cached server object, null until the first Server read builds it or the setter assigns
        /// one; assigning null makes the next read connect again.
        /// </summary>
        private SourceCode.SmartObjects.Services.Management.ServiceManagementServer _server;
        private string _servername;
        private string _serverport;
        private string _brokername;
        public ServicesData(string BrokerName)
        {
            _brokername = BrokerName;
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


        private void GetBrokerSettings()
        {
            try
            {
                PluginSetting pluginSetting = new PluginSetting();

                System.IO.FileStream fsXmlSettings = new System.IO.FileStream(pluginSetting.GetPluginSettings("SmartObjects", "ConfigFile"), System.IO.FileMode.Open, System.IO.FileAccess.Read);
                XPathDocument xsettings = new XPathDocument(XmlReader.Create(fsXmlSettings));

                XPathNodeIterator xni;
                XPathNavigator xn;

                XPathExpression _xeH = xsettings.CreateNavigator().Compile("managementdata/svcservers/add");
                xni = xsettings.CreateNavigator().Select(_xeH);

                while (xni.MoveNext())
                {
                    xn = xni.Current;
                    if (string.Equals(xn.GetAttribute("name", ""), _brokername, StringComparison.InvariantCultureIgnoreCase))
                    {
                        _servername = xn.GetAttribute("server", "");
                        _serverport = xn.GetAttribute("port", "");
                    }
                }
                fsXmlSettings.Close();
                fsXmlSettings.Dispose();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The first read calls GetServer, and later reads return the same object without
        /// reconnecting, so a connection a caller has already closed is handed back as it is.
        /// </summary>
        internal SourceCode.SmartObjects.Services.Management.ServiceManagementServer Server
        {
            get
            {
                if (_server == null)
                {
                    _server = GetServer();
                }
                return _server;
            }
            set { _server = value; }
        }

        private SourceCode.SmartObjects.Services.Management.ServiceManagementServer GetServer()
        {
            SourceCode.SmartObjects.Services.Management.ServiceManagementServer server = new SourceCode.SmartObjects.Services.Management.ServiceManagementServer();

            SourceCode.Hosting.Client.BaseAPI.SCConnectionStringBuilder cs = new SourceCode.Hosting.Client.BaseAPI.SCConnectionStringBuilder();
            cs.Host = ServerName;
            // ServerPort must parse as an unsigned 32-bit number: "5555" gives 5555, while null,
            // "abc" or "-1" throws before any connection is tried.
            cs.Port = uint.Parse(ServerPort);

            WindowsImpersonationContext ctx = null;
            // Only the exact, case-sensitive value "Forms" selects profile credentials; any other
            // value, or a missing key (null), falls through to integrated Windows authentication.
            if (WebConfigurationManager.AppSettings["authenticationMode"] == "Forms")
            {

                string username = Membership.GetUser(true).UserName;
                string password = HttpContext.Current.Profile["Access"].ToString();
                string domain = HttpContext.Current.Profile["Domain"].ToString();

                cs.UserID = HttpContext.Current.Profile["CurrentUser"].ToString();
                cs.Password = HttpContext.Current.Profile["Access"].ToString();
                cs.SecurityLabelName = HttpContext.Current.Profile["SecurityLabel"].ToString();
                cs.AuthData = "1";
            }
            else
            {
                // Integrated mode sends no user name or password, so the connection opens under
                // the impersonated request identity.
                cs.Integrated = true;
                ctx = ImpersonateContext();
            }

            cs.IsPrimaryLogin = true;


            try
            {
                server.CreateConnection();
                if (server.Connection.IsConnected == false)
                {
                    server.Connection.Open(cs.ConnectionString);
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Only these two codes are translated. The new exception wraps the SQL exception's
                // inner exception, not the SQL exception itself, and other SQL errors are
                // rethrown.
                if (ex.Number == 233 || ex.ErrorCode == -2146232060)
                {
                    throw new Exception(Resources.ex_SqlNotAvailable, ex.InnerException);
                }
                throw ex;
            }
            catch (InvalidOperationException ex)
            {
                // An InvalidOperationException raised from System.Data, or one whose message
                // mentions ExecuteReader, gets the same ex_SqlNotAvailable translation as the SQL
                // codes above.
                if (string.Equals(ex.Source, "System.Data") || ex.Message.Contains("ExecuteReader"))
                {
                    throw new Exception(Resources.ex_SqlNotAvailable, ex.InnerException);
                }
                throw ex;
            }
            catch (Exception e)
            {
                throw e;
            }

            finally
            {
                // Undo runs whether the open succeeded or failed, so the thread is back on its own
                // identity before the method returns or throws.
                if (ctx != null)
                    ctx.Undo();
            }
            _server = server;
            return server;
        }

        private static WindowsImpersonationContext ImpersonateContext()
        {
            return ((WindowsIdentity)HttpContext.Current.User.Identity).Impersonate();
        }

    }
}
