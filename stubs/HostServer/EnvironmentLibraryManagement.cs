// Stands in for the environment-settings server's management calls: rights mappings (kept as the
// tables they are saved as), server update history, auto-discovery of the default environment and
// the Azure AD OAuth resource, from what the Store holds.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml.Linq;
using SourceCode.EnvironmentLibrary.Management;

namespace HostServer
{
    internal partial class EnvironmentSettingsServer
    {
        /// <summary>Store.Items keys: the server's update history (List&lt;ServerUpdate&gt;) and the Azure AD OAuth resource (OAuthResourceInfo).</summary>
        public const string ServerUpdatesKey = "ServerUpdates", AadResourceKey = "AadOAuthResource";

        private Dictionary<string, DataTable> Mappings
        {
            get
            {
                object mappings;
                if (!_store.Items.TryGetValue("EnvironmentRightsMappings", out mappings))
                    _store.Items["EnvironmentRightsMappings"] = mappings = new Dictionary<string, DataTable>();
                return (Dictionary<string, DataTable>)mappings;
            }
        }

        private bool Save(string kind, DataTable dtActions)
        {
            Mappings[kind] = dtActions.Copy();
            return true;
        }

        /// <summary>The saved rows in the columns the caller's table asks for.</summary>
        private DataTable Get(string kind, DataTable dtActions)
        {
            var result = dtActions.Clone();
            DataTable saved;
            if (Mappings.TryGetValue(kind, out saved))
                foreach (DataRow row in saved.Rows)
                    result.Rows.Add(result.Columns.Cast<DataColumn>().Select(c => saved.Columns.Contains(c.ColumnName) ? row[c.ColumnName] : DBNull.Value).ToArray());
            return result;
        }

        public DataTable GetObjectUserMappings(DataTable dtActions, string objectId) { return Get("ObjectUser/" + objectId, dtActions); }
        public DataTable GetObjectRoleMappings(DataTable dtActions, string objectId) { return Get("ObjectRole/" + objectId, dtActions); }
        public DataTable GetApplicationRoleMappings(DataTable dtActions) { return Get("ApplicationRole", dtActions); }
        public DataTable GetApplicationUserMappings(DataTable dtActions) { return Get("ApplicationUser", dtActions); }
        public bool SaveObjectUserMappings(DataTable dtActions, string objectId) { return Save("ObjectUser/" + objectId, dtActions); }
        public bool SaveObjectRoleMappings(DataTable dtActions, string objectId) { return Save("ObjectRole/" + objectId, dtActions); }
        public bool SaveApplicationRoleMappings(DataTable dtActions, string objectId) { return Save("ApplicationRole", dtActions); }
        public bool SaveApplicationUserMappings(DataTable dtActions) { return Save("ApplicationUser", dtActions); }

        private List<ServerUpdate> Updates
        {
            get
            {
                object updates;
                if (!_store.Items.TryGetValue(ServerUpdatesKey, out updates))
                    _store.Items[ServerUpdatesKey] = updates = new List<ServerUpdate>();
                return (List<ServerUpdate>)updates;
            }
        }

        /// <summary>The updates applied, newest first.</summary>
        public List<ServerUpdate> GetServerUpdateHistoryInfo() { return GetServerUpdateHistoryInfo(0); }

        public List<ServerUpdate> GetServerUpdateHistoryInfo(int maxResults)
        {
            var updates = Updates.OrderByDescending(u => u.DateImplemented);
            return (maxResults > 0 ? updates.Take(maxResults) : updates).ToList();
        }

        /// <summary>Like the history, but only the latest application of each update.</summary>
        public List<ServerUpdate> GetServerUpdateHistoryInfoFiltered() { return GetServerUpdateHistoryInfoFiltered(0); }

        public List<ServerUpdate> GetServerUpdateHistoryInfoFiltered(int maxResults)
        {
            var updates = GetServerUpdateHistoryInfo(0).GroupBy(u => u.UpdateName).Select(g => g.First());
            return (maxResults > 0 ? updates.Take(maxResults) : updates).ToList();
        }

        /// <summary>
        /// The host's version (no product is licensed: the licence check refuses every feature) and
        /// the fields of the default environment.
        /// </summary>
        public AutoDiscoverResponse GetAutoDiscoverServerInfo()
        {
            var product = typeof(HostServer).Assembly.GetName();
            var library = Library;
            var template = library.Elements("template").FirstOrDefault(t => (bool)t.Attribute("default")) ?? library.Elements("template").FirstOrDefault();
            var environment = template == null ? null : template.Elements("environment").FirstOrDefault(e => (bool)e.Attribute("default")) ?? template.Elements("environment").FirstOrDefault();
            var discovered = new AutoDiscoverEnvironment();
            if (environment != null)
                discovered.Fields.AddRange(environment.Element("fields").Elements("field").Select(f => new AutoDiscoverField
                {
                    Name = (string)f.Attribute("name"),
                    Value = f.Value,
                    FieldType = library.Element("fieldtypes").Elements("fieldtype").Where(t => (string)t.Attribute("id") == (string)f.Attribute("type")).Select(t => (string)t.Attribute("name")).FirstOrDefault()
                }));
            return new AutoDiscoverResponse
            {
                ProductVersions = new Dictionary<string, string> { { product.Name, product.Version.ToString() } },
                ProductLicenses = new Dictionary<string, bool> { { product.Name, false } },
                Environment = discovered,
                RelyingPartyRealms = new List<AutoDiscoverRelyingPartyRealm>()
            };
        }

        public string GetAutoDiscoverServerInfoAsJson()
        {
            using (var buffer = new MemoryStream())
            {
                new DataContractJsonSerializer(typeof(AutoDiscoverResponse)).WriteObject(buffer, GetAutoDiscoverServerInfo());
                return Encoding.UTF8.GetString(buffer.ToArray());
            }
        }

        /// <summary>The Azure AD OAuth resource, null when none is set up.</summary>
        public OAuthResourceInfo GetAuthResourceForAad()
        {
            object resource;
            return _store.Items.TryGetValue(AadResourceKey, out resource) ? (OAuthResourceInfo)resource : null;
        }
    }
}
