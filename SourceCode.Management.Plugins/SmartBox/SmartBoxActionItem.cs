/*
 * Leaf tree node for one SmartBox object. SmartBoxSecurityItem builds it with a dictionary holding
 * the host server name and port, connection string, UID and display name. The node shows the
 * SBActions.aspx page and has no children.
 */
using System;
using System.Collections.Generic;
using SourceCode.Hosting.Client.BaseAPI;
using SourceCode.Management.Plugins.Management;
using SourceCode.SmartObjects.Services.SmartBox.Management;

namespace SourceCode.Management.Plugins.SmartBox
{
    public class SmartBoxActionItem : ManagementItem
    {
        private string _hostServerName;
        private string _hostServerPort;
        private string _connString;
        private string _uid;
        private string _displayName;

        public String DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        public String UID
        {
            get { return _uid; }
            set { _uid = value; }
        }

        public String ConnString
        {
            get { return _connString; }
            set { _connString = value; }
        }

        public String HostServerPort
        {
            get { return _hostServerPort; }
            set { _hostServerPort = value; }
        }

        public String HostServerName
        {
            get { return _hostServerName; }
            set { _hostServerName = value; }
        }

        public SmartBoxActionItem(String name, Dictionary<String, String> xdata) : base(name, xdata)
        {
            Name = name;
            XData = xdata;
            PluginName = "SmartBox";
        }

        /// <summary>
        /// Each key read here must be present in XData, because the Dictionary indexer throws
        /// KeyNotFoundException otherwise. SmartBoxSecurityItem supplies all five of these keys
        /// plus Domain, which is not read here.
        /// </summary>
        public override void InitializeItem()
        {
            HasSubItems = false;
            HasPage = true;
            Page = "SBActions.aspx";
            Image = "SmartBoxPolicy.png";
            HostServerName = XData["HostServerName"];
            HostServerPort = XData["HostServerPort"];
            ConnString = XData["ConnString"];
            UID = XData["UID"];
            DisplayName = XData["DisplayName"];
        }
    }
}
