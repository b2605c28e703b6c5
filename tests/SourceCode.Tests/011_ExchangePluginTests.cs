using System;
using System.Collections.Generic;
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
        /// The stand-in's Exchange service: its version setting and the ExchangeMetadata SmartObject,
        /// whose list methods read the storage groups (server, group) and the mailbox databases
        /// (server, group, database) it holds.
        /// </summary>
        private void ExchangeService(string version, string[][] groups, params string[][] databases)
        {
            XElement metadata = HostServer.Store.Metadata("Exchange", string.Empty);
            _server.Store.ServiceInstances[ExchangeInstance] = new HostServer.ServiceInstanceRecord
            {
                Guid = ExchangeInstance, TypeGuid = Guid.NewGuid(), Name = "Exchange", DisplayName = "Exchange", Description = string.Empty,
                Config = new XElement("serviceconfig", new XElement("settings", new XElement("key", new XAttribute("name", "Exchange Version"), version)))
            };
            string[] names = { "ServerName", "StorageGroupName", "MailboxDatabaseName" };
            XElement instance = new XElement("serviceinstance", new XAttribute("name", "Exchange"), new XAttribute("guid", ExchangeInstance), metadata,
                new XElement("serviceobjects", new XElement("serviceobject", new XAttribute("name", "StorageGroups")), new XElement("serviceobject", new XAttribute("name", "MailboxDatabases"))));
            Func<string, string, string[], string, XElement> method = (name, serviceObject, inputs, result) => new XElement("method", new XAttribute("name", name), new XAttribute("type", "list"), metadata,
                new XElement("input", inputs.Select(i => new XElement("property", new XAttribute("name", i)))), new XElement("required"),
                new XElement("return", new XElement("property", new XAttribute("name", result))), new XElement("parameters"),
                new XElement("executionblocks", new XElement("executionblock", new XAttribute("serviceobject", serviceObject), new XAttribute("method", "List"), instance)));
            HostServer.SmartObjectRecord record = new HostServer.SmartObjectRecord { Guid = Guid.NewGuid(), Name = "ExchangeMetadata" };
            record.Versions.Add(new XElement("smartobject", new XAttribute("name", "ExchangeMetadata"), new XAttribute("guid", record.Guid), new XAttribute("version", 0), metadata,
                new XElement("properties", names.Select(n => new XElement("property", new XAttribute("name", n), new XAttribute("type", "Text"), metadata))),
                new XElement("methods",
                    method("GetAvailableStorageGroups", "StorageGroups", new[] { "ServerName" }, "StorageGroupName"),
                    method("GetAvailableMailboxDatabases", "MailboxDatabases", new[] { "ServerName", "StorageGroupName" }, "MailboxDatabaseName")),
                new XElement("associations")));
            _server.Store.SmartObjects.Add(record);
            foreach (string[] group in groups)
                _server.Store.GetRows(ExchangeInstance, "StorageGroups").Add(Enumerable.Range(0, 2).ToDictionary(i => names[i], i => group[i]));
            foreach (string[] database in databases)
                _server.Store.GetRows(ExchangeInstance, "MailboxDatabases").Add(Enumerable.Range(0, 3).ToDictionary(i => names[i], i => database[i]));
        }

        private TreeNode ExchangeRoot()
        {
            string connection = "Host=127.0.0.1;Port=" + _server.Port + ";Integrated=True;IsPrimaryLogin=True";
            Part083CrmPluginTests.AddEnvironmentField(_server, "SourceCode.Workflow.Design.EnvironmentSettings.SmartObjectField, SourceCode.Workflow.Authoring", "SmartObject Server", connection);
            Part083CrmPluginTests.AddEnvironmentField(_server, "SourceCode.Workflow.Design.Exchange.EnvironmentSettings.ExchangeServerField, SourceCode.Workflow.Design.Exchange", "Mail",
                "ExchangeServer=EX01;DefaultStorageGroup=;DefaultMailboxDatabase=");
            _form = Part083CrmPluginTests.StartStudio(_folder, _server, "ExchangeServerBrowser", "SourceCode.Workflow.Plugins.Exchange.ExchangeServerBrowserPlugin, SourceCode.Workflow.Plugins.Exchange");
            TreeView tree = ((IObjectBrowser)_form.K2Env.ApplicationManager.GetService(typeof(IObjectBrowser))).TreeView;
            TreeNode root = Assert.Single(tree.Nodes.Cast<TreeNode>());
            root.Expand();
            return root;
        }

        [Fact]
        public void ObjectBrowserShowsExchangeServersTheirStorageGroupsAndMailboxDatabases()
        {
            ExchangeService("Exchange2007", new[] { new[] { "EX01", "First Storage Group" }, new[] { "EX01", "Second Storage Group" }, new[] { "EX02", "Other" } },
                new[] { "EX01", "First Storage Group", "Sales" }, new[] { "EX01", "First Storage Group", "Support" }, new[] { "EX01", "Second Storage Group", "Archive" });

            TreeNode root = ExchangeRoot();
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
            ExchangeService("Exchange2010", new string[0][], new[] { "EX01", "", "Sales" }, new[] { "EX01", "", "Support" }, new[] { "EX02", "", "Elsewhere" });

            TreeNode server = ExchangeRoot().Nodes[0];
            server.Expand();
            Assert.Equal(new[] { "Sales", "Support" }, server.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
        }
    }
}
