using System.Collections.ObjectModel;

namespace SourceCode.KO
{
    /// <summary>
    /// The XML fields of a process instance, found by name (for example "ItemReferences").
    /// </summary>
    public class XmlFields : KeyedCollection<string, XmlField>
    {
        protected override string GetKeyForItem(XmlField item)
        {
            return item.Name;
        }
    }

    /// <summary>
    /// One XML field: its name and the XML text it holds.
    /// </summary>
    public class XmlField
    {
        public XmlField(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public string Value { get; set; }
    }
}
