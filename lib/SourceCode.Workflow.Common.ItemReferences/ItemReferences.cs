using System;
using System.Xml;

namespace SourceCode.Workflow.Common.ItemReferences
{
    /// <summary>
    /// One &lt;itemReference name="..." type="..."&gt; of the item references XML, with the
    /// &lt;items&gt;&lt;item&gt; values it holds.
    /// </summary>
    public class ItemReference
    {
        public ItemReference(XmlElement node, XmlDocument xmlDoc)
        {
            Node = node;
            XmlDoc = xmlDoc;
        }

        public XmlElement Node { get; private set; }
        public XmlDocument XmlDoc { get; private set; }

        public string Name
        {
            get { return Node.GetAttribute("name"); }
        }

        public string Type
        {
            get { return Node.GetAttribute("type"); }
        }

        private XmlElement Items
        {
            get
            {
                XmlElement items = Node["items"];
                if (items == null)
                    items = (XmlElement)Node.AppendChild(XmlDoc.CreateElement("items"));
                return items;
            }
        }

        /// <summary>Removes the items.</summary>
        public void Clear()
        {
            XmlElement items = Node["items"];
            if (items != null)
                Node.RemoveChild(items);
        }

        /// <summary>Adds an item holding one named value.</summary>
        public void AddItem(string name, string value)
        {
            XmlElement item = (XmlElement)Items.AppendChild(XmlDoc.CreateElement("item"));
            item.AppendChild(XmlDoc.CreateElement(name)).InnerText = value ?? string.Empty;
        }

        /// <summary>The value of the first item with the given name, or null.</summary>
        public string GetItemValue(string name)
        {
            XmlNode value = Node.SelectSingleNode("items/item/" + name);
            return value == null ? null : value.InnerText;
        }
    }

    /// <summary>
    /// The item references of a process, kept as XML in its "ItemReferences" field:
    /// &lt;itemReferences&gt;&lt;itemReference name="..." type="..."&gt;...&lt;/itemReferences&gt;.
    /// </summary>
    public class ItemReferences
    {
        public const string FieldName = "ItemReferences";

        private readonly SourceCode.KO.XmlFields _xmlFields;
        private XmlDocument _document;

        protected ItemReferences()
        {
        }

        /// <summary>The item references of a running process instance.</summary>
        public ItemReferences(SourceCode.KO.XmlFields xmlFields)
        {
            _xmlFields = xmlFields;
        }

        /// <summary>The XML of the field, null when the process has no such field.</summary>
        protected virtual string Xml
        {
            get { return _xmlFields != null && _xmlFields.Contains(FieldName) ? _xmlFields[FieldName].Value : null; }
            set
            {
                if (_xmlFields.Contains(FieldName))
                    _xmlFields[FieldName].Value = value;
                else
                    _xmlFields.Add(new SourceCode.KO.XmlField(FieldName, value));
            }
        }

        protected XmlDocument Document
        {
            get
            {
                if (_document == null)
                {
                    _document = new XmlDocument { XmlResolver = null };
                    string xml = Xml;
                    _document.LoadXml(string.IsNullOrEmpty(xml) ? "<itemReferences />" : xml);
                }
                return _document;
            }
        }

        private XmlElement Find(string name, string type)
        {
            foreach (XmlElement node in Document.DocumentElement.SelectNodes("itemReference"))
                if (node.GetAttribute("name") == name && (string.IsNullOrEmpty(type) || node.GetAttribute("type") == type))
                    return node;
            return null;
        }

        /// <summary>
        /// The reference of the name and type; a new one, not yet stored, when there is none.
        /// </summary>
        public ItemReference GetItemReference(string name, string type)
        {
            XmlElement node = Find(name, type);
            if (node == null)
            {
                node = Document.CreateElement("itemReference");
                node.SetAttribute("name", name);
                node.SetAttribute("type", type);
            }
            return new ItemReference(node, Document);
        }

        /// <summary>Stores the reference, replacing the one of the same name, and writes the field.</summary>
        public void SetItemReference(ItemReference reference)
        {
            XmlElement existing = Find(reference.Name, null);
            if (existing != null && !ReferenceEquals(existing, reference.Node))
                Document.DocumentElement.ReplaceChild(reference.Node, existing);
            else if (existing == null)
                Document.DocumentElement.AppendChild(reference.Node);
            Xml = Document.OuterXml;
        }

        /// <summary>Removes the reference and writes the field.</summary>
        public void RemoveItemReference(ItemReference reference)
        {
            XmlElement existing = Find(reference.Name, null);
            if (existing == null)
                return;
            Document.DocumentElement.RemoveChild(existing);
            Xml = Document.OuterXml;
        }
    }
}
