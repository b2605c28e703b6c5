using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace SourceCode.MelneLin.Environment
{
    /// <summary>A guide template: the comma-separated guide folders shown for a kind of process.</summary>
    public class Template
    {
        public Template()
        {
        }

        public Template(string name, string guides)
        {
            Name = name;
            Guides = guides;
        }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Guides { get; set; }
    }

    /// <summary>The guide templates by name (case-insensitive); null for an unknown name.</summary>
    public class TemplateCollection : List<Template>
    {
        public Template this[string name]
        {
            get { return Find(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }

    /// <summary>
    /// Which guides the studio shows: the intro guides when no process is open, and per kind of
    /// process (the process's MetaData names the template) the guides of its template. Read from
    /// the guides folder beside the studio (Guides/MelneLinGuides.xml).
    /// </summary>
    [XmlRoot("MelneLinGuides")]
    public class MelneLinGuidesConfiguration
    {
        private static readonly XmlSerializer _serializer = new XmlSerializer(typeof(MelneLinGuidesConfiguration));

        public MelneLinGuidesConfiguration()
        {
            IntroGuide = new Template(string.Empty, string.Empty);
            Templates = new TemplateCollection();
        }

        public Template IntroGuide { get; set; }

        [XmlArrayItem("Template")]
        public TemplateCollection Templates { get; set; }

        /// <summary>The configuration in the file; an empty one when the file does not exist.</summary>
        public static MelneLinGuidesConfiguration Load(string path)
        {
            if (!File.Exists(path))
                return new MelneLinGuidesConfiguration();
            using (FileStream stream = File.OpenRead(path))
            {
                return (MelneLinGuidesConfiguration)_serializer.Deserialize(stream);
            }
        }
    }
}
