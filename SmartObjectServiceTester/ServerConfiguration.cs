using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SourceCode.Hosting.Client.BaseAPI;

namespace SmartObjectServiceTester
{
    /// <summary>
    /// The servers the tester has connected to, most recent first, kept in
    /// ServerConfiguration.xml in the user's local application data folder.
    /// </summary>
    public class ServerConfiguration
    {
        private static string FileName
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SmartObjectServiceTester", "ServerConfiguration.xml"); }
        }

        private static string[] Load()
        {
            if (!File.Exists(FileName)) return new string[0];
            return XElement.Load(FileName).Elements("server").Select(e => e.Value).ToArray();
        }

        /// <summary>The connection string of the most recent server, or an empty string when there is none.</summary>
        public string GetCurrentServerConfiguration()
        {
            return Load().FirstOrDefault() ?? string.Empty;
        }

        public SCConnectionStringBuilder[] GetAllServerConfiguration()
        {
            return Load().Select(c => new SCConnectionStringBuilder(c)).ToArray();
        }

        /// <summary>Makes the server the most recent one.</summary>
        public void CreateNewServerConfig(SCConnectionStringBuilder connectionBuilder)
        {
            var servers = new[] { connectionBuilder.ConnectionString }.Concat(Load().Where(c => !Same(new SCConnectionStringBuilder(c), connectionBuilder))).Take(10);
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            new XElement("servers", servers.Select(c => new XElement("server", c))).Save(FileName);
        }

        private static bool Same(SCConnectionStringBuilder a, SCConnectionStringBuilder b)
        {
            return string.Equals(a.Host, b.Host, StringComparison.OrdinalIgnoreCase) && a.Port == b.Port;
        }
    }
}
