using System;
using System.Collections.Generic;

namespace SourceCode.Workflow.Common.Exchange
{
    /// <summary>
    /// This class keeps a copy of the available providers and their resources.
    /// </summary>
    public class ResourceLookupDictionary : Dictionary<string, string>
    {

        /// <summary>
        /// This method is used to load the resource lookup from an xml definition
        /// </summary>
        public ResourceLookupDictionary(string resourceLookupXml)
        {
            // The XML is read on construction; malformed input throws from LoadXml.
            LoadFromXml(resourceLookupXml);
        }

        /// <summary>
        /// This method loads the resource lookup table from an xml definition.
        /// </summary>
        public void LoadFromXml(string resourceLookupXml)
        {
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            // No resolver, so external entities and DTD references are not fetched.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(resourceLookupXml);
            //Read all the entries of the first resource lookup that are not yet present
            System.Xml.XmlNodeList resourceLookups = xmlDoc.GetElementsByTagName("ResourceLookup");
            if (resourceLookups.Count > 0)
            {
                System.Xml.XmlNode resourceLookup = resourceLookups[0];
                // Only the first ResourceLookup element is read; child node names become keys.
                foreach (System.Xml.XmlNode node in resourceLookup)
                {
                    // The first occurrence of a name wins; later duplicates and names already
                    // present are skipped.
                    if (!this.ContainsKey(node.Name))
                    {
                        this.Add(node.Name, node.InnerText);
                    }
                }
            }
        }

        /// <summary>
        /// Helper method to find the key for the first value in  the lookup dictionary. If the value is not in the dictionary
        /// the method returns the original value
        /// </summary>
        public string GetFirstKeyFromValue(string value)
        {
            // ContainsValue is a case-sensitive precheck, so a value differing only in case falls
            // through and is returned unchanged.
            if (this.ContainsValue(value))
            {
                foreach (string key in this.Keys)
                {
                    // Returns the first key in enumeration order whose text matches ignoring case.
                    if (string.Compare(this[key], value, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return key;
                    }
                }
            }
            return value;
        }
    }

}
