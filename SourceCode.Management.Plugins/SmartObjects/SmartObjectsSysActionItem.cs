using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;

namespace SourceCode.Management.Plugins.SmartObjects
{
	/// <summary>
	/// The attached Management object for the SmartObjectsSysActionItem class.
	/// </summary>
	public class SmartObjectsSysActionItem : ManagementItem
	{
		/// <summary>
		/// Creates a new instance of the SmartObjectsSysActionItem class with the specified name and XData.
		/// </summary>
		/// <param name="name">The name of the item.</param>
		/// <param name="xdata">XData from another item.</param>
		public SmartObjectsSysActionItem(string name, Dictionary<string, string> xdata) : base(name, xdata)
		{
			Name = name;
			XData = xdata;
			PluginName = Resources.SmartObjects_PluginName;
		}

		#region Properties

		/// <summary>
		/// Filled from XData in InitializeItem; ConnString and DisplayName are not set there and
		/// stay null.
		/// </summary>
		private string _hostServerName;
		private string _hostServerPort;
		private string _connString;
		private string _uid;
		private string _displayName;
		private string _domain;

		/// <summary>
		/// Gets or sets the domain name.
		/// </summary>
		/// <value>The domain name.</value>
		public string Domain
		{
			get
			{ return _domain; }
			set
			{ _domain = value; }
		}

		/// <summary>
		/// Gets or sets the user display name.
		/// </summary>
		/// <value>The user display name.</value>
		public string DisplayName
		{
			get
			{ return _displayName; }
			set
			{ _displayName = value; }
		}

		/// <summary>
		/// Gets or sets the UID.
		/// </summary>
		/// <value>The UID.</value>
		public string UID
		{
			get
			{ return _uid; }
			set
			{ _uid = value; }
		}

		/// <summary>
		/// Gets or sets the connection string.
		/// </summary>
		/// <value>The connection string.</value>
		public string ConnString
		{
			get
			{ return _connString; }
			set
			{ _connString = value; }
		}

		/// <summary>
		/// Gets or sets the host server port.
		/// </summary>
		/// <value>The host server port.</value>
		public string HostServerPort
		{
			get
			{ return _hostServerPort; }
			set
			{ _hostServerPort = value; }
		}

		/// <summary>
		/// Gets or sets the name of the host server.
		/// </summary>
		/// <value>The name of the host server.</value>
		public string HostServerName
		{
			get
			{ return _hostServerName; }
			set
			{ _hostServerName = value; }
		}

		#endregion

		/// <summary>
		/// Initializes this item.
		/// </summary>
		public override void InitializeItem()
		{
			HasPage = true;
			Page = "SOSysActions.aspx";
			Image = "SystemActionPolicy.gif";
			HasSubItems = false;
			// Only the Host* keys and Domain are read, so this item works with XData that has no
			// ConnString or DisplayName.
			HostServerName = XData["HostServerName"];
			HostServerPort = XData["HostServerPort"];
			// UID is always reset to empty.
			UID = "";
			Domain = XData["Domain"];
		}
	}
}
