/*
 * Security node under a SmartBox server. Its children are a system actions node followed by one
 * SmartBoxActionItem per object that SmartBoxManager reports, ordered by key. XData must carry
 * ServerName, ServerPort, ConnString and Domain, as SmartBoxRootItem and GetListofServers build
 * them. Before listing objects, it opens the manager's connection with credentials taken either
 * from the Forms profile or from the request's Windows identity, which is impersonated only while
 * the connection opens.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Security.Principal;
using System.Web;
using System.Web.Configuration;
using System.Web.Security;
using SourceCode.Hosting.Client.BaseAPI;
using SourceCode.Management.Plugins.Management;
using SourceCode.SmartObjects.Services.SmartBox.Management;

namespace SourceCode.Management.Plugins.SmartBox
{
    public class SmartBoxSecurityItem : ManagementItem
    {
        public SmartBoxSecurityItem(String name, Dictionary<String, String> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;
            PluginName = "SmartBox";
        }

        public override void InitializeItem()
        {
            HasSubItems = true;
            HasPage = false;
            Image = "Security.png";
            Page = "";
            ContextMenuId = "SmartBoxSecurityCXMenu";
            InsertRefreshContextMenu(Resources.cx_Refresh, "");
        }

        public override void QueryItem()
        {
            // The system actions node comes first and receives the full server XData; the object
            // nodes follow it.
            Items.Add(new SmartBoxSysActionItem(Resources.node_SysActions, XData));
            GetSmartBoxItems();
        }

        private void GetSmartBoxItems()
        {
            
            SourceCode.SmartObjects.Services.SmartBox.Management.SmartBoxManager smgr = new SmartBoxManager(XData["ConnString"]);
            smgr.CreateConnection();

            SourceCode.Hosting.Client.BaseAPI.SCConnectionStringBuilder connStr = new SCConnectionStringBuilder();  
            // ServerPort must parse as a UInt32. "5555" works, while an empty string or "abc"
            // makes UInt32.Parse throw FormatException.
            connStr.Host = XData["ServerName"].ToString();
            connStr.Port = UInt32.Parse(XData["ServerPort"].ToString());
            
            WindowsImpersonationContext impersonationContext = null;
            // The authenticationMode app setting must equal "Forms" exactly. Any other value, or a
            // missing setting (null), takes the integrated branch.
            if (WebConfigurationManager.AppSettings["authenticationMode"] == "Forms")
            {
                var user = Membership.GetUser(true).UserName;
                //Get profile settings

                var pass = HttpContext.Current.Profile["Access"].ToString();
                var domain = HttpContext.Current.Profile["Domain"].ToString();
                // The user ID, password and security label come from the profile properties
                // CurrentUser, Access and SecurityLabel. Each must have a value, because ToString
                // is called on it.
                connStr.UserID = HttpContext.Current.Profile["CurrentUser"].ToString();
                connStr.Password = HttpContext.Current.Profile["Access"].ToString();
                connStr.SecurityLabelName = HttpContext.Current.Profile["SecurityLabel"].ToString();
                connStr.AuthData = "1";

            }
            else
            {
                // Integrated login uses the thread's identity, so the request's Windows identity
                // is impersonated. Impersonate casts User.Identity to WindowsIdentity, which
                // throws InvalidCastException for any other identity type.
                connStr.Integrated = true;
                impersonationContext = Impersonate();
            }
            Boolean loginToSecurityProvider = true;
            connStr.IsPrimaryLogin = loginToSecurityProvider;
            try
            {
                smgr.CreateConnection();
                if (!smgr.Connection.IsConnected)
                {
                    smgr.Connection.Open(connStr.ConnectionString);
                }
            }
            catch (SqlException ex)
            {
                // SqlExceptions with these codes are rethrown with the ex_SqlNotAvailable message.
                // The new exception wraps the SqlException's inner exception, not the SqlException
                // itself.
                if (ex.Number == 233 || ex.ErrorCode == unchecked((int)0x80131904))
                {
                    throw new Exception(Resources.ex_SqlNotAvailable, ex.InnerException);
                }
                else
                {
                    throw ex;
                }
            }
            catch (InvalidOperationException ex)
            {
                // An InvalidOperationException whose source is System.Data, or whose message
                // mentions ExecuteReader, is reported with the same not-available message.
                if (string.Equals(ex.Source, "System.Data") || ex.Message.Contains("ExecuteReader"))
                {
                    throw new Exception(Resources.ex_SqlNotAvailable, ex.InnerException);
                }
                else
                {
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The finally block undoes impersonation whether the open succeeded or threw, so
                // GetObjects below runs under the original thread identity.
                if (impersonationContext != null)
                {
                    // Undo the impersonation
                    impersonationContext.Undo();
                }
            }

            Dictionary<string, string> objects = smgr.GetObjects();
            // Copying into a SortedList orders the children by key, which is the UID, not the
            // display name. Add cannot hit a duplicate, since the keys come from a Dictionary.
            SortedList<string, string> sortedObjects = new SortedList<string, string>();
            foreach (KeyValuePair<string, string> obj in objects)
            {
                sortedObjects.Add(obj.Key, obj.Value);
            }


            foreach (KeyValuePair<string, string> sbo in sortedObjects)
            {
                string sboUID = sbo.Key;
                string sboName = sbo.Value;
                Dictionary<string, string> tempDic = new Dictionary<string, string>();
                // ServerName and ServerPort are stored under HostServerName and HostServerPort,
                // the key names SmartBoxActionItem.InitializeItem reads.
                tempDic.Add("HostServerName", XData["ServerName"]);
                tempDic.Add("HostServerPort", XData["ServerPort"]);
                tempDic.Add("ConnString", XData["ConnString"]);
                tempDic.Add("UID", sboUID);
                tempDic.Add("DisplayName", sboName);
                tempDic.Add("Domain", XData["Domain"]);

                Items.Add(new SmartBoxActionItem(sboName, tempDic));
            }
        }

        private static WindowsImpersonationContext Impersonate()
        {
            return ((WindowsIdentity)HttpContext.Current.User.Identity).Impersonate();
        }


    }
}
