// Stand-in for a Dynamics CRM 4.0 server: the addresses it answers at, and the organisations, entity
// metadata and records that the CRM 4.0 SOAP proxies (CrmService, MetadataService,
// CrmDiscoveryService) read there. Kept in memory; starts with what crm.xml beside this assembly
// holds, when it is there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SourceCode.Workflow.Common.ItemReference.CrmSdk
{
    /// <summary>An organisation of the in-memory CRM server: its entities and their records.</summary>
    public class CrmOrganizationData
    {
        public CrmOrganizationData(string name, string friendlyName)
        {
            Name = name;
            FriendlyName = friendlyName;
            Entities = new List<Metadata.EntityMetadata>();
            Records = new Dictionary<string, List<Dictionary<string, string>>>(StringComparer.OrdinalIgnoreCase);
        }

        public string Name { get; private set; }
        public string FriendlyName { get; private set; }
        public List<Metadata.EntityMetadata> Entities { get; private set; }
        /// <summary>Records by entity logical name; each record maps attribute names to values.</summary>
        public Dictionary<string, List<Dictionary<string, string>>> Records { get; private set; }

        /// <summary>Adds a record of an entity.</summary>
        public void AddRecord(string entityName, Dictionary<string, string> record)
        {
            List<Dictionary<string, string>> records;
            if (!Records.TryGetValue(entityName, out records))
                Records[entityName] = records = new List<Dictionary<string, string>>();
            records.Add(record);
        }
    }

    /// <summary>The organisations every proxy of this process talks to, by unique name.</summary>
    public static class CrmServer
    {
        private static readonly Dictionary<string, CrmOrganizationData> _organizations = new Dictionary<string, CrmOrganizationData>(StringComparer.OrdinalIgnoreCase);

        private static readonly List<string> _urls = new List<string>();

        static CrmServer()
        {
            string path = Path.Combine(Path.GetDirectoryName(new Uri(typeof(CrmServer).Assembly.CodeBase).LocalPath), "crm.xml");
            if (File.Exists(path))
                Load(XElement.Load(path));
        }

        /// <summary>
        /// Adds the server's addresses (url) and organisations: their entities (name, label,
        /// customizable, child, primaryKey), the entities' attributes (name, label, type,
        /// requiredLevel) and records (one element per record, named after its entity, its
        /// attributes the values).
        /// </summary>
        private static void Load(XElement server)
        {
            foreach (XElement url in server.Elements("url"))
                _urls.Add(url.Value);
            foreach (XElement element in server.Elements("organization"))
            {
                CrmOrganizationData organization = new CrmOrganizationData((string)element.Attribute("name"), (string)element.Attribute("friendlyName"));
                organization.Entities.AddRange(element.Elements("entity").Select(e => new Metadata.EntityMetadata
                {
                    LogicalName = (string)e.Attribute("name"),
                    DisplayName = Label(e),
                    IsCustomizable = new Metadata.CrmBoolean { Value = (bool?)e.Attribute("customizable") ?? false },
                    IsChildEntity = new Metadata.CrmBoolean { Value = (bool?)e.Attribute("child") ?? false },
                    PrimaryKey = (string)e.Attribute("primaryKey"),
                    Attributes = e.Elements("attribute").Select(a => new Metadata.AttributeMetadata
                    {
                        LogicalName = (string)a.Attribute("name"),
                        DisplayName = Label(a),
                        AttributeType = new Metadata.CrmAttributeType { Value = (Metadata.AttributeType)Enum.Parse(typeof(Metadata.AttributeType), (string)a.Attribute("type") ?? "String") },
                        RequiredLevel = new Metadata.CrmAttributeRequiredLevel { Value = (Metadata.AttributeRequiredLevel)Enum.Parse(typeof(Metadata.AttributeRequiredLevel), (string)a.Attribute("requiredLevel") ?? "None") }
                    }).ToArray()
                }));
                foreach (XElement record in element.Elements("records").Elements())
                    organization.AddRecord(record.Name.LocalName, record.Attributes().ToDictionary(a => a.Name.LocalName, a => a.Value));
                _organizations[organization.Name] = organization;
            }
        }

        private static Metadata.CrmLabel Label(XElement element)
        {
            string label = (string)element.Attribute("label");
            return new Metadata.CrmLabel { UserLocLabel = label == null ? null : new Metadata.LocLabel { Label = label } };
        }

        public static IDictionary<string, CrmOrganizationData> Organizations
        {
            get { return _organizations; }
        }

        /// <summary>The addresses the server answers at; only their scheme, host and port count.</summary>
        public static IList<string> Urls
        {
            get { return _urls; }
        }

        /// <summary>
        /// Fails as a call to an address where nothing listens, unless the proxy's URL is at one of
        /// the server's addresses.
        /// </summary>
        public static void Connect(string url)
        {
            string server = Server(url);
            if (server == null || !_urls.Any(u => server.Equals(Server(u), StringComparison.OrdinalIgnoreCase)))
                throw new System.Net.WebException("Unable to connect to the remote server " + url, System.Net.WebExceptionStatus.ConnectFailure);
        }

        private static string Server(string url)
        {
            Uri uri;
            return url != null && Uri.TryCreate(url, UriKind.Absolute, out uri) ? uri.GetLeftPart(UriPartial.Authority) : null;
        }

        internal static CrmOrganizationData Find(string organizationName)
        {
            CrmOrganizationData organization;
            if (organizationName == null || !_organizations.TryGetValue(organizationName, out organization))
                throw Fault("The organization '" + organizationName + "' does not exist.");
            return organization;
        }

        /// <summary>A SOAP fault as the server sends it, with the error description in its detail.</summary>
        internal static System.Web.Services.Protocols.SoapException Fault(string description)
        {
            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            document.LoadXml("<detail><error><description /></error></detail>");
            document.SelectSingleNode("//description").InnerText = description;
            return new System.Web.Services.Protocols.SoapException("Server was unable to process request.", System.Web.Services.Protocols.SoapException.ServerFaultCode, null, document.DocumentElement);
        }

        /// <summary>
        /// Runs a FetchXML query (entity, all-attributes or attribute list, an "and" filter of
        /// "eq" conditions, page and count) and gives the &lt;resultset&gt; of the matches.
        /// </summary>
        internal static string Fetch(string organizationName, string fetchXml)
        {
            CrmOrganizationData organization = Find(organizationName);
            XElement fetch = XElement.Parse(fetchXml);
            XElement entity = fetch.Element("entity");
            string entityName = (string)entity.Attribute("name");
            if (!organization.Entities.Any(e => string.Equals(e.LogicalName, entityName, StringComparison.OrdinalIgnoreCase)))
                throw Fault("The entity '" + entityName + "' does not exist.");

            List<Dictionary<string, string>> records;
            IEnumerable<Dictionary<string, string>> matches = organization.Records.TryGetValue(entityName, out records) ? records : Enumerable.Empty<Dictionary<string, string>>();
            XElement filter = entity.Element("filter");
            if (filter != null)
                foreach (XElement condition in filter.Elements("condition"))
                {
                    string attribute = (string)condition.Attribute("attribute");
                    string value = (string)condition.Attribute("value");
                    matches = matches.Where(r => r.ContainsKey(attribute) && r[attribute] == value);
                }

            int page = (int?)fetch.Attribute("page") ?? 0;
            int count = (int?)fetch.Attribute("count") ?? 0;
            List<Dictionary<string, string>> result = matches.ToList();
            if (page > 0 && count > 0)
                result = result.Skip((page - 1) * count).Take(count).ToList();

            bool all = entity.Element("all-attributes") != null;
            string[] attributes = entity.Elements("attribute").Select(a => (string)a.Attribute("name")).ToArray();
            return new XElement("resultset",
                result.Select(r => new XElement("result",
                    r.Where(a => all || attributes.Contains(a.Key)).Select(a => new XElement(a.Key, a.Value))))).ToString(SaveOptions.DisableFormatting);
        }
    }
}
