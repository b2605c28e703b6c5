/*
 * Wraps one generated CodeDOM class as a tree node, either as a top-level type from SchemaSetInfo
 * or as the type behind a SchemaPropertyInfo. Its children are its properties, each wrapped in
 * SchemaPropertyInfo unless marked XmlIgnore, XmlAnyAttribute or XmlAnyElement. A name and
 * namespace passed in by the creator win. XmlRoot and then the class name are used only when both
 * are empty.
 */
using System.Collections.Generic;
using System.CodeDom;
using System.Xml.Serialization;
using SourceCode.Workflow.Wizards.DataEvent.Xml.XPath;

namespace SourceCode.Workflow.Wizards.DataEvent.Xml.CodeDOM
{
    public class SchemaType: SchemaObjectInfo
    {
        private CodeTypeDeclaration _declaration;

        private bool _isAttribute;
        private bool _isRoot;
        private bool _isRepeating;

        public override string ImageKey
        {
            get
            {
                // A node flagged as root shows as a type, whatever the other flags say.
                if (_isRoot)
                {
                    return "type";
                }

                if (_isAttribute)
                {
                    return "attribute";
                }

                if (_isRepeating)
                {
                    return "repeating_element";
                }

                return "element";
            }
        }

        public bool IsAttribute
        {
            get { return _isAttribute; }
        }

        public bool IsRoot
        {
            get { return _isRoot; }
            set { _isRoot = value; }
        }

        public bool IsRepeating
        {
            get { return _isRepeating; }
            set { _isRepeating = value; }
        }

        public SchemaType(SchemaObjectInfo parent, CodeTypeDeclaration declaration, string localName, string namespaceUri, bool isAttribute, bool isRepeating)
            : base(parent)
        {
            _isAttribute = isAttribute;
            _declaration = declaration;
            _isRoot      = false;
            _isRepeating = isRepeating;

            Parented();

            if (!string.IsNullOrEmpty(localName))
            {
                LocalName = localName;
            }

            if (!string.IsNullOrEmpty(namespaceUri))
            {
                NamespaceUri = namespaceUri;
            }

            // The fallback applies only when neither a name nor a namespace was given. Example:
            // the two-argument constructor passes nulls, so a class with XmlRoot("order",
            // Namespace = "urn:x") becomes "order" in "urn:x". A class whose XmlRoot has no
            // ElementName takes its class name.
            if (string.IsNullOrEmpty(LocalName) && string.IsNullOrEmpty(NamespaceUri))
            {
                var root = Utility.GetAttribute<XmlRootAttribute>(declaration);

                if (root != null)
                {
                    NamespaceUri = root.Namespace;
                    LocalName    = root.ElementName;
                }

                if (string.IsNullOrEmpty(LocalName))
                {
                    LocalName = declaration.Name;
                }
            }
        }

        public SchemaType(SchemaObjectInfo parent, CodeTypeDeclaration declaration)
            : this(parent, declaration, null, null, false, false)
        {
            // Set after the chained constructor, so naming above always runs as for a non-root;
            // the flag then drives ImageKey.
            _isRoot = true;
        }

        protected override SchemaObjectInfo[] OnGetChildren()
        {
            var children = new List<SchemaObjectInfo>();

            foreach (CodeTypeMember member in _declaration.Members)
            {
                // Only properties become children; fields and other members are skipped.
                if (member is CodeMemberProperty)
                {
                    var ignore = Utility.GetAttribute<XmlIgnoreAttribute>(member);
                    var any    = Utility.GetAttribute<XmlAnyAttributeAttribute>(member);
                    var anye   = Utility.GetAttribute<XmlAnyElementAttribute>(member);

                    // Properties that are ignored or that capture arbitrary attributes or elements
                    // are left out of the tree.
                    if (ignore == null && any == null && anye == null)
                    {
                        children.Add(new SchemaPropertyInfo(this, (CodeMemberProperty) member));
                    }
                }
            }

            return children.ToArray();
        }

        public override string ToString()
        {
            // Without a namespace, only LocalName is returned; otherwise the class name is passed
            // along with it.
            if (string.IsNullOrEmpty(NamespaceUri))
            {
                return LocalName;
            }
            return Utility.F("{1} ({0})", _declaration.Name, LocalName);
        }

        protected internal override void OnXPathRequest(AbstractXPath xpath)
        {
            // Adds this node's own step, using the attribute and repeat flags given by whoever
            // created it.
            if (_isAttribute == true)
            {
                xpath.AddLast(new AttributeAxisXPathNode(NamespaceUri, LocalName));
            }
            else
            {
                xpath.AddLast(new ElementAxisXPathNode(NamespaceUri, LocalName, _isRepeating));
            }

            base.OnXPathRequest(xpath);
        }
    }
}
