using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SmartObjectServiceTester;
using SourceCode.Hosting.Client.BaseAPI;
using SourceCode.SmartObjects.Client;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>A service type for the tester: one service object holding products.</summary>
    public class ShopBroker
    {
        public string ShopName { get; set; }

        public class Product
        {
            public int ID { get; set; }
            public string Name { get; set; }
            public decimal Price { get; set; }
        }
    }

    /// <summary>Drives the tester's forms against the host-server stand-in; its recent servers are kept in a temporary folder.</summary>
    public class SmartObjectServiceTesterTests : IDisposable
    {
        private readonly HostServer.HostServer _server = HostServer.HostServer.Start(0);
        private readonly string _connection;
        private readonly Guid _instanceGuid = Guid.NewGuid();
        private readonly string _dataHome = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly string _savedDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

        public SmartObjectServiceTesterTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _dataHome);
            _connection = "Host=localhost;Port=" + _server.Port + ";Integrated=True;IsPrimaryLogin=True";
            frmSmartObjectServiceTester.SmartObjectServerConnectionStringBuilder = new SCConnectionStringBuilder(_connection);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _savedDataHome);
            if (Directory.Exists(_dataHome))
                Directory.Delete(_dataHome, true);
            _server.Dispose();
        }

        /// <summary>Runs the action while a timer answers the dialogs it opens; gives the message boxes' texts.</summary>
        private static List<string> Answering(Action action, Action<Form> answer = null)
        {
            var messages = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !f.InvokeRequired).ToList())
                    {
                        if (dialog.GetType().Name == "MessageBoxForm")
                        {
                            messages.Add(string.Join(" ", dialog.Controls.Cast<Control>().Select(c => c.Text).Concat(new[] { (string)dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(dialog) })));
                            dialog.Close();
                        }
                        else if (answer != null)
                            answer(dialog);
                    }
                };
                timer.Start();
                action();
            }
            return messages;
        }

        private static void Click(TreeView tree, TreeNode node, MouseButtons button = MouseButtons.Left)
        {
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(node, button, 1, 0, 0) });
        }

        /// <summary>Shows the main window the way Program.Main does, until its first refresh is done.</summary>
        private static List<string> ShowMainWindow(frmSmartObjectServiceTester form, Action<Form> answer = null)
        {
            return Answering(() =>
            {
                form.Show();
                for (int i = 0; i < 20; i++)
                    Application.DoEvents();
            }, answer);
        }

        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);
        }

        private static T Field<T>(object target, string name)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        /// <summary>Registers the shop type and an instance through the tester's dialogs.</summary>
        private void Register()
        {
            using (var form = new frmRegisterType(_connection))
            {
                Field<TextBox>(form, "txtName").Text = "Shop";
                Field<TextBox>(form, "txtAssembly").Text = typeof(ShopBroker).Assembly.Location;
                Field<TextBox>(form, "txtClass").Text = typeof(ShopBroker).FullName;
                Assert.True((bool)Call(form, "OnOK"));
            }
            var typeGuid = _server.Store.ServiceTypes.Keys.Single();
            var config = new SourceCode.SmartObjects.Services.Management.ServiceConfigInfo();
            using (var form = new frmInstanceMetadata(_connection, config.WriteXml(), "<serviceinstance name=\"Shop1\" guid=\"" + _instanceGuid + "\"><metadata><display><displayname>Shop One</displayname></display></metadata></serviceinstance>", typeGuid))
                Assert.True((bool)Call(form, "OnOK"));
        }

        /// <summary>Registers the shop type and an instance through the tester's dialogs, then generates its SmartObjects.</summary>
        private SourceCode.SmartObjects.Client.SmartObject RegisterAndGenerate()
        {
            Register();
            using (var form = new frmCreateSmartObjects(_instanceGuid))
                Assert.True((bool)Call(form, "OnOK"));
            var client = new SmartObjectClientServer();
            client.CreateConnection();
            client.Connection.Open(_connection);
            foreach (var name in new[] { "Pen", "Book", "Lamp" })
            {
                var product = client.GetSmartObject("Shop1_Product");
                product.MethodToExecute = "Create";
                product.Properties["Name"].Value = name;
                product.Properties["Price"].Value = name.Length.ToString();
                client.ExecuteScalar(product);
            }
            var smartObject = client.GetSmartObject("Shop1_Product");
            client.Connection.Close();
            return smartObject;
        }

        [Fact]
        public void Connect_ThroughServerProperties_BrowsesTypesInstancesAndSmartObjects_AndViewsXml()
        {
            RegisterAndGenerate();
            frmSmartObjectServiceTester.SmartObjectServerConnectionStringBuilder = new SCConnectionStringBuilder();
            using (var form = new frmSmartObjectServiceTester())
            {
                ShowMainWindow(form, dialog =>
                {
                    Field<TextBox>(dialog, "_host").Text = "localhost";
                    Field<TextBox>(dialog, "_port").Text = _server.Port.ToString();
                    Field<Button>(dialog, "btnOK").PerformClick();
                });

                var tree = Field<TreeView>(form, "tvMain");
                var serviceType = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Shop");
                Click(tree, serviceType);
                Assert.Equal("Shop One", serviceType.Nodes[_instanceGuid.ToString()].Text);
                var category = tree.Nodes[1].Nodes.Cast<TreeNode>().Single(n => n.Text == "Shop One");
                Click(tree, category);
                var smartObject = category.Nodes.Cast<TreeNode>().Single();
                Assert.Equal("Shop One Product", smartObject.Text);

                Click(tree, smartObject, MouseButtons.Right);
                Call(form, "tsmViewSmartObjectXml_Click", null, EventArgs.Empty);
                Assert.Equal("Shop1_Product", (string)System.Xml.Linq.XElement.Parse(Field<RichTextBox>(form, "rtfXml").Text).Attribute("name"));
                Assert.Equal(_server.Port, (int)new ServerConfiguration().GetAllServerConfiguration().Single().Port);
            }
        }

        [Fact]
        public void DraggingAFileOverTheTree_IsRefusedWithoutAnError()
        {
            new ServerConfiguration().CreateNewServerConfig(new SCConnectionStringBuilder(_connection));
            using (var form = new frmSmartObjectServiceTester())
            {
                ShowMainWindow(form);
                var drag = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { "notes.txt" }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                Call(form, "tvMain_DragOver", Field<TreeView>(form, "tvMain"), drag);
                Assert.Equal(DragDropEffects.None, drag.Effect);
            }
        }

        [Fact]
        public void GenerateSmartObjects_ListsTheNewServiceObjects_AndCreatesThem()
        {
            Register();
            using (var form = new frmGenerateSmartObjects(_instanceGuid))
            {
                Answering(() => { form.Show(); Application.DoEvents(); });
                Assert.Equal("Product", Field<TreeView>(form, "tvNewServiceObjects").Nodes.Cast<TreeNode>().Single().Name);

                Call(form, "btnCreate_Click", null, EventArgs.Empty);

                Assert.Equal("Shop1_Product", _server.Store.SmartObjects.Single().Name);
            }
        }

        [Fact]
        public void Connect_ToAWrongAddress_ShowsTheErrorInsteadOfTheTree()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int closedPort = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            new ServerConfiguration().CreateNewServerConfig(new SCConnectionStringBuilder("Host=localhost;Port=" + closedPort + ";Integrated=True;IsPrimaryLogin=True"));
            using (var form = new frmSmartObjectServiceTester())
            {
                var messages = ShowMainWindow(form);

                Assert.Contains(messages, m => m.Contains("Could not connect to server [localhost]:[" + closedPort + "]"));
                Assert.StartsWith("ERROR: ", Field<ToolStripStatusLabel>(form, "Status").Text);
                Assert.Null(Field<TreeView>(form, "tvMain"));
            }
        }

        [Theory]
        [InlineData("List", null, new[] { "Pen", "Book", "Lamp" })]
        [InlineData("Read", "2", new[] { "Book" })]
        public void ExecuteMethod_ShowsTheReturnedRows(string method, string id, string[] names)
        {
            var smartObject = RegisterAndGenerate();
            frmExecuteClientMethod form = null;
            var messages = Answering(() => form = new frmExecuteClientMethod(_server.Store.FindSmartObject(smartObject.Name).Guid, method));
            using (form)
            {
                if (id != null)
                    FindTextBox(Field<Control>(form, "scInput"), "ID").Text = id;

                messages.AddRange(Answering(() => Call(form, "Execute")));

                Assert.Empty(messages);

                var grid = Field<DataGridView>(form, "dgReturn");
                var table = grid.DataSource as DataTable ?? (DataTable)((BindingSource)grid.DataSource).DataSource;
                Assert.Equal(names, table.Rows.Cast<DataRow>().Select(r => r["Name"]));
            }
        }

        private static Control FindTextBox(Control parent, string propertyName)
        {
            foreach (Control control in parent.Controls)
            {
                if (control.Tag is SmartProperty && ((SmartProperty)control.Tag).Name == propertyName)
                    return control;
                var found = FindTextBox(control, propertyName);
                if (found != null)
                    return found;
            }
            return null;
        }

        [Fact]
        public void JoinSmartObjects_OnAProperty_ExecutesTheJoin()
        {
            RegisterAndGenerate();
            SourceCode.SmartObjects.Management.SmartObjectInfo info;
            using (var management = new K2Server<SourceCode.SmartObjects.Management.SmartObjectManagementServer>(_connection))
                info = management.Server.GetSmartObjects("Shop1_Product").SmartObjects[0];
            using (var form = new frmSmartObjectJoin(info, _connection))
            {
                Answering(() => { form.Show(); Application.DoEvents(); });
                Call(form, "GetAllSmartObjects");
                var all = Field<DataGridView>(form, "dgAllSmartObjects");
                Call(form, "ChangeToSmartObject", all, new DataGridViewCellEventArgs(0, 0));
                var to = Field<DataGridView>(form, "dgToProperties");
                var from = Field<DataGridView>(form, "dgFromProperties");
                var nameRow = info.Properties.Cast<object>().ToList().FindIndex(p => ((SourceCode.SmartObjects.Management.SmartPropertyInfo)p).Name == "Name");
                to.ClearSelection();
                from.ClearSelection();
                to.Rows[nameRow].Selected = true;
                from.Rows[nameRow].Selected = true;

                var messages = Answering(() => { Call(form, "GenerateJoin"); Call(form, "Execute"); });

                Assert.Empty(messages);
                var grid = Field<DataGridView>(form, "dgReturn");
                Assert.Equal(3, grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
            }
        }

        [Fact]
        public void AdoQuery_FiltersAndOrdersTheRows()
        {
            RegisterAndGenerate();
            using (var form = new frmADOProvider(_connection, "Shop1_Product", "List"))
            {
                Field<TextBox>(form, "txtQuery").Text = "SELECT * FROM [Shop1_Product].[List] WHERE Price = '4' ORDER BY Name DESC";
                var table = (DataTable)Call(form, "Execute");
                Assert.Equal(new[] { "Lamp", "Book" }, table.Rows.Cast<DataRow>().Select(r => r["Name"]));
            }
        }

        [Fact]
        public void ExportDeleteImport_RestoresTheSmartObject()
        {
            RegisterAndGenerate();
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".publish");
            try
            {
                using (var export = new frmExportSmartObjects(_connection, null, null))
                {
                    Call(export, "CheckAll", (Func<SourceCode.SmartObjects.Management.SmartObjectInfo, bool>)(s => true));
                    Call(export, "Export", file);
                }
                using (var delete = new frmDeleteMultipleSmartObjects())
                {
                    Call(delete, "CheckAll", (Func<SourceCode.SmartObjects.Management.SmartObjectInfo, bool>)(s => true));
                    Call(delete, "Delete");
                }
                Assert.Empty(_server.Store.SmartObjects);

                SourceCode.SmartObjects.Authoring.SmartObjectDefinitionsPublish definitions;
                using (var main = new frmSmartObjectServiceTester())
                    definitions = (SourceCode.SmartObjects.Authoring.SmartObjectDefinitionsPublish)Call(main, "GetSmartObjectsFromFile", file);
                using (var import = new frmImportSmartObjects(new ImportSmartObjectCollection(definitions, null, null), _connection, file, null, null, definitions))
                    Call(import, "Import");
                Assert.Equal("Shop1_Product", _server.Store.SmartObjects.Single().Name);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void RegisterInstance_ClosesTheConnectionsItsListsUse()
        {
            using (var form = new frmRegisterInstance(_connection, (Guid?)null))
            {
                Call(form, "GetSecurityProviders");
                Call(form, "GetOAuthResources");
            }
            var clients = Field<List<System.Net.Sockets.TcpClient>>(_server, "_clients");
            for (int i = 0; i < 50 && clients.Count > 0; i++)
                System.Threading.Thread.Sleep(100);
            Assert.Empty(clients);
        }

    }
}
