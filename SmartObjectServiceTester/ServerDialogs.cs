using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using SourceCode.Data.SmartObjectsClient;
using SourceCode.Hosting.Client.BaseAPI;
using SourceCode.SmartObjects.Authoring;
using SourceCode.SmartObjects.Client;
using SourceCode.SmartObjects.Management;
using SourceCode.SmartObjects.Services.Management;

namespace SmartObjectServiceTester
{
    /// <summary>Host, port and login of the SmartObject server; OK makes it the current and most recent server.</summary>
    public class frmServerProps : DialogBase
    {
        private readonly TextBox _host, _port, _user, _password, _label;
        private readonly CheckBox _integrated;

        public frmServerProps(frmSmartObjectServiceTester owner)
        {
            Text = "Server Properties";
            Height = 280;
            var current = frmSmartObjectServiceTester.SmartObjectServerConnectionStringBuilder;
            _host = AddRow("Host", new TextBox { Text = string.IsNullOrEmpty(current.Host) ? "localhost" : current.Host });
            _port = AddRow("Port", new TextBox { Text = (current.Port == 0 ? 5555 : current.Port).ToString() });
            _integrated = AddRow("Integrated", new CheckBox { Checked = current.Host == string.Empty || current.Integrated });
            _label = AddRow("Security label", new TextBox { Text = current.SecurityLabelName });
            _user = AddRow("User", new TextBox { Text = current.UserID });
            _password = AddRow("Password", new TextBox { Text = current.Password, UseSystemPasswordChar = true });
        }

        protected override bool OnOK()
        {
            var builder = new SCConnectionStringBuilder { Host = _host.Text, Port = uint.Parse(_port.Text), Integrated = _integrated.Checked, IsPrimaryLogin = true };
            if (!_integrated.Checked)
            {
                builder.SecurityLabelName = _label.Text;
                builder.UserID = _user.Text;
                builder.Password = _password.Text;
            }
            frmSmartObjectServiceTester.SmartObjectServerConnectionStringBuilder = builder;
            new ServerConfiguration().CreateNewServerConfig(builder);
            return true;
        }
    }

    /// <summary>Registers a service type: its names and the broker assembly and class.</summary>
    public class frmRegisterType : DialogBase
    {
        private readonly string _connectionString;
        internal readonly TextBox txtGuid, txtName, txtDisplayName, txtDescription, txtAssembly, txtClass;

        public frmRegisterType(string connectionString)
        {
            _connectionString = connectionString;
            Text = "Register Service Type";
            Height = 280;
            txtGuid = AddRow("Guid", new TextBox { Text = Guid.NewGuid().ToString() });
            txtName = AddRow("System name", new TextBox());
            txtDisplayName = AddRow("Display name", new TextBox());
            txtDescription = AddRow("Description", new TextBox());
            txtAssembly = AddRow("Assembly path", new TextBox());
            txtClass = AddRow("Class name", new TextBox());
            var browse = new Button { Text = "Browse..." };
            browse.Click += (s, e) =>
            {
                using (var dialog = new OpenFileDialog { Filter = "Assemblies (*.dll)|*.dll|All Files (*.*)|*.*" })
                    if (dialog.ShowDialog() == DialogResult.OK) txtAssembly.Text = dialog.FileName;
            };
            Buttons.Controls.Add(browse);
        }

        protected override bool OnOK()
        {
            using (var k2 = new K2Server<ServiceManagementServer>(_connectionString))
                k2.Server.RegisterServiceType(new Guid(txtGuid.Text), txtName.Text, string.IsNullOrEmpty(txtDisplayName.Text) ? txtName.Text : txtDisplayName.Text,
                    txtDescription.Text, txtAssembly.Text, txtClass.Text);
            return true;
        }
    }

    /// <summary>Names of a new service instance (then registered), or of an existing one (then updated).</summary>
    public class frmInstanceMetadata : DialogBase
    {
        private readonly string _connectionString, _configXml;
        private readonly Guid _serviceTypeGuid;
        private readonly bool _update;
        internal readonly TextBox txtGuid, txtName, txtDisplayName, txtDescription;

