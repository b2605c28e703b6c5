using System;
using System.Configuration;
using System.IO;
using System.Reflection;

namespace SourceCode.Workflow.SharePoint.Offline
{
	public class SiteConfiguration
	{
		private Configuration _configuration;
		private const string _CONFIG = "SiteConfiguration.config";
		private static string _LocalApplicationDataPath = "";

		public SiteConfiguration()
		{
			_configuration = this.OpenConfiguration(_CONFIG);
		}
		
		public KeyValueConfigurationCollection Settings
		{
			get	
			{
				// Changes made here stay in memory until Save is called.
				return _configuration.AppSettings.Settings;
			}
		}

		#region Static Methods

		public static string LocalApplicationDataPath
		{
			get
			{
				// The path is worked out on first read and then reused for every later instance.
				if (_LocalApplicationDataPath == "")
					_LocalApplicationDataPath = SiteConfiguration.GetLocalApplicationDataPath();

				return _LocalApplicationDataPath;
			}
		}

		#endregion Static Methods

		#region Instance Methods

		/// <summary>
		/// Calls a Save on the internal config object.
		/// </summary>
		public void Save()
		{
			_configuration.Save();
		}

		#endregion Instance Methods

		#region Private Static Methods

		private static string GetLocalApplicationDataPath()
		{
			string _appCompany = string.Empty;
			string _appProduct = string.Empty;

			Object[] attributes;
			//company name of the creator of the app
			attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);

			// Only the first attribute found is used; with none, that path part stays empty.
			if (attributes.Length > 0)
			{
				AssemblyCompanyAttribute company = (AssemblyCompanyAttribute)attributes[0];
				if (company != null) 
					_appCompany = company.Company;
			}

			// retrieve values from assembly
			// this is used to build the dir path for the config files
			attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);

			if (attributes.Length > 0) 
			{
				AssemblyProductAttribute product = (AssemblyProductAttribute)attributes[0];
				if (product != null) 
					_appProduct = product.Product;
			}

			// The path is LocalApplicationData, then company, then product. If either attribute is
			// missing its part is empty and Path.Combine drops it, so the file lands one or two
			// folders higher.
			return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), _appCompany), _appProduct);
		}

		#endregion Private Static Methods

		#region Private Methods

		/// <summary>
		/// A helper method to simplify OpenMappedExeConfiguration calls using a custom config file name
		/// in the application's data directory.
		/// </summary>
		/// <param name="filename">The name of the custom config file</param>
		/// <returns>A filled custom configuration object</returns>
		private Configuration OpenConfiguration(string filename)
		{
			// The directory is created first because Save writes the file into it. A missing file
			// only yields an empty configuration, which Save then creates.
			ExeConfigurationFileMap _fileMap = new ExeConfigurationFileMap();
			
			// let us see whether the config directory exists...
			// If it doesn't exist, let's create it.
			if(!Directory.Exists(LocalApplicationDataPath))
				Directory.CreateDirectory(LocalApplicationDataPath);

			// just use our built-in config directory
			_fileMap.ExeConfigFilename = Path.Combine(LocalApplicationDataPath, filename);

			// return the custom mapped config
			return ConfigurationManager.OpenMappedExeConfiguration(_fileMap, ConfigurationUserLevel.None);
		}

		#endregion Private Methods
	}
}
