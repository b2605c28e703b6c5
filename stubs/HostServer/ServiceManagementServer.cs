// Stands in for the host server's service management: service types and instances kept in the Store.
using System;
using System.Linq;
using System.Xml.Linq;

namespace HostServer
{
    [HostedServer("SourceCode.SmartObjects.Runtime.ServiceManagementServer")]
    internal class ServiceManagementServer
    {
        private readonly Store _store;

        public ServiceManagementServer(HostServer host)
        {
            _store = host.Store;
        }

        public string GetServiceTypes()
        {
            return new XElement("servicetypes", _store.ServiceTypes.Values.Select(t => t.ToXml())).ToString();
        }

        public string GetServiceType(Guid guid)
        {
            return _store.GetServiceType(guid).ToXml().ToString();
        }

        public void RegisterServiceType(Guid guid, string name, string displayName, string description, string assemblyPath, string className)
        {
            ServiceBroker.LoadClass(assemblyPath, className);
            _store.ServiceTypes[guid] = new ServiceTypeRecord { Guid = guid, Name = name, DisplayName = displayName, Description = description, AssemblyPath = assemblyPath, ClassName = className };
        }

        public void DeleteServiceType(Guid guid)
        {
            _store.GetServiceType(guid);
            if (_store.ServiceInstances.Values.Any(i => i.TypeGuid == guid))
                throw new InvalidOperationException("The service type still has service instances.");
            _store.ServiceTypes.Remove(guid);
        }

        public void RefreshServiceInstances(Guid typeGuid)
        {
            foreach (var instance in _store.ServiceInstances.Values.Where(i => i.TypeGuid == typeGuid))
                Describe(instance);
        }

        public string GetServiceInstancesCompact(Guid typeGuid)
        {
            return new XElement("serviceinstances", _store.ServiceInstances.Values.Where(i => i.TypeGuid == typeGuid).Select(i => i.ToXml(false))).ToString();
        }

        public string GetServiceInstance(Guid guid)
        {
            return _store.GetServiceInstance(guid).ToXml(false).ToString();
        }

        public string GetServiceInstanceConfig(Guid typeGuid)
        {
            var type = _store.GetServiceType(typeGuid);
            return ServiceBroker.ConfigTemplate(ServiceBroker.LoadClass(type.AssemblyPath, type.ClassName)).ToString();
        }

        public string GetServiceInstanceMetadata(Guid typeGuid, string configXml)
        {
            var type = _store.GetServiceType(typeGuid);
            var name = type.Name.Split('.').Last();
            return new XElement("serviceinstance", new XAttribute("name", name), new XAttribute("guid", Guid.NewGuid()), Store.Metadata(type.DisplayName, type.Description)).ToString();
        }

        public void RegisterServiceInstance(Guid typeGuid, Guid guid, string name, string displayName, string description, string configXml)
        {
            if (_store.ServiceInstances.ContainsKey(guid))
                throw new InvalidOperationException(string.Format("Service instance '{0}' is already registered.", guid));
            UpdateServiceInstance(typeGuid, guid, name, displayName, description, configXml);
        }

        public void UpdateServiceInstance(Guid typeGuid, Guid guid, string name, string displayName, string description, string configXml)
        {
            _store.GetServiceType(typeGuid);
            var instance = new ServiceInstanceRecord { Guid = guid, TypeGuid = typeGuid, Name = name, DisplayName = displayName, Description = description, Config = XElement.Parse(configXml) };
            Describe(instance);
            _store.ServiceInstances[guid] = instance;
        }

        public void DeleteServiceInstance(Guid guid)
        {
            _store.GetServiceInstance(guid);
            var dependants = _store.SmartObjects.Where(s => SmartObjectManagementServer.InstanceOf(s.Current) == guid).ToList();
            if (dependants.Count > 0)
                throw new SourceCode.SmartObjects.Services.Management.DependancyException("The service instance has dependent SmartObjects.",
                    dependants.Select(s => new SourceCode.SmartObjects.Services.Management.DependancyExceptionData { SystemName = s.Name, ClassName = "SmartObject" }));
            _store.ServiceInstances.Remove(guid);
        }

        internal void Describe(ServiceInstanceRecord instance)
        {
            var type = _store.GetServiceType(instance.TypeGuid);
            instance.ServiceObjects = ServiceBroker.Describe(ServiceBroker.LoadClass(type.AssemblyPath, type.ClassName)).ToList();
        }
    }
}