        public frmInstanceMetadata(string connectionString, string serviceConfigXml, string serviceInstanceMetadataXml, Guid serviceTypeGuid)
            : this(connectionString, serviceTypeGuid, serviceConfigXml)
        {
            var metadata = XElement.Parse(serviceInstanceMetadataXml);
            var display = metadata.Element("metadata")?.Element("display");
            txtGuid.Text = (string)metadata.Attribute("guid") ?? Guid.NewGuid().ToString();
            txtName.Text = (string)metadata.Attribute("name");
            txtDisplayName.Text = (string)display?.Element("displayname");
            txtDescription.Text = (string)display?.Element("description");
        }

        public frmInstanceMetadata(string connectionString, Guid serviceTypeGuid, ServiceInstanceInfo serviceInstance, ServiceConfigInfo serviceConfig)
            : this(connectionString, serviceTypeGuid, serviceConfig.WriteXml())
        {
            _update = true;
            txtGuid.Text = serviceInstance.Guid.ToString();
            txtGuid.ReadOnly = true;
            txtName.Text = serviceInstance.Name;
            txtDisplayName.Text = serviceInstance.DisplayName;
            txtDescription.Text = serviceInstance.Description;
        }

        private frmInstanceMetadata(string connectionString, Guid serviceTypeGuid, string configXml)
        {
            _connectionString = connectionString;
            _serviceTypeGuid = serviceTypeGuid;
            _configXml = configXml;
            Text = "Service Instance";
            txtGuid = AddRow("Guid", new TextBox());
            txtName = AddRow("System name", new TextBox());
            txtDisplayName = AddRow("Display name", new TextBox());
            txtDescription = AddRow("Description", new TextBox());
        }

        protected override bool OnOK()
        {
            using (var k2 = new K2Server<ServiceManagementServer>(_connectionString))
            {
                if (_update)
                    k2.Server.UpdateServiceInstance(_serviceTypeGuid, new Guid(txtGuid.Text), txtName.Text, txtDisplayName.Text, txtDescription.Text, _configXml);
                else
                    k2.Server.RegisterServiceInstance(_serviceTypeGuid, new Guid(txtGuid.Text), txtName.Text, txtDisplayName.Text, txtDescription.Text, _configXml);
            }
            return true;
        }
    }

    /// <summary>Runs an ADO.NET query through the SmartObject data provider and shows the rows.</summary>
    public class frmADOProvider : Form
    {
        private readonly string _connectionString;
        internal readonly TextBox txtQuery = new TextBox { Dock = DockStyle.Top, Multiline = true, Height = 60 };
        internal readonly DataGridView dgResult = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

        public frmADOProvider(string connectionString, string smartObjectName, string method)
        {
            _connectionString = connectionString;
            Text = "ADO.NET Query";
            Width = 700;
            Height = 450;
            txtQuery.Text = string.IsNullOrEmpty(smartObjectName) ? "SELECT * FROM " : "SELECT * FROM [" + smartObjectName + "]" + (string.IsNullOrEmpty(method) ? "" : ".[" + method + "]");
            var execute = new Button { Text = "Execute", Dock = DockStyle.Top };
            execute.Click += (s, e) =>
            {
                try
                {
                    Execute();
                }
                catch (Exception ex)
                {
                    Common.DisplayError(ex, this);
                }
            };
            Controls.Add(dgResult);
            Controls.Add(execute);
            Controls.Add(txtQuery);
        }

        internal DataTable Execute()
        {
            var table = new DataTable();
            using (var connection = new SOConnection(_connectionString))
            using (var adapter = new SODataAdapter(txtQuery.Text, connection))
                adapter.Fill(table);
            dgResult.DataSource = table;
            return table;
        }
    }

    /// <summary>Base of the dialogs that pick some SmartObjects from a checked list.</summary>
    public class SmartObjectPicker : DialogBase
    {
        protected readonly CheckedListBox lstSmartObjects = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public SmartObjectPicker()
        {
            Height = 400;
            Rows.Controls.Add(lstSmartObjects, 0, 0);
            Rows.SetColumnSpan(lstSmartObjects, 2);
            Rows.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
        }

        protected void Fill(IEnumerable<SmartObjectInfo> smartObjects, bool check)
        {
            lstSmartObjects.Items.Clear();
            foreach (var info in smartObjects.OrderBy(s => s.Metadata.DisplayName))
                lstSmartObjects.Items.Add(new SmartObjectMetaName(info), check);
        }

