using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SourceCode.Hosting.Client.BaseAPI;
using SourceCode.SmartObjects.Authoring;

namespace SourceCode.SmartObjects.Management
{
    /// <summary>
    /// Manages SmartObjects on the host server: lists, publishes, deletes and generates them from
    /// the service objects of a service instance, and browses the services. Definitions travel as XML.
    /// </summary>
    public class SmartObjectManagementServer : BaseAPI
    {
        public const string ServerName = "SourceCode.SmartObjects.Runtime.SmartObjectManagementServer";

        private object Call(string method, params object[] args)
        {
            return RemoteSessionCall(ServerName, method, args);
        }

        private SmartObjectExplorer Explorer(string method, params object[] args)
        {
            return SmartObjectExplorer.Create((string)Call(method, args));
        }

        public SmartObjectExplorer GetSmartObjects(bool includeAll)
        {
            return Explorer("GetSmartObjects", includeAll);
        }

        /// <summary>The SmartObject with this guid, or the SmartObjects of the service instance with this guid.</summary>
        public SmartObjectExplorer GetSmartObjects(Guid guid)
        {
            return Explorer("GetSmartObjects", guid);
        }

        public SmartObjectExplorer GetSmartObjects(Guid[] guids)
        {
            return GetSmartObjects(guids, false);
        }

        /// <summary>The SmartObjects with these guids; with allVersions, every published version of each.</summary>
        public SmartObjectExplorer GetSmartObjects(Guid[] guids, bool allVersions)
        {
            return Explorer("GetSmartObjects", guids, allVersions);
        }

        public SmartObjectExplorer GetSmartObjects(string[] names)
        {
            return Explorer("GetSmartObjects", (object)names);
        }

        public SmartObjectExplorer GetSmartObjects(string name)
        {
            return Explorer("GetSmartObjects", (object)new[] { name });
        }

        /// <summary>The SmartObjects whose display name starts with the text, ordered by display name.</summary>
        public SmartObjectExplorer GetSmartObjectsStartsWith(string searchString)
        {
            return Explorer("GetSmartObjectsStartsWith", searchString);
        }

        public string GetSmartObjectDefinition(bool includeAll, Guid guid)
        {
            return (string)Call("GetSmartObjectDefinition", guid);
        }

        /// <summary>Reads the summary of a definition locally.</summary>
        public SmartObjectInfo GetSmartObjectInfo(string definitionXml)
        {
            return SmartObjectInfo.Create(definitionXml);
        }

        public void PublishSmartObject(string definitionXml)
        {
            Call("PublishSmartObjects", (object)new[] { definitionXml });
        }

        public void PublishSmartObjects(string publishXml)
        {
            Call("PublishSmartObjects", (object)SmartObjectDefinitionsPublish.Create(publishXml).SmartObjects.Select(s => s.ToXml()).ToArray());
        }

        public void DeleteSmartObject(Guid guid, bool deleteAllVersions)
        {
            Call("DeleteSmartObject", guid);
        }

        /// <summary>Describes the service instance again from its service type.</summary>
        public void RefreshService(Guid serviceInstanceGuid)
        {
            Call("RefreshService", serviceInstanceGuid);
        }

        public void GenerateSmartObjects(Guid serviceInstanceGuid, bool create, bool update, bool delete)
        {
            Call("GenerateSmartObjects", serviceInstanceGuid, create, update, delete, null);
        }

        /// <summary>Creates, updates or deletes the SmartObjects generated from the named service objects.</summary>
        public void GenerateSmartObjects(Guid serviceInstanceGuid, bool create, bool update, bool delete, string[] serviceObjectNames)
        {
            Call("GenerateSmartObjects", serviceInstanceGuid, create, update, delete, serviceObjectNames);
        }

        public SmartObjectExplorer GetGeneratedSmartObjects(Guid serviceInstanceGuid)
        {
            return Explorer("GetSmartObjects", serviceInstanceGuid);
        }

        public SmartObjectExplorer GetAssociationDependancies(Guid smartObjectGuid, AssociationDependencyType type)
        {
            return Explorer("GetAssociationDependancies", smartObjectGuid, type.ToString());
        }

        public string GetServiceExplorer(ServiceExplorerLevel level)
        {
            return (string)Call("GetServiceExplorer", level.ToString());
        }

        public string GetServiceInstance(Guid serviceInstanceGuid, ServiceExplorerLevel level)
        {
            return (string)Call("GetServiceInstance", serviceInstanceGuid, level.ToString());
        }

        public string GetServiceObjectCollection(Guid serviceInstanceGuid)
        {
            return (string)Call("GetServiceObjectCollection", serviceInstanceGuid);
        }

        public string GetServiceFolders(Guid serviceInstanceGuid)
        {
            return (string)Call("GetServiceFolders", serviceInstanceGuid);
        }

        public string GetServiceInstanceServiceObject(Guid serviceInstanceGuid, string serviceObjectName)
        {
            return (string)Call("GetServiceInstanceServiceObject", serviceInstanceGuid, serviceObjectName);
        }

        /// <summary>The published SmartObjects with their service bindings, for comparing with an import.</summary>
        public string GetCompareSmartObjects()
        {
            return (string)Call("GetSmartObjects", true);
        }
    }

    /// <summary>The SmartObjects on a server, by name, to compare an import against.</summary>
    public class CompareSmartObjectCollection : List<SmartObjectDefinition>
    {
        public static CompareSmartObjectCollection Create(string xml)
        {
            var collection = new CompareSmartObjectCollection();
            foreach (var s in XElement.Parse(xml).Elements("smartobject"))
                collection.Add(SmartObjectDefinition.Create(s.ToString()));
            return collection;
        }

        public SmartObjectDefinition this[string name]
        {
            get { return this.FirstOrDefault(s => s.Name == name); }
        }
    }
}
