using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;

namespace SourceCode.Workflow.SharePoint.Offline
{
	public class Cache
	{
		private string _siteURL;

		public string SiteURL {
			get { return _siteURL; }
			set { _siteURL = value; }
		}

		private SourceCode.SharePoint.WebServices.K2SPSite _site;

		public SourceCode.SharePoint.WebServices.K2SPSite Site
		{
			get
			{
				if (_site == null)
				{
					_site = this.GetCachedSite();
				}
				return _site;
			}
		}

		private SourceCode.SharePoint.WebServices.K2SPWeb _web;

		public SourceCode.SharePoint.WebServices.K2SPWeb Web {
			get 
			{
				if (_web == null)
				{
					_web = this.Site.RootWeb;
				}
				return _web; 
			}
		}
		
		private string _OFFLINE = "Offline";
		private string _ONLINE = "Online";

		private SiteConfiguration _siteConfiguration;

		public Cache(string siteURL)
		{
			this.SiteURL = siteURL;
			_siteConfiguration = new SiteConfiguration();
		}
		
		~Cache()
		{
		}

		/// <summary>
		/// Indicates whether or not the current site is online.
		/// True = online
		/// False = offline
		/// </summary>
		/// <returns>Boolean value indicating the current site's online state.</returns>
		public bool IsOnline()
		{
			if (_siteConfiguration.Settings[this.SiteURL] != null && _siteConfiguration.Settings[this.SiteURL].Value.Equals(_OFFLINE, StringComparison.InvariantCultureIgnoreCase))
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		
		/// <summary>
		/// Initialises the global K2SPSite object, if it is not already initialised.
		/// </summary>
		private void InitK2SPSite()
		{
			if (this.Site == null)
			{
				_site = GetCachedSite();
				
				_web = _site.RootWeb;
			}
		}

		
		/// <summary>
		/// Converts a K2SPSite object to a string version of the K2SPSite object's stream.
		/// </summary>
		/// <param name="k2SPSite">The site object to convert</param>
		/// <returns>String representation of the object's stream</returns>
		private string GetK2SPSiteObjectStream(SourceCode.SharePoint.WebServices.K2SPSite k2SPSite)
		{
			MemoryStream memoryStream = new MemoryStream();
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			binaryFormatter.Serialize(memoryStream, k2SPSite);
			return Convert.ToBase64String(memoryStream.ToArray());
		}
	
		/// <summary>
		/// Converts a base 64 string encoded version of the object's stream, and returns the K2SPSite object instance.
		/// </summary>
		/// <param name="base64String">The string containing the encoded object stream</param>
		/// <returns>A functional K2SPSite object figured from the base64 string containing the serialized object</returns>
		private SourceCode.SharePoint.WebServices.K2SPSite GetK2SPSiteObject(string base64String)
		{
			MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(base64String));
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			binaryFormatter.Binder = new CachedSiteBinder();
			return binaryFormatter.Deserialize(memoryStream) as SourceCode.SharePoint.WebServices.K2SPSite;
		}

