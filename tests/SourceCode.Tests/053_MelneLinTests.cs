using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.MelneLin;
using SourceCode.MelneLin.Common;
using SourceCode.MelneLin.Environment;
using SourceCode.ProjectSystem;
using SourceCode.Workflow.Plugins;
using SourceCode.Workflow.Plugins.ObjectBrowser;
using SourceCode.Workflow.WizardFramework.Interfaces;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>A plug-in that is also the file type of ".test" items, as a licensed file type is.</summary>
    public class StudioTestPlugin : IPlugin, IFileTypeHandler
    {
        public static IApplicationManager LoadedWith;
        public ProjectFile Opened;
        public bool Activated;
        public string Name { get { return "StudioTestPlugin"; } }
        public string Text { get { return "Studio test plug-in"; } }
        public ResourceManager ResourceManager { get { return null; } }
        public void Load(IApplicationManager applicationManager) { LoadedWith = applicationManager; }
        public string ProjectItemExtension { get { return ".test"; } }
        public List<IFileTypeTemplateHandler> Templates { get { return null; } }
        public bool Create(string name, string itemLocation, ProjectFolder folder) { return false; }
        public void OpenProjectItem(ProjectFile projectFile) { Opened = projectFile; }
        public void ActivateProjectItem(SourceCode.MelneLin.Environment.Project.ProjectItemDesignerLoader item) { Activated = true; }
        public void DeActivate() { }
        public bool Close() { return true; }
    }

    /// <summary>Refuses to load, as the file types do when the licence refuses their feature.</summary>
    public class RefusingTestPlugin : IPlugin
    {
        public string Name { get { return "RefusingTestPlugin"; } }
        public string Text { get { return "Refusing plug-in"; } }
        public ResourceManager ResourceManager { get { return null; } }
        public void Load(IApplicationManager applicationManager)
        {
            if (!K2LicenseProvider.IsFeatureEnabled("Allow User Defined Workflows"))
                throw new Exception("Feature not supported");
        }
    }

    [PluginDescription("TestBrowser")]
    public class TestBrowserPlugin : ObjectBrowserPlugin
    {
        public TestBrowserPlugin() { RootItem = new TestBrowserRoot(this); }
    }

    public class TestBrowserRoot : ObjectBrowserItem
    {
        public TestBrowserRoot(ObjectBrowserPlugin plugin) : base(plugin) { Text = "Test root"; }
        protected override void OnLoadItems() { Items.Add(new ObjectBrowserItem(ObjectBrowserPlugin) { Text = "Leaf", AllowQuery = false }); }
    }

    [ConfigurationName("test-wizard")]
    public class StudioTestWizard { }

    [Collection("ConfigurationManager")]
    public class Part053MelneLinTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "melnelin-" + Guid.NewGuid().ToString("N"));
        private readonly string _oldFilePath = ConfigurationManager.FilePath;
        private readonly string _oldProfilePath = Shared.ProfileConfigurationPath;

        public Part053MelneLinTests()
        {
            Directory.CreateDirectory(_folder);
            string assembly = typeof(Part053MelneLinTests).Assembly.GetName().Name;
            File.WriteAllText(Path.Combine(_folder, "SourceCode.Configuration.config"),
                "<configuration><environments><environment name='K2Environment'><plugins>" +
                "<plugin name='Refusing' text='Refusing plug-in' type='SourceCode.Tests.RefusingTestPlugin, " + assembly + "'/>" +
                "<plugin name='Studio' text='Studio plug-in' type='SourceCode.Tests.StudioTestPlugin, " + assembly + "'/>" +
                "</plugins></environment></environments>" +
                "<plugins><plugin name='TestBrowser' type='SourceCode.Tests.TestBrowserPlugin, " + assembly + "'/></plugins>" +
                "<wizards><wizard name='test-wizard' type='SourceCode.Tests.StudioTestWizard, " + assembly + "'/>" +
                "<wizard name='misnamed' type='SourceCode.Tests.StudioTestWizard, " + assembly + "'/></wizards></configuration>");
            ConfigurationManager.FilePath = Path.Combine(_folder, "SourceCode.Configuration.config");
            Shared.ProfileConfigurationPath = Path.Combine(_folder, "profile", "MelneLinProfile.xml");
        }

        public void Dispose()
        {
            ConfigurationManager.FilePath = _oldFilePath;
            ConfigurationManager.TemplatesConfigFile = null;
            Shared.ProfileConfigurationPath = _oldProfilePath;
            Directory.Delete(_folder, true);
        }

        private static frmMelneLin Start(string fileArgument)
        {
            frmMelneLin form = new frmMelneLin();
            form.OnLoad(fileArgument, K2LicenseProvider.CurrentProduct.ToString());
            return form;
        }

        [Fact]
        public void StartRegistersServicesAndBuildsThePanels()
        {
            using (frmMelneLin form = Start(string.Empty))
            {
                K2ApplicationManager manager = form.K2Env.ApplicationManager;
                foreach (Type service in new[] { typeof(System.ComponentModel.Design.IServiceContainer), typeof(IExceptionManager), typeof(IPanelHost), typeof(IRibbon), typeof(IToolBoxContainer),
                    typeof(IGuidePanel), typeof(ISolutionExplorer), typeof(IK2Environment), typeof(ICanvasHost), typeof(IObjectBrowser), typeof(IStatusStrip),
                    typeof(System.ComponentModel.Design.IHelpService), typeof(IOleUndoManager), typeof(IAppicationFileMenu), typeof(IApplicationMenu),
                    typeof(System.ComponentModel.Design.IMenuCommandService), typeof(System.Drawing.Design.IToolboxService), typeof(IWizardService),
                    typeof(IObjectBrowserService), typeof(IContextBrowserService) })
                    Assert.True(manager.GetService(service) != null, service.Name);

                Assert.Contains(form.K2RibbonService.KryptonRibbon, form.Controls.Cast<Control>());
                Assert.NotNull(form.K2RibbonService.K2RibbonButton("Home", "Project", string.Empty, "References"));
                KryptonNavigator navigator = ((IToolBoxContainer)manager.GetService(typeof(IToolBoxContainer))).KryptonNavigator;
                Assert.Equal(new[] { "Solution Explorer", "Object Browser", "Toolbox" }, navigator.Pages.Select(p => p.Text).ToArray());
                Assert.Same(form.SolutionExplorer, navigator.Pages[0].Controls[0]);
            }
        }

        [Fact]
        public void StartLoadsConfiguredPluginsAndLeavesOutARefusingOne()
        {
            StudioTestPlugin.LoadedWith = null;
            using (frmMelneLin form = Start(string.Empty))
            {
                K2ApplicationManager manager = form.K2Env.ApplicationManager;
                Assert.Same(manager, StudioTestPlugin.LoadedWith);
                Assert.IsType<StudioTestPlugin>(Assert.Single(manager.Plugins));
            }
        }

        [Fact]
        public void ObjectBrowserShowsConfiguredPluginAndLoadsItsItemsOnExpand()
        {
            using (frmMelneLin form = Start(string.Empty))
            {
                TreeView tree = ((IObjectBrowser)form.K2Env.ApplicationManager.GetService(typeof(IObjectBrowser))).TreeView;
                TreeNode root = Assert.Single(tree.Nodes.Cast<TreeNode>());
                Assert.Equal("Test root", root.Text);
                root.Expand();
                Assert.Equal("Leaf", Assert.Single(root.Nodes.Cast<TreeNode>()).Text);
            }
        }

        [Fact]
        public void ProjectOnTheCommandLineOpensThroughTheApplicationManager()
        {
            string project = Path.Combine(_folder, "Orders.k2proj");
            File.WriteAllText(project, "<Project xmlns='http://schemas.microsoft.com/developer/msbuild/2003'><PropertyGroup><Name>Orders</Name></PropertyGroup>" +
                "<ItemGroup><Content Include='Approve.kprx'/><Content Include='Data\\Order.sodx'/></ItemGroup></Project>");
            using (frmMelneLin form = Start(project))
            {
                Assert.Equal("Orders", form.K2Env.ActiveProject.Name);
                TreeNode root = Assert.Single(form.SolutionExplorer.Nodes.Cast<TreeNode>());
                Assert.Equal("Orders", root.Text);
                Assert.Equal(new[] { "Data", "Approve.kprx" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                Assert.Equal("Order.sodx", Assert.Single(root.Nodes[0].Nodes.Cast<TreeNode>()).Text);
            }
        }

        [Fact]
        public void DoubleClickedItemOpensInTheFileTypeOfItsExtensionAndAnItemOfNoLoadedFileTypeIsRefused()
        {
            string project = Path.Combine(_folder, "Orders.k2proj");
            File.WriteAllText(project, "<Project xmlns='http://schemas.microsoft.com/developer/msbuild/2003'><PropertyGroup><Name>Orders</Name></PropertyGroup>" +
                "<ItemGroup><Content Include='Plan.test'/><Content Include='Approve.kprx'/></ItemGroup></Project>");
            using (TracedErrors errors = new TracedErrors())
            using (frmMelneLin form = Start(project))
            {
                StudioTestPlugin handler = (StudioTestPlugin)form.K2Env.ApplicationManager.Plugins.Single();
                TreeNode[] items = form.SolutionExplorer.Nodes[0].Nodes.Cast<TreeNode>().ToArray();
                MethodInfo doubleClick = typeof(TreeView).GetMethod("OnNodeMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic);

                doubleClick.Invoke(form.SolutionExplorer, new object[] { new TreeNodeMouseClickEventArgs(items[0], MouseButtons.Left, 2, 0, 0) });
                Assert.Same(items[0].Tag, handler.Opened);
                Assert.True(handler.Activated);

                doubleClick.Invoke(form.SolutionExplorer, new object[] { new TreeNodeMouseClickEventArgs(items[1], MouseButtons.Left, 2, 0, 0) });
                Assert.Contains(errors.Messages, m => m.Contains("No loaded file type opens '.kprx' items."));
            }
        }

        [Fact]
        public void LegacyProjectOnTheCommandLineIsUpgradedWithTheStudioServicesAndOpened()
        {
            using (var server = HostServer.HostServer.Start(0))
            {
                HostServer.StartingData.Load(server, Path.Combine(Part061SharePointWorkflowWebControlsTests.Root(), "stubs", "HostServer", "data.xml"));
                File.WriteAllText(ConfigurationManager.FilePath, "<configuration><appSettings><add key='HostServer' value='Host=localhost;Port=" + server.Port + ";Integrated=True;IsPrimaryLogin=True'/></appSettings><environments><environment name='K2Environment'/></environments></configuration>");
                ConfigurationManager.FilePath = ConfigurationManager.FilePath;
                Part018LegacyUpgradeTests.TemplatesConfig(Path.Combine(_folder, "MelneLin.config"));
                LegacyArchive.Process(Path.Combine(_folder, "Order.kpr"), "Order");
                string legacy = LegacyArchive.Project(Path.Combine(_folder, "Shop.kpj"), "Shop", new string[0], new[] { "Order.kpr" });

                using (frmMelneLin form = Start(legacy))
                {
                    string log = Assert.Single(form.OwnedForms).Controls[0].Text;
                    Assert.Contains("String Table entry 'Url' successfully created", log);
                    Assert.Equal(Path.Combine(_folder, "Shop", "Shop.k2proj"), form.K2Env.ActiveProject.FullFileName);
                    Assert.Equal("Order.kprx", Assert.Single(form.SolutionExplorer.Nodes[0].Nodes.Cast<TreeNode>()).Text);
                }
            }
        }

        [Theory]
        [InlineData("missing.k2proj")]
        [InlineData("notes.txt")]
        public void MissingOrOtherFileOpensNothing(string name)
        {
            string path = Path.Combine(_folder, name);
            if (name.EndsWith(".txt"))
                File.WriteAllText(path, "text");
            using (frmMelneLin form = Start(path))
            {
                Assert.Null(form.K2Env.ActiveProject);
                Assert.Empty(form.SolutionExplorer.Nodes);
            }
        }

        [Fact]
        public void ClosingWritesTheSplitterPositionToTheProfile()
        {
            frmMelneLin form = Start(string.Empty);
            form.Show();
            form.K2Host.MainSplitter1.SplitterDistance = 333;
            form.Close();

            Assert.True(File.Exists(Shared.ProfileConfigurationPath));
            Assert.Equal(333, Shared.LoadConfig().SplitterDistance);
        }

        [Fact]
        public void UndoButtonOfTheRibbonUndoesTheLastStep()
        {
            using (frmMelneLin form = Start(string.Empty))
            {
                IOleUndoManager undo = (IOleUndoManager)form.K2Env.ApplicationManager.GetService(typeof(IOleUndoManager));
                ToggleUnit unit = new ToggleUnit();
                undo.Add(unit);

                form.K2RibbonService.UndoButton().PerformClick();
                Assert.Equal(1, unit.Done);
                Assert.Equal("toggle", undo.GetLastRedoDescription());
                form.K2RibbonService.RedoButton().PerformClick();
                Assert.Equal(2, unit.Done);
                Assert.Null(undo.GetLastRedoDescription());
            }
        }

        private class ToggleUnit : IOleUndoUnit
        {
            public int Done;
            public string Description { get { return "toggle"; } }
            public void Do(IOleUndoManager undoManager) { Done++; }
        }

        [Theory]
        [InlineData("Allow User Defined Workflows")]
        [InlineData("Allow User Defined SmartObjects")]
        public void LicenceProviderRefusesEveryFeature(string feature)
        {
            Assert.False(K2LicenseProvider.IsFeatureEnabled(feature));
            Assert.Equal(LicensedProducts.None, K2LicenseProvider.CurrentProduct);
        }

        [Fact]
        public void TheToolboxListsTheToolboxWizardsAndSmartWizardFoldersTheStudioRegisters()
        {
            ReportListener reports = new ReportListener();
            System.Diagnostics.Trace.Listeners.Add(reports);
            try
            {
                using (frmMelneLin studio = StudioWizards.Studio())
                {
                    System.Drawing.Design.IToolboxService toolbox = (System.Drawing.Design.IToolboxService)studio.K2Env.ApplicationManager.GetService(typeof(System.Drawing.Design.IToolboxService));
                    ToolboxItemWizard[] items = toolbox.GetToolboxItems().Cast<ToolboxItemWizard>().ToArray();

                    Assert.Equal(new[] { "Active Directory", "Simple Step", "Exchange", ".NET Reference Event" }, items.Select(i => i.DisplayName).ToArray());
                    Assert.Equal(typeof(SourceCode.Workflow.SmartWizards.Wizards.K2SmartWizardDefaultWizard).FullName, items[1].TypeName);
                    Assert.True(File.Exists(Path.Combine(items[1].Settings["WizardFullPath"], "Wizard.xml")));
                    Assert.Contains("Interop component", reports.Text);
                }
            }
            finally
            {
                System.Diagnostics.Trace.Listeners.Remove(reports);
            }
        }

        [Fact]
        public void WizardServiceCreatesTheWizardItsConfigurationNameNames()
        {
            WizardService service = new WizardService();
            Assert.IsType<StudioTestWizard>(service.CreateWizard("TEST-WIZARD"));
            Assert.Throws<InvalidOperationException>(() => service.GetWizardType("misnamed"));
            Assert.Throws<ArgumentException>(() => service.GetWizardType("unregistered"));
        }
    }

    /// <summary>The legacy automation model (part 052) on its own.</summary>
    public class Part052InteropMelneLinTests
    {
        [Fact]
        public void AProjectOpenedWithoutAProcessListsNoExportServers()
        {
            Assert.Equal(0, new global::MelneLin.ProjectClass().ExportServers.Count);
        }

        [Fact]
        public void AnXmlFieldWithAnEmptySchemaSetShowsNoSchema()
        {
            var field = (global::MelneLin.XmlFieldClass)Activator.CreateInstance(typeof(global::MelneLin.XmlFieldClass), BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { new SourceCode.Workflow.Authoring.XmlField("Order", "<schemas/>") }, null);
            Assert.Equal(string.Empty, field.Schema);
        }
    }
}
