/*
 * Represents one SmartObject service instance in the management tree and loads the values shown on
 * its ServiceDefinition.aspx page. When the item is built from keys that include siguid, Update is
 * set, and GetServiceInstanceData connects to the host, reads the service type's assembly path and
 * class, and lets GetServiceDetails copy the instance's names, settings and authentication values.
 * Otherwise Update stays false, and GetNewServiceInstanceConfig fills the authentication
 * properties from the service type's default configuration. Each load opens its own connection and
 * disposes it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Web;
using System.Web.Configuration;
using System.Web.Security;
using System.Xml;
using System.Data.SqlClient;
using SourceCode.Management.Plugins.Management;

namespace SourceCode.Management.Plugins.SmartObjects.Services
{
    public class ServicesInstanceItem : ManagementItem
    {
        private string _servername;
        private string _serverport;
        private string _brokername;
        private string _servicetypeguid;
        private string _servicetypename;
        private string _serviceinstanceguid;
        /// <summary>
        /// True only when the item was built from keys containing siguid; it decides whether
        /// GetServiceInstanceData reads an existing instance or the new-instance defaults.
        /// </summary>
        private bool _update;


        private string _systemname;
        private string _displayname;
        private string _description;

        /// Auth Related values
        private string _authresource;
        private bool _useauth;
        private string _authmode;
        private string _authResouceAudience;
        
        /// <summary>
        /// Assembly path and class of the service type; they are filled only when an existing
        /// instance is loaded.
        /// </summary>
        private string _path;
        private string _classname;        
        
        private string _securityprovider;
        /// <summary>
        /// Set to true when the serviceauthentication isrequired attribute is exactly "true";
        /// nothing here sets it back to false.
        /// </summary>
        private bool _providerreq;
        private string _username;
        private string _password;
        private string _extra;
        
        /// <summary>
        /// GetServiceDetails turns this on for any attribute value other than "false" and leaves it
        /// unchanged when the attribute is absent.
        /// </summary>
        private bool _enforceImpersonation;
        
        /// <summary>
        /// Starts true; GetServiceDetails clears it only for an impersonate attribute of exactly
        /// "false", and nothing here sets it true again.
        /// </summary>
        private bool _impersonate = true;
        
        /// <summary>
        /// Raw inner XML of the instance's settings element, kept as a string rather than parsed.
        /// </summary>
        private string _config;

        /// <summary>
        /// Records which credential path the last connection took: false after profile (Forms)
        /// credentials, true after Windows impersonation.
        /// </summary>
        private bool _integrated;

        /// <summary>
        /// Always reports the SmartObjects plugin name from resources, whatever the setter passes
        /// to the base.
        /// </summary>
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

        public string ServiceTypeGuid
        {
            get { return _servicetypeguid; }
            set { _servicetypeguid = value; }
        }

        public string ServiceTypeName
        {
            get { return _servicetypename; }
            set { _servicetypename = value; }
        }

        public string ServiceInstanceGuid
        {
            get { return _serviceinstanceguid; }
            set { _serviceinstanceguid = value; }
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

        public string SecurityProvider
        {
            get { return _securityprovider; }
            set { _securityprovider = value; }
        }

        public bool ProviderReq
        {
            get { return _providerreq; }
            set { _providerreq = value; }
        }

        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public string Extra
        {
            get { return _extra; }
            set { _extra = value; }
        }

        public bool Impersonate
        {
            get { return _impersonate; }
            set { _impersonate = value; }
        }

        public string AuthResource
        {
            get { return _authresource; }
            set { _authresource = value; }
        }

        public string AuthResouceAudience
        {
            get { return _authResouceAudience; }
            set { _authResouceAudience = value; }
        }

        public bool UseAuth
        {
            get { return _useauth; }
            set { _useauth = value; }
        }

        public string AuthMode
        {
            get { return _authmode; }
            set { _authmode = value; }
        }

        public bool EnforceImpersonation
        {
            get { return _enforceImpersonation; }
            set { _enforceImpersonation = value; }
        }

        public bool Integrated
        {
            get { return _integrated; }
            set { _integrated = value; }
        }

        public string ConfigSettings
        {
            get { return _config; }
            set { _config = value; }
        }

        /// <summary>
        /// This constructor leaves XData null. InitializeItem then skips reading the host keys
        /// from XData.
        /// </summary>
        public ServicesInstanceItem(string name, string data)
            : base(name, data)
        {

            Name = name;
            Data = data;
            XData = null;
        }

        /// <summary>
        /// Requires the stguid, broker, HostServerName and HostServerPort keys; the dictionary
        /// indexer throws KeyNotFoundException if any is missing. The siguid key is optional, and
        /// its presence alone marks the item as an existing instance.
        /// </summary>
        public ServicesInstanceItem(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;
            ServiceTypeGuid = XData["stguid"];
            BrokerName = XData["broker"];
            if (XData.ContainsKey("siguid"))
            {
                ServiceInstanceGuid = XData["siguid"];
                Update = true;
            }

            ServerName = XData["HostServerName"];
            ServerPort = XData["HostServerPort"];
            ServiceTypeGuid = XData["stguid"];
        }

        /// <summary>
        /// Sets the same page and icon for new and existing instances. An item built from a string
        /// also takes its broker name from Data and resets Update, so it always loads as a new
        /// instance.
        /// </summary>
        public override void InitializeItem()
        {
            try
            {
                if (XData == null)
                {
                    Image = "Service.png";
                    HasSubItems = false;
                    HasPage = true;
                    Page = "ServiceDefinition.aspx";
                    BrokerName = Data;
                    Update = false;
                }
                else
                {
                    HasSubItems = false;
                    HasPage = true;
                    Page = "ServiceDefinition.aspx";
                    Image = "Service.png";
                }

                // This runs only when XData is present. Any failure is caught below and
                // rethrown with the stack trace reset.
                if (XData != null)
                {
                    ServerName = XData["HostServerName"];
                    ServerPort = XData["HostServerPort"];
                }

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Branches on Update, so ServerName, ServerPort and ServiceTypeGuid must already be set,
        /// and for an existing instance ServiceInstanceGuid as well. Any failure reaches the caller
        /// unchanged.
        /// </summary>
        public void GetServiceInstanceData()
        {
            try
            {
                if (Update)
                {
                    SourceCode.SmartObjects.Services.Management.ServiceManagementServer server = null;
                    server = new SourceCode.SmartObjects.Services.Management.ServiceManagementServer();
                    SourceCode.Hosting.Client.BaseAPI.SCConnectionStringBuilder cs = new SourceCode.Hosting.Client.BaseAPI.SCConnectionStringBuilder();
                    cs.Host = ServerName;
                    // A null or non-numeric ServerPort throws here, before any connection object
                    // is opened.
                    cs.Port = uint.Parse(ServerPort);

                    WindowsImpersonationContext ctx = null;
                    // Forms mode sends the profile's CurrentUser, Access and SecurityLabel values
                    // as user, unencrypted password and label. Any other setting uses integrated
                    // security with impersonation.
                    if (WebConfigurationManager.AppSettings["authenticationMode"] == "Forms")
                    {
                        string username = Membership.GetUser(true).UserName;
                        string password = HttpContext.Current.Profile["Access"].ToString();
                        string domain = HttpContext.Current.Profile["Domain"].ToString();

                        cs.UserID = HttpContext.Current.Profile["CurrentUser"].ToString();
                        cs.Password = HttpContext.Current.Profile["Access"].ToString();
                        cs.SecurityLabelName = HttpContext.Current.Profile["SecurityLabel"].ToString();
                        cs.AuthData = "1";
                        cs.EncryptedPassword = false;
                        cs.IsPrimaryLogin = true;
                        Integrated = false;
                    }
                    else
                    {
                        Integrated = true;
                        cs.Integrated = true;
                        cs.IsPrimaryLogin = true;
                        ctx = ImpersonateContext();
                    }

                    // The outer try disposes the connection even when a query or XML lookup below
                    // fails; the inner try only brackets the open with impersonation.
                    try
                    {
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
                        // Only these two codes, or a System.Data/ExecuteReader
                        // InvalidOperationException, become the ex_SqlNotAvailable exception;
                        // other failures are rethrown.
                        if (ex.Number == 233 || ex.ErrorCode == -2146232060)
                        {
                            throw new Exception(Resources.ex_SqlNotAvailable, ex.InnerException);
                        }
                        throw ex;
                    }
                    catch (InvalidOperationException ex)
                    {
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
                        // Impersonation ends here, so the type and instance queries below run
                        // after Undo under the thread's own identity.
                        if (ctx != null)
                            ctx.Undo();
                    }

                    // ServiceTypeGuid must be a valid GUID string, or new Guid throws
                    // FormatException. The type XML must contain servicetype/config/assembly with
                    // path and class attributes, or the lookup throws NullReferenceException.
                    string servicetype = server.GetServiceType(new Guid(ServiceTypeGuid));
                    XmlDocument xdoc_servicetype = new XmlDocument();
                    xdoc_servicetype.LoadXml(servicetype);

                    Path = xdoc_servicetype.SelectSingleNode("servicetype/config/assembly").Attributes["path"].Value;
                    ClassName = xdoc_servicetype.SelectSingleNode("servicetype/config/assembly").Attributes["class"].Value;

                    string ServiceXML = server.GetServiceInstance(new Guid(ServiceInstanceGuid));
                    XmlDocument xdoc_si = new XmlDocument();
                    xdoc_si.LoadXml(ServiceXML);

                    // This configuration is fetched with the type GUID, and only its isrequired
                    // flag is used here. The instance's own values are read from xdoc_si by
                    // GetServiceDetails.
                    string ServiceInstanceXML = server.GetServiceInstanceConfig(new Guid(ServiceTypeGuid));
                    XmlDocument xdoc_st = new XmlDocument();
                    xdoc_st.LoadXml(ServiceInstanceXML);

                    if (xdoc_st.SelectSingleNode("serviceconfig").SelectSingleNode("serviceauthentication").Attributes["isrequired"].Value == "true")
                    { ProviderReq = true; }
                    GetServiceDetails(xdoc_si);
                    }
                    finally
                    {
                        // The connection is disposed whether or not the load succeeded; the null
                        // check covers the case where no connection object exists.
                        if (server.Connection != null)
                            server.Connection.Dispose();
                    }
                }
                else
                {
                    // No instance exists yet, so only the type's default configuration is read.
                    GetNewServiceInstanceConfig();
                }
            }
            catch
            {
                throw;
            }
        }

        //when creating a new instance, get the definition for the service type
        private void GetNewServiceInstanceConfig()
        {
            // Follows the same connection sequence as GetServiceInstanceData, then fills the
            // authentication properties from the type's default configuration. ServerName,
            // ServerPort and ServiceTypeGuid must be set first.
            try
            {
                SourceCode.SmartObjects.Services.Management.ServiceManagementServer server = null;
                server = new SourceCode.SmartObjects.Services.Management.ServiceManagementServer();
                SourceCode.Hosting.Client.BaseAPI.SCConnectionStringBuilder cs = new SourceCode.Hosting.Client.BaseAPI.SCConnectionStringBuilder();
                cs.Host = ServerName;
                cs.Port = uint.Parse(ServerPort);

                WindowsImpersonationContext ctx = null;
                if (WebConfigurationManager.AppSettings["authenticationMode"] == "Forms")
                {
                    string username = Membership.GetUser(true).UserName;
                    string password = HttpContext.Current.Profile["Access"].ToString();
                    string domain = HttpContext.Current.Profile["Domain"].ToString();

                    cs.UserID = HttpContext.Current.Profile["CurrentUser"].ToString();
                    cs.Password = HttpContext.Current.Profile["Access"].ToString();
                    cs.SecurityLabelName = HttpContext.Current.Profile["SecurityLabel"].ToString();
                    cs.AuthData = "1";
                    cs.EncryptedPassword = false;
                    cs.IsPrimaryLogin = true;
                    Integrated = false;
                }
                else
                {
                    Integrated = true;
                    cs.Integrated = true;
                    cs.IsPrimaryLogin = true;
                    ctx = ImpersonateContext();
                }

                try
                {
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
                    if (ex.Number == 233 || ex.ErrorCode == -2146232060)
                    {
                        throw new Exception(Resources.ex_SqlNotAvailable, ex.InnerException);
                    }
                    throw ex;
                }
                catch (InvalidOperationException ex)
                {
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
                    if (ctx != null)
                        ctx.Undo();
                }

                // The returned XML must have a serviceconfig root; otherwise xml_conf is null and
                // the reads below throw.
                string ServiceInstanceXML = server.GetServiceInstanceConfig(new Guid(ServiceTypeGuid));
                XmlDocument xdoc_st = new XmlDocument();
                xdoc_st.LoadXml(ServiceInstanceXML);
                XmlNode xml_conf = xdoc_st.SelectSingleNode("serviceconfig");
                // ServiceConfigInfo parses the same XML string and is used only for AuthMode; the
                // XmlNode lookups supply every other field.
                SourceCode.SmartObjects.Services.Management.ServiceConfigInfo conf = SourceCode.SmartObjects.Services.Management.ServiceConfigInfo.Create(ServiceInstanceXML);

                // The securityprovider attribute and the username, password and extra elements are
                // required. A missing one makes the lookup return null, and the access throws
                // NullReferenceException, which ends the load after the connection is disposed.
                SecurityProvider = xml_conf.SelectSingleNode("serviceauthentication").Attributes["securityprovider"].Value;

                UserName = xml_conf.SelectSingleNode("serviceauthentication/username").InnerXml;

                Password = xml_conf.SelectSingleNode("serviceauthentication/password").InnerXml;

                Extra = xml_conf.SelectSingleNode("serviceauthentication/extra").InnerXml;

                // The OAuth attributes are optional. When they are absent, AuthResource and
                // AuthResouceAudience keep their previous values, and UseAuth turns true only for
                // exactly "true".
                if (xml_conf.SelectSingleNode("serviceauthentication").Attributes["oauthresourcename"] != null)
                {
                    AuthResource = xml_conf.SelectSingleNode("serviceauthentication").Attributes["oauthresourcename"].Value;
                }

                if (xml_conf.SelectSingleNode("serviceauthentication").Attributes["useoauth"] != null)
                {
                    if (xml_conf.SelectSingleNode("serviceauthentication").Attributes["useoauth"].Value == "true")
                    { UseAuth = true; }
                }

                AuthMode = conf.ServiceAuthentication.AuthenticationMode.ToString();

                if (xml_conf.SelectSingleNode("serviceauthentication").Attributes["oauthresourceaudience"] != null)
                {
                    AuthResouceAudience = xml_conf.SelectSingleNode("serviceauthentication").Attributes["oauthresourceaudience"].Value;
                }

                // Unlike the OAuth attributes, isrequired must be present.
                if (xml_conf.SelectSingleNode("serviceauthentication").Attributes["isrequired"].Value == "true")
                { ProviderReq = true; }
                }
                finally
                {
                    if (server.Connection != null)
                        server.Connection.Dispose();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Fills the item from serviceinstance XML. The name and display data come first and must
        /// exist, or the exception propagates; the authentication block then runs inside a try that
        /// swallows every exception.
        /// </summary>
        private void GetServiceDetails(XmlNode ServiceXML)
        {
            SystemName = ServiceXML.SelectSingleNode("serviceinstance").Attributes["name"].Value;
            DisplayName = ServiceXML.SelectSingleNode("serviceinstance/metadata/display/displayname").InnerText;
            Description = ServiceXML.SelectSingleNode("serviceinstance/metadata/display/description").InnerText;

            XmlNode serviceconfig = ServiceXML.SelectSingleNode("serviceinstance/serviceconfig");
            SourceCode.SmartObjects.Services.Management.ServiceConfigInfo conf = SourceCode.SmartObjects.Services.Management.ServiceConfigInfo.Create(serviceconfig.OuterXml);

            XmlNodeList settings = serviceconfig.SelectSingleNode("settings").ChildNodes;
            // The settings element must exist; its contents are kept only as raw inner XML.
            ConfigSettings = serviceconfig.SelectSingleNode("settings").InnerXml;
            // Any exception here silently stops the rest of the block. For example, a
            // serviceauthentication element without an impersonate attribute throws at the first
            // check, so SecurityProvider, UserName, Password, Extra, the OAuth values and AuthMode
            // all keep their previous values.
            try
            {
                if (serviceconfig.SelectSingleNode("serviceauthentication").Attributes["impersonate"].Value == "false")
                {
                    Impersonate = false;
                }
                if (serviceconfig.SelectSingleNode("serviceauthentication").Attributes["enforceimpersonation"] != null)
                {
                    // The comparison is case-sensitive: "false" clears the flag, while any other
                    // text, such as "False", sets it.
                    EnforceImpersonation = serviceconfig.SelectSingleNode("serviceauthentication").Attributes["enforceimpersonation"].Value == "false" ? false : true;
                }
                SecurityProvider = serviceconfig.SelectSingleNode("serviceauthentication").Attributes["securityprovider"].Value;
                UserName = serviceconfig.SelectSingleNode("serviceauthentication/username").InnerXml;
                Password = serviceconfig.SelectSingleNode("serviceauthentication/password").InnerXml;
                Extra = serviceconfig.SelectSingleNode("serviceauthentication/extra").InnerXml;
                if (serviceconfig.SelectSingleNode("serviceauthentication").Attributes["oauthresourcename"] != null)
                {
                    AuthResource = serviceconfig.SelectSingleNode("serviceauthentication").Attributes["oauthresourcename"].Value;
                }
                if (serviceconfig.SelectSingleNode("serviceauthentication").Attributes["useoauth"] != null)
                {
                    if (serviceconfig.SelectSingleNode("serviceauthentication").Attributes["useoauth"].Value == "true")
                    { UseAuth = true; }
                }
                if (serviceconfig.SelectSingleNode("serviceauthentication").Attributes["oauthresourceaudience"] != null)
                {
                    AuthResouceAudience = serviceconfig.SelectSingleNode("serviceauthentication").Attributes["oauthresourceaudience"].Value;
                }

                // AuthMode is the enum name produced by ServiceConfigInfo. It is set last, so it
                // is skipped whenever an earlier lookup throws.
                AuthMode = conf.ServiceAuthentication.AuthenticationMode.ToString();
            }
            catch
            { }
        }

        private string BuildServerName(string servername, string port)
        {
            return (servername + ":" + port.ToString());
        }

        /// <summary>
        /// The request user's identity must be a WindowsIdentity, or the cast throws
        /// InvalidCastException. The caller must Undo the returned context.
        /// </summary>
        private static WindowsImpersonationContext ImpersonateContext()
        {
            return ((WindowsIdentity)HttpContext.Current.User.Identity).Impersonate();
        }
    }
}