		/// <summary>
		/// Restricts the types that may be read from a cached site file.
		/// </summary>
		private sealed class CachedSiteBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				string name = new AssemblyName(assemblyName).Name;
				bool allowed = name == typeof(SourceCode.SharePoint.WebServices.K2SPSite).Assembly.GetName().Name
					|| (name == typeof(object).Assembly.GetName().Name
						&& !typeName.StartsWith("System.DelegateSerializationHolder", StringComparison.Ordinal)
						&& !typeName.StartsWith("System.Security.", StringComparison.Ordinal));
				if (!allowed)
				{
					throw new SerializationException("Unexpected type in the cached site: " + typeName);
				}
				return Type.GetType(typeName + ", " + assemblyName, true);
			}
		}
		
		/// <summary>
		/// Indicates that a workitem for a given site was taken offline.
		/// Caches all the site details locally.
		/// </summary>
		/// <param name="k2SPSite">Site object that needs to be taken offline</param>
		public void TakeSiteOffline(SourceCode.SharePoint.WebServices.K2SPSite k2SPSite)
		{
			string fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), SiteURL.Replace("http://", "").Replace('/', '_') + ".dat");
			if (!File.Exists(fileName))
			{
				StreamWriter sw = new StreamWriter(fileName);
				sw.Write(GetK2SPSiteObjectStream(k2SPSite));
				sw.Close();

				if (_siteConfiguration.Settings[this.SiteURL] == null)
				{
					_siteConfiguration.Settings.Add(this.SiteURL, _OFFLINE);
				}
				else
				{
					_siteConfiguration.Settings[this.SiteURL].Value = _OFFLINE;
				}

				_siteConfiguration.Save();
			}
		}
		
		/// <summary>
		/// Indicates that a workitem for a given site was taken back online.
		/// Updates the local cache to indicate that it is back online.
		/// </summary>
		/// <param name="k2SPSite">Site object that needs to be taken back online</param>
		public void TakeSiteOnline(SourceCode.SharePoint.WebServices.K2SPSite k2SPSite)
		{
			string fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), SiteURL.Replace("http://", "").Replace('/', '_') + ".dat");
			if (File.Exists(fileName))
			{
				File.Delete(fileName);
			}

			if (_siteConfiguration.Settings[this.SiteURL] == null)
			{
				_siteConfiguration.Settings.Add(this.SiteURL, _ONLINE);
			}
			else
			{
				_siteConfiguration.Settings[this.SiteURL].Value = _ONLINE;
			}

			_siteConfiguration.Save();
		}
		
		/// <summary>
		/// Returns the K2SPSite object, retrieved from the site cache.
		/// </summary>
		/// <returns>A K2SPSite object initilised with cached data.</returns>
		public SourceCode.SharePoint.WebServices.K2SPSite GetCachedSite()
		{
			StreamReader sr = null;
			try
			{
			
				string fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), SiteURL.Replace("http://", "").Replace('/', '_') + ".dat");
				//check if file exists
				if (File.Exists(fileName))
				{
					//open file and retrieve site data
					sr = new StreamReader(fileName);
					string str = sr.ReadToEnd();
					_site = GetK2SPSiteObject(str);
				
					return _site;
				}
				else
				{
					throw new Exception("The cached object for the specified URL could not be found.");
				}
			}
			finally
			{
				if (sr != null)
				{
					sr.Close();
				}
			}
		}
		
		/// <summary>
		/// Get a K2SPWeb object for the specified url 
		/// </summary>
		/// <param name="url">URL of the web to retrieve from cached objects</param>
		/// <returns>K2SPWeb object with the specified url</returns>
		public SourceCode.SharePoint.WebServices.K2SPWeb GetWeb(string url)
		{
			InitK2SPSite();
			
			foreach (SourceCode.SharePoint.WebServices.K2SPWeb web in _site.AllWebs)
			{
				if (web.Url == url)
				{
					return web;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Returns a K2SPList object with the given list id.
		/// </summary>
		/// <param name="listId">ID of the list to locate</param>
		/// <returns>K2SPList object with the specified ID, null if no such K2SPList exists</returns>
		public SourceCode.SharePoint.WebServices.K2SPList GetList(Guid listId)
		{
			InitK2SPSite();
			
			foreach (SourceCode.SharePoint.WebServices.K2SPList list in this.Web.Lists)
			{
				if (list.ID == listId)
				{
					return list;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Returns a K2SPList object with the given list title.
		/// </summary>
		/// <param name="listTitle">The title of the list to locate</param>
		/// <returns>K2SPList object with the specified title, null if no such K2SPList exists</returns>
		public SourceCode.SharePoint.WebServices.K2SPList GetList(string listTitle)
		{
			InitK2SPSite();

			foreach (SourceCode.SharePoint.WebServices.K2SPList list in this.Web.Lists)
			{
				if (list.Title == listTitle)
				{
					return list;
				}
			}
			return null;
		}

		/// <summary>
		/// Get a K2SPFolder object for the folder with the given url
		/// </summary>
		/// <param name="folderURL">Folder URL to search for</param>
		/// <returns>K2SPFolder for the specified folder</returns>
		public SourceCode.SharePoint.WebServices.K2SPFolder GetFolder(string folderURL)
		{
			InitK2SPSite();
			
			foreach (SourceCode.SharePoint.WebServices.K2SPList list in this.Web.Lists)
			{
				//recursively iterate up the tree, and check all the sub folders
				SourceCode.SharePoint.WebServices.K2SPFolder found = SearchSubFolders(list.RootFolder, folderURL);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		private SourceCode.SharePoint.WebServices.K2SPFolder SearchSubFolders(SourceCode.SharePoint.WebServices.K2SPFolder parentFolder, string url)
		{
			//if folder has 0 sub folders, nothing to search
			foreach (SourceCode.SharePoint.WebServices.K2SPFolder folder in parentFolder.SubFolders)
			{
				if (folder.Url == url)
				{
					return folder;
				}
				else
				{
					if (folder.SubFolders.Length > 0)
					{
						SourceCode.SharePoint.WebServices.K2SPFolder found = SearchSubFolders(folder, url);
						if (found != null)
						{
							return found;
						}
					}
				}
			}
			return null;
		}
	}
}
