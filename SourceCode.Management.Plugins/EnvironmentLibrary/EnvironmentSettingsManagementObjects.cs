/*
 * Builds the tree nodes of an environment library management view. A templates root node reads its
 * connection details from its XData dictionary. It then asks a lazily created settings manager for
 * the environment templates and adds one template item per template, handing each a smaller
 * dictionary. Each template item reads that dictionary back and adds a fields node and an
 * environments node. A user-groups node is a leaf that only shows a page. EnvironmentUnpackageData
 * reads the dictionary keys and returns an empty string for any absent key.
 */
using System;
using System.Collections.Generic;
using SourceCode.EnvironmentSettings.Client;
using SourceCode.Management.Plugins.Management;

namespace SourceCode.Management.Plugins.EnvironmentLibrary
{
	/// <summary>
	/// Node for a single template. InitializeItem must run before EnvironmentLibraryManager is
	/// first read, because the manager is built from the ServerName and ServerPort that
	/// InitializeItem fills in.
	/// </summary>
	public class EnvironmentLibraryTemplateItem : ManagementItem
	{
		string _templateName;
		string _templateId;
		string _serverName;
		string _serverPort;
		string _domain;
		string _connString;
		EnvironmentTemplate _template;
		EnvironmentSettingsManager _environmentSettingsManager;

		public EnvironmentLibraryTemplateItem(string name, Dictionary<string, string> xdata)
			: base(name, xdata)
		{
			PluginName = EnvironmentLibrary.Resources.EnvironmentLibrary_PluginName;
			Name = name;
			XData = xdata;
		}

		public EnvironmentLibraryTemplateItem(string name, string data)
			: base(name, data)
		{
			PluginName = EnvironmentLibrary.Resources.EnvironmentLibrary_PluginName;
			Name = name;
			Data = data;
		}

		#region Overridables

		public string Domain
		{
			get { return _domain; }
			set{ _domain = value; }
		}

		public string ServerPort
		{
			get { return _serverPort; }
			set { _serverPort = value; }
		}

		public string ServerName
		{
			get { return _serverName; }
			set { _serverName = value; }
		}

		public string ConnString
		{
			get { return _connString; }
			set { _connString = value; }
		}

		public string TemplateName
		{
			get { return _templateName; }
			set { _templateName = value; }
		}

		public string TemplateId
		{
			get { return _templateId; }
			set { _templateId = value; }
		}

		public EnvironmentTemplate Template
		{
			get { return _template; }
			set{ _template = value; }
		}

		public EnvironmentSettingsManager EnvironmentLibraryManager
		{
			get
			{
				if(_environmentSettingsManager == null)
				{
					// Created on first read and cached. Later reads return the same instance, even
					// if ServerName or ServerPort change afterwards.
					_environmentSettingsManager = EnvironmentLibraryServerData.GetEnvironmentLibraryManager(ServerName, ServerPort, false);
				}

				return _environmentSettingsManager;
				
			}
		}

		public override string PluginName
		{
			get
			{
				return base.PluginName;
			}
			set
			{
				base.PluginName = value;
			}
		}
		
		public override string ToolTipText
		{
			get { return String.Empty; }
		}

