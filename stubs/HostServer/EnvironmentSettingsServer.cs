// Stands in for the host server's environment-settings (environment library) server: keeps the
// templates, environments, fields and field types in the Store and answers from them.
using System;
using System.Linq;
using System.Xml.Linq;

namespace HostServer
{
    [HostedServer("SourceCode.EnvironmentSettings.Runtime.EnvironmentSettingsHostableServer")]
    internal partial class EnvironmentSettingsServer
    {
        /// <summary>Store.Items key of the library XML (see EnvironmentSettingsManager for its form).</summary>
        public const string LibraryKey = "EnvironmentLibrary";
        private readonly Store _store;

        public EnvironmentSettingsServer(HostServer host)
        {
            _store = host.Store;
            // A new library holds the miscellaneous field type (plain named values) and one default
            // template with one default environment.
            _store.Items[LibraryKey] = new XElement("library", new XElement("fieldtypes", new XElement("fieldtype", new XAttribute("id", Guid.NewGuid()),
                    new XAttribute("name", "Miscellaneous"), new XAttribute("type", "SourceCode.Workflow.Design.EnvironmentSettings.MiscellaneousField, SourceCode.Workflow.Authoring"))),
                new XElement("template", new XAttribute("id", Guid.NewGuid()), new XAttribute("name", "Default Template"), new XAttribute("default", true),
                    new XElement("environment", new XAttribute("id", Guid.NewGuid()), new XAttribute("name", "Development"), new XAttribute("default", true), new XElement("fields"))));
        }

        private XElement Library { get { return (XElement)_store.Items[LibraryKey]; } }

        private XElement Environment(string environmentId)
        {
            var environment = Library.Elements("template").Elements("environment").FirstOrDefault(e => string.Equals((string)e.Attribute("id"), environmentId, StringComparison.OrdinalIgnoreCase));
            if (environment == null)
                throw new ArgumentException(string.Format("Environment '{0}' does not exist.", environmentId));
            return environment;
        }

        public string GetEnvironmentLibrary()
        {
            return Library.ToString();
        }

        public string GetEnvironmentFields(string environmentId)
        {
            return Environment(environmentId).Element("fields").ToString();
        }

        /// <summary>Adds or replaces a field (by id); names are unique in an environment, one default per field type.</summary>
        public void SaveEnvironmentField(string environmentId, string fieldXml)
        {
            var field = XElement.Parse(fieldXml);
            var fields = Environment(environmentId).Element("fields");
            Func<XElement, string, string> attr = (e, n) => (string)e.Attribute(n);
            if (!Library.Element("fieldtypes").Elements("fieldtype").Any(t => attr(t, "id") == attr(field, "type")))
                throw new ArgumentException(string.Format("Field type '{0}' is not registered.", attr(field, "type")));
            if (fields.Elements("field").Any(f => attr(f, "id") != attr(field, "id") && string.Equals(attr(f, "name"), attr(field, "name"), StringComparison.OrdinalIgnoreCase)))
                throw new InvalidOperationException(string.Format("A field named '{0}' already exists in the environment.", attr(field, "name")));
            if ((bool)field.Attribute("default"))
                foreach (var other in fields.Elements("field").Where(f => attr(f, "type") == attr(field, "type")))
                    other.SetAttributeValue("default", false);
            var existing = fields.Elements("field").FirstOrDefault(f => attr(f, "id") == attr(field, "id"));
            if (existing != null)
                existing.ReplaceWith(field);
            else
                fields.Add(field);
        }

        public void DeleteEnvironmentField(string environmentId, string fieldId)
        {
            Environment(environmentId).Element("fields").Elements("field").Where(f => (string)f.Attribute("id") == fieldId).Remove();
        }

        /// <summary>Renames the environment and saves each of the fields sent.</summary>
        public void SaveEnvironment(string environmentXml)
        {
            var sent = XElement.Parse(environmentXml);
            var id = (string)sent.Attribute("id");
            Environment(id).SetAttributeValue("name", (string)sent.Attribute("name"));
            foreach (var field in sent.Element("fields").Elements("field"))
                SaveEnvironmentField(id, field.ToString());
        }
    }
}
