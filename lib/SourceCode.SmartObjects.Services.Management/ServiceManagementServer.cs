using System;
using SourceCode.Hosting.Client.BaseAPI;

namespace SourceCode.SmartObjects.Services.Management
{
    /// <summary>
    /// Registers and maintains service types and service instances on the host server. Types,
    /// instances and their configuration travel as XML
    /// (&lt;servicetypes&gt;, &lt;serviceinstances&gt;, &lt;serviceconfig&gt;).
    /// </summary>
    public class ServiceManagementServer : BaseAPI
    {
        public const string ServerName = "SourceCode.SmartObjects.Runtime.ServiceManagementServer";

        private object Call(string method, params object[] args)
        {
            return RemoteSessionCall(ServerName, method, args);
        }

        public string GetServiceTypes()
        {
            return (string)Call("GetServiceTypes");
        }

        public string GetServiceType(Guid serviceTypeGuid)
        {
            return (string)Call("GetServiceType", serviceTypeGuid);
        }

        public void RegisterServiceType(Guid serviceTypeGuid, string systemName, string displayName, string description, string assemblyPath, string className)
        {
            Call("RegisterServiceType", serviceTypeGuid, systemName, displayName, description, assemblyPath, className);
        }

        public void DeleteServiceType(Guid serviceTypeGuid, bool deleteDependencies)
        {
            Call("DeleteServiceType", serviceTypeGuid);
        }

        /// <summary>Describes every instance of the service type again.</summary>
        public void RefreshServiceInstances(Guid serviceTypeGuid)
        {
            Call("RefreshServiceInstances", serviceTypeGuid);
        }

        /// <summary>The instances of a service type with their configuration, or an empty string when it has none.</summary>
        public string GetServiceInstancesCompact(Guid serviceTypeGuid)
        {
            return (string)Call("GetServiceInstancesCompact", serviceTypeGuid);
        }

        public string GetServiceInstance(Guid serviceInstanceGuid)
        {
            return (string)Call("GetServiceInstance", serviceInstanceGuid);
        }

        /// <summary>The configuration template (&lt;serviceconfig&gt;) of a service type.</summary>
        public string GetServiceInstanceConfig(Guid serviceTypeGuid)
        {
            return (string)Call("GetServiceInstanceConfig", serviceTypeGuid);
        }

        /// <summary>The configuration (&lt;serviceconfig&gt;) a service instance was registered with.</summary>
        public string GetExistingServiceInstanceConfiguration(Guid serviceInstanceGuid)
        {
            return ServiceInstanceInfo.Create(GetServiceInstance(serviceInstanceGuid)).ServiceConfig.WriteXml();
        }

        /// <summary>Proposed names for a new instance of the type with this configuration (&lt;serviceinstance&gt;).</summary>
        public string GetServiceInstanceMetadata(Guid serviceTypeGuid, string serviceConfigXml)
        {
            return (string)Call("GetServiceInstanceMetadata", serviceTypeGuid, serviceConfigXml);
        }

        public bool RegisterServiceInstance(Guid serviceTypeGuid, Guid serviceInstanceGuid, string systemName, string displayName, string description, string serviceConfigXml)
        {
            Call("RegisterServiceInstance", serviceTypeGuid, serviceInstanceGuid, systemName, displayName, description, serviceConfigXml);
            return true;
        }

        public bool UpdateServiceInstance(Guid serviceTypeGuid, Guid serviceInstanceGuid, string systemName, string displayName, string description, string serviceConfigXml)
        {
            Call("UpdateServiceInstance", serviceTypeGuid, serviceInstanceGuid, systemName, displayName, description, serviceConfigXml);
            return true;
        }

        public void DeleteServiceInstance(Guid serviceInstanceGuid, bool deleteDependencies)
        {
            Call("DeleteServiceInstance", serviceInstanceGuid);
        }
    }
}