        internal IEnumerable<SmartObjectInfo> Checked
        {
            get { return lstSmartObjects.CheckedItems.Cast<SmartObjectMetaName>().Select(m => m.SmartObject); }
        }

        internal void CheckAll(Func<SmartObjectInfo, bool> check)
        {
            for (int i = 0; i < lstSmartObjects.Items.Count; i++)
                lstSmartObjects.SetItemChecked(i, check(((SmartObjectMetaName)lstSmartObjects.Items[i]).SmartObject));
        }

        protected static string ConnectionString
        {
            get { return frmSmartObjectServiceTester.SmartObjectServerConnectionStringBuilder.ConnectionString; }
        }
    }

    /// <summary>Creates SmartObjects for the checked service objects of a service instance.</summary>
    public class frmCreateSmartObjects : DialogBase
    {
        private readonly Guid _serviceInstanceGuid;
        internal readonly CheckedListBox lstServiceObjects = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public frmCreateSmartObjects(Guid serviceInstanceGuid)
        {
            _serviceInstanceGuid = serviceInstanceGuid;
            Text = "Create SmartObjects";
            Height = 400;
            Rows.Controls.Add(lstServiceObjects, 0, 0);
            Rows.SetColumnSpan(lstServiceObjects, 2);
            var server = Common.GetK2Server<SmartObjectManagementServer>();
            using (server.Connection)
            {
                var instance = SourceCode.SmartObjects.Authoring.ServiceInstance.Create(server.GetServiceInstance(serviceInstanceGuid, ServiceExplorerLevel.Complete));
                foreach (ServiceObject serviceObject in instance.ServiceObjects)
                    lstServiceObjects.Items.Add(serviceObject.Name, true);
            }
        }

        protected override bool OnOK()
        {
            var server = Common.GetK2Server<SmartObjectManagementServer>();
            using (server.Connection)
                server.GenerateSmartObjects(_serviceInstanceGuid, true, false, false, lstServiceObjects.CheckedItems.Cast<string>().ToArray());
            return true;
        }
    }

    /// <summary>Publishes the SmartObject of one service object (created, or updated when it exists).</summary>
    public class frmPublishSmartObject : DialogBase
    {
        private readonly ServiceObject _serviceObject;
        private readonly string _connectionString;

        public frmPublishSmartObject(ServiceObject serviceObject, string connectionString)
        {
            _serviceObject = serviceObject;
            _connectionString = connectionString;
            Text = "Publish SmartObject";
            Height = 150;
            AddRow("Service object", new Label { Text = serviceObject.Metadata.DisplayName });
            AddRow("Service instance", new Label { Text = serviceObject.ServiceInstance.Metadata.DisplayName });
        }

        protected override bool OnOK()
        {
            using (var k2 = new K2Server<SmartObjectManagementServer>(_connectionString))
                k2.Server.GenerateSmartObjects(_serviceObject.ServiceInstance.Guid, true, true, false, new[] { _serviceObject.Name });
            return true;
        }
    }

    /// <summary>Exports the checked SmartObject definitions to a publish file.</summary>
    public class frmExportSmartObjects : SmartObjectPicker
    {
        private readonly string _connectionString;
        private readonly string _category;

        public frmExportSmartObjects(string connectionString, Guid[] smartObjectGuids, string category)
        {
            _connectionString = connectionString;
            _category = category;
            Text = "Export SmartObjects";
            using (var k2 = new K2Server<SmartObjectManagementServer>(connectionString))
                Fill(smartObjectGuids == null ? k2.Server.GetSmartObjects(false).SmartObjects : k2.Server.GetSmartObjects(smartObjectGuids).SmartObjects, smartObjectGuids != null);
        }

        protected override bool OnOK()
        {
            using (var dialog = new SaveFileDialog { Filter = "SmartObject Publish file(*.publish)|*.publish", FileName = (string.IsNullOrEmpty(_category) ? "SmartObjects" : _category) + ".publish" })
            {
                if (dialog.ShowDialog() != DialogResult.OK) return false;
                Export(dialog.FileName);
            }
            return true;
        }

