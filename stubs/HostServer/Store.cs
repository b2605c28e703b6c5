// Stands in for the host server's database: everything the hosted servers are sent, in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SourceCode.Forms.Management;
using SourceCode.Security.OAuth;

namespace HostServer
{
    public class ServiceTypeRecord
    {
        public Guid Guid;
        public string Name, DisplayName, Description, AssemblyPath, ClassName;

        public XElement ToXml()
        {
            return new XElement("servicetype", new XAttribute("name", Name), new XAttribute("guid", Guid), Store.Metadata(DisplayName, Description),
                new XElement("config", new XElement("assembly", new XAttribute("path", AssemblyPath ?? ""), new XAttribute("class", ClassName ?? ""))));
        }
    }

    public class ServiceInstanceRecord
    {
        public Guid Guid, TypeGuid;
        public string Name, DisplayName, Description;
        public XElement Config;
        public List<XElement> ServiceObjects = new List<XElement>();

        public XElement ToXml(bool withServiceObjects)
        {
            var element = new XElement("serviceinstance", new XAttribute("name", Name), new XAttribute("guid", Guid), new XAttribute("servicetype", TypeGuid),
                Store.Metadata(DisplayName, Description), new XElement(Config));
            if (withServiceObjects)
                element.Add(new XElement("serviceobjects", ServiceObjects.Select(o => new XElement(o))));
            return element;
        }
    }

    public class SmartObjectRecord
    {
        public Guid Guid;
        public string Name;
        /// <summary>Every published definition, oldest first; the last is the current one.</summary>
        public List<XElement> Versions = new List<XElement>();

        public XElement Current { get { return Versions[Versions.Count - 1]; } }
    }

    public class CategoryRecord
    {
        public int Id, ParentId;
        public string Name;
        public List<CategoryDataRecord> Data = new List<CategoryDataRecord>();
    }

    public class CategoryDataRecord
    {
        public int Id;
        public string Type, DisplayName, Data;
    }

    public class Store
    {
        public const int RootCategoryId = 1;

        public Store()
        {
            Categories.Add(new CategoryRecord { Id = RootCategoryId, ParentId = 0, Name = "SmartObject Categories" });
        }

        public Dictionary<Guid, ServiceTypeRecord> ServiceTypes { get; } = new Dictionary<Guid, ServiceTypeRecord>();
        public Dictionary<Guid, ServiceInstanceRecord> ServiceInstances { get; } = new Dictionary<Guid, ServiceInstanceRecord>();
        public List<SmartObjectRecord> SmartObjects { get; } = new List<SmartObjectRecord>();

        /// <summary>The rows each service object holds, by "instance guid/service object name".</summary>
        public Dictionary<string, List<Dictionary<string, string>>> Rows { get; } = new Dictionary<string, List<Dictionary<string, string>>>();

        public List<CategoryRecord> Categories { get; } = new List<CategoryRecord>();
        public HashSet<string> SecurityLabels { get; } = new HashSet<string>();
        /// <summary>The user manager (provider) of each security label.</summary>
        public Dictionary<string, string> LabelProviders { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>The original (claims) issuer each security label is set up for.</summary>
        public Dictionary<string, string> LabelIssuers { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public List<SourceCode.Security.UserRoleManager.Management.Role> Roles { get; } = new List<SourceCode.Security.UserRoleManager.Management.Role>();
        public List<OAuthResource> OAuthResources { get; } = new List<OAuthResource>();
        public List<ControlTypeInfo> ControlTypes { get; } = new List<ControlTypeInfo>();
        public FileInfoCollection ControlTypeFiles { get; } = new FileInfoCollection();

        /// <summary>The workflow server's processes, instances, worklist, errors, users and rights.</summary>
        public WorkflowStore Workflow { get; } = new WorkflowStore();

        /// <summary>What other hosted servers keep, by a name of their choosing.</summary>
        public Dictionary<string, object> Items { get; } = new Dictionary<string, object>();

        private int _nextId = 100;

        public int NextId()
        {
            return _nextId++;
        }

        public List<Dictionary<string, string>> GetRows(Guid instanceGuid, string serviceObjectName)
        {
            var key = instanceGuid + "/" + serviceObjectName;
            List<Dictionary<string, string>> rows;
            if (!Rows.TryGetValue(key, out rows))
                Rows[key] = rows = new List<Dictionary<string, string>>();
            return rows;
        }

        public ServiceTypeRecord GetServiceType(Guid guid)
        {
            ServiceTypeRecord type;
            if (!ServiceTypes.TryGetValue(guid, out type))
                throw new ArgumentException(string.Format("Service type '{0}' is not registered.", guid));
            return type;
        }

        public ServiceInstanceRecord GetServiceInstance(Guid guid)
        {
            ServiceInstanceRecord instance;
            if (!ServiceInstances.TryGetValue(guid, out instance))
                throw new ArgumentException(string.Format("Service instance '{0}' is not registered.", guid));
            return instance;
        }

        public SmartObjectRecord FindSmartObject(string name)
        {
            return SmartObjects.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public SmartObjectRecord GetSmartObject(string name)
        {
            var record = FindSmartObject(name);
            if (record == null)
                throw new ArgumentException(string.Format("SmartObject '{0}' does not exist.", name));
            return record;
        }

        public SmartObjectRecord GetSmartObject(Guid guid)
        {
            var record = SmartObjects.FirstOrDefault(s => s.Guid == guid);
            if (record == null)
                throw new ArgumentException(string.Format("SmartObject '{0}' does not exist.", guid));
            return record;
        }

        public static XElement Metadata(string displayName, string description)
        {
            return new XElement("metadata", new XElement("display", new XElement("displayname", displayName ?? ""), new XElement("description", description ?? "")));
        }
    }
}
