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
}
