using System;
using SourceCode.Configuration;
using SourceCode.EnvironmentSettings.Client;

namespace SourceCode.Workflow.Design
{
    /// <summary>
    /// The environment library of the host server the studio works with.
    /// </summary>
    public interface IEnvironmentLibraryService
    {
        EnvironmentSettingsManager EnvironmentSettingsManager { get; }
    }
}

namespace SourceCode.Workflow.Plugins
{
    /// <summary>
    /// Gives the environment library of the host server named by the configuration's HostServer
    /// setting (a host-server connection string); it is loaded on first use, from the local cache
    /// when the server's library was read before.
    /// </summary>
    public class EnvironmentLibraryService : SourceCode.Workflow.Design.IEnvironmentLibraryService, IDisposable
    {
        public const string HostServerSetting = ConfigurationManager.HostServerSetting;

        private EnvironmentSettingsManager _manager;

        public IServiceProvider Site { get; set; }

        public EnvironmentSettingsManager EnvironmentSettingsManager
        {
            get
            {
                if (_manager == null)
                {
                    EnvironmentSettingsManager manager = new EnvironmentSettingsManager(true, false);
                    manager.ConnectionString = ConfigurationManager.HostServer;
                    manager.InitializeSettingsManager(false);
                    _manager = manager;
                }
                return _manager;
            }
        }

        public void Dispose()
        {
            if (_manager != null)
                _manager.Dispose();
        }
    }
}
