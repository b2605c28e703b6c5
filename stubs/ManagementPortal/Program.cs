// Stands in for the web management console that hosts the management plug-ins: it sets up an
// ASP.NET application folder (web.config with the "plugins" section, bin, the plug-ins' server
// lists), and in that application creates the host servers plug-in by reflection as the console
// does and walks the plug-ins' trees (InitializeItem, then OnQueryItem for items that have
// sub-items), printing each item. The request runs as the process's Windows identity, so the
// plug-ins' Windows impersonation works under Mono too.
using System;
using System.IO;
using System.Security.Principal;
using System.Web;
using System.Web.Configuration;
using System.Web.Hosting;
using System.Xml.Linq;
using SourceCode.Management.Plugins;
using SourceCode.Management.Plugins.Management;

namespace ManagementPortal
{
    public class Portal : MarshalByRefObject
    {
        /// <summary>Walks the tree of the host servers plug-in in one request and gives the printed tree.</summary>
        public string Run(int depth)
        {
            var output = new StringWriter();
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("Default.aspx", "", TextWriter.Null))
            {
                User = new WindowsPrincipal(WindowsIdentity.GetCurrent())
            };
            var element = ((PluginsSection)WebConfigurationManager.GetSection("plugins")).Plugins["HostServers"];
            var plugin = (ManagementPlugin)element.CreateInstance();
            Walk(output, plugin, plugin.Root, (ViewType)Enum.Parse(typeof(ViewType), element.ViewType), 0, depth);
            return output.ToString();
        }

        private static void Walk(TextWriter output, ManagementPlugin plugin, ManagementItem item, ViewType view, int level, int depth)
        {
            item.ManagementViewType = view;
            item.InitializeItem();
            output.WriteLine("{0}{1} [{2}]{3}", new string(' ', level * 2), item.Name, item.PluginName, string.IsNullOrEmpty(item.Page) ? "" : " -> " + item.Page);
            if (level >= depth || !item.HasSubItems)
                return;
            if (item.Items.Count == 0)
            {
                try
                {
                    plugin.OnQueryItem(item);
                }
                catch (Exception ex)
                {
                    output.WriteLine("{0}! {1}", new string(' ', level * 2 + 2), ex.Message);
                }
            }
            foreach (var child in item.Items.Values)
                Walk(output, plugin, child, view, level + 1, depth);
        }
    }

    internal static class Program
    {
        /// <summary>ManagementPortal.exe [host [port [depth]]]: the host server to manage (localhost 5555) and how deep to walk (8).</summary>
        private static int Main(string[] args)
        {
            string host = args.Length > 0 ? args[0] : "localhost", port = args.Length > 1 ? args[1] : "5555";
            int depth = args.Length > 2 ? int.Parse(args[2]) : 8;
            var folder = Path.Combine(Path.GetTempPath(), "ManagementPortal-" + Guid.NewGuid().ToString("N"));
            var saved = Environment.CurrentDirectory;
            Directory.CreateDirectory(Path.Combine(folder, "bin"));
            try
            {
                var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
                File.Copy(Path.Combine(baseDirectory, "web.config"), Path.Combine(folder, "web.config"));
                foreach (var file in Directory.GetFiles(baseDirectory, "*.dll"))
                    File.Copy(file, Path.Combine(folder, "bin", Path.GetFileName(file)));
                File.Copy(typeof(Program).Assembly.Location, Path.Combine(folder, "bin", Path.GetFileName(typeof(Program).Assembly.Location)));
                // The plug-ins' server lists (their ConfigFile setting) name the one host server.
                Func<string, XElement> server = section => new XElement(section, new XElement("add", new XAttribute("name", host), new XAttribute("port", port),
                    new XAttribute("server", host), new XAttribute("hostServerName", host), new XAttribute("hostServerPort", port), new XAttribute("connectionString", ""), new XAttribute("domain", ""), new XAttribute("securityLabel", "")));
                new XElement("managementdata", server("hostedservers"), new XElement("nlbHosts"), new XElement("discoveryPorts"),
                    server("workflowServers"), server("sbServers"), server("svcservers"), server("environmentlibraryservers")).Save(Path.Combine(folder, "managementdata.xml"));
                Environment.CurrentDirectory = folder;

                var portal = (Portal)ApplicationHost.CreateApplicationHost(typeof(Portal), "/Management", folder);
                Console.Write(portal.Run(depth));
                return 0;
            }
            finally
            {
                Environment.CurrentDirectory = saved;
                Directory.Delete(folder, true);
            }
        }
    }
}
