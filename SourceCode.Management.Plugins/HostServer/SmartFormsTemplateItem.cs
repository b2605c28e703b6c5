/*
 * Leaf tree node that shows a hosted form inside a frame page. InitializeItem connects to the host
 * server with credentials chosen by the configured authentication mode, then reads the runtime
 * base URL from the current environment's fields. If a URL is found, the node points at
 * SFiFrame.aspx and the full form URL is stored in XData["SFUrl"]; otherwise it falls back to
 * SFRequired.aspx. XData must supply Image, HostServerName, HostServerPort, type and guid.
 */
using System;
using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;
using System.Web.Configuration;
using System.Web;
using SourceCode.Hosting.Client.BaseAPI;
using SourceCode.EnvironmentSettings.Client;

namespace SourceCode.Management.Plugins.HostServer
{
    public class SmartFormsTemplateItem : ManagementItem
    {
        public SmartFormsTemplateItem(string name, string data)
            : base(name, data)
        {
            this.PluginName = Resources.AuthenticationManagement_PluginName;
            this.Name = name;
            this.Data = data;
        }

        public SmartFormsTemplateItem(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            this.PluginName = Resources.AuthenticationManagement_PluginName;
            this.Name = name;
            this.XData = xdata;
        }

        public override string PluginName
        {
            get { return base.PluginName; }
            set { base.PluginName = value; }
        }

        public override string ToolTipText
        {
            get
            {
                return string.Empty;
            }
        }

        public override void InitializeItem()
        {
            this.Image = XData["Image"];
            this.HasSubItems = false;
            this.HasPage = true;

            SCConnectionStringBuilder builder = new SCConnectionStringBuilder();
            builder.Host = XData["HostServerName"];
            // Convert.ToUInt16 throws for a port that is not numeric or is larger than 65535.
            builder.Port = Convert.ToUInt16(XData["HostServerPort"]);
            builder.IsPrimaryLogin = true;

            System.Security.Principal.WindowsImpersonationContext impersonationContext = null;
            // In Forms mode the user name, password and security label come from the current web
            // profile. HttpContext.Current and each of those profile values must be non-null, or
            // ToString throws.
            if (WebConfigurationManager.AppSettings["authenticationMode"] == "Forms")
            {
                builder.UserID = HttpContext.Current.Profile["CurrentUser"].ToString();
                builder.Password = HttpContext.Current.Profile["Access"].ToString();
                builder.SecurityLabelName = HttpContext.Current.Profile["SecurityLabel"].ToString();
            }
            else
            {
                // Outside Forms mode integrated security is used, so the server sees the Windows
                // identity of the thread.
                builder.Integrated = true;
                // The impersonation context returned here is undone once the environment
                // settings have been read.
                impersonationContext = Impersonate();
            }

            string sfUrl = null;
            try
            {
                // The connection string is produced only after every builder property, including
                // the credentials, has been set.
                EnvironmentSettingsManager envMgr = new EnvironmentSettingsManager(false, false);
                envMgr.ConnectToServer(builder.ConnectionString);

                envMgr.InitializeSettingsManager(false);
                // sfUrl stays null when there is no current environment or the named field is
                // absent; the code below then falls back to SFRequired.aspx.
                if (envMgr.CurrentEnvironment != null)
                {
                    EnvironmentField sfRuntime = envMgr.CurrentEnvironment.EnvironmentFields.GetItemByName("SmartForms Runtime 1");
                    if (sfRuntime != null)
                        sfUrl = sfRuntime.Value;
                }
            }
            finally
            {
                // Placing the revert in finally means the process identity is restored even when
                // connecting or reading the settings throws.
                if (impersonationContext != null)
                    impersonationContext.Undo();
            }

            if (sfUrl == null)
            {
                Page = "SFRequired.aspx";
                return;
            }

            Page = "SFiFrame.aspx";
            // Example: base URL B, type "form" and guid G give "B/form.aspx?_id=G"; the parts are
            // concatenated with no escaping.
            XData["SFUrl"] = sfUrl + "/" + XData["type"] + ".aspx" + "?_id=" + XData["guid"];
        }

        public override void QueryItem()
        {
        }


        /// <summary>
        /// The cast requires the request's identity to be a WindowsIdentity; any other identity
        /// type raises InvalidCastException.
        /// </summary>
        private static System.Security.Principal.WindowsImpersonationContext Impersonate()
        {
            try
            {
                return ((System.Security.Principal.WindowsIdentity)HttpContext.Current.User.Identity).Impersonate();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
