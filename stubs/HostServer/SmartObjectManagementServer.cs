// Stands in for the host server's SmartObject management: publishes, lists and deletes SmartObject
// definitions and generates them from the service objects of a service instance.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace HostServer
{
    [HostedServer("SourceCode.SmartObjects.Runtime.SmartObjectManagementServer")]
    internal class SmartObjectManagementServer
    {
        private readonly HostServer _host;
        private Store _store { get { return _host.Store; } }

        public SmartObjectManagementServer(HostServer host)
        {
            _host = host;
        }

        /// <summary>The service instance a definition's first execution block runs on.</summary>
        internal static Guid InstanceOf(XElement definition)
        {
            var instance = definition.Descendants("executionblock").Select(b => b.Element("serviceinstance")).FirstOrDefault();
            return instance == null ? Guid.Empty : (Guid)instance.Attribute("guid");
        }

        internal static string ServiceObjectOf(XElement definition)
        {
            return (string)definition.Descendants("executionblock").Select(b => b.Attribute("serviceobject")).FirstOrDefault();
        }

        private static string List(IEnumerable<XElement> definitions)
        {
            return new XElement("smartobjects", definitions.Select(d => new XElement(d))).ToString();
        }

        public string GetSmartObjects(bool includeAll)
        {
            return List(_store.SmartObjects.Select(s => s.Current));
        }

        public string GetSmartObjects(Guid guid)
        {
            return List(_store.SmartObjects.Where(s => s.Guid == guid || InstanceOf(s.Current) == guid).Select(s => s.Current));
        }

        public string GetSmartObjects(Guid[] guids, bool allVersions)
        {
            return List(_store.SmartObjects.Where(s => guids.Contains(s.Guid)).SelectMany(s => allVersions ? s.Versions : new List<XElement> { s.Current }));
        }

        public string GetSmartObjectsStartsWith(string searchString)
        {
            Func<XElement, string> displayName = d => (string)d.Element("metadata")?.Element("display")?.Element("displayname") ?? (string)d.Attribute("name");
            return List(_store.SmartObjects.Select(s => s.Current).Where(d => displayName(d).StartsWith(searchString, StringComparison.OrdinalIgnoreCase)).OrderBy(displayName, StringComparer.CurrentCulture));
        }

        /// <summary>The SmartObjects stored in the SmartBox (their types name it): guid -> display name.</summary>
        public Dictionary<string, string> GetSmartBoxObjects()
        {
            return _store.SmartObjects.Where(s => ((string)s.Current.Attribute("types") ?? "").Split(',', ' ').Contains("SmartBox"))
                .ToDictionary(s => s.Guid.ToString(), s => (string)s.Current.Element("metadata")?.Element("display")?.Element("displayname") ?? s.Name);
        }

        public string GetSmartObjects(string[] names)
        {
            return List(names.Select(_store.FindSmartObject).Where(s => s != null).Select(s => s.Current));
        }

        public string GetSmartObjectDefinition(Guid guid)
        {
            return _store.GetSmartObject(guid).Current.ToString();
        }

        public void PublishSmartObjects(string[] definitions)
        {
            foreach (var xml in definitions)
                Publish(XElement.Parse(xml));
        }

        internal SmartObjectRecord Publish(XElement definition)
        {
            var name = (string)definition.Attribute("name");
            var record = _store.FindSmartObject(name);
            if (record == null)
            {
                var guid = (Guid?)definition.Attribute("guid") ?? Guid.NewGuid();
                if (_store.SmartObjects.Any(s => s.Guid == guid))
                    guid = Guid.NewGuid();
                record = new SmartObjectRecord { Guid = guid, Name = name };
                _store.SmartObjects.Add(record);
            }
            definition = new XElement(definition);
            definition.SetAttributeValue("guid", record.Guid);
            definition.SetAttributeValue("version", record.Versions.Count + 1);
            record.Versions.Add(definition);
            return record;
        }

        public void DeleteSmartObject(Guid guid)
        {
            var record = _store.GetSmartObject(guid);
            _store.SmartObjects.Remove(record);
            foreach (var category in _store.Categories)
                category.Data.RemoveAll(d => d.Data == guid.ToString());
        }

        public void RefreshService(Guid instanceGuid)
        {
            var instance = _store.GetServiceInstance(instanceGuid);
            new ServiceManagementServer(_host).Describe(instance);
        }

        public void GenerateSmartObjects(Guid instanceGuid, bool create, bool update, bool delete, string[] serviceObjectNames)
        {
            var instance = _store.GetServiceInstance(instanceGuid);
            Func<string, bool> selected = n => serviceObjectNames == null || serviceObjectNames.Contains(n);
            var generated = _store.SmartObjects.Where(s => InstanceOf(s.Current) == instanceGuid).ToList();
            foreach (var serviceObject in instance.ServiceObjects)
            {
                var soName = (string)serviceObject.Attribute("name");
                if (!selected(soName)) continue;
                var existing = generated.FirstOrDefault(s => ServiceObjectOf(s.Current) == soName);
                if (existing == null ? create : update)
                {
                    var record = Publish(Generate(instance, serviceObject));
                    if (existing == null)
                        AddToCategory(instance, record);
                }
            }
            if (delete)
            {
                var names = instance.ServiceObjects.Select(o => (string)o.Attribute("name")).ToList();
                foreach (var record in generated.Where(s => !names.Contains(ServiceObjectOf(s.Current)) && selected(ServiceObjectOf(s.Current))))
                    DeleteSmartObject(record.Guid);
            }
        }

        /// <summary>Files a newly generated SmartObject under a category named after its service instance.</summary>
        private void AddToCategory(ServiceInstanceRecord instance, SmartObjectRecord record)
        {
            var category = _store.Categories.FirstOrDefault(c => c.ParentId == Store.RootCategoryId && c.Name == instance.DisplayName);
            if (category == null)
            {
                category = new CategoryRecord { Id = _store.NextId(), ParentId = Store.RootCategoryId, Name = instance.DisplayName };
                _store.Categories.Add(category);
            }
            category.Data.Add(new CategoryDataRecord { Id = _store.NextId(), Type = "SmartObject", Data = record.Guid.ToString(), DisplayName = record.Name });
        }

        /// <summary>A SmartObject definition with one method per method of the service object.</summary>
        private static XElement Generate(ServiceInstanceRecord instance, XElement serviceObject)
        {
            var soName = (string)serviceObject.Attribute("name");
            var name = instance.Name + "_" + soName;
            var instanceElement = new XElement("serviceinstance", new XAttribute("name", instance.Name), new XAttribute("guid", instance.Guid),
                Store.Metadata(instance.DisplayName, instance.Description), new XElement("serviceobjects", new XElement(serviceObject)));
            Func<XElement, string, XElement> refs = (method, list) => new XElement(list == "validation" ? "required" : list,
                (method.Element(list)?.Elements("property") ?? Enumerable.Empty<XElement>()).Select(p => new XElement(p)));
            return new XElement("smartobject", new XAttribute("name", name), new XAttribute("guid", Guid.NewGuid()), new XAttribute("version", 0), new XAttribute("types", "Service"),
                Store.Metadata(instance.DisplayName + " " + soName, string.Empty),
                new XElement("properties", serviceObject.Element("properties").Elements("property").Select(p => new XElement("property",
                    new XAttribute("name", (string)p.Attribute("name")), new XAttribute("type", (string)p.Attribute("type")), new XAttribute("unique", false), new XElement(p.Element("metadata"))))),
                new XElement("methods", serviceObject.Element("methods").Elements("method").Select(m => new XElement("method",
                    new XAttribute("name", (string)m.Attribute("name")), new XAttribute("type", (string)m.Attribute("type")), new XElement(m.Element("metadata")),
                    refs(m, "input"), refs(m, "validation"), refs(m, "return"), new XElement("parameters"),
                    new XElement("executionblocks", new XElement("executionblock", new XAttribute("name", soName + "." + (string)m.Attribute("name")),
                        new XAttribute("serviceobject", soName), new XAttribute("method", (string)m.Attribute("name")), Store.Metadata(soName, string.Empty), new XElement(instanceElement)))))),
                new XElement("associations"));
        }

        public string GetAssociationDependancies(Guid guid, string type)
        {
            var record = _store.GetSmartObject(guid);
            if (type == "DependsOn")
            {
                var targets = record.Current.Descendants("association").Select(a => (string)a.Attribute("smartobject")).ToList();
                return List(_store.SmartObjects.Where(s => targets.Contains(s.Name)).Select(s => s.Current));
            }
            return List(_store.SmartObjects.Where(s => s.Current.Descendants("association").Any(a => (string)a.Attribute("smartobject") == record.Name)).Select(s => s.Current));
        }

        public string GetServiceExplorer(string level)
        {
            var complete = level == "Complete";
            return new XElement("serviceexplorer", new XElement("services", _store.ServiceTypes.Values.Select(t => new XElement("service",
                new XAttribute("name", t.Name), new XAttribute("guid", t.Guid), Store.Metadata(t.DisplayName, t.Description),
                new XElement("serviceinstances", _store.ServiceInstances.Values.Where(i => i.TypeGuid == t.Guid).Select(i => i.ToXml(complete))))))).ToString();
        }

        public string GetServiceInstance(Guid guid, string level)
        {
            return _store.GetServiceInstance(guid).ToXml(level == "Complete").ToString();
        }

        public string GetServiceObjectCollection(Guid guid)
        {
            return new XElement("serviceobjects", _store.GetServiceInstance(guid).ServiceObjects.Select(o => new XElement(o))).ToString();
        }

        public string GetServiceFolders(Guid guid)
        {
            _store.GetServiceInstance(guid);
            return new XElement("folders").ToString();
        }

        public string GetServiceInstanceServiceObject(Guid guid, string serviceObjectName)
        {
            var serviceObject = _store.GetServiceInstance(guid).ServiceObjects.FirstOrDefault(o => (string)o.Attribute("name") == serviceObjectName);
            if (serviceObject == null)
                throw new ArgumentException(string.Format("Service object '{0}' does not exist.", serviceObjectName));
            return serviceObject.ToString();
        }
    }
}
