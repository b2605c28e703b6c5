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

}

namespace SourceCode.MelneLin
{
    using SourceCode.MelneLin.Common;

    /// <summary>
    /// Helpers of the studio and its plug-ins: the user's profile file, text files, and the
    /// environment library's SharePoint site.
    /// </summary>
    public static class Shared
    {
        private static readonly XmlSerializer _profileSerializer = new XmlSerializer(typeof(MelneLinProfileConfiguration));
        private static string _profilePath = Path.Combine(
            System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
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

        /// <summary>The file name of a path (after its last separator), without its extension when removeExtension is set.</summary>
        public static string FileName(string path, bool removeExtension)
        {
            string name = path.Substring(path.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            return removeExtension ? Path.GetFileNameWithoutExtension(name) : name;
        }

        /// <summary>
        /// A name for a new project in the folder: the first ProjectN (N from 1) that the folder
        /// does not hold yet.
        /// </summary>
        public static string GetDerivedProjectName(string folder)
        {
            int n = 1;
            while (Directory.Exists(Path.Combine(folder, "Project" + n)))
                n++;
            return "Project" + n;
        }

        /// <summary>
        /// The process file (.kprx) a template folder holds, as a path below the folder (starting
        /// with a separator), searching its sub-folders too when recursive; empty when it holds none.
        /// </summary>
        public static string GetTemplateFileFromDirectory(string folder, bool recursive)
        {
            string[] files = Directory.GetFiles(folder, "*.kprx", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
            return files.Length == 0 ? string.Empty : files[0].Substring(folder.TrimEnd('\\', '/').Length);
        }

        /// <summary>Whether the site answers on the workflow's SharePoint web service (under _vti_bin).</summary>
        public static bool CanConnectToK2SPWebservices(string siteUrl)
        {
            try
            {
                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(siteUrl.TrimEnd('/') + "/" + SourceCode.MelneLin.Resources.Resource2.String_Process_K2SPSites);
                request.UseDefaultCredentials = true;
                request.Timeout = 15000;
                using (System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse())
                    return response.StatusCode == System.Net.HttpStatusCode.OK;
            }
            catch (System.Net.WebException)
            {
                return false;
            }
            catch (UriFormatException)
            {
                return false;
            }
        }

        /// <summary>The text of a file; empty when the file does not exist.</summary>
        public static string ReadFile(string path)
        {
            return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
        }

        /// <summary>
        /// The SharePoint site of the environment library's current environment (its default
        /// SharePoint site field, else its first); empty when there is none or the library cannot
        /// be read.
        /// </summary>
        public static string EnvironmentLibrarySharePointURL(K2ApplicationManager applicationManager)
        {
            SourceCode.Workflow.Design.IEnvironmentLibraryService library = applicationManager.GetService(typeof(SourceCode.Workflow.Design.IEnvironmentLibraryService)) as SourceCode.Workflow.Design.IEnvironmentLibraryService;
            if (library == null)
                return string.Empty;
            try
            {
                SourceCode.EnvironmentSettings.Client.EnvironmentInstance environment = library.EnvironmentSettingsManager.CurrentEnvironment;
                if (environment == null)
                    return string.Empty;
                SourceCode.EnvironmentSettings.Client.EnvironmentField site = null;
                foreach (SourceCode.EnvironmentSettings.Client.EnvironmentField field in environment.EnvironmentFields)
                    if (field.GetType().Name == SharePointSiteFieldName && (site == null || field.IsDefaultField && !site.IsDefaultField))
                        site = field;
                return site == null ? string.Empty : site.Value ?? string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>Class name of the environment fields that hold a SharePoint site address (SourceCode.Workflow.Design.EnvironmentSettings).</summary>
        public const string SharePointSiteFieldName = "SharePointURL";
    }
}
