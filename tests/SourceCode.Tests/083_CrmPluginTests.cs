using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SourceCode.Configuration;
using SourceCode.MelneLin;
using SourceCode.MelneLin.Common;
using Xunit;

namespace SourceCode.Tests
{
    [Collection("ConfigurationManager")]
    public class Part083CrmPluginTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "crmplugin-" + Guid.NewGuid().ToString("N"));
        private readonly string _oldFilePath = ConfigurationManager.FilePath;
        private readonly string _oldProfilePath = Shared.ProfileConfigurationPath;
        private readonly HostServer.HostServer _server = HostServer.HostServer.Start(0);

        public Part083CrmPluginTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            _server.Dispose();
            ConfigurationManager.FilePath = _oldFilePath;
            Shared.ProfileConfigurationPath = _oldProfilePath;
            Directory.Delete(_folder, true);
        }

        /// <summary>Adds a field type and a field of it to the default environment of the stand-in's library.</summary>
        internal static void AddEnvironmentField(HostServer.HostServer server, string fieldClass, string name, string value)
        {
            XElement library = (XElement)server.Store.Items["EnvironmentLibrary"];
            string typeId = Guid.NewGuid().ToString();
            library.Element("fieldtypes").Add(new XElement("fieldtype", new XAttribute("id", typeId), new XAttribute("name", name), new XAttribute("type", fieldClass)));
            library.Element("template").Element("environment").Element("fields").Add(
                new XElement("field", new XAttribute("id", Guid.NewGuid()), new XAttribute("name", name), new XAttribute("type", typeId), new XAttribute("default", true), value));
        }

        /// <summary>The studio with the object-browser plug-in given, working with the stand-in host server.</summary>
        internal static frmMelneLin StartStudio(string folder, HostServer.HostServer server, string plugin, string type)
        {
            return TestProcessLoader.StartStudio(folder, "<configuration><appSettings><add key='HostServer' value='Host=127.0.0.1;Port=" + server.Port + ";Integrated=True;IsPrimaryLogin=True'/></appSettings>" +
                "<environments><environment name='K2Environment'/></environments><plugins><plugin name='" + plugin + "' type='" + type + "'/></plugins></configuration>");
        }

        [Fact]
        public void ObjectBrowserShowsCrmServersOfTheEnvironmentAndTheirOrganisations()
        {
            // The stand-in host server's data file names the CRM server that the CRM stand-in's crm.xml holds.
            HostServer.StartingData.Load(_server, Path.Combine(Part061SharePointWorkflowWebControlsTests.Root(), "stubs", "HostServer", "data.xml"));
            AddEnvironmentField(_server, "SourceCode.Workflow.Plugins.Crm.CrmServerField, SourceCode.Workflow.Plugins.Crm", "Old CRM", "URL=http://127.0.0.1:9/;Organization=Contoso");

            using (frmMelneLin form = StartStudio(_folder, _server, "CrmServerBrowser", "SourceCode.Workflow.Plugins.Crm.CrmServerBrowserPlugin, SourceCode.Workflow.Plugins.Crm"))
            {
                TreeView tree = ((IObjectBrowser)form.K2Env.ApplicationManager.GetService(typeof(IObjectBrowser))).TreeView;
                TreeNode root = Assert.Single(tree.Nodes.Cast<TreeNode>());
                Assert.Equal("CRM Servers", root.Text);
                root.Expand();
                Assert.Equal(new[] { "http://localhost:5555/", "http://127.0.0.1:9/" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
                TreeNode crm = root.Nodes[0];
                crm.Expand();
                TreeNode org = crm.Nodes.Cast<TreeNode>().Single(n => n.Text == "Contoso");
                Assert.Equal("Contoso Ltd", org.ToolTipText);
                Assert.Equal(0, org.Nodes.Count);
                // No CRM server answers at the other address: it has no organisations.
                root.Nodes[1].Expand();
                Assert.Equal(0, root.Nodes[1].Nodes.Count);
            }
        }
    }
}
