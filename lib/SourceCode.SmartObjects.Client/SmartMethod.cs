using System;
using System.Linq;
using System.Xml.Linq;
using SourceCode.SmartObjects.Client.Filters;

namespace SourceCode.SmartObjects.Client
{
    /// <summary>A SmartObject method: which of the object's properties it takes, needs and returns.</summary>
    [Serializable]
    public abstract class SmartMethodBase
    {
        protected SmartMethodBase()
        {
            InputProperties = new PropertyReferenceCollection();
            RequiredProperties = new PropertyReferenceCollection();
            ReturnProperties = new PropertyReferenceCollection();
            Parameters = new SmartPropertyCollection();
        }

        public string Name { get; set; }
        public MethodType Type { get; set; }
        public Metadata Metadata { get; set; }
        public SmartObject ParentObject { get; internal set; }
        public PropertyReferenceCollection InputProperties { get; private set; }
        public PropertyReferenceCollection RequiredProperties { get; private set; }
        public PropertyReferenceCollection ReturnProperties { get; private set; }
        public SmartPropertyCollection Parameters { get; private set; }

        internal static SmartMethodBase Create(XElement element, SmartObject parent)
        {
            var type = (MethodType)Enum.Parse(typeof(MethodType), (string)element.Attribute("type") ?? "Execute", true);
            SmartMethodBase method = type == MethodType.List ? (SmartMethodBase)new SmartListMethod() : new SmartMethod();
            method.Name = (string)element.Attribute("name");
            method.Type = type;
            method.Metadata = Metadata.FromXml(element);
            method.ParentObject = parent;
            Fill(method.InputProperties, element.Element("input"), parent);
            Fill(method.RequiredProperties, element.Element("required"), parent);
            Fill(method.ReturnProperties, element.Element("return"), parent);
            foreach (var p in element.Element("parameters")?.Elements("parameter") ?? Enumerable.Empty<XElement>())
                method.Parameters.Add(SmartProperty.Create(p));
            return method;
        }

        private static void Fill(PropertyReferenceCollection collection, XElement list, SmartObject parent)
        {
            if (list == null) return;
            foreach (var p in list.Elements("property"))
            {
                var index = parent.Properties.GetIndexbyName((string)p.Attribute("name"));
                if (index >= 0) collection.Add(parent.Properties[index]);
            }
        }

        public override string ToString()
        {
            return Metadata.DisplayName;
        }
    }

    [Serializable]
    public class SmartMethod : SmartMethodBase
    {
    }

    [Serializable]
    public class SmartListMethod : SmartMethodBase
    {
        public SmartListMethod()
        {
            OrderBy = new OrderByCollection();
        }

        public Filter Filter { get; set; }
        public OrderByCollection OrderBy { get; private set; }
    }
}
