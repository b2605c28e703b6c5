/*
 * Keeps a string-keyed dictionary of SolriVo values that is saved and loaded as one list property
 * and can be turned into a single XML fragment value. BuildXmlFieldPart wraps all entries in an
 * AdditionalProperties element and writes one child per entry. Keys containing Other get one
 * repeated grandchild per part instead of a single value. Clone copies each value into a new
 * dictionary.
 */
using System;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.Common.Extensions;
using System.Linq;
using System.Xml.Serialization;
using SourceCode.SmartObjects.Client;

namespace SourceCode.Workflow.Design.ActiveDirectory
{
    [Serializable]
    public class AdditionalProperties : PersistableObjectDictionary<SolriVo>
    {
        public const string StrAdditionalProperties = "AdditionalProperties";

        /// <summary>
        /// Saves the additional properties.
        /// </summary>
        /// <param name="content"></param>
        public void Save(ISerializationInfo content)
        {
            content.SetListPropertyIfNotEmpty(StrAdditionalProperties, this);
        }


        /// <summary>
        /// Loads the additional properties.
        /// </summary>
        /// <param name="content"></param>
        public void Load(ISerializationInfo content)
        {
            // Leaves the dictionary as it is when no saved entry exists.
            if (content.HasProperty(StrAdditionalProperties))
                content.GetListOfNonPublicPersitableObject(StrAdditionalProperties, this, PersistableObjectDictionary<SolriVo>.GetInstanceHandler);
        }

        public SolriVo BuildXmlFieldPart()
        {
            var xw = new XmlPartWriter();
            xw.WriteStartElement(StrAdditionalProperties);
            foreach (PersistableObjectDictionaryEntry entry in this)
            {
                var field = (SolriVo)entry.Value;

                // The check is case-sensitive and matches Other anywhere in the key. Other keys
                // become one element whose value holds all parts, each decorated with brackets and
                // quotes.
                if (!entry.Key.Contains("Other"))
                {
                    xw.WriteStartElement(entry.Key);
                    xw.WriteValue(field.Parts.ToArray().Select(p => new DecoratorPart(p, DecoratorPartOptions.Brackets | DecoratorPartOptions.Quotes)).ToArray());
                    xw.WriteEndElement();
                }
                else
                {
                    // Builds the repeated child element name by stripping trailing s characters,
                    // then trailing e characters, then removing Other. For example, OtherAddresses
                    // becomes OtherAddresse, then OtherAddress, then Address; TrimEnd removes
                    // every trailing repeat, not just one.
                    var name = entry.Key.TrimEnd('s').TrimEnd('e').Replace("Other", "");
                    xw.WriteStartElement(entry.Key);
                    foreach (SolriVoPart part in field.Clone<SolriVo>().Parts)
                    {
                        xw.WriteElementValue(name, new DecoratorPart(part, DecoratorPartOptions.Brackets | DecoratorPartOptions.Quotes));
                    }
                    xw.WriteEndElement();
                }
            }
            xw.WriteEndElement();
            // The whole fragment, including the outer element, is returned as one SolriVo built
            // from the writer's parts.
            return new SolriVo(xw.Parts);
        }

        public AdditionalProperties Clone()
        {
            var cloned = new AdditionalProperties();
            foreach (PersistableObjectDictionaryEntry entry in this)
            {
                // Keys are reused while each value is cloned, so the copy shares no SolriVo with
                // this dictionary.
                cloned[entry.Key] = entry.Value.Clone<SolriVo>();
            }
            return cloned;
        }
    }
}
