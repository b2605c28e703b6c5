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
    public class Part011ExchangePluginTests : IDisposable
    {
        /// <summary>The Exchange service instance whose settings name the Exchange version.</summary>
        private static readonly Guid ExchangeInstance = new Guid("252CE1F8-D0C3-4494-9726-CE297C4949D3");
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "exchangeplugin-" + Guid.NewGuid().ToString("N"));
        private readonly string _oldFilePath = ConfigurationManager.FilePath;
        private readonly string _oldProfilePath = Shared.ProfileConfigurationPath;
        private readonly HostServer.HostServer _server = HostServer.HostServer.Start(0);
        private frmMelneLin _form;

        public Part011ExchangePluginTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            if (_form != null)
                _form.Dispose();
            _server.Dispose();
            ConfigurationManager.FilePath = _oldFilePath;
            Shared.ProfileConfigurationPath = _oldProfilePath;
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// The studio's Exchange tree, the stand-in started with the data file it ships (the Exchange
        /// service of the given version, its ExchangeMetadata SmartObject, the "Mail Server" field EX01),
        /// its SmartObject field pointed at the stand-in's port.
        /// </summary>
        private TreeNode ExchangeRoot(string version)
        {
            HostServer.StartingData.Load(_server, Path.Combine(Part061SharePointWorkflowWebControlsTests.Root(), "stubs", "HostServer", "data.xml"));
            _server.Store.ServiceInstances[ExchangeInstance].Config.Descendants("key").Single().Value = version;
            ((XElement)_server.Store.Items["EnvironmentLibrary"]).Descendants("field").First().Value = "Host=127.0.0.1;Port=" + _server.Port + ";Integrated=True;IsPrimaryLogin=True";
            _form = Part083CrmPluginTests.StartStudio(_folder, _server, "ExchangeServerBrowser", "SourceCode.Workflow.Plugins.Exchange.ExchangeServerBrowserPlugin, SourceCode.Workflow.Plugins.Exchange");
            TreeView tree = ((IObjectBrowser)_form.K2Env.ApplicationManager.GetService(typeof(IObjectBrowser))).TreeView;
            TreeNode root = Assert.Single(tree.Nodes.Cast<TreeNode>());
            root.Expand();
            return root;
        }

        [Fact]
        public void ObjectBrowserShowsExchangeServersTheirStorageGroupsAndMailboxDatabases()
        {
            TreeNode root = ExchangeRoot("Exchange2007");
            Assert.Equal("Exchange Servers", root.Text);
            TreeNode server = Assert.Single(root.Nodes.Cast<TreeNode>());
            Assert.Equal("EX01", server.Text);
            server.Expand();
            Assert.Equal(new[] { "First Storage Group", "Second Storage Group" }, server.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            TreeNode group = server.Nodes[0];
            group.Expand();
            Assert.Equal(new[] { "Sales", "Support" }, group.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            Assert.Equal(0, group.Nodes[0].Nodes.Count);
            // A dragged database goes under the studio's persistable-object format, the one 008's helpers drag with.
            IDataObject drag = (IDataObject)((SourceCode.Workflow.Plugins.ObjectBrowser.ObjectBrowserItem)group.Nodes[0].Tag).DragDataObject;
            Assert.True(drag.GetDataPresent(SourceCode.MelneLin.Resources.Resource2.String_Enviroment_PresistableObjFormat));
        }

        [Fact]
        public void Exchange2010ServerListsItsMailboxDatabasesDirectly()
        {
            TreeNode server = ExchangeRoot("Exchange2010").Nodes[0];
            server.Expand();
            Assert.Equal(new[] { "Sales", "Support", "Archive" }, server.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
        }
    }
}
