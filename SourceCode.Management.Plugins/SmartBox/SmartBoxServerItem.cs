/*
 * Builds a server node of the management tree. QueryItem first checks that the server named in
 * XData can be reached with the current web user's credentials, then adds a security child node
 * that receives the same XData. When the app setting authenticationMode is "Forms", the
 * credentials come from the user's profile; otherwise the request's Windows identity is
 * impersonated during the connection attempt. The connection opened for the check is closed in the
 * finally block and is not kept.
 */
using System;
using System.Web;
using System.Web.Configuration;
using System.Collections.Generic;
using System.Security.Principal;
using System.Data.SqlClient;
using SourceCode.SmartObjects.Services.SmartBox.Management;
using SourceCode.Management.Plugins.Management;
using SourceCode.Hosting.Client.BaseAPI;


namespace SourceCode.Management.Plugins.SmartBox
{
	public class SmartBoxServerItem : ManagementItem
	{
		public SmartBoxServerItem(string name, Dictionary<string, string> xdata) : base(name, xdata)
		{

			Name = name;
			XData = xdata;
			PluginName = "SmartBox";
		}

		public override void InitializeItem()
		{
			HasPage = false;
			HasSubItems = true;
			Image = "Server.png";
		}

		public override void QueryItem()
		{
			SmartBoxManager sbManServer = new SmartBoxManager(XData["ConnString"]);
			sbManServer.CreateConnection();
			SCConnectionStringBuilder csb = new SCConnectionStringBuilder();
			csb.Host = XData["ServerName"].ToString();
			// uint.Parse throws on a port that is not a number or that exceeds uint.MaxValue,
			// before any connection is tried; "5555" gives 5555.
			csb.Port = uint.Parse(XData["ServerPort"].ToString());

			WindowsImpersonationContext currentImpersonation = null;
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
				// Impersonation starts here, outside the try, and lasts until the finally block
				// undoes it, so the Open call runs as the request's Windows user.
				currentImpersonation = Impersonate();
			}
			csb.IsPrimaryLogin = true;
			try
			{
				sbManServer.CreateConnection();
				if (!sbManServer.Connection.IsConnected)
				{
					sbManServer.Connection.Open(csb.ConnectionString);
				}
			}


			catch (SqlException sqlE)
			{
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
				if (currentImpersonation != null)
				{
					currentImpersonation.Undo();
				}

				sbManServer.Connection.Close();
				sbManServer.Connection.Dispose();
				sbManServer.DeleteConnection();
				sbManServer = null;
			}

			// This line is reached only when Open did not throw, so the child node appears only
			// for a server that accepted the connection.
			Items.Add(new SmartBoxSecurityItem(Resources.node_Security, XData));
		}

		/// <summary>
		/// The as cast yields null for an identity that is not a WindowsIdentity, and the
		/// Impersonate call then throws NullReferenceException.
		/// </summary>
		static WindowsImpersonationContext Impersonate()
		{
			return (HttpContext.Current.User.Identity as WindowsIdentity).Impersonate();
		}

	}
}