        internal void Export(string fileName)
        {
            var publish = new SmartObjectDefinitionsPublish();
            using (var k2 = new K2Server<SmartObjectManagementServer>(_connectionString))
                foreach (var info in Checked)
                    publish.SmartObjects.Add(SmartObjectDefinition.Create(k2.Server.GetSmartObjectDefinition(false, info.Guid)));
            File.WriteAllText(fileName, publish.ToPublishXml(), Encoding.UTF8);
        }
    }

    /// <summary>
    /// The SmartObjects of an import file with the service instances their methods run on; those
    /// instances can be pointed at instances of the target server before publishing.
    /// </summary>
    public class ImportSmartObjectCollection
    {
        private readonly SmartObjectDefinitionsPublish _smartObjects;
        private readonly CompareSmartObjectCollection _existing;
        private ServiceExplorer _serviceExplorer;

        public ImportSmartObjectCollection(SmartObjectDefinitionsPublish smartObjects, CompareSmartObjectCollection existing, ServiceExplorer serviceExplorer)
        {
            _smartObjects = smartObjects;
            _existing = existing;
            _serviceExplorer = serviceExplorer;
        }

        public SmartObjectDefinitionsPublish SmartObjects { get { return _smartObjects; } }

        /// <summary>The service instances used by the imported SmartObjects that the server does not have.</summary>
        public List<ServiceInstance> GetServiceInstances()
        {
            var known = new HashSet<Guid>(_serviceExplorer.Services.SelectMany(s => s.ServiceInstances).Select(i => i.Guid));
            return Blocks().Select(b => b.ServiceInstance).Where(i => !known.Contains(i.Guid)).GroupBy(i => i.Guid).Select(g => g.First()).ToList();
        }

        /// <summary>Points the execution blocks at other instances (file instance guid to server instance guid).</summary>
        public void UpdateServiceInstances(Dictionary<Guid, Guid> links)
        {
            foreach (var block in Blocks())
            {
                Guid target;
                if (links.TryGetValue(block.ServiceInstance.Guid, out target))
                {
                    var instance = _serviceExplorer.Services.SelectMany(s => s.ServiceInstances).First(i => i.Guid == target);
                    block.ServiceInstance.Guid = instance.Guid;
                    block.ServiceInstance.Name = instance.Name;
                    block.ServiceInstance.DisplayName = instance.DisplayName;
                }
            }
        }

        public void UpdateServiceExplorer(ServiceExplorer serviceExplorer)
        {
            _serviceExplorer = serviceExplorer;
        }

        /// <summary>True when the server already has a SmartObject of that name.</summary>
        public bool Exists(SmartObjectDefinition definition)
        {
            return _existing[definition.Name] != null;
        }

        private IEnumerable<ExecutionBlock> Blocks()
        {
            return _smartObjects.SmartObjects.SelectMany(s => s.Methods).SelectMany(m => m.ExecutionBlocks);
        }
    }

    /// <summary>Chooses, for each service instance of an import, the server's instance to use instead.</summary>
    public class frmLinkServiceInstances : DialogBase
    {
        private readonly Dictionary<Guid, ComboBox> _choices = new Dictionary<Guid, ComboBox>();

        public frmLinkServiceInstances(List<ServiceInstance> serviceInstances, ServiceExplorer serviceExplorer, string connectionString)
        {
            Text = "Link Service Instances";
            var targets = serviceExplorer.Services.SelectMany(s => s.ServiceInstances).ToArray();
            foreach (var instance in serviceInstances)
            {
                var combo = AddRow(instance.Metadata.DisplayName, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
                combo.Items.AddRange(targets);
                _choices[instance.Guid] = combo;
            }
        }

        public Dictionary<Guid, Guid> LinkedServiceInstances
        {
            get { return _choices.Where(c => c.Value.SelectedItem != null).ToDictionary(c => c.Key, c => ((ServiceInstance)c.Value.SelectedItem).Guid); }
        }
    }

