using System;
using System.Collections.Generic;
using System.Web.Configuration;

namespace SourceCode.Management.Plugins
{
    /// <summary>
    /// Needed this class inorder to have access to get the pluginsetting outside of the Management project (inside SMO Portal)
    /// </summary>
    [Serializable]
    public class PluginSetting
    {
        public PluginSetting()
        {
        }


        /// <summary>
        /// To get the value based on the the PlugIn Name and Setting
        /// </summary>
        /// <param name="PlugInName">Plugin Name</param>
        /// <param name="Setting">Setting Name</param>
        /// <returns>Value</returns>
        public String GetPluginSettings(String PlugInName, String Setting)
        {
            var config = (PluginsSection) WebConfigurationManager.GetSection("plugins");
            var returnValue = String.Empty;

            // A null config, from a missing "plugins" section, would throw here.
            foreach (PluginElement plugin in config.Plugins)
            {
                if (plugin.Name == PlugInName)
                {
                    // The settings collection's indexer returns null for an unknown key, so that
                    // case is checked before .Value is read.
                    if (plugin.Settings.Count > 0 && plugin.Settings[Setting] != null)
                        returnValue = plugin.Settings[Setting].Value;

                    // Both branches stop at the first plugin whose name matches; a null or empty
                    // value ends as the empty string.
                    if (!String.IsNullOrEmpty(returnValue))
                        break;

                    returnValue = String.Empty;
                    break;
                }
            }
            return returnValue;
        }

        public void SavePluginSettings(String pluginName, Dictionary<String, String> settings)
        {
        }
    }
}
