using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Linq;
using HostServer;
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
    }
}
