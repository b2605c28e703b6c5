using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SourceCode.SmartObjects.Authoring;

namespace SourceCode.SmartObjects.Management
{
    [Flags]
    public enum SmartObjectInfoType { None = 0, User = 1, Service = 2, System = 4 }

    public enum AssociationDependencyType { None, DependsOn, DependencyOf }

    /// <summary>Summary of a published SmartObject: names, properties, methods and where it was generated from.</summary>
    [Serializable]
    public class SmartObjectInfo
    {
        public SmartObjectInfo()
        {
            Properties = new List<SmartPropertyInfo>();
            Methods = new List<SmartMethodInfo>();
            Types = new List<SmartObjectInfoType>();
        }

        public Guid Guid { get; set; }
        public string Name { get; set; }
        public long Version { get; set; }
        public MetadataInfo Metadata { get; set; }
        public List<SmartPropertyInfo> Properties { get; private set; }
        public List<SmartMethodInfo> Methods { get; private set; }
        public List<SmartObjectInfoType> Types { get; private set; }
        public Guid ServiceInstanceGuid { get; set; }
        public string ServiceObjectName { get; set; }

        /// <summary>Reads the summary from a SmartObject definition XML (no server call).</summary>
        public static SmartObjectInfo Create(string definitionXml)
        {
            var definition = SmartObjectDefinition.Create(definitionXml);
            var info = new SmartObjectInfo
            {
                Guid = definition.Guid,
                Name = definition.Name,
                Version = definition.Version,
                Metadata = new MetadataInfo { Name = definition.Name, DisplayName = definition.DisplayName, Description = definition.Metadata.Description }
            };
            foreach (var type in definition.Types)
                info.Types.Add(type == SmartObjectDefinitionType.System ? SmartObjectInfoType.Service | SmartObjectInfoType.System
                    : (SmartObjectInfoType)Enum.Parse(typeof(SmartObjectInfoType), type.ToString()));
            foreach (var p in definition.Properties)
                info.Properties.Add(new SmartPropertyInfo { Name = p.Name, Type = p.Type, Metadata = new MetadataInfo { Name = p.Name, DisplayName = p.DisplayName, Description = p.Metadata.Description } });
            foreach (var m in definition.Methods)
                info.Methods.Add(new SmartMethodInfo { Name = m.Name, Type = m.Type, SmartObjectInfo = info, Metadata = new MetadataInfo { Name = m.Name, DisplayName = m.DisplayName, Description = m.Metadata.Description } });
            var block = definition.Methods.SelectMany(m => m.ExecutionBlocks).FirstOrDefault();
            if (block != null)
            {
                info.ServiceInstanceGuid = block.ServiceInstance.Guid;
                info.ServiceObjectName = block.ServiceObjectName;
            }
            return info;
        }

        public override string ToString()
        {
            return Metadata.DisplayName;
        }
    }

    [Serializable]
    public class MetadataInfo
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }

        public override string ToString()
        {
            return DisplayName;
        }
    }

    [Serializable]
    public class SmartPropertyInfo
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public MetadataInfo Metadata { get; set; }
    }

    [Serializable]
    public class SmartMethodInfo
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public MetadataInfo Metadata { get; set; }
        public SmartObjectInfo SmartObjectInfo { get; set; }
    }

    public class SmartObjectInfoCollection : List<SmartObjectInfo>
    {
        public new void Sort()
        {
            Sort((a, b) => string.Compare(a.Metadata.DisplayName, b.Metadata.DisplayName, StringComparison.CurrentCultureIgnoreCase));
        }
    }

    /// <summary>A set of SmartObject summaries answered by the management server.</summary>
    public class SmartObjectExplorer
    {
        public SmartObjectExplorer()
        {
            SmartObjects = new SmartObjectInfoCollection();
        }

        public SmartObjectInfoCollection SmartObjects { get; private set; }

        public IEnumerable<SmartObjectInfo> SmartObjectList
        {
            get { return SmartObjects; }
        }

        /// <summary>Reads &lt;smartobjects&gt; holding SmartObject definition XML.</summary>
        public static SmartObjectExplorer Create(string xml)
        {
            var explorer = new SmartObjectExplorer();
            foreach (var s in XElement.Parse(xml).Elements("smartobject"))
                explorer.SmartObjects.Add(SmartObjectInfo.Create(s.ToString()));
            return explorer;
        }
    }
}