    /// <summary>Publishes the checked SmartObjects of an import file.</summary>
    public class frmImportSmartObjects : DialogBase
    {
        private readonly ImportSmartObjectCollection _import;
        private readonly string _connectionString;
        internal readonly CheckedListBox lstSmartObjects = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public frmImportSmartObjects(ImportSmartObjectCollection importSmartObjectCollection, string connectionString, string fileName,
            ServiceExplorer serviceExplorer, CompareSmartObjectCollection compareSmOs, SmartObjectDefinitionsPublish importedSmartObjects)
        {
            _import = importSmartObjectCollection;
            _connectionString = connectionString;
            Text = "Import SmartObjects: " + Path.GetFileName(fileName);
            Height = 400;
            Rows.Controls.Add(lstSmartObjects, 0, 0);
            Rows.SetColumnSpan(lstSmartObjects, 2);
            foreach (var definition in importedSmartObjects.SmartObjects)
                lstSmartObjects.Items.Add(definition, true);
        }

        protected override bool OnOK()
        {
            Import();
            return true;
        }

        internal void Import()
        {
            using (var k2 = new K2Server<SmartObjectManagementServer>(_connectionString))
                foreach (SmartObjectDefinition definition in lstSmartObjects.CheckedItems)
                    k2.Server.PublishSmartObject(definition.ToSmartObjectDeployXml());
        }
    }

    /// <summary>Finds SmartObjects whose name or display name contains the text.</summary>
    public class frmSearchSmartObjects : SmartObjectPicker
    {
        internal readonly TextBox txtSearch = new TextBox { Dock = DockStyle.Top };

        public frmSearchSmartObjects()
        {
            Text = "Search SmartObjects";
            btnOK.Text = "Search";
            Controls.Add(txtSearch);
        }

        protected override bool OnOK()
        {
            Search(txtSearch.Text);
            return false;
        }

        internal void Search(string text)
        {
            using (var k2 = new K2Server<SmartObjectManagementServer>(ConnectionString))
                Fill(k2.Server.GetSmartObjects(false).SmartObjects.Where(s => s.Name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0
                    || s.Metadata.DisplayName.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0), false);
        }
    }

    /// <summary>Deletes the checked SmartObjects.</summary>
    public class frmDeleteMultipleSmartObjects : SmartObjectPicker
    {
        public frmDeleteMultipleSmartObjects()
        {
            Text = "Delete SmartObjects";
            btnOK.Text = "Delete";
            using (var k2 = new K2Server<SmartObjectManagementServer>(ConnectionString))
                Fill(k2.Server.GetSmartObjects(false).SmartObjects, false);
        }

        protected override bool OnOK()
        {
            if (Common.DisplayQuestion("Delete the checked SmartObjects?", "Delete SmartObjects") != DialogResult.Yes) return false;
            Delete();
            return true;
        }

        internal void Delete()
        {
            using (var k2 = new K2Server<SmartObjectManagementServer>(ConnectionString))
                foreach (var info in Checked.ToList())
                    k2.Server.DeleteSmartObject(info.Guid, true);
        }
    }

    /// <summary>Writes a C# class per SmartObject: a property per SmartObject property, a method name constant per method.</summary>
    public class frmGenerateClass : Form
    {
        internal readonly TextBox txtCode = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, Font = new System.Drawing.Font("Courier New", 9) };

        public frmGenerateClass(List<Guid> smartObjectGuids, string connectionString, string category)
        {
            Text = "Generated Class";
            Width = 700;
            Height = 500;
            Controls.Add(txtCode);
            var mapper = new GenerateSmOClass_XSLT();
            var code = new StringBuilder();
            code.AppendLine("using System;").AppendLine();
            code.AppendLine("namespace " + (string.IsNullOrEmpty(category) ? "SmartObjects" : category.Replace(" ", "")));
            code.AppendLine("{");
            using (var k2 = new K2Server<SmartObjectClientServer>(connectionString))
            {
                foreach (var guid in smartObjectGuids)
                {
                    var smartObject = k2.Server.GetSmartObject(guid);
                    code.AppendLine("    public class " + smartObject.Name.Replace(" ", "_"));
                    code.AppendLine("    {");
                    foreach (var method in smartObject.AllMethods)
                        code.AppendLine("        public const string " + method.Name + "Method = \"" + method.Name + "\";");
                    foreach (SmartProperty property in smartObject.Properties)
                        code.AppendLine("        public " + mapper.MapPropertyType(property.Type) + " " + property.Name + " { get; set; }");
                    code.AppendLine("    }");
                }
            }
            code.AppendLine("}");
            txtCode.Text = code.ToString();
        }
    }
}
