/*
 * Holds named SolriVo values for a CRM attribute set, persists them as a list under one key, and
 * renders them as a single XML SolriVo. Save and Load share the key constant, so a dictionary
 * saved empty loads back empty. BuildXmlFieldPart walks the entries and writes each one as a child
 * of an outer "Attributes" element; keys containing "Other" become a wrapper of repeated elements.
 * Clone gives a copy whose values are separate SolriVo clones.
 */
using System.Linq;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.Crm
{
    /// <summary>
    /// Maps attribute names to SolriVo values. It is persisted as a list under "Attributes", and an
    /// empty dictionary is not written.
    /// </summary>
    public class AttributesProperty : PersistableObjectDictionary<SolriVo>
    {
        public const string StrAdditionalProperties = "Attributes";

        public void Save(ISerializationInfo content)
        {
            content.SetListPropertyIfNotEmpty(StrAdditionalProperties, this);
        }

        public void Load(ISerializationInfo content)
        {
            if (content.HasProperty(StrAdditionalProperties))
            {
                // Entries are filled into this instance through GetInstanceHandler; when the key
                // is absent the dictionary is left unchanged.
                content.GetListOfNonPublicPersitableObject(StrAdditionalProperties, this, GetInstanceHandler);
            }
        }

        // Builds an xml field containing one element per attribute
        public SolriVo BuildXmlFieldPart()
        {
            var writer = new XmlPartWriter();
            writer.WriteStartElement(StrAdditionalProperties);

            foreach (PersistableObjectDictionaryEntry entry in this)
            {
                var field = (SolriVo)entry.Value;

                if (!entry.Key.Contains("Other"))
                {
                    writer.WriteStartElement(entry.Key);
                    // Each part of the value is wrapped with XmlEncode and NullAsEmpty and written
                    // as the element's content.
                    writer.WriteValue(field.Parts.ToArray()
                        .Select(p => new DecoratorPart(p, DecoratorPartOptions.XmlEncode | DecoratorPartOptions.NullAsEmpty))
                        .ToArray());
                    writer.WriteEndElement();
                }
                else
                {
                    // The child name comes from the key: "OtherAddresses" trims trailing s to
                    // "OtherAddresse", trailing e to "OtherAddress", then drops "Other" to give
                    // "Address"; "OtherEmails" gives "Email".
                    var elementName = entry.Key.TrimEnd('s').TrimEnd('e').Replace("Other", "");
                    writer.WriteStartElement(entry.Key);
                    // Each part of a copy of the value becomes its own child, so three parts under
                    // "OtherAddresses" yield three "Address" elements inside it.
                    foreach (SolriVoPart part in field.Clone<SolriVo>().Parts)
                    {
                        writer.WriteElementValue(elementName, new DecoratorPart(part, DecoratorPartOptions.XmlEncode | DecoratorPartOptions.NullAsEmpty));
                    }
                    writer.WriteEndElement();
                }
            }

            writer.WriteEndElement();
            return new SolriVo(writer.Parts);
        }

        public AttributesProperty Clone()
        {
            var result = new AttributesProperty();
            foreach (PersistableObjectDictionaryEntry entry in this)
            {
                // Keys are kept but every value is cloned, so editing the copy does not change
                // this dictionary.
                result[entry.Key] = entry.Value.Clone<SolriVo>();
            }
            return result;
        }
    }
}
