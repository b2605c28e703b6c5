/*
 * Save and Load move the whole dictionary through one list property, and Load does nothing when
 * that property is missing. BuildXmlFieldPart turns the entries into a single SolriVo of XML parts
 * under a ResourceLookup root element. Clone builds a new dictionary with each value cloned.
 */
namespace SourceCode.Workflow.Design.Exchange
{
    using SourceCode.Framework;
    using SourceCode.Workflow.Authoring;
    using System.Linq;
    using SourceCode.Workflow.Design.Common.Extensions;
    /// <summary>
    /// Dictionary of SolriVo values keyed by resource name, saved under a single list property.
    /// </summary>
    public class ResourceLookup : PersistableObjectDictionary<SolriVo>
    {
        public const string StrResourceLookup = "ResourceLookup";

        public void Save(ISerializationInfo content)
        {
            content.SetListPropertyIfNotEmpty(StrResourceLookup, this);
        }


        public void Load(ISerializationInfo content)
        {
            if (content.HasProperty(StrResourceLookup)) content.GetListOfNonPublicPersitableObject(StrResourceLookup, this, GetInstanceHandler);
        }

        public SolriVo BuildXmlFieldPart()
        {

            XmlPartWriter writer = new XmlPartWriter();
            writer.WriteStartElement(ResourceLookup.StrResourceLookup);
            foreach (PersistableObjectDictionaryEntry entry in this)
            {
                SolriVo field = (SolriVo)entry.Value;
                // Keys without "Other" write the value's parts directly as the element content.
                // Keys containing "Other" instead get one child element per part.
                if (entry.Key.Contains("Other") == false)
                {
                    writer.WriteStartElement(entry.Key);
                    writer.WriteValue(field.Parts.ToArray());
                    writer.WriteEndElement();
                }
                else
                {
                    // The child element name comes from the key. For example "OtherAttendees"
                    // becomes "Attendee": trailing 's' characters are trimmed, and then "Other"
                    // is removed.
                    string keyName = entry.Key.TrimEnd('s').Replace("Other", "");
                    writer.WriteStartElement(entry.Key);
                    // Parts are read from a clone, so the writer receives copies rather than the
                    // stored parts.
                    foreach (SolriVoPart part in field.Clone<SolriVo>().Parts)
                    {
                        writer.WriteElementValue(keyName, part);
                    }
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
            // The parts collected by the writer become the returned SolriVo.
            return new SolriVo(writer.Parts);
        }
        public ResourceLookup Clone()
        {
            ResourceLookup tempNew = new ResourceLookup();
            foreach (PersistableObjectDictionaryEntry entry in this)
            {
                // Keys are reused as they are, while values are cloned so that edits to the copy
                // don't reach the original.
                tempNew[entry.Key] = entry.Value.Clone<SolriVo>();
            }
            return tempNew;
        }
    }
}
