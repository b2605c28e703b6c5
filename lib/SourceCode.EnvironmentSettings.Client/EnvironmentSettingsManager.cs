using System;
using System.Linq;
using System.Xml.Linq;
using SourceCode.EnvironmentSettings.Cache;
using SourceCode.Hosting.Client.BaseAPI;

namespace SourceCode.EnvironmentSettings.Client
{
    /// <summary>
    /// Reads and changes the environment library of the host server: templates, their
    /// environments and fields, and the registered field types. The library travels as XML:
    /// &lt;library&gt;&lt;fieldtypes&gt;&lt;fieldtype id name type/&gt;&lt;/fieldtypes&gt;&lt;template id name default&gt;
    /// &lt;environment id name default&gt;&lt;fields&gt;&lt;field id name type default&gt;value&lt;/field&gt;...
    /// A manager made to connect on demand opens a connection for each server call it needs
    /// while not connected; otherwise ConnectToServer must come first.
    /// </summary>
    public class EnvironmentSettingsManager : IDisposable
    {
        public const string ServerName = "SourceCode.EnvironmentSettings.Runtime.EnvironmentSettingsHostableServer";

        private readonly bool _connectOnDemand;
        private readonly bool _localOnly;
        private readonly Client _client = new Client();

        private class Client : BaseAPI
        {
            public object Call(string method, params object[] args)
            {
                return RemoteSessionCall(ServerName, method, args);
            }
        }

        public EnvironmentSettingsManager(bool connectOnDemand)
            : this(connectOnDemand, false)
        {
        }

        /// <param name="localOnly">Works on the local cache only and never contacts the server.</param>
        public EnvironmentSettingsManager(bool connectOnDemand, bool localOnly)
            : this(null, connectOnDemand, localOnly)
        {
        }

        public EnvironmentSettingsManager(string userName, bool connectOnDemand, bool localOnly)
        {
            UserName = userName;
            _connectOnDemand = connectOnDemand;
            _localOnly = localOnly;
            Load(new XElement("library"));
        }

        /// <summary>The user the manager works for (empty: the connection's user).</summary>
        public string UserName { get; private set; }
        public string ConnectionString { get; set; }

        public bool IsConnected
        {
            get { return _client.Connection != null && _client.Connection.IsConnected; }
        }

        public EnvironmentTemplateCollection EnvironmentTemplates { get; private set; }
        public EnvironmentFieldTypeCollection EnvironmentFieldTypes { get; private set; }

        /// <summary>The default template, else the first.</summary>
        public EnvironmentTemplate CurrentTemplate
        {
            get { return EnvironmentTemplates.FirstOrDefault(t => t.IsDefaultTemplate) ?? EnvironmentTemplates.FirstOrDefault(); }
        }

        /// <summary>The default environment of the current template, else its first.</summary>
        public EnvironmentInstance CurrentEnvironment
        {
            get
            {
                var template = CurrentTemplate;
                return template == null ? null : template.Environments.FirstOrDefault(e => e.IsDefaultEnvironment) ?? template.Environments.FirstOrDefault();
            }
        }

        public void ConnectToServer(string connectionString)
        {
            ConnectionString = connectionString;
            ConnectToServer();
        }

        public void ConnectToServer()
        {
            if (_localOnly)
                throw new InvalidOperationException("This environment settings manager works on the local cache only.");
            if (string.IsNullOrEmpty(ConnectionString))
                throw new InvalidOperationException("No connection string is set.");
            if (IsConnected)
                return;
            _client.CreateConnection();
            try
            {
                _client.Connection.Open(ConnectionString);
            }
            catch
            {
                _client.DeleteConnection();
                throw;
            }
        }

        public void Disconnect()
        {
            _client.DeleteConnection();
        }

        public void InitializeSettingsManager()
        {
            InitializeSettingsManager(true);
        }

        /// <summary>
        /// Loads the library: from the server when <paramref name="refresh"/> is set or nothing is
        /// cached for this server (and the server can be reached), else from the local cache.
        /// </summary>
        public void InitializeSettingsManager(bool refresh)
        {
            var cached = string.IsNullOrEmpty(ConnectionString) ? null : EnvironmentLibraryCache.Get(ConnectionString);
            if ((refresh || cached == null) && !_localOnly && (IsConnected || _connectOnDemand && !string.IsNullOrEmpty(ConnectionString)))
            {
                cached = (string)Call("GetEnvironmentLibrary");
                EnvironmentLibraryCache.Set(ConnectionString, cached);
            }
            Load(cached == null ? new XElement("library") : XElement.Parse(cached));
        }

        /// <summary>Reloads the fields of one environment from the server.</summary>
        public void GetEnvironmentFields(EnvironmentInstance environment)
        {
            environment.EnvironmentFields.Load(XElement.Parse((string)Call("GetEnvironmentFields", environment.EnvironmentId)));
        }

        internal void SaveField(EnvironmentInstance environment, EnvironmentField field)
        {
            var result = field.OnValidate();
            if (!result.IsValid)
                throw new InvalidOperationException(result.Message);
            Call("SaveEnvironmentField", environment.EnvironmentId, field.ToXml().ToString());
        }

        internal void DeleteField(EnvironmentInstance environment, EnvironmentField field)
        {
            Call("DeleteEnvironmentField", environment.EnvironmentId, field.FieldId);
        }

        internal void SaveEnvironment(EnvironmentInstance environment)
        {
            Call("SaveEnvironment", new XElement("environment", new XAttribute("id", environment.EnvironmentId), new XAttribute("name", environment.EnvironmentName ?? ""),
                new XElement("fields", environment.EnvironmentFields.Select(f => f.ToXml()))).ToString());
        }

        private object Call(string method, params object[] args)
        {
            if (IsConnected)
                return _client.Call(method, args);
            if (!_connectOnDemand || _localOnly)
                throw new InvalidOperationException("The environment settings manager is not connected to the server.");
            ConnectToServer();
            try
            {
                return _client.Call(method, args);
            }
            finally
            {
                Disconnect();
            }
        }

        private void Load(XElement library)
        {
            EnvironmentFieldTypes = new EnvironmentFieldTypeCollection(library.Elements("fieldtypes").Elements("fieldtype"));
            EnvironmentTemplates = new EnvironmentTemplateCollection(library.Elements("template").Select(t => new EnvironmentTemplate(this, t)));
        }

        public void Dispose()
        {
            Disconnect();
        }
    }
}

namespace SourceCode.EnvironmentSettings.Cache
{
    using System.Collections.Generic;

    /// <summary>The environment library last read from each server (by host and port), for this process.</summary>
    public static class EnvironmentLibraryCache
    {
        private static readonly Dictionary<string, string> _libraries = new Dictionary<string, string>();

        private static string Key(string connectionString)
        {
            var builder = new SCConnectionStringBuilder(connectionString);
            return (builder.Host + ":" + builder.Port).ToLowerInvariant();
        }

        public static string Get(string connectionString)
        {
            string library;
            lock (_libraries)
                return _libraries.TryGetValue(Key(connectionString), out library) ? library : null;
        }

        public static void Set(string connectionString, string library)
        {
            lock (_libraries)
                _libraries[Key(connectionString)] = library;
        }
    }
}
