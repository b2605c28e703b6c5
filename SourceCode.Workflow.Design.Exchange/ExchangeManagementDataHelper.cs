/*
 * Wraps a SmartObject connection so the designer can list server names, storage groups and mailbox
 * databases. Each constructor runs Initialize once. Initialize opens a management connection,
 * reads the ExchangeVersion setting from a fixed service instance, and then loads the
 * ExchangeMetadata SmartObject. Any exception in those steps is caught and stored in
 * ConnectionFailureReason with IsConnected set to false, so failures are reported through
 * properties instead of being thrown. Each Get method runs one list method of that SmartObject and
 * returns the names as strings, or an empty list when the SmartObject was never loaded. Dispose
 * releases the SmartObjects client and clears IsConnected.
 */
namespace SourceCode.Workflow.Design.Exchange
{
    using SourceCode.SmartObjects.Client;
    using SourceCode.Workflow.Common.HostedServers;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using SourceCode.EnvironmentSettings.Client;
    using Design.EnvironmentSettings;
    

      public class ExchangeManagementDataHelper :IDisposable
   {
       #region fields
       /// <summary>
       /// Set only when Initialize gets through both the version lookup and GetSmartObject. Every
       /// Get method checks it for null before it queries the server.
       /// </summary>
       private SmartObject _smartObject;
       /// <summary>
       /// Created first in Initialize, before the management connection is opened, so it can exist
       /// even when initialization later fails; Dispose releases it.
       /// </summary>
       private SmartObjects _soServer = null;
       /// <summary>
       /// Filled lazily by DefaultEnvironmentField on its first read.
       /// </summary>
       private EnvironmentSettings.ExchangeServerField _environmentField = null;
       #endregion
       /// <summary>
       /// Initializes a new instance of the <see cref="ExchangeManagementDataHelper"/> class.
       /// </summary>
       /// <param name="smartObjectConnectionString">The smart object connection string.</param>
        public ExchangeManagementDataHelper(string smartObjectConnectionString)
        {
            this.Initialize(smartObjectConnectionString);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeManagementDataHelper"/> class.
        /// </summary>
        public ExchangeManagementDataHelper()
        {
            // The connection string comes from the host server's environment settings. If no
            // SmartObjectField is found, an empty string is passed to Initialize.
            string soConnectionString = this.GetSmartObjectConString();
            this.Initialize(soConnectionString);
        }
        private string GetSmartObjectConString()
        {
            String result = "";
            // The manager is disposed at the end of the using block, after the field value has
            // already been copied into result.
            using (EnvironmentSettingsManager settingsManager = new EnvironmentSettingsManager(true, false))
            {
                settingsManager.ConnectionString = Configuration.ConfigurationManager.HostServer;
                settingsManager.InitializeSettingsManager(true);
                // Every field is visited, so when several SmartObjectField entries exist, the last
                // one's value is kept.
                foreach (var item in settingsManager.CurrentEnvironment.EnvironmentFields)
                {
                    if (item is Design.EnvironmentSettings.SmartObjectField)
                    {
                        result = (item as Design.EnvironmentSettings.SmartObjectField).Value;
                    }

                }
            }

            return result;

        }

        private void Initialize(string smartObjectConnectionString)
        {
            try
            {
                this._soServer = new SmartObjects(smartObjectConnectionString);
                // This separate management connection is used only to read the service instance
                // configuration; the SmartObjects client above handles the list queries.
                SourceCode.SmartObjects.Services.Management.ServiceManagementServer smoMangementServer = new SourceCode.SmartObjects.Services.Management.ServiceManagementServer();

                using (SourceCode.Hosting.Client.BaseAPI.BaseAPIConnection serviceConnection = smoMangementServer.CreateConnection())
                {
                    // When Open returns false, errorConnectionFailed is thrown, and the outer
                    // catch turns it into IsConnected false.
                    if (serviceConnection.Open(smartObjectConnectionString))
                    {
                        try
                        {
                            // The service instance XML is walked through child elements
                            // serviceconfig, then settings, then key, and the text of the first
                            // key whose name attribute is "Exchange Version" is taken. If no such
                            // key exists, or a key has no name attribute, First throws, and the
                            // failure is rethrown wrapped with errorExchangeVersionNotFound.
                            this.ExchangeVersion = (XElement.Parse(smoMangementServer.GetServiceInstance(new Guid("252CE1F8-D0C3-4494-9726-CE297C4949D3")))
                                                                    .Elements("serviceconfig")
                                                                    .Elements("settings")
                                                                    .Elements("key")
                                                                    .Where(key => key.Attributes("name").First().Value == "Exchange Version")
                                                                    .Select(key => key.Value)).First();
                            // Close runs only after a successful read; when the read throws, the
                            // using block still disposes the connection.
                            serviceConnection.Close();
                        }
                        catch (Exception exception)
                        {
                            throw new Exception(Properties.Resources.errorExchangeVersionNotFound, exception);
                        }
                    }
                    else
                    {
                        throw new System.Exception(Properties.Resources.errorConnectionFailed);
                    }
                }

                // The metadata SmartObject is loaded only after the version read succeeds. An
                // exception thrown here also lands in the catch below.
                this._smartObject = this._soServer.GetSmartObject("ExchangeMetadata");
                this.IsConnected = true;
            }
            catch (Exception exception)
            {
                // Any failure above is kept rather than rethrown, so callers must check
                // IsConnected and can read ConnectionFailureReason for the cause.
                this.IsConnected = false;
                this.ConnectionFailureReason = exception;
            }
        }

       /// <summary>
        /// The Exchange version
        /// </summary>
       public string ExchangeVersion { get; set; }

       /// <summary>
       /// Gets the default environment field.
       /// </summary>
       /// <value>The default environment field.</value>
       public EnvironmentSettings.ExchangeServerField DefaultEnvironmentField
       {
           get
           {
                 // Fetched once per helper instance; if the fetch returns null, it is tried again
                 // on the next read.
                 if (this._environmentField == null)
                 {
                    this._environmentField = EnvironmentSettings.ExchangeServerFieldHelper.GetDefaultFieldFromEnvironment();
                 }

                 return this._environmentField;
           }
       }

       /// <summary>
       /// Gets or sets a value indicating whether this instance is connected.
       /// </summary>
       /// <value>
       /// 	<c>true</c> if this instance is connected; otherwise, <c>false</c>.
       /// </value>
       public bool IsConnected { get; private set; }

       /// <summary>
       /// Gets the connection failure reason.
       /// </summary>
       /// <value>The connection failure reason.</value>
       public Exception ConnectionFailureReason { get; private set; }

       /// <summary>
       /// Gets the exchange servers.
       /// </summary>
       public List<String> GetExchangeServers()
       {
           var tmpResult = new List<String>();
           // Without a loaded SmartObject, the method returns an empty list and never contacts the
           // server.
           if (this._smartObject != null)
           {
               var SmartListMethod = this._soServer.GetListMethod(_smartObject, "GetAvailableExchangeServers");
               var servers = this._soServer.ExecuteListMethod(SmartListMethod);
               foreach (SmartObject server in servers)
               {
                   // Each result row's return properties are looked up by the list method's name,
                   // and the ServerName value is taken from them.
                   string returnValue = 
                                   this._soServer.GetListMethodReturnProperties(server.ListMethods[SmartListMethod.Name])[
                                                            "ServerName"].Value;
                   tmpResult.Add(returnValue);
               }
           }
           return tmpResult;
       }

       /// <summary>
       /// Gets the storage groups.
       /// </summary>
       /// <param name="serverName">Name of the server.</param>
       public List<String> GetStorageGroups(string serverName)
       {
           var tmpResult = new List<String>();
           if (this._smartObject != null)
           {
               var SmartListMethod = this._soServer.GetListMethod(_smartObject, "GetAvailableStorageGroups");
               // The server name is set as an input filter before the list method executes.
               SmartListMethod.InputProperties["ServerName"].Value = serverName;
               var storageGroups = this._soServer.ExecuteListMethod(SmartListMethod);
               foreach (SmartObject storageGroup in storageGroups)
               {
                   string returnValue = this._soServer.GetListMethodReturnProperties(storageGroup.ListMethods[SmartListMethod.Name])[
                                                            "StorageGroupName"].Value;
                   tmpResult.Add(returnValue);
               }
           }
           return tmpResult;
       }

       /// <summary>
       /// Gets the mailbox databases.
       /// </summary>
       /// <param name="serverName">Name of the server.</param>
       /// <param name="storageGroupName">Name of the storage group.</param>
       public List<String> GetMailboxDatabases(string serverName, string storageGroupName)
       {
           var tmpResult = new List<String>();
           if (this._smartObject != null)
           {
               // Both the server and the storage group are set as input filters, so only databases
               // matching the pair come back.
               var SmartListMethod = this._soServer.GetListMethod(_smartObject, "GetAvailableMailboxDatabases");
               SmartListMethod.InputProperties["ServerName"].Value = serverName;
               SmartListMethod.InputProperties["StorageGroupName"].Value = storageGroupName;
               var mailboxDatabases = this._soServer.ExecuteListMethod(SmartListMethod);
               foreach (SmartObject mailboxDatabase in mailboxDatabases)
               {
                   var returnProperties = this._soServer.GetListMethodReturnProperties(mailboxDatabase.ListMethods[SmartListMethod.Name]);
                   tmpResult.Add(returnProperties["MailboxDatabaseName"].Value);
               }
           }
           return tmpResult;
       }

       /// <summary>
       /// Runs the same query as the two-argument overload, but StorageGroupName is left unset, so
       /// only the server name filters the result.
       /// </summary>
       public List<String> GetMailboxDatabases(string serverName)
       {
           var tmpResult = new List<String>();
           if (this._smartObject != null)
           {
               var SmartListMethod = this._soServer.GetListMethod(_smartObject, "GetAvailableMailboxDatabases");
               SmartListMethod.InputProperties["ServerName"].Value = serverName;
               var mailboxDatabases = this._soServer.ExecuteListMethod(SmartListMethod);
               foreach (SmartObject mailboxDatabase in mailboxDatabases)
               {
                   var returnProperties = this._soServer.GetListMethodReturnProperties(mailboxDatabase.ListMethods[SmartListMethod.Name]);
                   tmpResult.Add(returnProperties["MailboxDatabaseName"].Value);
               }
           }
           return tmpResult;
       }

        #region IDisposable Members
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // The null check covers a helper whose SmartObjects constructor threw before the field
            // was assigned.
            if (this._soServer != null)
            {
                this._soServer.Dispose();
            }

           if (this._smartObject != null)
           {
               this._smartObject = null;
           }

            // After Dispose, _smartObject is null, so every Get method returns an empty list.
            this.IsConnected = false;
        }
        #endregion
    }
}
