using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using System.Xml.Linq;
using HostServer;
using SourceCode.Management.Plugins.K2Server;
using SourceCode.SmartObjects.Services.Management;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>
    /// The management plug-ins as the console hosts them (stubs/ManagementPortal walks their trees
    /// in an ASP.NET application), against the stand-in.
    /// </summary>
    public class ManagementPluginsTests : IDisposable
    {
        private readonly HostServer.HostServer _server = HostServer.HostServer.Start(0);

        public void Dispose()
        {
            _server.Dispose();
        }

        /// <summary>Runs the console stand-in on the stand-in host server and gives the tree it prints.</summary>
        private string Tree()
        {
            var portal = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/ManagementPortal/bin/Debug/net48/ManagementPortal.exe"));
            var start = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName, "\"" + portal + "\" localhost " + _server.Port + " 9")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (var process = Process.Start(start))
            {
                var output = process.StandardOutput.ReadToEndAsync();
                var error = process.StandardError.ReadToEndAsync();
                Assert.True(process.WaitForExit(120000), "The console stand-in did not finish.");
                Assert.True(process.ExitCode == 0, error.Result);
                return output.Result;
            }
        }

        [Fact]
        public void Plugins_BuildTheirTreesFromTheServer()
        {
            // The stand-in starts with the data file it ships (processes, string tables, zones, the environment library).
            StartingData.Load(_server, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/HostServer/data.xml"));
            var workflow = _server.Store.Workflow;
            workflow.ErrorProfiles.Add(new WfErrorProfile { ID = workflow.NextId(), Name = "All errors", AllProcesses = true });
            _server.Store.Roles.Add(new SourceCode.Security.UserRoleManager.Management.Role { Guid = Guid.NewGuid(), Name = "Approvers", Description = "Approve leave" });
            _server.Store.SmartObjects.Add(new SmartObjectRecord { Guid = Guid.NewGuid(), Name = "Note", Versions = { XElement.Parse("<smartobject name=\"Note\" types=\"SmartBox\"><metadata><display><displayname>Sticky Note</displayname></display></metadata></smartobject>") } });
            using (var services = new OpenServiceManagement("Host=localhost;Port=" + _server.Port + ";Integrated=True;IsPrimaryLogin=True"))
                services.Server.RegisterServiceType(Guid.NewGuid(), "Crm", "Crm", "", typeof(CrmBroker).Assembly.Location, typeof(CrmBroker).FullName);

            var tree = Tree();

            Assert.Contains("HR [Process]", tree);
            Assert.Contains("Leave [Process]", tree);
            Assert.Contains("All errors [Process] -> ErrorLogs.aspx", tree);
            Assert.Contains("Intranet [Process]", tree);
            // The server's "String Table" node lists one table per folder.
            var serverTables = "        String Table [Process]" + Environment.NewLine + "          String Table (HR) [Process] -> StringTable.aspx" + Environment.NewLine + "          String Table (Finance)";
            Assert.Contains(serverTables, tree);
            Assert.Contains("Approvers [Host Server]", tree);
            Assert.Contains("Sticky Note [SmartBox]", tree);
            Assert.Contains("Crm [SmartObjects] -> ServiceInstanceList.aspx", tree);
            Assert.Contains("Default Template [Environment Library]", tree);
            Assert.Contains("Development [Environment Library]", tree);
        }

        [Fact]
        public void StringTableNode_ClosesItsConnectionAfterListing()
        {
            StartingData.Load(_server, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/HostServer/data.xml"));

            var clients = (List<TcpClient>)typeof(HostServer.HostServer).GetField("_clients", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_server);
            // Counted before the console's application ends, which would drop its connections.
            Assert.Equal(0, InConsole(console =>
            {
                Assert.Equal(2, console.ExpandStringTables(_server.Port.ToString()));
                for (int i = 0; i < 50 && clients.Count > 0; i++)
                    Thread.Sleep(100);
                return clients.Count;
            }));
        }

        [Fact]
        public void SavingAHostOnASecondPort_ListsBothServers()
        {
            Assert.Equal(new[] { "5555", "5556" }, InConsole(console => console.SaveOneHostOnTwoPorts()));
        }

        /// <summary>Runs a call in an ASP.NET application set up as the console's (web.config, bin, an empty server list).</summary>
        private static T InConsole<T>(Func<ConsoleCalls, T> call)
        {
            var folder = Path.Combine(Path.GetTempPath(), "part077-" + Guid.NewGuid().ToString("N"));
            var bin = Directory.CreateDirectory(Path.Combine(folder, "bin")).FullName;
            ConsoleCalls console = null;
            try
            {
                var portalBin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/ManagementPortal/bin/Debug/net48");
                foreach (var file in Directory.GetFiles(portalBin, "*.dll").Concat(new[] { typeof(ConsoleCalls).Assembly.Location }))
                    File.Copy(file, Path.Combine(bin, Path.GetFileName(file)));
                var data = Path.Combine(folder, "managementdata.xml");
                File.WriteAllText(data, "<managementdata><workflowServers /></managementdata>");
                File.WriteAllText(Path.Combine(folder, "web.config"), "<configuration><configSections><section name='plugins' type='SourceCode.Management.Plugins.PluginsSection, SourceCode.Management.Plugins' /></configSections>"
                    + "<appSettings><add key='authenticationMode' value='Windows' /></appSettings><plugins><plugin name='WorkflowServer' text='Workflow Server' type='SourceCode.Management.Plugins.K2Server.K2ServerPlugin' assembly='SourceCode.Management.Plugins'>"
                    + "<settings><add key='ConfigFile' value='" + data + "' /></settings></plugin></plugins></configuration>");
                console = (ConsoleCalls)ApplicationHost.CreateApplicationHost(typeof(ConsoleCalls), "/Management", folder);
                return call(console);
            }
            finally
            {
                if (console != null)
                    AppDomain.Unload(console.Domain);
                Directory.Delete(folder, true);
            }
        }

        public class ConsoleCalls : MarshalByRefObject
        {
            public AppDomain Domain
            {
                get { return AppDomain.CurrentDomain; }
            }

            public int ExpandStringTables(string port)
            {
                HttpContext.Current = new HttpContext(new SimpleWorkerRequest("Default.aspx", "", TextWriter.Null)) { User = new WindowsPrincipal(WindowsIdentity.GetCurrent()) };
                var item = new K2StringTableItem("String Table", new Dictionary<string, string> { { "HostServerName", "localhost" }, { "HostServerPort", port }, { "ServerName", "localhost" }, { "ServerPort", port }, { "Data", "ProcessFolders" } });
                item.QueryItem();
                return item.Items.Count;
            }

            public string[] SaveOneHostOnTwoPorts()
            {
                K2ServerData.SaveK2ServerData("wf01", "5555");
                K2ServerData.SaveK2ServerData("wf01", "5556");
                return K2ServerData.GetAllServerData().Values.Select(v => ((Dictionary<string, string>)v)["HostServerPort"]).OrderBy(p => p).ToArray();
            }
        }
    }
}
