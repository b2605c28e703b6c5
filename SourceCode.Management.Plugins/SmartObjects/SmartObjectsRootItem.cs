using SourceCode.Management.Plugins.Management;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Xml;
using System.Xml.XPath;
using SourceCode.Hosting.Client.BaseAPI;
using SourceCode.SmartObjects.Client;
using System.Security.Principal;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.Configuration;
using System.IO;

namespace SourceCode.Management.Plugins.SmartObjects
{
	/// <summary>
    /// Represents the root node of the CALRELIO tree.
	/// </summary>
    public class SmartObjectsRootItem : ManagementItem
	{
		/// <summary>
        /// Initializes a new instance of the SmartObjectsRootItem class with a given name, path for the CALRELIO Settings.xml file, and an xdata.
		/// </summary>
		/// <param name="name">The name to be used to represent this item in the control.</param>
        /// <param name="data">The full file path to the CALRELIO Settings.xml file.</param>
        public SmartObjectsRootItem(string name, string data)
            : base(name, data)
        {
            Name = name;
            Data = data;
        }

		/// <summary>
        /// Initializes a new instance of the SmartObjectsRootItem class with a given name and an xdata.
		/// </summary>
		/// <param name="name">The name to be used to represent this item in the control.</param>
        /// <param name="xdata">Attributes from another item.</param>
        public SmartObjectsRootItem(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;
        }

		/// <summary>
		/// Gets the name (ID) of the plugin that created this item.
		/// </summary>
        /// <value>The name of the plugin that created this item.</value>
        public override string PluginName
        {
            get { return Resources.SmartObjects_PluginName; }
            set { base.PluginName = value; }
        }

		/// <summary>
		/// Initializes this item.
		/// </summary>
		public override void InitializeItem()
		{
            HasPage = false;
			HasSubItems = true;
            Image = "SmartObjectRoot.gif";
		}

		/// <summary>
		/// Queries for this item's children.
		/// </summary>
		public override void QueryItem()
		{
            // The descriptive view lists every configured server; any other view builds one
            // server's children from the Host* keys in XData.
            if (ManagementViewType == ViewType.Descriptive)
                GetListofServers();
            else
            {
                Dictionary<string, string> svcServerData = new Dictionary<string, string>();
                svcServerData.Add("ServerName", XData["HostServerName"]);
                svcServerData.Add("ServerPort", XData["HostServerPort"]);
                svcServerData.Add("HostServerName", XData["HostServerName"]);
                svcServerData.Add("HostServerPort", XData["HostServerPort"]);
                // Domain is the literal "SmartObjects" rather than a value from configuration.
                svcServerData.Add("Domain", "SmartObjects");
                // Stored under "ConString", not the "ConnString" key that the SysActionItems
                // classes read.
                svcServerData.Add("ConString", ConnectionString(XData["HostServerName"], XData["HostServerPort"]).ConnectionString);
                Items.Add(new SmartObjectsSecurityItem(Resources.node_Security, svcServerData));
                Items.Add(new SourceCode.Management.Plugins.SmartObjects.Services.ServicesRootItem(Resources.Services_Root, svcServerData));
            }
		}

        SCConnectionStringBuilder ConnectionString(string serverName, string serverPort)
        {
            SCConnectionStringBuilder csb = new SCConnectionStringBuilder();
            csb.Host = serverName;
            // Convert.ToUInt16 limits the port to 0-65535 and throws OverflowException above that,
            // unlike the uint.Parse in the server item.
            csb.Port = Convert.ToUInt16(serverPort);
            if (WebConfigurationManager.AppSettings["authenticationMode"] == "Forms")
            {
                string currentUser = System.Web.Security.Membership.GetUser(true).UserName;

                string Access = System.Web.HttpContext.Current.Profile["Access"].ToString();
                string Domain = System.Web.HttpContext.Current.Profile["Domain"].ToString();

                csb.UserID = HttpContext.Current.Profile["CurrentUser"].ToString();
                csb.Password = HttpContext.Current.Profile["Access"].ToString();
                csb.SecurityLabelName = HttpContext.Current.Profile["SecurityLabel"].ToString();
                csb.AuthData = "1";
            }
            else
            {
                csb.Integrated = true;
                // IsPrimaryLogin is set only for integrated login here, not for forms login.
                csb.IsPrimaryLogin = true;
            }
            return csb;
        }

		/// <summary>
		/// Gets the node with the specified path.
        /// This is the current recommended way of adding Management Nodes.
		/// </summary>
		public void GetListofServers()
		{
            string serverName = string.Empty;
            string serverPort = string.Empty;
            string connectionString = string.Empty;
            string HostServerName = string.Empty;
            string HostServerPort = string.Empty;
            string domain = string.Empty;

            try
            {
                
                PluginSetting settingParam = new PluginSetting();
                FileStream stream =null;
                XmlReader reader = null;
                try
                {
                    // Reads the SmartObjects config file, whereas SmartObjectsData reads the file
                    // named in the SmartBox settings.
                    stream = new FileStream(settingParam.GetPluginSettings("SmartObjects", "ConfigFile"), FileMode.Open, FileAccess.Read);
                    reader = XmlReader.Create(stream);
                }
                catch (System.FieldAccessException fAx)
                {
                    throw fAx;
                }
                catch (Exception ex)// Any other errors?
                {
                    throw ex;
                }
                XPathDocument doc = new XPathDocument(reader);

                // Each svcservers/add entry becomes one server node named "name:port"; missing
                // attributes become empty strings.
                foreach (XPathNavigator nav in doc.CreateNavigator().Select("managementdata/svcservers/add"))
                {
                    serverName = nav.GetAttribute("name", "");
                    serverPort = nav.GetAttribute("port", "");
                    connectionString = nav.GetAttribute("connectionString", "");
                    domain = nav.GetAttribute("domain", "");

                    Dictionary<string, string> xdata = new Dictionary<string, string>();
                    xdata.Add("ServerName", serverName);
                    xdata.Add("ServerPort", serverPort);
                    xdata.Add("HostServerName", serverName);
                    xdata.Add("HostServerPort", serverPort);
                    xdata.Add("ConnString", connectionString);
                    // Domain is always "SmartObjects", whatever the entry's domain attribute
                    // holds.
                    xdata.Add("Domain", "SmartObjects");
                    Items.Add(new SmartObjects.SmartObjectsServerItem(serverName + ":" + serverPort, xdata));
                }

               // Closed only when the loop completes; an exception leaves the stream open.
               stream.Close();
               stream.Dispose();

            }
            catch (Exception ex)
            {
                throw ex;
            }
           
		}


	}
}