		public override void InitializeItem()
		{
			try
			{
				HasSubItems = true;
				HasPage = true;
				Page = "TemplateActions.aspx";
				Image = "templates.gif";
				// The menu setup runs only while ContextMenuId is empty, so calling InitializeItem
				// again does not insert a second refresh entry.
				if (string.IsNullOrEmpty(ContextMenuId))
				{
					ContextMenuId = "ELTemplateItemMenuItem";
					JScriptFile = "EnvironmentLibraryCXMenu.js";
					JScriptId = "EnvironmentLibrary";

					InsertRefreshContextMenu(EnvironmentLibrary.Resources.cx_Refresh, "");
				}

				// Keys missing from XData come back as empty strings. For a dictionary built by
				// EnvironmentLibraryTemplates.QueryItem, this means ConnString and Domain end up
				// empty, while server, port, template id and template name are set.
				var unpackageData = new EnvironmentUnpackageData(XData);
				
				ServerName = unpackageData.ServerName;
				ServerPort = unpackageData.ServerPort;
				ConnString = unpackageData.ConnString;
				Domain = unpackageData.Domain;
				TemplateId = unpackageData.TemplateId;
				TemplateName = unpackageData.TemplateName;
				
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Adds two fixed child nodes without contacting the server, and each child receives this
		/// node's own XData dictionary instance.
		/// </summary>
		public override void QueryItem()
		{
			try
			{
				//{Template Name}/Fields
				Items.Add(new EnvironmentLibraryFields(EnvironmentLibrary.Resources.node_TemplateFields, XData));

				//{Template Name}/Environments
				Items.Add(new EnvironmentItemRoot(EnvironmentLibrary.Resources.node_Environments, XData));
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		#endregion
	}

	/// <summary>
	/// Root node that lists templates. QueryItem reads them through EnvironmentLibraryManager, so
	/// InitializeItem must run first to set ServerName and ServerPort.
	/// </summary>
	public class EnvironmentLibraryTemplates : ManagementItem
	{
		string _serverName;
		string _serverPort;
		string _connString;
		string _domain;

		string _hostServerName;
		string _hostServerPort;

		EnvironmentSettingsManager _environmentSettingsManager;

		public EnvironmentLibraryTemplates(string name, string data)
			: base(name, data)
		{
			PluginName = EnvironmentLibrary.Resources.EnvironmentLibrary_PluginName;
			Name = name;
			Data = data;
		}
		public EnvironmentLibraryTemplates(string name, Dictionary<string, string> xdata)
			: base(name, xdata)
		{
			PluginName = EnvironmentLibrary.Resources.EnvironmentLibrary_PluginName;
			Name = name;
			XData = xdata;
		}

		#region Overridables

		public string Domain
		{
			get { return _domain; }
			set{ _domain = value; }
		}

		public string ConnString
		{
			get { return _connString; }
			set { _connString = value; }
		}

		public string ServerPort
		{
			get { return _serverPort; }
			set { _serverPort = value; }
		}

		public string ServerName
		{
			get { return _serverName; }
			set { _serverName = value; }
		}

		public string HostServerPort
		{
			get { return _hostServerPort; }
			set { _hostServerPort = value; }
		}

		public string HostServerName
		{
			get { return _hostServerName; }
			set { _hostServerName = value; }
		}

		public EnvironmentSettingsManager EnvironmentLibraryManager
		{
			get
			{
				if (_environmentSettingsManager == null)
				{
					// Lazily created like the template item's manager, but with true as the third
					// argument. QueryItem disposes it and clears the field afterwards.
					_environmentSettingsManager = EnvironmentLibraryServerData.GetEnvironmentLibraryManager(ServerName, ServerPort, true);
				}

				return _environmentSettingsManager;

			}
		}

		public override string PluginName
		{
			get
			{
				return base.PluginName;
			}
			set
			{
				base.PluginName = value;
			}
		}
		
		public override string ToolTipText
		{
			get { return String.Empty; }
		}

		public override void InitializeItem()
		{
			// Absent keys become empty strings here, so a missing host server entry leaves
			// HostServerName or HostServerPort empty rather than failing.
			EnvironmentUnpackageData a = new EnvironmentUnpackageData(XData);

			ServerName = a.ServerName;
			ServerPort = a.ServerPort;
			ConnString = a.ConnString;
			Domain = a.Domain;
			HostServerName = a.HostServerName;
			HostServerPort = a.HostServerPort;

			Image = "environ_templates.gif";
			Page = "TemplateMgmnt.aspx";

			if (string.IsNullOrEmpty(ContextMenuId))
			{
				ContextMenuId = "ELTemplateMenuItem";
				JScriptFile = "EnvironmentLibraryCXMenu.js";
				JScriptId = "EnvironmentLibrary";

				InsertRefreshContextMenu(EnvironmentLibrary.Resources.cx_Refresh, "");
			}

			HasSubItems = true;
			HasPage = true;
		}
		
		public override void QueryItem()
		{
			// Each template yields one child named after the template, whose dictionary holds
			// exactly four keys: server name, server port, template id and template name.
			foreach (EnvironmentTemplate template in EnvironmentLibraryManager.EnvironmentTemplates)
			{
				Dictionary<string, string> xdata = new Dictionary<string, string>();

				// These use the indexer directly, so a parent XData without ServerName or
				// ServerPort throws KeyNotFoundException here, unlike the empty-string defaults of
				// EnvironmentUnpackageData.
				xdata.Add("ServerName", XData["ServerName"]);
				xdata.Add("ServerPort", XData["ServerPort"]);
				xdata.Add("TemplateId", template.TemplateId);
				xdata.Add("TemplateName", template.TemplateName);

				Items.Add(new EnvironmentLibraryTemplateItem(template.TemplateName, xdata));

			}

			// The manager is disposed and the field cleared after listing, so the next QueryItem,
			// or any read of EnvironmentLibraryManager, builds a fresh one through the lazy
			// getter.
			if (_environmentSettingsManager != null)
			{
				_environmentSettingsManager.Dispose();
				_environmentSettingsManager = null;
			}
		}

		#endregion
	}

	/// <summary>
	/// Leaf node with no sub-items that only opens the users and groups page. It keeps no settings
	/// manager and does not override QueryItem.
	/// </summary>
	public class EnvironmentLibraryUserGroups : ManagementItem
	{
		string _serverName;
		string _serverPort;
		string _connString;
		string _domain;
		string _hostServerName;
		string _hostServerPort;

		#region Overridables

		public string Domain
		{
			get { return _domain; }
			set{ _domain = value; }
		}

		public string ConnString
		{
			get { return _connString; }
			set { _connString = value; }
		}

		public string ServerPort
		{
			get { return _serverPort; }
			set { _serverPort = value; }
		}

		public string ServerName
		{
			get { return _serverName; }
			set { _serverName = value; }
		}

		public string HostServerPort
		{
			get { return _hostServerPort; }
			set { _hostServerPort = value; }
		}

		public string HostServerName
		{
			get { return _hostServerName; }
			set { _hostServerName = value; }
		}

		public override string PluginName
		{
			get
			{
				// The getter returns the resource name no matter what the setter passed to the
				// base, and the constructors here never set PluginName.
				return EnvironmentLibrary.Resources.EnvironmentLibrary_PluginName;
			}
			set
			{
				base.PluginName = value;
			}
		}
		
		public override string ToolTipText
		{
			get { return String.Empty; }
		}

		#endregion

		public EnvironmentLibraryUserGroups(string name, string data)
			: base(name, data)
		{
			Name = name;
			Data = data;
		}
		public EnvironmentLibraryUserGroups(string name, Dictionary<string, string> xdata)
			: base(name, xdata)
		{
			Name = name;
			XData = xdata;
		}

		public override void InitializeItem()
		{
			// Read with the indexer, so each of these five keys must be present in XData or
			// KeyNotFoundException is thrown. A null XData throws NullReferenceException.
			ServerName = XData["ServerName"];
			ServerPort = XData["ServerPort"];
			ConnString = XData["ConnString"];
			HostServerName = XData["HostServerName"];
			HostServerPort = XData["HostServerPort"];

			Image = "Users.png";
			Page = "UsersGroups.aspx";
			
			if (string.IsNullOrEmpty(ContextMenuId))
			{
				ContextMenuId = "ELUserGroupMenuItem";
				JScriptFile = "EnvironmentLibraryCXMenu.js";
				JScriptId = "EnvironmentLibrary";

				InsertRefreshContextMenu(EnvironmentLibrary.Resources.cx_Refresh, "");
			}

			HasSubItems = false;
			HasPage = true;
		}
	}

	/// <summary>
	/// Read-only view over an XData dictionary. It keeps the passed reference, so later changes to
	/// that dictionary show through its properties.
	/// </summary>
	public class EnvironmentUnpackageData
	{
		Dictionary<string, string> _xData;
		
		public EnvironmentUnpackageData(Dictionary<string, string> XData)
		{
			try
			{
				
				_xData = XData;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		Dictionary<string, string> XData
		{
			get { return _xData; }
		}

		/// <summary>
		/// Each property returns the value for its key, or an empty string when the key is absent.
		/// With a null dictionary, any property throws NullReferenceException from ContainsKey.
		/// </summary>
		public string Domain
		{
			get
			{
				if (XData.ContainsKey("Domain"))
					return XData["Domain"];
				else
					return string.Empty;
			}
		}

		public string ConnString
		{
			get
			{
				if (XData.ContainsKey("ConnString"))
					return XData["ConnString"];
				else
					return string.Empty;
			}
		}

		public string ServerPort
		{
			get
			{
				if (XData.ContainsKey("ServerPort"))
					return XData["ServerPort"];
				else
					return string.Empty;
			}
		}
		
		public string ServerName
		{
			get
			{
				if (XData.ContainsKey("ServerName"))
					return XData["ServerName"];
				else
					return string.Empty;
			}
		}

		public string TemplateName
		{
			get
			{
				if (XData.ContainsKey("TemplateName"))
					return XData["TemplateName"];
				else
					return string.Empty;
			}
		}

		public string EnvironmentName
		{
			get
			{
				if (XData.ContainsKey("EnvironmentName"))
					return XData["EnvironmentName"];
				else
					return string.Empty;
			}
		}

		public string HostServerPort
		{
			get
			{
				if (XData.ContainsKey("HostServerPort"))
					return XData["HostServerPort"];
				else
					return string.Empty;
			}
		}

		public string HostServerName
		{
			get
			{
				if (XData.ContainsKey("HostServerName"))
					return XData["HostServerName"];
				else
					return string.Empty;
			}
		}

		public string TemplateId
		{
			get
			{
				if (XData.ContainsKey("TemplateId"))
					return XData["TemplateId"];
				else
					return string.Empty;
			}
		}

		public string EnvironmentId
		{
			get
			{
				if (XData.ContainsKey("EnvironmentId"))
					return XData["EnvironmentId"];
				else
					return string.Empty;
			}
		}
	}
}
