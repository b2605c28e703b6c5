using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Linq;

namespace SourceCode.SmartObjects.Client
{
    /// <summary>
    /// A SmartObject as the client sees it: its properties (which carry the values), its scalar
    /// and list methods and its associations. Built from the definition XML the server sends.
    /// </summary>
    [Serializable]
    public class SmartObject : IDisposable
    {
        public SmartObject()
        {
            Properties = new SmartPropertyCollection();
            Methods = new SmartMethodCollection();
            ListMethods = new SmartListMethodCollection();
            Associations = new List<Association>();
            JoinedProperties = new SmartPropertyCollection();
        }

        /// <summary>In a join result, the properties of the joined SmartObjects, each with its ResultName.</summary>
        public SmartPropertyCollection JoinedProperties { get; private set; }

        public string Name { get; set; }
        public Guid Guid { get; set; }
        public long Version { get; set; }
        public Metadata Metadata { get; set; }
        public SmartPropertyCollection Properties { get; private set; }
        public SmartMethodCollection Methods { get; private set; }
        public SmartListMethodCollection ListMethods { get; private set; }
        public List<Association> Associations { get; private set; }
        public string MethodToExecute { get; set; }

        /// <summary>Name of this object's columns in a join result; the SmartObject name when not set.</summary>
        public string ResultName { get; set; }

        /// <summary>Scalar methods first, then list methods.</summary>
        public IList<SmartMethodBase> AllMethods
        {
            get { return Methods.Cast<SmartMethodBase>().Concat(ListMethods).ToList(); }
        }

        /// <summary>True when no property holds a value.</summary>
        public bool IsEmpty
        {
            get { return Properties.All(p => string.IsNullOrEmpty(p.Value)); }
        }

        public static SmartObject Create(string xml)
        {
            var root = XElement.Parse(xml);
            var smartObject = new SmartObject
            {
                Name = (string)root.Attribute("name"),
                Guid = new Guid((string)root.Attribute("guid")),
                Version = (long?)root.Attribute("version") ?? 0,
                Metadata = Metadata.FromXml(root)
            };
            foreach (var p in root.Element("properties")?.Elements("property") ?? Enumerable.Empty<XElement>())
                smartObject.Properties.Add(SmartProperty.Create(p));
            foreach (var m in root.Element("methods")?.Elements("method") ?? Enumerable.Empty<XElement>())
            {
                var method = SmartMethodBase.Create(m, smartObject);
                if (method is SmartListMethod)
                    smartObject.ListMethods.Add((SmartListMethod)method);
                else
                    smartObject.Methods.Add((SmartMethod)method);
            }
            foreach (var a in root.Element("associations")?.Elements("association") ?? Enumerable.Empty<XElement>())
            {
                var association = new Association { SoName = (string)a.Attribute("smartobject") };
                foreach (var p in a.Element("properties")?.Elements("property") ?? Enumerable.Empty<XElement>())
                    association.AssociatedProperties.Add(new AssociatedProperty { Name = (string)p.Attribute("name"), MapTo = (string)p.Attribute("mapto") });
                smartObject.Associations.Add(association);
            }
            return smartObject;
        }

        /// <summary>The object with its methods and the current property values.</summary>
        public string ToXml()
        {
            return new XElement("smartobject",
                new XAttribute("name", Name), new XAttribute("guid", Guid), new XAttribute("version", Version),
                Metadata.ToXml(),
                new XElement("properties", Properties.Select(p =>
                {
                    var x = p.ToXml();
                    if (p.Value != null) x.Add(new XElement("value", p.Value));
                    return x;
                })),
                new XElement("methods", AllMethods.Select(m => new XElement("method",
                    new XAttribute("name", m.Name), new XAttribute("type", m.Type), m.Metadata.ToXml(),
                    new XElement("input", m.InputProperties.Select(p => new XElement("property", new XAttribute("name", p.Name)))),
                    new XElement("required", m.RequiredProperties.Select(p => new XElement("property", new XAttribute("name", p.Name)))),
                    new XElement("return", m.ReturnProperties.Select(p => new XElement("property", new XAttribute("name", p.Name))))))),
                new XElement("associations", Associations.Select(a => new XElement("association", new XAttribute("smartobject", a.SoName),
                    new XElement("properties", a.AssociatedProperties.Select(p => new XElement("property", new XAttribute("name", p.Name), new XAttribute("mapto", p.MapTo ?? "")))))))
            ).ToString();
        }

        /// <summary>A full copy, values, filters and order included.</summary>
        public object DeepClone()
        {
            using (var stream = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(stream, this);
                stream.Position = 0;
                return formatter.Deserialize(stream);
            }
        }

        internal SmartMethodBase GetMethodToExecute()
        {
            var method = AllMethods.FirstOrDefault(m => m.Name == MethodToExecute);
            if (method == null)
                throw new InvalidOperationException(string.Format("SmartObject '{0}' has no method '{1}'.", Name, MethodToExecute));
            return method;
        }

        /// <summary>Property and parameter values that are set, keyed by name, for the server.</summary>
        internal Dictionary<string, string> GetInputValues(SmartMethodBase method)
        {
            var values = new Dictionary<string, string>();
            foreach (var property in method.InputProperties.Concat(method.Parameters))
            {
                if (property.ValueBehaviour == ValueBehaviour.None && property.Value != null && property.Value != string.Empty)
                    values[property.Name] = property.Value == "scnull" ? null : property.Value;
            }
            return values;
        }

        /// <summary>A copy of this object holding one result row.</summary>
        internal SmartObject CreateResult(IDictionary<string, string> row)
        {
            var result = (SmartObject)DeepClone();
            foreach (var property in result.Properties)
            {
                string value;
                property.Value = row.TryGetValue(property.Name, out value) ? value : null;
                property.ValueBehaviour = ValueBehaviour.None;
            }
            return result;
        }

        public void Dispose()
        {
        }

        public override string ToString()
        {
            return Name;
        }
    }

    [Serializable]
    public class Association
    {
        public Association()
        {
            AssociatedProperties = new List<AssociatedProperty>();
        }

        public string SoName { get; set; }
        public List<AssociatedProperty> AssociatedProperties { get; private set; }
    }

    [Serializable]
    public class AssociatedProperty
    {
        public string Name { get; set; }
        public string MapTo { get; set; }
    }
}
