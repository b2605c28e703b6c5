using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SourceCode.SmartObjects.Authoring
{
    public enum SmartObjectDefinitionType { User, Service, System }

    public enum RequiredType { OptionalNotUsed, Optional, Required }

    /// <summary>
    /// The design of a SmartObject: its properties, its methods (each bound to a service object
    /// method through an execution block) and its associations with other SmartObjects.
    /// </summary>
    public partial class SmartObjectDefinition : PersistableContainerObjectXmlTextSerializable
    {
        public SmartObjectDefinition()
        {
            Types = new List<SmartObjectDefinitionType>();
            Properties = new NamedCollection<SmartPropertyDefinition>();
            Methods = new NamedCollection<SmartMethodDefinition>();
            Associations = new List<AssociationDefinition>();
        }

        public Guid Guid { get; set; }
        public long Version { get; set; }
        public List<SmartObjectDefinitionType> Types { get; private set; }
        public NamedCollection<SmartPropertyDefinition> Properties { get; private set; }
        public NamedCollection<SmartMethodDefinition> Methods { get; private set; }
        public List<AssociationDefinition> Associations { get; private set; }

        public static SmartObjectDefinition Create(string xml)
        {
            var definition = new SmartObjectDefinition();
            definition.FromXml(xml);
            return definition;
        }

        public static SmartObjectDefinition Create(Stream stream)
        {
            return Create(ReadAll(stream));
        }

        public void FromXml(string xml)
        {
            Load(XElement.Parse(xml));
        }

        internal void Load(XElement root)
        {
            Guid = (Guid?)root.Attribute("guid") ?? Guid.NewGuid();
            Version = (long?)root.Attribute("version") ?? 0;
            Metadata = Metadata.FromXml(root);
            Inconsistent = (bool?)root.Attribute("inconsistent") ?? false;
            Types.Clear();
            foreach (var t in ((string)root.Attribute("types") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                Types.Add((SmartObjectDefinitionType)Enum.Parse(typeof(SmartObjectDefinitionType), t.Trim(), true));
            Properties.Clear();
            foreach (var p in Children(root, "properties", "property"))
                Properties.Add(new SmartPropertyDefinition { Metadata = Metadata.FromXml(p), Type = (string)p.Attribute("type") ?? "Text", IsUnique = (bool?)p.Attribute("unique") ?? false, Container = this });
            Methods.Clear();
            foreach (var m in Children(root, "methods", "method"))
                Methods.Add(SmartMethodDefinition.Create(m, this));
            Associations.Clear();
            foreach (var a in Children(root, "associations", "association"))
                Associations.Add(AssociationDefinition.Create(a, this));
        }

        public void RemoveAssociation(AssociationDefinition association)
        {
            Associations.Remove(association);
        }

        /// <summary>The XML the management server publishes.</summary>
        public string ToSmartObjectDeployXml()
        {
            return ToXml();
        }

        public override XElement ToXElement()
        {
            return new XElement("smartobject", new XAttribute("name", Name), new XAttribute("guid", Guid), new XAttribute("version", Version),
                new XAttribute("types", string.Join(",", Types)), Metadata.ToXml(),
                new XElement("properties", Properties.Select(p => p.ToXElement())),
                new XElement("methods", Methods.Select(m => m.ToXElement())),
                new XElement("associations", Associations.Select(a => a.ToXElement())));
        }
    }

    public class SmartPropertyDefinition : PersistableContainerObjectXmlTextSerializable
    {
        public string Type { get; set; }
        public bool IsUnique { get; set; }

        public override XElement ToXElement()
        {
            return new XElement("property", new XAttribute("name", Name), new XAttribute("type", Type), new XAttribute("unique", IsUnique), Metadata.ToXml());
        }
    }

    public class SmartMethodParameterDefinition : PersistableContainerObjectXmlTextSerializable
    {
        public string Type { get; set; }
        public RequiredType UserRequired { get; set; }

        public override XElement ToXElement()
        {
            return new XElement("parameter", new XAttribute("name", Name), new XAttribute("type", Type), new XAttribute("required", UserRequired), Metadata.ToXml());
        }
    }

    /// <summary>Binds a SmartObject method to one method of one service object of a service instance.</summary>
    public class ExecutionBlock : PersistableContainerObjectXmlTextSerializable
    {
        public ServiceInstance ServiceInstance { get; set; }
        public string ServiceObjectName { get; set; }
        public string MethodName { get; set; }

        public override XElement ToXElement()
        {
            return new XElement("executionblock", new XAttribute("name", Name), new XAttribute("serviceobject", ServiceObjectName), new XAttribute("method", MethodName),
                ServiceInstance.ToXElement());
        }
    }

    public class SmartMethodDefinition : PersistableContainerObjectXmlTextSerializable
    {
        public SmartMethodDefinition()
        {
            InputProperties = new List<string>();
            RequiredProperties = new List<string>();
            ReturnProperties = new List<string>();
            Parameters = new NamedCollection<SmartMethodParameterDefinition>();
            ExecutionBlocks = new List<ExecutionBlock>();
        }

        /// <summary>list, read, create, update, delete or execute.</summary>
        public string Type { get; set; }
        public List<string> InputProperties { get; private set; }
        public List<string> RequiredProperties { get; private set; }
        public List<string> ReturnProperties { get; private set; }
        public NamedCollection<SmartMethodParameterDefinition> Parameters { get; private set; }
        public List<ExecutionBlock> ExecutionBlocks { get; private set; }

        internal static SmartMethodDefinition Create(XElement element, SmartObjectDefinition owner)
        {
            var method = new SmartMethodDefinition { Container = owner, Type = (string)element.Attribute("type") ?? "execute" };
            method.Metadata = Metadata.FromXml(element);
            method.Inconsistent = (bool?)element.Attribute("inconsistent") ?? false;
            method.InputProperties.AddRange(Children(element, "input", "property").Select(p => (string)p.Attribute("name")));
            method.RequiredProperties.AddRange(Children(element, "required", "property").Select(p => (string)p.Attribute("name")));
            method.ReturnProperties.AddRange(Children(element, "return", "property").Select(p => (string)p.Attribute("name")));
            foreach (var p in Children(element, "parameters", "parameter"))
                method.Parameters.Add(new SmartMethodParameterDefinition
                {
                    Metadata = Metadata.FromXml(p),
                    Type = (string)p.Attribute("type") ?? "Text",
                    UserRequired = (RequiredType)Enum.Parse(typeof(RequiredType), (string)p.Attribute("required") ?? "Optional", true),
                    Container = method
                });
            foreach (var b in Children(element, "executionblocks", "executionblock"))
            {
                var block = new ExecutionBlock { Container = method, ServiceObjectName = (string)b.Attribute("serviceobject"), MethodName = (string)b.Attribute("method") };
                block.Metadata = Metadata.FromXml(b);
                block.ServiceInstance = ServiceInstance.Create(b.Element("serviceinstance"), block);
                method.ExecutionBlocks.Add(block);
            }
            return method;
        }

        public override XElement ToXElement()
        {
            return new XElement("method", new XAttribute("name", Name), new XAttribute("type", Type), Metadata.ToXml(),
                new XElement("input", InputProperties.Select(Ref)),
                new XElement("required", RequiredProperties.Select(Ref)),
                new XElement("return", ReturnProperties.Select(Ref)),
                new XElement("parameters", Parameters.Select(p => p.ToXElement())),
                new XElement("executionblocks", ExecutionBlocks.Select(b => b.ToXElement())));
        }

        private static XElement Ref(string name)
        {
            return new XElement("property", new XAttribute("name", name));
        }
    }

    /// <summary>An association of a SmartObject (or service object) with another SmartObject.</summary>
    public class AssociationDefinition : PersistableContainerObjectXmlTextSerializable
    {
        public AssociationDefinition()
        {
            PropertyMappings = new List<KeyValuePair<string, string>>();
        }

        /// <summary>The display of the association.</summary>
        public Metadata AssociationDisplay { get { return Metadata; } }

        /// <summary>Name of the associated SmartObject.</summary>
        public string AssociatedSmartObjectName { get; set; }

        /// <summary>Pairs of (associated property, this object's property).</summary>
        public List<KeyValuePair<string, string>> PropertyMappings { get; private set; }

        public SmartObjectDefinition SmartObjectDefinition
        {
            get { return FindContainerOfType<SmartObjectDefinition>(); }
        }

        internal static AssociationDefinition Create(XElement element, object container)
        {
            var association = new AssociationDefinition { Container = container, AssociatedSmartObjectName = (string)element.Attribute("smartobject") };
            association.Metadata = Metadata.FromXml(element);
            foreach (var p in Children(element, "properties", "property"))
                association.PropertyMappings.Add(new KeyValuePair<string, string>((string)p.Attribute("name"), (string)p.Attribute("mapto")));
            return association;
        }

        public override XElement ToXElement()
        {
            return new XElement("association", new XAttribute("name", Name ?? AssociatedSmartObjectName), new XAttribute("smartobject", AssociatedSmartObjectName), Metadata.ToXml(),
                new XElement("properties", PropertyMappings.Select(m => new XElement("property", new XAttribute("name", m.Key), new XAttribute("mapto", m.Value)))));
        }
    }

    /// <summary>Several SmartObject definitions published (or exported) together.</summary>
    public class SmartObjectDefinitionsPublish
    {
        public SmartObjectDefinitionsPublish()
        {
            SmartObjects = new List<SmartObjectDefinition>();
        }

        public List<SmartObjectDefinition> SmartObjects { get; private set; }

        public static SmartObjectDefinitionsPublish Create(string xml)
        {
            var publish = new SmartObjectDefinitionsPublish();
            // An exported file read back with its byte-order mark still starts with it.
            var root = XElement.Parse(xml.TrimStart('\uFEFF'));
            foreach (var s in root.Name == "smartobject" ? new[] { root } : root.Descendants("smartobject").Where(e => e.Parent == root || e.Parent.Name == "smartobjects"))
            {
                var definition = new SmartObjectDefinition();
                definition.Load(s);
                publish.SmartObjects.Add(definition);
            }
            return publish;
        }

        public string ToPublishXml()
        {
            return new XElement("smartobjectpublish", new XElement("smartobjects", SmartObjects.Select(s => s.ToXElement()))).ToString();
        }
    }
}
