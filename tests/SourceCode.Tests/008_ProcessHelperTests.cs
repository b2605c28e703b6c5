using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.MelneLin;
using SourceCode.MelneLin.Common;
using SourceCode.SharePoint.WebServices;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.SharePoint.Events;
using SourceCode.Workflow.Design.SharePoint.WorkflowIntegration.Process;
using Xunit;

namespace SourceCode.Tests
{
    [Collection("ConfigurationManager")]
    public class Part008ProcessHelperTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "processhelper-" + Guid.NewGuid().ToString("N"));
        private readonly string _oldFilePath = ConfigurationManager.FilePath;
        private readonly string _oldProfilePath = Shared.ProfileConfigurationPath;
        private readonly SharePointSite.SharePointSite _site = new SharePointSite.SharePointSite("http://127.0.0.1:" + SharePointSite.SharePointSite.FreePort() + "/");
        private readonly frmMelneLin _form;

        public Part008ProcessHelperTests()
        {
            Directory.CreateDirectory(_folder);
            _site.Load(new K2SPWeb
            {
                Title = "Home",
                Lists = new K2SPList[]
                {
                    new K2SPList { Title = "Orders", BaseTemplate = K2SPListTemplateType.GenericList, BaseType = K2SPBaseType.GenericList },
                    new K2SPList { Title = "Hidden Settings", BaseTemplate = K2SPListTemplateType.GenericList, BaseType = K2SPBaseType.GenericList, Hidden = true },
                    new K2SPDocumentLibrary { Title = "Contracts", BaseTemplate = K2SPListTemplateType.DocumentLibrary, BaseType = K2SPBaseType.DocumentLibrary },
                },
                ContentTypes = new[] { new K2SPContentType { Name = "Item", ID = "0x01" } },
            });
            _site.Start();
            _form = TestProcessLoader.StartStudio(_folder, "<configuration><environments><environment name='K2Environment'><plugins>" +
                "<plugin name='ProcessHelper' text='Process Helper' type='SourceCode.MelneLin.ProcessHelper.ProcessHelper, SourceCode.MelneLin.ProcessHelper'/>" +
                "</plugins></environment></environments></configuration>");
            _form.Show();
        }

        public void Dispose()
        {
            _form.Close();
            _form.Dispose();
            _site.Dispose();
            ConfigurationManager.FilePath = _oldFilePath;
            Shared.ProfileConfigurationPath = _oldProfilePath;
            Directory.Delete(_folder, true);
        }

        private KryptonNavigator Navigator
        {
            get { return ((IToolBoxContainer)_form.K2Env.ApplicationManager.GetService(typeof(IToolBoxContainer))).KryptonNavigator; }
        }

        /// <summary>Opens a process whose wizard definition holds the given property wizard definition.</summary>
        private void OpenProcess(PropertyWizardDefinition definition)
        {
            Process process = new Process { Name = "Orders", WizardDefinition = new WizardDefinition() };
            if (definition != null)
                process.WizardDefinition.PropertyWizardDefinitions.Add(definition);
            TestProcessLoader.Open(_form, process, _folder);
        }

        /// <summary>
        /// The helper's tree, after a click on the named child of its root (which loads that
        /// category). The helper takes presses only after a mouse-up (a click before) has armed it.
        /// </summary>
        private TreeView ClickCategory(string category)
        {
            TreeView tree = (TreeView)Navigator.SelectedPage.Controls[0].Controls.OfType<TreeView>().Single();
            Application.DoEvents();
            TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == category);
            tree.Nodes[0].Expand();
            Application.DoEvents();
            MethodInfo up = typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic);
            up.Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Left, 1, node.Bounds.X + 2, node.Bounds.Y + 2, 0) });
            up.Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            return tree;
        }

        [Fact]
        public void WorkflowIntegrationProcessShowsItsSiteWhoseListsLoadOnClick()
        {
            WFIntegrationPropertyWizardDefinition definition = new WFIntegrationPropertyWizardDefinition();
            definition.SiteURL = new SolriVo(new ValueTypePart(_site.Url));
            OpenProcess(definition);

            Assert.Equal("Process Helper", Navigator.SelectedPage.Text);
            TreeView tree = ClickCategory("Lists");
            TreeNode root = Assert.Single(tree.Nodes.Cast<TreeNode>());
            Assert.Equal(_site.Url.TrimEnd('/'), root.Text);
            Assert.Equal(new[] { "Libraries", "Lists", "Content Types" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            TreeNode lists = root.Nodes[1];
            Assert.Equal(new[] { "Orders", "Contracts" }, lists.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
        }

        [Fact]
        public void EachListOfTheSiteGetsItsOwnActionNodes()
        {
            WFIntegrationPropertyWizardDefinition definition = new WFIntegrationPropertyWizardDefinition();
            definition.SiteURL = new SolriVo(new ValueTypePart(_site.Url));
            OpenProcess(definition);

            TreeNode lists = ClickCategory("Lists").Nodes[0].Nodes[1];
            Assert.Equal(new[] { 6, 6 }, lists.Nodes.Cast<TreeNode>().Select(n => n.Nodes.Cast<TreeNode>().Count(c => c.Parent == n)).ToArray());
        }

        [Fact]
        public void EventsProcessShowsTheEventsOfTheSitesLists()
        {
            EventsPropertyWizardDefinition definition = new EventsPropertyWizardDefinition();
            definition.DesignTimeValues.MetaData = new SolriVo(new ValueTypePart(_site.Url));
            OpenProcess(definition);

            TreeView tree = ClickCategory("Lists");
            TreeNode orders = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Lists").Nodes.Cast<TreeNode>().Single(n => n.Text == "Orders");
            Assert.Contains("ItemAdded", orders.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Contains("FieldAdded", orders.Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void ProcessWithoutSharePointSettingsBringsBackTheSolutionExplorer()
        {
            Navigator.SelectedPage = Navigator.Pages.Single(p => p.Text == "Process Helper");
            OpenProcess(null);
            Assert.Equal("Solution Explorer", Navigator.SelectedPage.Text);
        }
    }
}
