using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace SourceCode.MelneLin.Common
{
    /// <summary>
    /// The user's studio profile: layout and history kept between sessions.
    /// </summary>
    [XmlRoot("MelneLinProfile")]
    public class MelneLinProfileConfiguration
    {
        private List<string> _urlHistory = new List<string>();

        /// <summary>
        /// Position of the main splitter; 0 when never saved.
        /// </summary>
        public int SplitterDistance { get; set; }

        /// <summary>
        /// Site addresses the user has entered, most recent last.
        /// </summary>
        public List<string> URLHistory
        {
            get { return _urlHistory; }
            set { _urlHistory = value ?? new List<string>(); }
        }
    }

    /// <summary>
    /// Reads and writes the profile file.
    /// </summary>
    public static class Shared
    {
        private static readonly XmlSerializer _profileSerializer = new XmlSerializer(typeof(MelneLinProfileConfiguration));
        private static string _profilePath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            Path.Combine("SourceCode", Path.Combine("MelneLin", "MelneLinProfile.xml")));

        /// <summary>
        /// Serializer of the profile; building it is costly, so the studio forces it while the
        /// splash is on screen.
        /// </summary>
        public static XmlSerializer MelneLinProfileConfigurationSerializer
        {
            get { return _profileSerializer; }
        }

        /// <summary>
        /// The profile file, under the user's application data folder.
        /// </summary>
        public static string ProfileConfigurationPath
        {
            get { return _profilePath; }
            set { _profilePath = value; }
        }

        /// <summary>
        /// The saved profile, or a new one when none was saved.
        /// </summary>
        public static MelneLinProfileConfiguration LoadConfig()
        {
            if (!File.Exists(_profilePath))
                return new MelneLinProfileConfiguration();
            using (FileStream stream = File.OpenRead(_profilePath))
            {
                return (MelneLinProfileConfiguration)_profileSerializer.Deserialize(stream);
            }
        }

        public static void SaveConfig(MelneLinProfileConfiguration configuration)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_profilePath));
            using (FileStream stream = File.Create(_profilePath))
            {
                _profileSerializer.Serialize(stream, configuration);
            }
        }
    }
}
