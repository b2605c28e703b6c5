/*
 * Builds the server node for one SmartObjects server. QueryItem opens a test connection to the
 * host and port in XData, then adds a security node and a services node beneath it, and both
 * receive the same XData dictionary instance. Credentials come either from the ASP.NET profile
 * (Forms mode) or from impersonating the request's Windows identity. A failed connection
 * propagates out of QueryItem, so in that case no child nodes are added. Data-access failures are
 * translated into an exception carrying the localized not-available message.
 */
using System;
using System.Security.Principal;
using System.Collections.Generic;
using System.Web;
using System.Web.Configuration;
using System.Data.SqlClient;
using SourceCode.Management.Plugins.Management;
using SourceCode.SmartObjects.Client;
using SourceCode.Hosting.Client.BaseAPI;

namespace SourceCode.Management.Plugins.SmartObjects
{
    /// <summary>
    /// The attached Management object for the SmartObjectsServerItem class.
    /// </summary>
	public class SmartObjectsServerItem : ManagementItem
	{
        /// <summary>
        /// Creates a new instance of the SmartObjectsServerItem class with the specified name and XData.
        /// </summary>
        /// <param name="name">The name of the item.</param>
        /// <param name="xdata">XData from another item.</param>
		public SmartObjectsServerItem(string name, Dictionary<string, string> xdata) : base(name, xdata)
		{
			Name = name;
			XData = xdata;
			PluginName = Resources.SmartObjects_PluginName;
		}

        /// <summary>
        /// Initializes this item.
        /// </summary>
		public override void InitializeItem()
		{
            HasPage = false;
			HasSubItems = true;
			Image = "Server.png";
		}

        /// <summary>
        /// Queries for this item's children.
        /// </summary>
		public override void QueryItem()
		{
            SmartObjectClientServer cSO = new SmartObjectClientServer();
            cSO.CreateConnection();
            SCConnectionStringBuilder csb = new SCConnectionStringBuilder();
            csb.Host = XData["ServerName"].ToString();
            // uint.Parse throws FormatException or OverflowException before any connection is
            // tried if ServerPort is not a valid unsigned number; "5555" gives 5555.
            csb.Port = uint.Parse(XData["ServerPort"].ToString());
            WindowsImpersonationContext currentImpersonation = null;

            // In Forms mode the user ID, password and security label are read from the profile,
            // and each ToString throws NullReferenceException if that profile value is missing. No
            // impersonation takes place in this branch, so currentImpersonation stays null and the
            // finally block skips Undo.
            if (WebConfigurationManager.AppSettings["authenticationMode"] == "Forms")
            {
                string currentUser = System.Web.Security.Membership.GetUser(true).UserName;
                string Access = HttpContext.Current.Profile["Access"].ToString();
                string Domain = HttpContext.Current.Profile["Domain"].ToString();

                csb.UserID = HttpContext.Current.Profile["CurrentUser"].ToString();
                csb.Password = HttpContext.Current.Profile["Access"].ToString();
                csb.SecurityLabelName = HttpContext.Current.Profile["SecurityLabel"].ToString();
                csb.AuthData = "1";
            }
            else
            {
                csb.Integrated = true;
                // Impersonation begins outside the try and ends in the finally block, so Open runs
                // under the request's Windows account.
                currentImpersonation = Impersonate();
            }

            csb.IsPrimaryLogin = true;
            try
            {
                cSO.CreateConnection();
                if (!cSO.Connection.IsConnected)
                {
                    cSO.Connection.Open(csb.ConnectionString);
                }
            }
            catch (SqlException sqlE)
            {
                // Matching SqlExceptions, and InvalidOperationExceptions from System.Data or
                // mentioning ExecuteReader, are rethrown with the localized message. The new
                // exception wraps the caught exception's InnerException, not the caught exception
                // itself.
                if (sqlE.Number == 233 || sqlE.ErrorCode == -2146232060) //Could also look at the actual error msg, but it may be localized
                {
                    throw (new Exception(Resources.ex_SqlNotAvailable, sqlE.InnerException));
                }
                else
                {
                    throw sqlE;
                }
            }
            catch (InvalidOperationException invE)
            {
                if ((invE.Source == "System.Data" || invE.Message.Contains("ExecuteReader")))
                {
                    throw (new Exception(Resources.ex_SqlNotAvailable, invE.InnerException));
                }
                else
                {
                    throw invE;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // The finally block runs on success and on failure alike. It undoes impersonation
                // before closing, disposing and deleting the connection.
                if (currentImpersonation != null)
                {
                    currentImpersonation.Undo();
                }
                cSO.Connection.Close();
                cSO.Connection.Dispose();
                cSO.DeleteConnection();
                cSO = null;
            }
            // These lines are reached only after Open succeeded or the connection was already
            // open.
            Items.Add(new SmartObjectsSecurityItem(Resources.node_Security, XData));
            Items.Add(new SmartObjects.Services.ServicesRootItem(Resources.Services_Root, XData));
		}

		/// <summary>
		/// The as cast yields null when the identity is not a WindowsIdentity, and the Impersonate
		/// call then throws NullReferenceException.
		/// </summary>
		static WindowsImpersonationContext Impersonate()
		{
			return (HttpContext.Current.User.Identity as WindowsIdentity).Impersonate();
		}
	}
}
