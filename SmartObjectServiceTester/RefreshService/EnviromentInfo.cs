/*
 * Finds the SmartObject server connection string from the environment settings of the host server.
 * If no environment templates are loaded locally, it connects to the server to load them first. It
 * returns null when there is no current environment or SmartObject field.
 */
using SourceCode.EnvironmentSettings.Client;
using SourceCode.Hosting.Client.BaseAPI;
using SourceCode.Workflow.Design.EnvironmentSettings;

namespace RefreshService
{
    /// <summary>
    /// Summary description for EnviromentInfo.
    /// </summary>	

    #region EnviromentInfo Class
    public class EnviromentInfo
    {

        #region Methods
        public string GetSmartObjectServer()
        {
            #region Get Smart Object Server

            string server = null;

            var envSettings = new EnvironmentSettingsManager(false) { ConnectionString = GetConnectionString() };
            envSettings.InitializeSettingsManager(false);

            // With no templates loaded yet, it connects, loads the settings from the server, and
            // then disconnects.
            if (envSettings.EnvironmentTemplates.Count <= 0)
            {
                envSettings.ConnectToServer();
                envSettings.InitializeSettingsManager(true);
                envSettings.Disconnect();
            }

            SmartObjectField smartObjectField = null;
            if (envSettings.CurrentEnvironment != null)
                smartObjectField = (SmartObjectField)envSettings.CurrentEnvironment.GetDefaultField(typeof(SmartObjectField));

            if (smartObjectField != null)
                server = smartObjectField.ConnectionString;

            return server;

            #endregion
        }

        /// <summary>
        /// Uses the configured host server and ignores any exception while reading it. If no host
        /// is found, it falls back to an integrated login at localhost on port 5555.
        /// </summary>
        private string GetConnectionString()
        {
            var defaultHost = string.Empty;

            try
            {
                defaultHost = SourceCode.Configuration.ConfigurationManager.HostServer;
            }
            catch { }

            if (string.IsNullOrEmpty(defaultHost))
            {
                var sb = new SCConnectionStringBuilder()
                {
                    Host = "localhost",
                    Port = 5555,
                    IsPrimaryLogin = true,
                    Integrated = true
                };

                defaultHost = sb.ConnectionString;

            }
            return defaultHost;
        }




        #endregion Methods
    }
    #endregion EnviromentInfo Class
}
