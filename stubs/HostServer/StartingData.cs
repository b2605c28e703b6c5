// Stands in for what a host server holds when it starts: HostServer.exe's optional data file (an
// XML-serialized StartingData, see data.xml beside this file), loaded into the Store: deployed
// processes, their instances, worklist, errors and code, string tables, destination queues,
// domains, users and groups, zones; the environment library; service instances with the rows of their
// service objects, and SmartObjects; event-bus records; the update history.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using SourceCode.EnvironmentLibrary.Management;
using SourceCode.EventBus.Management;

namespace HostServer
{
    [XmlRoot("HostServerData")]
    public class StartingData
    {
        /// <summary>Deployed as given, with the ids the data gives (instances, errors and worklist refer to them).</summary>
        public List<WfProcessSet> ProcessSets = new List<WfProcessSet>();
        public List<WfInstance> Instances = new List<WfInstance>();
        public List<WfWorklistItem> Worklist = new List<WfWorklistItem>();
        public List<WfError> Errors = new List<WfError>();
        public List<WfCodeItem> CodeItems = new List<WfCodeItem>();
        public List<StringTableData> StringTables = new List<StringTableData>();
        public List<WfDestQueue> DestQueues = new List<WfDestQueue>();
        public List<WfDomain> Domains = new List<WfDomain>();
        public List<WfPrincipal> Principals = new List<WfPrincipal>();
        [XmlArrayItem("Zone")]
        public List<string> Zones = new List<string>();
        /// <summary>The environment library, in the form EnvironmentSettingsServer keeps it; it replaces the default one.</summary>
        [XmlAnyElement("library")]
        public XmlElement Library;
        /// <summary>Service instances (name, guid, serviceconfig), each serviceobject with the rows it holds (a row's attributes are its values).</summary>
        [XmlAnyElement("serviceinstance")]
        public XmlElement[] ServiceInstances = new XmlElement[0];
        /// <summary>SmartObject definitions, in the form the SmartObject servers give them.</summary>
        [XmlAnyElement("smartobject")]
        public XmlElement[] SmartObjects = new XmlElement[0];
        public List<CustomEvent> CustomEvents = new List<CustomEvent>();
        public List<EventPolicyMapping> EventPolicyMappings = new List<EventPolicyMapping>();
        public List<ServerUpdate> ServerUpdates = new List<ServerUpdate>();

        /// <summary>Adds what the file at <paramref name="path"/> holds to the server's store.</summary>
        public static void Load(HostServer server, string path)
        {
            StartingData data;
            using (var stream = File.OpenRead(path))
                data = (StartingData)new XmlSerializer(typeof(StartingData)).Deserialize(stream);
            var store = server.Store;
            var workflow = store.Workflow;
            lock (store)
            {
                workflow.ProcessSets.AddRange(data.ProcessSets);
                workflow.Instances.AddRange(data.Instances);
                workflow.Worklist.AddRange(data.Worklist);
                workflow.Errors.AddRange(data.Errors);
                workflow.CodeItems.AddRange(data.CodeItems);
                workflow.DestQueues.AddRange(data.DestQueues);
                workflow.Domains.AddRange(data.Domains);
                workflow.Principals.AddRange(data.Principals);
                workflow.Zones.AddRange(data.Zones);
                foreach (var table in data.StringTables)
                    workflow.StringTables[table.Folder] = table.Entries.ToDictionary(e => e.Name, e => e.Value, System.StringComparer.OrdinalIgnoreCase);
                var processes = workflow.Processes.ToList();
                workflow.Reserve(workflow.ProcessSets.Select(s => s.ID).Concat(processes.Select(p => p.ID))
                    .Concat(processes.SelectMany(p => p.Activities).SelectMany(a => a.Events.Select(e => e.ID).Concat(new[] { a.ID })))
                    .Concat(workflow.Instances.Select(i => i.ID)).Concat(workflow.Worklist.Select(w => w.ID)).Concat(workflow.Errors.Select(e => e.ID))
                    .Concat(workflow.CodeItems.Select(c => c.ID)).Concat(workflow.DestQueues.Select(q => q.ID)).DefaultIfEmpty().Max());
                if (data.Library != null)
                    store.Items[EnvironmentSettingsServer.LibraryKey] = XElement.Parse(data.Library.OuterXml);
                foreach (var instance in (data.ServiceInstances ?? new XmlElement[0]).Select(e => XElement.Parse(e.OuterXml)))
                {
                    var guid = (Guid)instance.Attribute("guid");
                    store.ServiceInstances[guid] = new ServiceInstanceRecord { Guid = guid, Name = (string)instance.Attribute("name"), DisplayName = (string)instance.Attribute("name"), Config = instance.Element("serviceconfig") };
                    foreach (var serviceObject in instance.Elements("serviceobject"))
                        store.GetRows(guid, (string)serviceObject.Attribute("name")).AddRange(serviceObject.Elements("row").Select(r => r.Attributes().ToDictionary(a => a.Name.LocalName, a => a.Value)));
                }
                foreach (var definition in (data.SmartObjects ?? new XmlElement[0]).Select(e => XElement.Parse(e.OuterXml)))
                    store.SmartObjects.Add(new SmartObjectRecord { Guid = (Guid)definition.Attribute("guid"), Name = (string)definition.Attribute("name"), Versions = { definition } });
                var eventBus = (EventBusData)store.Items["EventBus"];
                eventBus.CustomEvents.AddRange(data.CustomEvents);
                eventBus.EventPolicyMappings.AddRange(data.EventPolicyMappings);
                store.Items[EnvironmentSettingsServer.ServerUpdatesKey] = data.ServerUpdates;
            }
        }
    }

    /// <summary>A string table: its folder and entries.</summary>
    public class StringTableData
    {
        [XmlAttribute]
        public string Folder;
        [XmlElement("Entry")]
        public List<StringTableEntryData> Entries = new List<StringTableEntryData>();
    }

    public class StringTableEntryData
    {
        [XmlAttribute]
        public string Name, Value;
    }
}
