using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SourceCode.SmartObjects.Authoring
{
    /// <summary>
    /// The service types registered on a server, their instances and the service objects those
    /// instances describe. Read from the explorer XML the management server sends.
    /// </summary>
    public class ServiceExplorer : PersistableContainerObjectXmlTextSerializable
    {
        public ServiceExplorer()
        {
            Services = new ServiceCollection();
            Name = DisplayName = "ServiceExplorer";
        }

        public ServiceCollection Services { get; private set; }

        public static ServiceExplorer Create(string xml)
        {
            var explorer = new ServiceExplorer();
            foreach (var s in Children(XElement.Parse(xml), "services", "service"))
                explorer.Services.Add(Service.Create(s, explorer));
            return explorer;
        }

        public static ServiceExplorer Create(Stream stream)
        {
            return Create(ReadAll(stream));
        }

        public override XElement ToXElement()
        {
            return new XElement("serviceexplorer", new XElement("services", Services.Select(s => s.ToXElement())));
        }
    }

    public class ServiceCollection : NamedCollection<Service>
    {
        public Service this[Guid guid]
        {
            get
            {
                var service = this.FirstOrDefault(s => s.Guid == guid);
                if (service == null) throw new ArgumentException("Service type " + guid + " does not exist.");
                return service;
            }
        }
    }

    /// <summary>A service type.</summary>
    public class Service : PersistableContainerObjectXmlTextSerializable
    {
        public Service()
        {
            ServiceInstances = new ServiceInstanceCollection();
        }

        public Guid Guid { get; set; }
        public ServiceInstanceCollection ServiceInstances { get; private set; }

        internal static Service Create(XElement element, object container)
        {
            var service = new Service { Guid = new Guid((string)element.Attribute("guid")), Container = container };
            service.Metadata = Metadata.FromXml(element);
            foreach (var i in Children(element, "serviceinstances", "serviceinstance"))
                service.ServiceInstances.Add(ServiceInstance.Create(i, service));
            return service;
        }

        public override XElement ToXElement()
        {
            return new XElement("service", new XAttribute("name", Name), new XAttribute("guid", Guid), Metadata.ToXml(),
                new XElement("serviceinstances", ServiceInstances.Select(i => i.ToXElement())));
        }
    }

    public class ServiceInstanceCollection : NamedCollection<ServiceInstance>
    {
        public ServiceInstance this[Guid guid]
        {
            get
            {
                var instance = this.FirstOrDefault(i => i.Guid == guid);
                if (instance == null) throw new ArgumentException("Service instance " + guid + " does not exist.");
                return instance;
            }
        }
    }

    /// <summary>
    /// A service instance. When its service objects were not part of the XML it came from, the
    /// first read of ServiceObjects raises ServiceObjectCollectionNotPopulated so the caller can
    /// load them with UpdateServiceObjects.
    /// </summary>
    public class ServiceInstance : PersistableContainerObjectXmlTextSerializable
    {
        public delegate void onServiceObjectCollectionNotPopulated(ServiceInstance serviceInstance);
        public event onServiceObjectCollectionNotPopulated ServiceObjectCollectionNotPopulated;

        private readonly ServiceObjectCollection _serviceObjects = new ServiceObjectCollection();
        private bool _populated;

        public ServiceInstance()
        {
            Folders = new FolderCollection(this);
        }

        public Guid Guid { get; set; }
        public string ServiceType { get; set; }
        public FolderCollection Folders { get; private set; }

        public Service Service
        {
            get { return FindContainerOfType<Service>(); }
        }

        public ServiceObjectCollection ServiceObjects
        {
            get
            {
                if (!_populated && ServiceObjectCollectionNotPopulated != null)
                {
                    _populated = true;
                    ServiceObjectCollectionNotPopulated(this);
                }
                return _serviceObjects;
            }
        }

        public static ServiceInstance Create(string xml)
        {
            return Create(XElement.Parse(xml), null);
        }

        internal static ServiceInstance Create(XElement element, object container)
        {
            var instance = new ServiceInstance
            {
                Guid = new Guid((string)element.Attribute("guid")),
                ServiceType = (string)element.Attribute("servicetype"),
                Container = container,
                Inconsistent = (bool?)element.Attribute("inconsistent") ?? false
            };
            instance.Metadata = Metadata.FromXml(element);
            if (element.Element("serviceobjects") != null)
                instance.UpdateServiceObjects(element.Element("serviceobjects"));
            if (element.Element("folders") != null)
                instance.Folders.FromXml(element.Element("folders").ToString());
            return instance;
        }

        /// <summary>Replaces the service objects with those in the given &lt;serviceobjects&gt; XML.</summary>
        public void UpdateServiceObjects(string xml)
        {
            UpdateServiceObjects(XElement.Parse(xml));
        }

        private void UpdateServiceObjects(XElement list)
        {
            _populated = true;
            _serviceObjects.Clear();
            foreach (var o in list.Elements("serviceobject"))
                _serviceObjects.Add(ServiceObject.Create(o, this));
        }

        public override XElement ToXElement()
        {
            var element = new XElement("serviceinstance", new XAttribute("name", Name), new XAttribute("guid", Guid), Metadata.ToXml());
            if (ServiceType != null) element.Add(new XAttribute("servicetype", ServiceType));
            if (_populated) element.Add(new XElement("serviceobjects", _serviceObjects.Select(o => o.ToXElement())));
            if (Folders.Count > 0) element.Add(Folders.ToXElement());
            return element;
        }
    }

    public class ServiceObjectCollection : NamedCollection<ServiceObject>
    {
    }

    /// <summary>A service object: the properties and methods one service exposes for one kind of data.</summary>
    public class ServiceObject : PersistableContainerObjectXmlTextSerializable
    {
        public delegate void onServiceObjectNotPopulated(ServiceObject serviceObject);
        public event onServiceObjectNotPopulated ServiceObjectNotPopulated;

        private readonly NamedCollection<ServiceObjectProperty> _properties = new NamedCollection<ServiceObjectProperty>();
        private readonly NamedCollection<ServiceObjectMethod> _methods = new NamedCollection<ServiceObjectMethod>();
        private bool _populated;

        public ServiceObject()
        {
            Associations = new List<AssociationDefinition>();
        }

        public ServiceInstance ServiceInstance
        {
            get { return FindContainerOfType<ServiceInstance>(); }
        }

        public NamedCollection<ServiceObjectProperty> Properties
        {
            get { EnsurePopulated(); return _properties; }
        }

        public NamedCollection<ServiceObjectMethod> Methods
        {
            get { EnsurePopulated(); return _methods; }
        }

        public List<AssociationDefinition> Associations { get; private set; }

        private void EnsurePopulated()
        {
            if (!_populated && ServiceObjectNotPopulated != null)
            {
                _populated = true;
                ServiceObjectNotPopulated(this);
            }
        }

        internal static ServiceObject Create(XElement element, object container)
        {
            var serviceObject = new ServiceObject { Container = container };
            serviceObject.Load(element);
            return serviceObject;
        }

        /// <summary>Reloads this service object from its full XML.</summary>
        public void Update(string xml)
        {
            Load(XElement.Parse(xml));
        }

        private void Load(XElement element)
        {
            Metadata = Metadata.FromXml(element);
            Inconsistent = (bool?)element.Attribute("inconsistent") ?? false;
            _properties.Clear();
            _methods.Clear();
            if (element.Element("properties") == null && element.Element("methods") == null)
                return;
            _populated = true;
            foreach (var p in Children(element, "properties", "property"))
                _properties.Add(ServiceObjectProperty.Create(p, this));
            foreach (var m in Children(element, "methods", "method"))
                _methods.Add(ServiceObjectMethod.Create(m, this));
        }

        public override XElement ToXElement()
        {
            var element = new XElement("serviceobject", new XAttribute("name", Name), Metadata.ToXml());
            if (_populated)
            {
                element.Add(new XElement("properties", _properties.Select(p => p.ToXElement())));
                element.Add(new XElement("methods", _methods.Select(m => m.ToXElement())));
            }
            return element;
        }
    }

    /// <summary>How a property or parameter maps to the service's own field.</summary>
    public class Mapping
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string MappingType { get; set; }
        public string XPath { get; set; }
        public string XmlMappingType { get; set; }

        internal static Mapping Create(XElement element)
        {
            return new Mapping
            {
                Name = (string)element.Attribute("name"),
                DisplayName = (string)element.Attribute("displayname") ?? (string)element.Attribute("name"),
                MappingType = (string)element.Attribute("type"),
                XPath = (string)element.Attribute("xpath"),
                XmlMappingType = (string)element.Attribute("xmltype")
            };
        }

        internal XElement ToXElement(string name)
        {
            var element = new XElement(name, new XAttribute("name", Name ?? ""), new XAttribute("displayname", DisplayName ?? ""), new XAttribute("type", MappingType ?? ""));
            if (XPath != null) element.Add(new XAttribute("xpath", XPath));
            if (XmlMappingType != null) element.Add(new XAttribute("xmltype", XmlMappingType));
            return element;
        }
    }

    public class ServiceObjectProperty : PersistableContainerObjectXmlTextSerializable
    {
        public string Type { get; set; }
        public Mapping Map { get; set; }

        internal static ServiceObjectProperty Create(XElement element, object container)
        {
            var mappings = element.Element("mappings");
            var property = mappings != null ? new XmlServiceObjectProperty() : new ServiceObjectProperty();
            property.Container = container;
            property.Metadata = Metadata.FromXml(element);
            property.Type = (string)element.Attribute("type");
            property.Inconsistent = (bool?)element.Attribute("inconsistent") ?? false;
            property.Map = element.Element("map") != null ? Mapping.Create(element.Element("map")) : new Mapping { Name = property.Name, DisplayName = property.DisplayName, MappingType = property.Type };
            if (mappings != null)
                ((XmlServiceObjectProperty)property).Mappings.AddRange(mappings.Elements("mapping").Select(Mapping.Create));
            return property;
        }

        public override XElement ToXElement()
        {
            var element = new XElement("property", new XAttribute("name", Name), new XAttribute("type", Type ?? "Text"), Metadata.ToXml(), Map.ToXElement("map"));
            var xml = this as XmlServiceObjectProperty;
            if (xml != null) element.Add(new XElement("mappings", xml.Mappings.Select(m => m.ToXElement("mapping"))));
            return element;
        }
    }

    public class XmlServiceObjectProperty : ServiceObjectProperty
    {
        public XmlServiceObjectProperty()
        {
            Mappings = new List<Mapping>();
        }

        public List<Mapping> Mappings { get; private set; }
    }

    public class ServiceObjectMethodParameter : PersistableContainerObjectXmlTextSerializable
    {
        public string Type { get; set; }
        public bool IsRequired { get; set; }
        public Mapping Map { get; set; }

        internal static ServiceObjectMethodParameter Create(XElement element, object container)
        {
            var mappings = element.Element("mappings");
            var parameter = mappings != null ? new XmlServiceObjectMethodParameter() : new ServiceObjectMethodParameter();
            parameter.Container = container;
            parameter.Metadata = Metadata.FromXml(element);
            parameter.Type = (string)element.Attribute("type");
            parameter.IsRequired = (bool?)element.Attribute("isrequired") ?? false;
            parameter.Map = element.Element("map") != null ? Mapping.Create(element.Element("map")) : new Mapping { Name = parameter.Name, DisplayName = parameter.DisplayName, MappingType = parameter.Type };
            if (mappings != null)
                ((XmlServiceObjectMethodParameter)parameter).Mappings.AddRange(mappings.Elements("mapping").Select(Mapping.Create));
            return parameter;
        }

        public override XElement ToXElement()
        {
            var element = new XElement("parameter", new XAttribute("name", Name), new XAttribute("type", Type ?? "Text"), new XAttribute("isrequired", IsRequired), Metadata.ToXml(), Map.ToXElement("map"));
            var xml = this as XmlServiceObjectMethodParameter;
            if (xml != null) element.Add(new XElement("mappings", xml.Mappings.Select(m => m.ToXElement("mapping"))));
            return element;
        }
    }

    public class XmlServiceObjectMethodParameter : ServiceObjectMethodParameter
    {
        public XmlServiceObjectMethodParameter()
        {
            Mappings = new List<Mapping>();
        }

        public List<Mapping> Mappings { get; private set; }
    }

    public class MethodValidation
    {
        public MethodValidation()
        {
            RequiredProperties = new NamedCollection<ServiceObjectProperty>();
        }

        public NamedCollection<ServiceObjectProperty> RequiredProperties { get; private set; }
    }

    /// <summary>A service object method and the properties it takes, needs and returns.</summary>
    public class ServiceObjectMethod : PersistableContainerObjectXmlTextSerializable
    {
        public ServiceObjectMethod()
        {
            Validation = new MethodValidation();
            InputProperties = new NamedCollection<ServiceObjectProperty>();
            ReturnProperties = new NamedCollection<ServiceObjectProperty>();
            Parameters = new NamedCollection<ServiceObjectMethodParameter>();
        }

        /// <summary>list, read, create, update, delete or execute.</summary>
        public string Type { get; set; }
        public MethodValidation Validation { get; private set; }
        public NamedCollection<ServiceObjectProperty> InputProperties { get; private set; }
        public NamedCollection<ServiceObjectProperty> ReturnProperties { get; private set; }
        public NamedCollection<ServiceObjectMethodParameter> Parameters { get; private set; }

        internal static ServiceObjectMethod Create(XElement element, ServiceObject owner)
        {
            var method = new ServiceObjectMethod { Container = owner, Type = (string)element.Attribute("type") ?? "execute" };
            method.Metadata = Metadata.FromXml(element);
            method.Inconsistent = (bool?)element.Attribute("inconsistent") ?? false;
            Fill(method.Validation.RequiredProperties, element.Element("validation"), owner);
            Fill(method.InputProperties, element.Element("input"), owner);
            Fill(method.ReturnProperties, element.Element("return"), owner);
            foreach (var p in Children(element, "parameters", "parameter"))
                method.Parameters.Add(ServiceObjectMethodParameter.Create(p, method));
            return method;
        }

        private static void Fill(NamedCollection<ServiceObjectProperty> target, XElement list, ServiceObject owner)
        {
            if (list == null) return;
            foreach (var p in list.Elements("property"))
            {
                var property = owner.Properties[(string)p.Attribute("name")];
                if (property != null) target.Add(property);
            }
        }

        public override XElement ToXElement()
        {
            return new XElement("method", new XAttribute("name", Name), new XAttribute("type", Type), Metadata.ToXml(),
                new XElement("validation", Validation.RequiredProperties.Select(Ref)),
                new XElement("input", InputProperties.Select(Ref)),
                new XElement("return", ReturnProperties.Select(Ref)),
                new XElement("parameters", Parameters.Select(p => p.ToXElement())));
        }

        private static XElement Ref(ServiceObjectProperty property)
        {
            return new XElement("property", new XAttribute("name", property.Name));
        }
    }

    /// <summary>The folders a service instance groups its service objects in.</summary>
    public class FolderCollection : NamedCollection<Folder>
    {
        private readonly object _container;

        public FolderCollection(object container)
        {
            _container = container;
        }

        /// <summary>Replaces the folders with those in the &lt;folders&gt; XML.</summary>
        public void FromXml(string xml)
        {
            Clear();
            foreach (var f in XElement.Parse(xml).Elements("folder"))
                Add(Folder.Create(f, _container, null));
        }

        public XElement ToXElement()
        {
            return new XElement("folders", this.Select(f => f.ToXElement()));
        }
    }

    public class Folder : PersistableContainerObjectXmlTextSerializable
    {
        public Folder()
        {
            Folders = new FolderCollection(this);
            ServiceObjects = new ServiceObjectCollection();
        }

        public Guid Guid { get; set; }
        public Folder ParentFolder { get; private set; }
        public FolderCollection Folders { get; private set; }
        public ServiceObjectCollection ServiceObjects { get; private set; }

        internal static Folder Create(XElement element, object container, Folder parent)
        {
            var folder = new Folder { Container = container, ParentFolder = parent, Guid = (Guid?)element.Attribute("guid") ?? Guid.NewGuid() };
            folder.Metadata = Metadata.FromXml(element);
            foreach (var f in Children(element, "folders", "folder"))
                folder.Folders.Add(Create(f, folder, folder));
            var instance = folder.FindContainerOfType<ServiceInstance>();
            foreach (var o in Children(element, "serviceobjects", "serviceobject"))
            {
                var name = (string)o.Attribute("name");
                var serviceObject = instance != null ? instance.ServiceObjects[name] : null;
                folder.ServiceObjects.Add(serviceObject ?? ServiceObject.Create(o, folder));
            }
            return folder;
        }

        public override XElement ToXElement()
        {
            return new XElement("folder", new XAttribute("name", Name), new XAttribute("guid", Guid), Metadata.ToXml(),
                new XElement("folders", Folders.Select(f => f.ToXElement())),
                new XElement("serviceobjects", ServiceObjects.Select(o => new XElement("serviceobject", new XAttribute("name", o.Name)))));
        }
    }
}
