using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ComponentFactory.Krypton.Ribbon;
using SourceCode.Configuration;
using SourceCode.MelneLin;
using SourceCode.MelneLin.Environment;
using SourceCode.MelneLin.Resources;
using SourceCode.ProjectSystem;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Authoring.Design.Serialization;
using SourceCode.Workflow.Design;
using Xunit;
using BlankTemplate = SourceCode.MelneLin.Processes.BlankTemplate;
using IProjectFile = SourceCode.Framework.IProjectFile;
using Process = SourceCode.Workflow.Authoring.Process;
using WizardStatus = SourceCode.Framework.WizardStatus;
using KprxRibbonFormat = SourceCode.MelneLin.Processes.KprxRibbonFormat;
using ProcessRibbonEnums = SourceCode.MelneLin.Processes.Shared.ApplicationProcessRibbonEnums;

namespace SourceCode.Tests
{
    [Collection("ConfigurationManager")]
    public class Part028ProcessesTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "processes-" + Guid.NewGuid().ToString("N"));
        private readonly string _oldFilePath = ConfigurationManager.FilePath;
        private readonly string _oldProfilePath = Shared.ProfileConfigurationPath;
        private readonly ReportListener _reports = new ReportListener();
        // The user's process templates: one folder each under My Documents\MelneLin\Templates.
        private readonly string _templates = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/MelneLin/Templates";
        private readonly string _template = "Approval" + Guid.NewGuid().ToString("N");
        private readonly bool _hadTemplates;
        private readonly frmMelneLin _form;

        public Part028ProcessesTests()
        {
            Directory.CreateDirectory(_folder);
            _hadTemplates = Directory.Exists(Path.GetDirectoryName(_templates));
            Directory.CreateDirectory(Path.Combine(_templates, _template));
            File.WriteAllText(Path.Combine(Path.Combine(_templates, _template), _template + ".kprx"), "template process");
            Trace.Listeners.Add(_reports);
            _form = TestProcessLoader.StartStudio(_folder, "<configuration><environments><environment name='K2Environment'><plugins>" +
                "<plugin name='ProcessRibbon' text='Process ribbon' type='SourceCode.MelneLin.Processes.KprxRibbon, SourceCode.MelneLin.Processes'/>" +
                "<plugin name='ProcessFormatRibbon' text='Process format ribbon' type='SourceCode.MelneLin.Processes.KprxRibbonFormat, SourceCode.MelneLin.Processes'/>" +
                "<plugin name='ProcessFileType' text='Process file type' type='SourceCode.MelneLin.Processes.KprxFileTypeHandler, SourceCode.MelneLin.Processes'/>" +
                "<plugin name='ProcessTemplates' text='Process templates' type='SourceCode.MelneLin.Processes.TemplateFileTypeHandler, SourceCode.MelneLin.Processes'/>" +
                "</plugins></environment></environments></configuration>");
        }

        public void Dispose()
        {
            _form.Dispose();
            Trace.Listeners.Remove(_reports);
            ConfigurationManager.FilePath = _oldFilePath;
            Shared.ProfileConfigurationPath = _oldProfilePath;
            Directory.Delete(_folder, true);
            Directory.Delete(Path.Combine(_templates, _template), true);
            if (!_hadTemplates)
                Directory.Delete(Path.GetDirectoryName(_templates), true);
        }

        private K2ApplicationManager Manager
        {
            get { return _form.K2Env.ApplicationManager; }
        }

        [Fact]
        public void StudioStartReportsTheLicenceRefusalOfTheFileTypeAndGoesOn()
        {
            Assert.Contains("Process file type: " + Resource2.String_psFeatureNotSupported1, _reports.Text);
            Assert.Equal(new[] { "KprxRibbon", "KprxRibbonFormat", "TemplateFileTypeHandler" }, Manager.Plugins.Select(p => p.GetType().Name).ToArray());
        }

        [Fact]
        public void RibbonButtonsSendTheDesignerCommandsOfTheirIds()
        {
            Assert.NotNull(_form.K2RibbonService.K2RibbonGroup("Process", "Process"));
            Assert.Equal(new[] { "Grid", "Align", "Spacing", "Size" }, _form.K2RibbonService.K2RibbonTab("Format").Groups.Cast<KryptonRibbonGroup>().Select(g => g.TextLine1).ToArray());
            KprxRibbonFormat format = Manager.Plugins.OfType<KprxRibbonFormat>().Single();
            Assert.Equal(System.ComponentModel.Design.StandardCommands.AlignLeft, format.LookupCommand(ProcessRibbonEnums.PROCESS_ALIGNLEFT));
            Assert.Equal(-1, format.LookupCommand(ProcessRibbonEnums.PROCESS_GRIDRESIZE).ID);
        }

        [Fact]
        public void NewItemFromAUserTemplateCopiesItsProcessIntoTheProjectOnceAndStaysRefusedOnOpening()
        {
            Project project = new Project("Orders", _folder);
            project.Save();
            Manager.Open(project.FullFileName);
            IFileTypeTemplateHandler template = Manager.Templates.Single(t => t.PreviewTitle == _template);

            Assert.True(Manager.NewItem(template, "Approve"));
            Assert.Equal("template process", File.ReadAllText(Path.Combine(_folder, "Approve.kprx")));
            System.Windows.Forms.TreeNode item = Assert.Single(_form.SolutionExplorer.Nodes[0].Nodes.Cast<System.Windows.Forms.TreeNode>());
            Assert.Equal("Approve.kprx", item.Text);
            Assert.Throws<Exception>(() => Manager.NewItem(template, "Approve"));
            // The process file type is refused by the licence: no loaded file type opens the item.
            Assert.Throws<NotSupportedException>(() => Manager.OpenProjectItem((ProjectFile)item.Tag));
        }

        [Fact]
        public void NewItemFromAUserTemplateIsSavedRelativeToTheProjectAndReopensAtItsRoot()
        {
            Project project = new Project("Orders", _folder);
            project.Save();
            Manager.Open(project.FullFileName);
            Assert.True(Manager.NewItem(Manager.Templates.Single(t => t.PreviewTitle == _template), "Approve"));
            Manager.Save();

            Manager.Open(project.FullFileName);
            Assert.Empty(_form.K2Env.ActiveProject.Folders);
            Assert.Equal("Approve.kprx", Assert.Single(_form.K2Env.ActiveProject.Files).FileName);
        }

        [Fact]
        public void BlankTemplateSavesAProcessThatTheProjectOpensAgain()
        {
            Project project = new Project("Orders", _folder);
            project.Save();
            Manager.Open(project.FullFileName);

            Assert.True(new BlankTemplate(Manager).Create("Approve", string.Empty, null));
            IProjectFile file = _form.K2Env.ActiveProject.Files.Single(f => f.FileName.EndsWith("Approve.kprx"));
            file.Open();
            Process process = Assert.IsType<DefaultProcess>(file.Content);
            Assert.Equal(new[] { typeof(ProcessView), typeof(DocumentView) }, process.Views.Select(v => v.GetType()).ToArray());
            Assert.Equal(WizardStatus.FinishStage, process.WizardDefinition.Status);
        }

        [Fact]
        public void ContextCodeNamesTheFieldsInFilesGeneratedFromTheProcessFile()
        {
            Project project = new Project("Orders", _folder);
            ProjectFile file = new ProjectFile("Approve.kprx");
            project.Files.Add(file);
            Process process = new Process { Name = "Approve" };
            process.DataFields.Add(new DataField { Name = "Order Id" });
            SourceCode.Workflow.Authoring.Activity review = new SourceCode.Workflow.Authoring.Activity("Review");
            review.XmlFields.Add(new XmlField { Name = "Order" });
            process.Activities.Add(review);
            file.Content = process;

            process.UpdateCustomContextCode(GenerationOptions.Multi);
            Assert.Equal(new[] { "Approve.kprx", "Approve.ProcessContext.cs", "Approve.ReviewActivityContext.cs" }, project.Files.Select(f => f.FileName).ToArray());
            Assert.All(project.Files.Skip(1), f => Assert.Same(file, f.DependsOn));

            // One file replaces the files of the classes; the project's code compiles against it.
            process.UpdateCustomContextCode(GenerationOptions.Single);
            ProjectFile context = project.Files[1];
            Assert.Equal(new[] { "Approve.kprx", "Approve.Context.cs" }, project.Files.Select(f => f.FileName).ToArray());
            System.CodeDom.Compiler.CompilerResults results = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(
                new System.CodeDom.Compiler.CompilerParameters { GenerateInMemory = true }, (string)context.Content,
                "public static class Uses { public const string Id = Approve.ProcessContext.DataFields.OrderId, Xml = Approve.ReviewActivityContext.XmlFields.Order; }");
            Assert.Empty(results.Errors);
            Assert.Equal("Order Id", results.CompiledAssembly.GetType("Uses").GetField("Id").GetValue(null));
        }
    }

    [Collection("ConfigurationManager")]
    public class Part028WizardDropTests : IDisposable
    {
        private readonly string _oldFilePath = ConfigurationManager.FilePath;
        private readonly frmMelneLin _studio = StudioWizards.Studio();

        /// <summary>A placeholder wizard that does not go on to its pages after it is dropped (not public: the test discovery would load the wizard pages' WPF types).</summary>
        private class StayingPlaceholderWizard : SourceCode.Workflow.Wizards.Placeholder.PlaceHolderWizard
        {
            protected override bool OnWizardDroppedMustContinue(object parent, SourceCode.Framework.IWizardHostService wizardHost)
            {
                return false;
            }
        }

        public void Dispose()
        {
            _studio.Dispose();
            ConfigurationManager.FilePath = _oldFilePath;
        }

        [Fact]
        public void DroppingAToolboxWizardOnAnActivityAddsItsEventAfterTheActivitysEvents()
        {
            Process process = new DefaultProcess();
            SourceCode.Workflow.Authoring.Activity activity = new SourceCode.Workflow.Authoring.Activity("Review");
            process.Activities.Add(activity);
            activity.Events.Add(new ServerEvent { Name = "First" });

            // The event is in place before the wizard's (WPF) pages are made; where WPF does not load, making them fails.
            Exception pages = Record.Exception(() => StudioWizards.Drop(_studio, "Exchange", process, activity));

            Assert.True(pages == null || pages is TypeLoadException, pages?.ToString());
            var added = Assert.IsType<SourceCode.Workflow.Design.Exchange.ExchangeEvent>(activity.Events[1]);
            Assert.Equal("Exchange Wizard", added.WizardDefinition.Name);
        }

        [Fact]
        public void AWizardThatDoesNotGoOnAfterTheDropIsSetUpDelayedAndNotShown()
        {
            SourceCode.Workflow.Authoring.Activity activity = new SourceCode.Workflow.Authoring.Activity("Review");
            StayingPlaceholderWizard wizard = new StayingPlaceholderWizard();
            SourceCode.Framework.IWizardService wizards = (SourceCode.Framework.IWizardService)_studio.K2Env.ApplicationManager.GetService(typeof(SourceCode.Framework.IWizardService));

            Assert.False(wizards.RunWizard(IntPtr.Zero, wizard, new SourceCode.Framework.WizardInitializeArgs(activity, true, 0), null, false, null));
            Assert.Equal(WizardStatus.NewDelayedExecution, wizard.Status);
            Assert.IsType<SourceCode.Workflow.Design.Placeholder.PlaceholderEvent>(Assert.Single(activity.Events));
        }

        [Fact]
        public void ARibbonCommandNamingARegisteredWizardRunsItOnTheOpenProcess()
        {
            Process process = new DefaultProcess { Name = "Approve", WizardDefinition = new DefaultWizardDefinition() };
            TestProcessLoader.Open(_studio, process, Path.GetTempPath());
            var ribbon = _studio.K2Env.ApplicationManager.Plugins.OfType<SourceCode.MelneLin.Processes.KprxRibbon>().Single();

            // Run as new execution on the process, the wizard adds its event in a new activity, then its window shows (WPF).
            Exception window = Record.Exception(() => ribbon.HandleEvent(new SourceCode.MelneLin.Common.GroupButton { CommandId = "Placeholder Event Wizard" }));

            Assert.True(window == null || window is TypeLoadException || window is FileNotFoundException, window?.ToString());
            Assert.IsType<SourceCode.Workflow.Design.Placeholder.PlaceholderEvent>(Assert.Single(process.Activities.Last().Events));
        }
    }
}
