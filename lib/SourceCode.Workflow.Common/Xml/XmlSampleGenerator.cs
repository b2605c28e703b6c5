using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;

namespace SourceCode.Workflow.Common.Xml
{
    /// <summary>
    /// Writes a sample document of a schema: the root element (the named one, or the schema's
    /// first global element), every element and attribute its types allow, repeated elements
    /// ListLength times, and a sample value of each simple type.
    /// </summary>
    public class XmlSampleGenerator
    {
        private const int MaxDepth = 12;
        private readonly XmlSchemaSet _schemas = new XmlSchemaSet();
        private readonly XmlQualifiedName _root;

        public XmlSampleGenerator(XmlSchema schema, XmlQualifiedName root)
        {
            _schemas.XmlResolver = null;
            _schemas.Add(schema);
            _schemas.Compile();
            _root = root;
            ListLength = 1;
        }

        /// <summary>How many times an element that may repeat is written.</summary>
        public int ListLength { get; set; }

        public void WriteXml(XmlWriter writer)
        {
            XmlSchemaElement root = _root == null || _root.IsEmpty
                ? _schemas.GlobalElements.Values.Cast<XmlSchemaElement>().FirstOrDefault()
                : (XmlSchemaElement)_schemas.GlobalElements[_root];
            if (root == null)
                throw new InvalidOperationException("The schema has no root element.");
            writer.WriteStartDocument();
            WriteElement(writer, root, 0);
            writer.WriteEndDocument();
            writer.Flush();
        }

        private void WriteElement(XmlWriter writer, XmlSchemaElement element, int depth)
        {
            XmlQualifiedName name = element.QualifiedName;
            writer.WriteStartElement(name.Name, name.Namespace);
            XmlSchemaComplexType complex = element.ElementSchemaType as XmlSchemaComplexType;
            if (complex == null)
            {
                writer.WriteString(SampleValue(element.ElementSchemaType as XmlSchemaSimpleType));
            }
            else
            {
                foreach (XmlSchemaAttribute attribute in complex.AttributeUses.Values)
                    if (attribute.Use != XmlSchemaUse.Prohibited)
                        writer.WriteAttributeString(attribute.QualifiedName.Name, attribute.QualifiedName.Namespace, SampleValue(attribute.AttributeSchemaType));
                if (complex.ContentType == XmlSchemaContentType.TextOnly)
                    writer.WriteString(SampleValue(complex.Datatype == null ? null : XmlSchemaType.GetBuiltInSimpleType(complex.Datatype.TypeCode)));
                else if (depth < MaxDepth)
                    WriteParticle(writer, complex.ContentTypeParticle, depth + 1);
            }
            writer.WriteEndElement();
        }

        private void WriteParticle(XmlWriter writer, XmlSchemaParticle particle, int depth)
        {
            int count = particle.MaxOccurs > 1 ? Math.Max(ListLength, (int)Math.Min(particle.MinOccurs, int.MaxValue)) : 1;
            for (int i = 0; i < count; i++)
            {
                XmlSchemaElement element = particle as XmlSchemaElement;
                if (element != null)
                {
                    WriteElement(writer, element, depth);
                    continue;
                }
                XmlSchemaChoice choice = particle as XmlSchemaChoice;
                if (choice != null)
                {
                    XmlSchemaParticle first = choice.Items.OfType<XmlSchemaParticle>().FirstOrDefault();
                    if (first != null)
                        WriteParticle(writer, first, depth);
                    continue;
                }
                XmlSchemaGroupBase group = particle as XmlSchemaGroupBase;
                if (group != null)
                    foreach (XmlSchemaParticle item in group.Items.OfType<XmlSchemaParticle>())
                        WriteParticle(writer, item, depth);
            }
        }

        private static string SampleValue(XmlSchemaSimpleType type)
        {
            if (type == null)
                return string.Empty;
            XmlSchemaSimpleTypeRestriction restriction = type.Content as XmlSchemaSimpleTypeRestriction;
            if (restriction != null)
            {
                XmlSchemaEnumerationFacet first = restriction.Facets.OfType<XmlSchemaEnumerationFacet>().FirstOrDefault();
                if (first != null)
                    return first.Value;
            }
            switch (type.TypeCode)
            {
                case XmlTypeCode.Boolean: return "true";
                case XmlTypeCode.Date: return "2000-01-01";
                case XmlTypeCode.DateTime: return "2000-01-01T00:00:00";
                case XmlTypeCode.Time: return "00:00:00";
                case XmlTypeCode.Decimal:
                case XmlTypeCode.Double:
                case XmlTypeCode.Float: return "1.5";
                case XmlTypeCode.Integer:
                case XmlTypeCode.Int:
                case XmlTypeCode.Long:
                case XmlTypeCode.Short:
                case XmlTypeCode.Byte:
                case XmlTypeCode.NonNegativeInteger:
                case XmlTypeCode.PositiveInteger:
                case XmlTypeCode.UnsignedInt:
                case XmlTypeCode.UnsignedLong:
                case XmlTypeCode.UnsignedShort:
                case XmlTypeCode.UnsignedByte: return "1";
                default: return "text";
            }
        }
    }
}
