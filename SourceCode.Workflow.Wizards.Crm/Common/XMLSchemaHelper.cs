/*
 * Builds an XML Schema object model in memory and turns it into text. CreateBlankSchema makes a
 * schema whose root element holds an anonymous complex type with an empty sequence, and hands that
 * root back through its out parameter. AddGroup nests further elements of the same shape, and
 * AddElementField and AddAttributeField attach typed leaves to a parent element. The add methods
 * reach into that complex type and sequence shape, so parents are expected to come from
 * CreateBlankSchema or AddGroup. MapSPtoSchemaType supplies the XSD type names passed to the add
 * methods, and GetSchemaString serializes the finished schema.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.IO;

namespace SourceCode.Workflow.Wizards.Crm.Common
{
    /// <summary>
    /// Every member is static and the class keeps no state, so calls share only the schema objects
    /// passed between them.
    /// </summary>
    public class XMLSchemaHelper
    {
        /// <summary>
        /// Adds a group to the schema, with specific indicators
        /// </summary>
        /// <param name="name"></param>
        /// <param name="repeating"></param>
        /// <param name="required"></param>
        internal static XmlSchemaObject AddGroup(XmlSchemaObject parent, string name, bool repeating = false, bool required = false, bool isRootElement = false)
        {
            // The new element gets an anonymous complex type whose particle is a sequence, so
            // later AddGroup or AddElementField calls can append children to it.
            XmlSchemaElement element = new XmlSchemaElement();
            element.Name = name;
            if (repeating)
                element.MaxOccursString = "unbounded";
            // isRootElement forces MinOccurs to 0 even when required is true; for example required
            // true with isRootElement true still yields 0.
            if (required && !isRootElement)
                element.MinOccurs = 1;
            else
                element.MinOccurs = 0;
            XmlSchemaComplexType complexType = new XmlSchemaComplexType();
            XmlSchemaSequence sequence = new XmlSchemaSequence();
            complexType.Particle = sequence;
            element.SchemaType = complexType;
            // A schema parent receives the element as a top-level item. An element parent must
            // already have an inline complex type with a sequence particle, or a cast gives null
            // and the Add call throws. Any other parent leaves the element unattached, though it
            // is still returned.
            if (parent is XmlSchema)
                (parent as XmlSchema).Items.Add(element);
            else if (parent is XmlSchemaElement)
                (((parent as XmlSchemaElement).SchemaType as XmlSchemaComplexType).Particle as XmlSchemaSequence).Items.Add(element);
            return element;
        }

        /// <summary>
        /// Adds an element field to the schema, with specific type.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="repeating"></param>
        /// <param name="required"></param>
        internal static XmlSchemaObject AddElementField(XmlSchemaObject parent, string name, string type, bool repeating = false, bool required = false, string defaultValue = null)
        {
            XmlSchemaElement element = new XmlSchemaElement();
            element.Name = name;
            // type is an XSD built-in name such as "string" or "dateTime", qualified with the XML
            // Schema namespace so it refers to the built-in type.
            element.SchemaTypeName = new System.Xml.XmlQualifiedName(type, "http://www.w3.org/2001/XMLSchema");
            // "unbounded" lets the element repeat any number of times; when repeating is false
            // MaxOccurs keeps its default.
            if (repeating)
                element.MaxOccursString = "unbounded";
            if (required)
                element.MinOccurs = 1;
            else
                element.MinOccurs = 0;

            // A null or empty defaultValue leaves DefaultValue unset.
            if (!string.IsNullOrEmpty(defaultValue))
                element.DefaultValue = defaultValue;

            if (parent is XmlSchemaElement)
            {
                XmlSchemaElement parentElement = parent as XmlSchemaElement;
                // The inline SchemaType is used when present; otherwise ElementSchemaType, which
                // the framework fills in only once the schema has been compiled.
                if (parentElement.SchemaType != null)
                    ((parentElement.SchemaType as XmlSchemaComplexType).Particle as XmlSchemaSequence).Items.Add(element);
                else
                    ((parentElement.ElementSchemaType as XmlSchemaComplexType).Particle as XmlSchemaSequence).Items.Add(element);
            }

            return element;
        }

        /// <summary>
        /// Adds an attribute field to the schema, with specific type.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="required"></param>
        internal static XmlSchemaObject AddAttributeField(XmlSchemaObject parent, string name, string type, bool required, string defaultValue = null)
        {
            XmlSchemaAttribute attribute = new XmlSchemaAttribute();
            attribute.Name = name;
            attribute.SchemaTypeName = new System.Xml.XmlQualifiedName(type, "http://www.w3.org/2001/XMLSchema");

            // A null or empty defaultValue leaves the attribute with no default.
            if (!string.IsNullOrEmpty(defaultValue))
                attribute.DefaultValue = defaultValue;


            if (parent is XmlSchemaElement)
            {
                XmlSchemaElement parentElement = parent as XmlSchemaElement;
                // With no inline type, the element's named type becomes the base of a
                // simple-content extension that carries the attribute. For example, an element
                // typed xs:string becomes a complex type extending xs:string. SchemaTypeName is
                // cleared because an element cannot have both a type name and an inline type.
                if (parentElement.SchemaType == null)
                {
                    // 1. If is null, simply set it
                    XmlSchemaComplexType complexType = new XmlSchemaComplexType();
                    XmlSchemaSimpleContent simpleContent = new XmlSchemaSimpleContent();
                    XmlSchemaSimpleContentExtension extension = new XmlSchemaSimpleContentExtension();
                    extension.BaseTypeName = parentElement.SchemaTypeName;
                    parentElement.SchemaTypeName = null;
                    simpleContent.Content = extension;
                    complexType.ContentModel = simpleContent;
                    parentElement.SchemaType = complexType;
                    extension.Attributes.Add(attribute);
                }
                else if (parentElement.SchemaType is XmlSchemaSimpleType)
                {
                    // 2. If is a simple type, then create a complex type, with a simple content, and add this attribute                    
                    XmlSchemaComplexType complexType = new XmlSchemaComplexType();
                    // This builds the same simple-content extension as the branch above, taking
                    // SchemaTypeName as the base and replacing the inline simple type.
                    XmlSchemaSimpleContent simpleContent = new XmlSchemaSimpleContent();
                    XmlSchemaSimpleContentExtension extension = new XmlSchemaSimpleContentExtension();
                    extension.BaseTypeName = parentElement.SchemaTypeName;
                    parentElement.SchemaTypeName = null;
                    simpleContent.Content = extension;
                    complexType.ContentModel = simpleContent;
                    parentElement.SchemaType = complexType;
                    extension.Attributes.Add(attribute);

                }
                else if (parentElement.SchemaType is XmlSchemaComplexType)
                {
                    // 3. If is a complexType, check the contentModel type.
                    //3.1 if is null, simply add it
                    // 3.2 if is xmlSchemaComplexType and SimpleContent, add it to the extensions
                    XmlSchemaComplexType p = parentElement.SchemaType as XmlSchemaComplexType;
                    if (p != null)
                    {
                        // Simple content takes the attribute on its extension; the cast assumes an
                        // extension rather than a restriction. Otherwise the attribute goes
                        // directly on the complex type, which is the case for elements made by
                        // CreateBlankSchema or AddGroup.
                        XmlSchemaSimpleContent simpleContent = p.ContentModel as XmlSchemaSimpleContent;
                        if (simpleContent != null)
                            (simpleContent.Content as XmlSchemaSimpleContentExtension).Attributes.Add(attribute);
                        else p.Attributes.Add(attribute);
                    }

                }
            }
            // A parent that is not an element leaves the attribute unattached, though it is still
            // returned.
            return attribute;
        }

        /// <summary>
        /// Gets the current schema, as a string variable
        /// </summary>
        /// <param name="schema"></param>
        /// <returns></returns>
        internal static string GetSchemaString(XmlSchema schema)
        {
            StringWriter textWriter = new StringWriter();
            // Write serializes the object model as XSD text into the writer, which is then read
            // back as the returned string.
            schema.Write(textWriter);
            textWriter.Flush();
            string outXmlData = textWriter.ToString();
            textWriter.Close();
            return outXmlData;
        }

        /// <summary>
        /// Creates a schema, with the root element set by default
        /// </summary>
        /// <param name="rootElementName"></param>
        /// <returns></returns>
        internal static XmlSchema CreateBlankSchema(string rootElementName, out XmlSchemaElement rootElement)
        {
            XmlSchema schema = new XmlSchema();
            XmlSchemaComplexType complexType = new XmlSchemaComplexType();
            XmlSchemaSequence sequence = new XmlSchemaSequence();
            complexType.Particle = sequence;
            rootElement = new XmlSchemaElement();
            rootElement.SchemaType = complexType;
            rootElement.Name = rootElementName;
            // The root is both a top-level schema item and the out value, so callers can pass it
            // straight in as the parent for the add methods.
            schema.Items.Add(rootElement);
            return schema;
        }

        /// <summary>
        /// Maps the SP to schema type.
        /// </summary>
        /// <param name="spType">Type of the sp.</param>
        /// <returns></returns>
        internal static string MapSPtoSchemaType(string spType)
        {
            string type=string.Empty;
            // Lowercasing makes the match case-insensitive, so "DateTime" and "datetime" both give
            // "dateTime"; a null spType throws here.
            switch (spType.ToLower())
            {
                case "text":
                case "note":
                case "choice":
                case "lookup":
                case "user":
                case "url":
                    type = "string";
                    break;
                case "number":
                case "currency":
                    type = "decimal";
                    break;
                case "datetime":
                    type = "dateTime";
                    break;
                case "yesno":
                    type = "boolean";
                    break;
                // Unrecognized names get "string", the same as the explicit text-like group, so
                // the result is never empty.
                default:
                    type = "string";
                    break;
            }
            return type;
        }
    }
}
