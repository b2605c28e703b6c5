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

    /// <summary>Drives the tester's forms (without showing them) against the host-server stand-in. The forms built on
    /// image lists (main window, execute, generate) do not load under Mono yet: their image resources are missing.</summary>
    public class SmartObjectServiceTesterTests : IDisposable
    {
        private readonly HostServer.HostServer _server = HostServer.HostServer.Start(0);
        private readonly string _connection;
        private readonly Guid _instanceGuid = Guid.NewGuid();

        public SmartObjectServiceTesterTests()
        {
            _connection = "Host=localhost;Port=" + _server.Port + ";Integrated=True;IsPrimaryLogin=True";
            frmSmartObjectServiceTester.SmartObjectServerConnectionStringBuilder = new SCConnectionStringBuilder(_connection);
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        /// <summary>Registers the shop type and an instance through the tester's dialogs, then generates its SmartObjects.</summary>
        private SourceCode.SmartObjects.Client.SmartObject RegisterAndGenerate()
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

                var definitions = SourceCode.SmartObjects.Authoring.SmartObjectDefinitionsPublish.Create(File.ReadAllText(file));
                using (var import = new frmImportSmartObjects(new ImportSmartObjectCollection(definitions, null, null), _connection, file, null, null, definitions))
                    Call(import, "Import");
                Assert.Equal("Shop1_Product", _server.Store.SmartObjects.Single().Name);
            }
            finally
            {
                File.Delete(file);
            }
        }

    }
}
