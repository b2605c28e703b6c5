using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;

namespace SourceCode.Management.Plugins.SmartBox
{
	/// <summary>
	/// The attached Management object for the SmartBoxSysActionItem class.
	/// </summary>
	public class SmartBoxSysActionItem : ManagementItem
	{
		/// <summary>
		/// Creates a new instance of the SmartBoxSysActionItem class with the specified name and XData.
		/// </summary>
		/// <param name="name">The name of the item.</param>
		/// <param name="xdata">XData from another item.</param>
		public SmartBoxSysActionItem(string name, Dictionary<string, string> xdata) : base(name, xdata)
		{
			// The same name and XData are also passed to the base constructor.
			Name = name;
			XData = xdata;
			PluginName = "SmartBox";
		}

		#region Properties

		/// <summary>
		/// These fields are copied from XData in InitializeItem so the linked admin page can read
		/// them from the item.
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
			Page = "SBSysActions.aspx";
			Image = "SystemActionPolicy.gif";
			HasSubItems = false;
			// This item reads ServerName and ServerPort, while the plural SmartBoxSysActionItems
			// reads HostServerName and HostServerPort; the XData must hold whichever keys the
			// class uses.
			HostServerName = XData["ServerName"];
			HostServerPort = XData["ServerPort"];
			ConnString = XData["ConnString"];
			// UID always starts empty; no key in XData sets it.
			UID = "";
			// A missing Domain key throws KeyNotFoundException, as does any other missing key read
			// here.
			Domain = XData["Domain"];
		}
	}
}
