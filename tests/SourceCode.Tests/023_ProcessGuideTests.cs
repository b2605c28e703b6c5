using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Ribbon;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.MelneLin;
using SourceCode.MelneLin.Common;
using SourceCode.MelneLin.Environment.Project;
using SourceCode.MelneLin.ProcessGuide;
using SourceCode.ProjectSystem;
using SourceCode.Workflow.Authoring;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>The process file type's part for the tests: the item's root is the process it is given.</summary>
    public class TestProcessLoader : ProjectItemDesignerLoader
    {
        private readonly Process _process;

        public TestProcessLoader(K2ApplicationManager applicationManager, Process process)
        {
            ApplicationManager = applicationManager;
            _process = process;
        }

        protected override string FileName { get { return ProjectFile.FullFileName; } }
        protected override PersistableContainerObject CreateRootComponentInstance() { return _process; }

        /// <summary>Opens the process in the studio as its file type does: the active item, then "item loaded".</summary>
        public static void Open(frmMelneLin form, Process process, string folder)
        {
            Project project = new Project("Test", folder);
            ProjectFile file = new ProjectFile(process.Name + ".kprx");
            project.Files.Add(file);
            TestProcessLoader loader = new TestProcessLoader(form.K2Env.ApplicationManager, process);
            loader.Create(project, file);
            form.K2Env.ActiveItem = loader;
            ((K2SolutionExplorer)form.K2Env.ApplicationManager.GetService(typeof(ISolutionExplorer))).ItemHasLoaded();
        }

        /// <summary>Starts the studio with the configuration file given.</summary>
        public static frmMelneLin StartStudio(string folder, string configuration)
        {
            File.WriteAllText(Path.Combine(folder, "SourceCode.Configuration.config"), configuration);
            ConfigurationManager.FilePath = Path.Combine(folder, "SourceCode.Configuration.config");
            Shared.ProfileConfigurationPath = Path.Combine(folder, "profile", "MelneLinProfile.xml");
            frmMelneLin form = new frmMelneLin();
            form.OnLoad(string.Empty, K2LicenseProvider.CurrentProduct.ToString());
            return form;
        }
    }

    [Collection("ConfigurationManager")]
    public class Part023ProcessGuideTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "guide-" + Guid.NewGuid().ToString("N"));
        private readonly string _oldFilePath = ConfigurationManager.FilePath;
        private readonly string _oldProfilePath = Shared.ProfileConfigurationPath;
        // A process's guide is looked up in <My Documents>/MelneLin/<folder>/Guides/<MetaData>.
        private readonly string _documents = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "MelneLin");
        private readonly bool _documentsExisted;
        private readonly string _guideRoot;
        private readonly string _guide = "guide" + Guid.NewGuid().ToString("N");

        public Part023ProcessGuideTests()
        {
            Directory.CreateDirectory(_folder);
            _documentsExisted = Directory.Exists(_documents);
            _guideRoot = Path.Combine(_documents, "test-" + Guid.NewGuid().ToString("N"));
            string guide = Path.Combine(_guideRoot, "Guides", _guide);
            Directory.CreateDirectory(guide);
            File.WriteAllText(Path.Combine(guide, "Ribbon.xml"),
                "<RibbonContext xmlns='http://schemas.example/bp/schema/ribbon.xsd' name='T'><Tab name='Order Guide'><Group name1='Steps'><Triple>" +
                "<Button name1='Approve' name2='Orders' type='Push' commandid='approve.html' windowtype='panel' size='250' />" +
                "</Triple></Group></Tab></RibbonContext>");
            File.WriteAllText(Path.Combine(guide, "approve.html"), "<html><body>Approve orders</body></html>");
        }

        public void Dispose()
        {
            ConfigurationManager.FilePath = _oldFilePath;
            Shared.ProfileConfigurationPath = _oldProfilePath;
            Directory.Delete(_folder, true);
            Directory.Delete(_guideRoot, true);
            if (!_documentsExisted && Directory.GetFileSystemEntries(_documents).Length == 0)
                Directory.Delete(_documents);
        }

        private frmMelneLin Start()
        {
            return TestProcessLoader.StartStudio(_folder, "<configuration><environments><environment name='K2Environment'><plugins>" +
                "<plugin name='ProcessGuide' text='Process Guide' type='SourceCode.MelneLin.ProcessGuide.ProcessGuide, SourceCode.MelneLin.ProcessGuide'/>" +
                "</plugins></environment></environments></configuration>");
        }

        [Fact]
        public void OpeningAProcessShowsItsGuideWhoseButtonOpensTheGuidePanel()
        {
            using (frmMelneLin form = Start())
            {
                KryptonRibbon ribbon = form.K2RibbonService.KryptonRibbon;
                Assert.IsType<ProcessGuide>(Assert.Single(form.K2Env.ApplicationManager.Plugins));

                TestProcessLoader.Open(form, new Process { Name = "Orders", MetaData = _guide }, _folder);

                KryptonRibbonTab tab = ribbon.RibbonTabs.Single(t => t.Text == "Order Guide");
                Assert.Equal("Help", tab.ContextName);
                Assert.Equal("Help", ribbon.SelectedContext);
                KryptonRibbonGroupButton button = (KryptonRibbonGroupButton)((KryptonRibbonGroupTriple)tab.Groups[0].Items[0]).Items[0];
                button.PerformClick();

                K2GuidePanel panel = (K2GuidePanel)form.K2Env.ApplicationManager.GetService(typeof(IGuidePanel));
                Assert.True(panel.Visable);
                Assert.Equal("Approve Orders", panel.KryptonHeaderGroup.ValuesPrimary.Heading);
                Assert.IsType<WebBrowser>(Assert.Single(panel.KryptonHeaderGroup.Panel.Controls.Cast<Control>()));

                ((K2SolutionExplorer)form.K2Env.ApplicationManager.GetService(typeof(ISolutionExplorer))).ItemHasUnLoaded();
                Assert.DoesNotContain(tab, ribbon.RibbonTabs);
            }
        }

        [Theory]
        [InlineData(null, "General")]
        [InlineData("Approval", "Approval")]
        public void GuideOfAProcessIsItsMetaDataOrTheGeneralGuide(string metaData, string guide)
        {
            using (frmMelneLin form = Start())
            {
                // A process whose MetaData was never set gets the general guide.
                Process process = metaData == null ? new Process() : new Process { MetaData = metaData };
                using (ProcessGuideRibbon ribbon = new ProcessGuideRibbon(process, form.K2Env.ApplicationManager))
                    Assert.Equal(guide, ribbon.GuideToUse);
            }
        }
    }
}
