/*
 * Turns a SmartObject's definition into text by way of XSLT. DiscoverSmO walks the object's
 * properties, methods and list methods and writes an XML description, using MapPropertyType to
 * name a C# type for each property. ApplyXSLT compiles a stylesheet given as a string and runs it
 * over an XML string, returning the output as text. GetResource reads an embedded assembly
 * resource into a string. The methods share no state, so they can be called in any order.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Xml.Xsl;
using SourceCode.Xml;
using System.Text;
using SourceCode.SmartObjects.Client;

namespace SmartObjectServiceTester
{
    class GenerateSmOClass_XSLT
    {
            /// <summary>
            /// Returns a C# type name as text for a SmartObject property type. Several types share
            /// a name: Text and Memo give "string", Number and Enum give "int", Date and DateTime
            /// give "DateTime", and Key and GloballyUniqueId give "Guid". Any value not listed also
            /// falls back to "string".
            /// </summary>
            public string MapPropertyType(PropertyType propertyType)
            {
                switch (propertyType)
                {
                    case PropertyType.Text:
                        return "string";
                    case PropertyType.Memo:
                        return "string";
                    case PropertyType.Number:
                        return "int";
                    case PropertyType.Decimal:
                        return "double";
                    case PropertyType.YesNo:
                        return "bool";
                    case PropertyType.DateTime:
                        return "DateTime";
                    case PropertyType.Enum:
                        return "int";
                    case PropertyType.Date:
                        return "DateTime";
                    case PropertyType.Time:
                        return "TimeSpan";
                    case PropertyType.Key:
                        return "Guid";
                    case PropertyType.GloballyUniqueId:
                        return "Guid";
                    default:
                        return "string";
                }

            }


            /// <summary>
            /// Compiles the stylesheet in strXslt and then transforms xml with it, collecting the
            /// output in a StringBuilder.
            /// </summary>
            internal string ApplyXSLT(string xml, string strXslt)
            {
                var xt = new XslCompiledTransform();
                using (var reader = XmlExtensions.CreateXmlReader(strXslt, true))
                    xt.Load(reader);

                var settings = new XmlWriterSettings();
                settings.CloseOutput = true;
                // Fragment conformance lets the output have no single root element or be mostly
                // text, which the default Document level would reject.
                settings.ConformanceLevel = ConformanceLevel.Fragment;

                // Use the XslCompiledTransform.Transform method that takes an 
                // XmlReader as input and an XmlWriter as output.
                StringBuilder sb = new StringBuilder();
                // Both writers are disposed before sb is read, so the XmlWriter has flushed its
                // buffered output into sb. Reading sb inside the block could miss the tail of the
                // output.
                using (StringWriter writer = new StringWriter(sb))
                using (XmlWriter w = XmlWriter.Create(writer, settings))
                {
                    using (XmlReader r = XmlExtensions.CreateXmlReader(xml, true))
                    {
                        xt.Transform(r, w);
                    }
                }                
                return sb.ToString();
            }

            /// <summary>
            /// Creates an xml from a SmartObject, describing its properties and methods, to be transformed into a class.
            /// </summary>
            /// <param name="smO"></param>
            /// <param name="classNamespace"></param>
            /// <returns>The xml describing the SmartObject</returns>
            internal string DiscoverSmO(SmartObject smO, string classNamespace)
            {
                // Builds a SmartObject root element with Name and Namespace attributes, holding a
                // Properties element followed by a Methods element. For example, an object
                // "Customer" with property "ID" of type Number becomes a Property element with
                // Name="ID", Type="int" and Unique="false".
                XmlDocument doc = new XmlDocument();              
                try
                {
                    // The utf-16 declaration matches the in-memory string returned through
                    // OuterXml, and it stays at the start of that output.
                    XmlDeclaration xmlDeclaration = doc.CreateXmlDeclaration("1.0", "utf-16", null);
                    doc.AppendChild(xmlDeclaration);
                    XmlElement rootElement = doc.CreateElement("SmartObject");
                    rootElement.SetAttribute("Name", smO.Name);
                    rootElement.SetAttribute("Namespace", classNamespace);

                    XmlElement xmlProperties = doc.CreateElement("Properties");
                    foreach (SmartProperty smProperty in smO.Properties)
                    {
                        XmlElement property = doc.CreateElement("Property");
                        property.SetAttribute("Name", smProperty.Name);
                        property.SetAttribute("Type", MapPropertyType(smProperty.Type));
                        // Unique is always written, as lowercase "true" or "false", so a
                        // stylesheet can test it against a literal without first checking that it
                        // exists.
                        if (smProperty.IsUnique == true)
                        {
                            property.SetAttribute("Unique", "true");
                        }
                        else
                        {
                            property.SetAttribute("Unique", "false");
                        }
                        xmlProperties.AppendChild(property);
                    }

                    XmlElement xmlMethods = doc.CreateElement("Methods");
                    // Ordinary methods and list methods go into the same Methods element as
                    // identical Method elements. Only their Type attribute, the enum name from
                    // ToString, tells them apart.
                    foreach (SmartMethod smMethod in smO.Methods)
                    {
                        XmlElement method = doc.CreateElement("Method");
                        method.SetAttribute("Name", smMethod.Name);
                        method.SetAttribute("Type", smMethod.Type.ToString());
                        xmlMethods.AppendChild(method);
                    }

                    foreach (SmartListMethod listMethod in smO.ListMethods)
                    {
                        XmlElement xmlMethod = doc.CreateElement("Method");
                        xmlMethod.SetAttribute("Name", listMethod.Name);
                        xmlMethod.SetAttribute("Type", listMethod.Type.ToString());
                        xmlMethods.AppendChild(xmlMethod);
                    }
                    rootElement.AppendChild(xmlProperties);
                    rootElement.AppendChild(xmlMethods);
                    // The root is attached only after its children are complete. It follows the
                    // declaration, so the document keeps the declaration first.
                    doc.AppendChild(rootElement);
                        
                    

                    return doc.OuterXml;
                }
                finally
                {
                    //Clean up
                    doc = null;
                }
            }

            /// <summary>
            /// Gets a string representing the embeded assembly resource (file).
            /// </summary>
            /// <param name="resourceName">Name of the resource.</param>
            /// <returns>String containing the file content</returns>
            internal static string GetResource(string resourceName)
            {                
                // resourceName must be the full manifest name of a resource in the executing
                // assembly. If no resource matches, the stream is null and the StreamReader
                // constructor throws an ArgumentNullException.
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
                {
                    using (TextReader tr = new StreamReader(stream))
                    {
                        // StreamReader detects a byte-order mark when present and otherwise
                        // decodes the bytes as UTF-8.
                        return tr.ReadToEnd();
                    }
                }
            }
    }
}
