/*
 * Configuration element with a required "name" attribute that doubles as its key.
 * NamedElementCollectionBase reads Name to key its children, so each name must be unique within
 * one collection.
 */
using System;
using System.Configuration;

namespace SourceCode.Management.Plugins
{
    public class NamedElement : ConfigurationElement
    {
        public NamedElement()
        {
        }

        public NamedElement(String name)
        {
            Name = name;
        }

        [ConfigurationProperty("name", IsKey = true, IsRequired = true)]
        public String Name
        {
            get { return (String)this["name"]; }
            set { this["name"] = value; }
        }
    }
}
