/*
 * Turns one property of a class generated from XML schema into a node of the schema tree. Its
 * XmlSerialization attributes decide whether it stands for an XML attribute, a single or repeating
 * element, a wrapped array, or a choice among several element types. The constructor sets a first
 * name, namespace and kind from those attributes. When OnGetChildren runs, Element or Attribute
 * inspects them again and fills _realChildren, which ImageKey, OnGetChildren and OnXPathRequest
 * all read. OnXPathRequest then adds this property's own step, or lets its first child add it.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using SourceCode.Workflow.Wizards.DataEvent.Properties;
using SourceCode.Workflow.Wizards.DataEvent.Xml.XPath;

namespace SourceCode.Workflow.Wizards.DataEvent.Xml.CodeDOM
{
    public class SchemaPropertyInfo : SchemaObjectInfo
    {
        /// <summary>
        /// The generated property whose attributes and type decide everything this node reports.
        /// </summary>
        private CodeMemberProperty _property;
        /// <summary>
        /// Stays null until OnGetChildren calls Element or Attribute. It then holds one child per
        /// resolvable element type or array item, and is empty for attributes and primitive leaves.
        /// </summary>
        private List<SchemaObjectInfo> _realChildren;
        /// <summary>
        /// Left null when reading the base name of the property's type throws.
        /// </summary>
        private string _clrType;
        private bool   _isAttribute;
        private bool   _isRepeating;

        public override string ImageKey
        {
            get
            {
                if (_isAttribute == true)
                {
                    return "attribute";
                }

                // Before children are built, _realChildren is null, so a choice property shows as
                // a plain element until OnGetChildren has run.
                if (_realChildren != null && _realChildren.Count > 1)
                {
                    return "choice";
                }

                if (_isRepeating == true)
                {
                    return "repeating_element";
                }

                return "element";
            }
        }

        public override string ClrType
        {
            get { return _clrType; }
        }

        public bool IsAttribute
        {
            get { return _isAttribute; }
        }

        public bool IsRepeating
        {
            get { return _isRepeating; }
            set { _isRepeating = value; }
        }

        public SchemaPropertyInfo(SchemaObjectInfo parent, CodeMemberProperty property): base(parent)
        {
            _property = property;

            Parented();

            // An XmlArrayItem attribute means the array is serialized inside a wrapper element, so
            // the property is not itself a repeating element.
            var arrayAttribute = Utility.GetAttribute<XmlArrayItemAttribute>(_property);

            try
            {
                _clrType = _property.Type.BaseType;
            }
            catch
            {
                // Ignore the exception as the type simply does not get defined.
            }

            var attributeAttribute    = Utility.GetAttribute<XmlAttributeAttribute>(_property);
            // Example: [XmlElement("id")] string[] Ids is repeating (rank 1, no XmlArrayItem),
            // while [XmlArrayItem("id")] string[] Ids is not.
            _isRepeating              = (_property.Type.ArrayRank > 0 && arrayAttribute == null);
            var elementAttributes     = Utility.GetAttributes<XmlElementAttribute>(_property);

            // An XmlAttribute attribute takes precedence over any XmlElement attributes on the
            // same property.
            if (attributeAttribute != null)
            {
                LocalName = property.Name;

                if (!string.IsNullOrEmpty(attributeAttribute.AttributeName))
                {
                    LocalName = attributeAttribute.AttributeName;
                }

                // An attribute is in no namespace unless it names one; it does not take its element's.
                NamespaceUri = attributeAttribute.Namespace;

                _isAttribute = true;
            }
            else if (elementAttributes.Length < 2)
            {
                // With no XmlElement attribute, or exactly one, the property name is the default,
                // replaced only by a nonempty ElementName or Namespace.
                LocalName = property.Name;

                if (elementAttributes.Length == 1)
                {
                    if (!string.IsNullOrEmpty(elementAttributes[0].ElementName))
                    {
                        LocalName = elementAttributes[0].ElementName;
                    }

                    if (!string.IsNullOrEmpty(elementAttributes[0].Namespace))
                    {
                        NamespaceUri = elementAttributes[0].Namespace;
                    }
                }
            }
            else
            {
                // Two or more XmlElement attributes make the property a choice, which has no
                // single element name, so the display text is used instead.
                LocalName = Resources.ChoiceDisplayValue;
            }
        }

        /// <summary>
        /// Creates the child valued elements.
        /// </summary>
        /// <param name="elementAttributes">The element attributes.</param>
        private void Element(XmlElementAttribute[] elementAttributes)
        {
            // Checks for the wrapped-array layout first; otherwise the number of XmlElement
            // attributes picks between a plain element and a choice.
            List<string> types            = new List<string>();
            var          arrayAttribute   = Utility.GetAttribute<XmlArrayAttribute>(_property);
            var          arrayItem        = Utility.GetAttribute<XmlArrayItemAttribute>(_property);

            // Wrapped array: this property becomes the wrapper element, named by XmlArray if
            // present, and each XmlArrayItem attribute yields one child.
            if (arrayItem != null)
            {
                _realChildren = new List<SchemaObjectInfo>();

                LocalName = _property.Name;

                if (arrayAttribute != null)
                {
                    if (!string.IsNullOrEmpty(arrayAttribute.ElementName))
                    {
                        LocalName = arrayAttribute.ElementName;
                    }

                    if (!string.IsNullOrEmpty(arrayAttribute.Namespace))
                    {
                        NamespaceUri = arrayAttribute.Namespace;
                    }
                }

                // The wrapper occurs once and the items repeat, which is why item children are
                // created with isRepeating true.
                _isRepeating = false;

                foreach (var attributed in Utility.GetAttributesWithUnknowns<XmlArrayItemAttribute>(_property))
                {
                    // A typeof argument on the XmlArrayItem names the item type; without one, the
                    // property's own type is used. SingleOrDefault throws if more than one
                    // argument is a typeof expression.
                    var typeExpression = attributed.Unknowns.SingleOrDefault(arg => arg.Value is CodeTypeOfExpression);
                    var actualType = typeExpression == null ? _property.Type : ((CodeTypeOfExpression)typeExpression.Value).Type;
                    var type = LookupType(actualType.BaseType);

                    // Items without their own ElementName or Namespace take the wrapper's.
                    string localName  = LocalName;
                    string ns         = NamespaceUri;

                    if (!string.IsNullOrEmpty(attributed.Value.ElementName))
                    {
                        localName = attributed.Value.ElementName;
                    }

                    if (!string.IsNullOrEmpty(attributed.Value.Namespace))
                    {
                        ns = attributed.Value.Namespace;
                    }

                    if (type != null)
                    {
                        _realChildren.Add(new SchemaType(this, type, localName, ns, false, true));
                    }
                    else
                    {
                        // An item type with no generated declaration, such as string, gets a
                        // synthesized array-typed property with an XmlElement attribute holding
                        // the item's name and namespace. The nested SchemaPropertyInfo therefore
                        // sees an array without XmlArrayItem and marks it repeating. Example:
                        // [XmlArray("list"), XmlArrayItem("id")] string[] Ids gives a wrapper
                        // "list" with one repeating child.
                        var prop = new CodeMemberProperty();

                        prop.Type = new CodeTypeReference(actualType, 1);

                        var attr = new CodeAttributeDeclaration(new CodeTypeReference("System.Xml.Serialization.XmlElementAttribute"));
                        attr.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression(localName)));
                        attr.Arguments.Add(new CodeAttributeArgument("Namespace", new CodePrimitiveExpression(ns)));
                        prop.CustomAttributes.Add(attr);

                        _realChildren.Add(new SchemaPropertyInfo(this, prop));
                    }
                }
            }
            else
            {
                LocalName = _property.Name;

                if (elementAttributes.Length < 2)
                {
                    types.Add(_property.Type.BaseType);

                    if (elementAttributes.Length == 1)
                    {
                        if (!string.IsNullOrEmpty(elementAttributes[0].ElementName))
                        {
                            LocalName = elementAttributes[0].ElementName;
                        }

                        if (!string.IsNullOrEmpty(elementAttributes[0].Namespace))
                        {
                            NamespaceUri = elementAttributes[0].Namespace;
                        }
                    }

                    _realChildren = new List<SchemaObjectInfo>();

                    // There is at most one child: the property's type, wrapped as a SchemaType
                    // only when it resolves to a generated declaration. Primitive-typed properties
                    // get none and become leaves.
                    var type = LookupType(_property.Type.BaseType);

                    // Taken from the array rank alone, because this branch is reached only without
                    // an XmlArrayItem attribute.
                    _isRepeating = (_property.Type.ArrayRank > 0);

                    if (type != null)
                    {
                        _realChildren.Add(new SchemaType(this, type, LocalName, NamespaceUri, false, _isRepeating));
                    }
                }
                else
                {
                    // Choice: one child per XmlElement attribute whose type resolves. Options with
                    // unresolved types, such as primitives, are left out, and every option takes
                    // this property's current repeat flag.
                    _realChildren = new List<SchemaObjectInfo>();

                    foreach (var attributeed in Utility.GetAttributesWithUnknowns<XmlElementAttribute>(_property))
                    {
                        var typeExpression = attributeed.Unknowns.SingleOrDefault(arg => arg.Value is CodeTypeOfExpression);
                        var actualType     = typeExpression == null ? _property.Type : ((CodeTypeOfExpression) typeExpression.Value).Type;
                        var type           = LookupType(actualType.BaseType);

                        string localName = LocalName;
                        string ns = NamespaceUri;

                        if (!string.IsNullOrEmpty(attributeed.Value.ElementName))
                        {
                            localName = attributeed.Value.ElementName;
                        }

                        if (!string.IsNullOrEmpty(attributeed.Value.Namespace))
                        {
                            ns = attributeed.Value.Namespace;
                        }

                        if (type != null)
                        {
                            _realChildren.Add(new SchemaType(this, type, localName, ns, false, _isRepeating));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the child valued attributes.
        /// </summary>
        /// <param name="attributeAttribute">The attribute attribute.</param>
        private void Attribute(XmlAttributeAttribute attributeAttribute)
        {
            // Attributes have no child nodes, so _realChildren is made empty, which also sends
            // OnXPathRequest down its own-step path. Unlike the constructor, this replaces the
            // namespace only when it is nonempty.
            _isAttribute = true;
            LocalName    = _property.Name;
            _realChildren = new List<SchemaObjectInfo>();

            if (!string.IsNullOrEmpty(attributeAttribute.AttributeName))
            {
                LocalName = attributeAttribute.AttributeName;
            }

            if (!string.IsNullOrEmpty(attributeAttribute.Namespace))
            {
                NamespaceUri = attributeAttribute.Namespace;
            }
        }

        public override string ToString()
        {
            if (_isAttribute)
            {
                return Utility.F("@{0}", LocalName);
            }

            return LocalName;
        }

        protected override SchemaObjectInfo[] OnGetChildren()
        {
            // Each call rebuilds _realChildren from the attributes.
            var attribute      = Utility.GetAttribute<XmlAttributeAttribute>(_property);

            if (attribute != null)
            {
                Attribute(attribute);
            }
            else
            {
                var elements   = Utility.GetAttributes<XmlElementAttribute>(_property);

                Element(elements);
            }

            var array     = Utility.GetAttribute<XmlArrayItemAttribute>(_property);

            // Wrapped arrays show their items directly, even when there is only one.
            if (array != null)
            {
                return _realChildren.ToArray();
            }

            // A single child is the type behind a plain property. It is marked Exclude and its own
            // children are returned, so the tree skips the type node. Example: a property Address
            // Home lists the properties of Address directly under Home. With no children, an empty
            // array is returned.
            if (_realChildren.Count == 1)
            {
                _realChildren[0].Exclude = true;

                return _realChildren[0].Children;
            }

            return _realChildren.ToArray();
        }

        protected internal override void OnXPathRequest(AbstractXPath xpath)
        {
            var array     = Utility.GetAttribute<XmlArrayItemAttribute>(_property);

            // Wrapped arrays, attributes, primitive leaves and properties whose children were
            // never built add their own step, named by this node.
            if (array != null || _realChildren == null || _realChildren.Count == 0)
            {
                if (_isAttribute == true)
                {
                    xpath.AddLast(new AttributeAxisXPathNode(NamespaceUri, LocalName));
                }
                else
                {
                    xpath.AddLast(new ElementAxisXPathNode(NamespaceUri, LocalName, _isRepeating));
                }
            }
            else if (_realChildren != null || _realChildren.Count == 1)
            {
                // Otherwise the first child adds the step. For a plain property, that child is the
                // SchemaType created with this property's name, namespace and repeat flag; for a
                // choice, it is the first option.
                _realChildren[0].OnXPathRequest(xpath);
            }

            base.OnXPathRequest(xpath);
        }
    }
}
