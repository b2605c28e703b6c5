using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Interop;
using SourceCode.Workflow.Interop;
using Xunit;
using WinForms = System.Windows.Forms;

namespace SourceCode.Tests
{
    /// <summary>Keeps what an upgrade logs.</summary>
    internal class UpgradeLog : IUpgradeLogger
    {
        public readonly List<string> Messages = new List<string>();

        public void LogMessage(ErrorLevel errorLevel, string category, string source, string description)
        {
            Messages.Add(errorLevel + ": " + description);
        }
    }

    [Collection("ConfigurationManager")]
    public class Part018LegacyUpgradeTests : IDisposable
    {
        static readonly string[] Categories = { "Project", "WorkingHours", "ExportServers", "References", "StringTable", "Process", "Exception", "PrecRule", "StartRule", "DestRule", "SucRule", "Event", "EventCodeItem", "Line", "LineRule", "DataFields", "Activity", "CodeModule", "Imports", "XmlFields", "DestinationQueue", "Escalation", "EscRule", "EscAction" };

        readonly string _dir = Path.Combine(Path.GetTempPath(), "legacy018-" + Guid.NewGuid().ToString("N"));

        public Part018LegacyUpgradeTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            ConfigurationManager.TemplatesConfigFile = null;
            Directory.Delete(_dir, true);
        }

        string P(string name)
        {
            return Path.Combine(_dir, name);
        }

        static PersistableObject Load(string file)
        {
            using (var stream = File.OpenRead(file))
            using (var provider = new SerializationInfoProvider())
                return provider.Load(stream);
        }

        /// <summary>
        /// The legacy templates file, with one property template of each kind (the legacy object model
        /// keeps the first one read for the whole run, so all tests write the same).
        /// </summary>
        internal static string TemplatesConfig(string path)
        {
            new XElement("MelneLin", new XElement("PropertyTemplates", Categories.Select(c => new XElement(c, new XElement("PropertyTemplate",
                    new XAttribute("Name", c + " Props"), new XAttribute("Assembly", c + ".dll"), new XAttribute("Type", c + "Type"))))),
                new XElement("Templates")).Save(path);
            ConfigurationManager.TemplatesConfigFile = path;
            return path;
        }

        [Fact]
        public void ACodeModuleBecomesACodeFileAndIsMovedToTheBackup()
        {
            string module = LegacyArchive.CodeModule(P("Util.kcm"), "Util", "public class Util {}");
            Directory.CreateDirectory(P("out"));
            string upgraded;

            new UpgradeCodeModuleFile().UpgradeFile(module, P("out"), true, P("backup"), out upgraded, new UpgradeLog(), null, "CSharp");

            Assert.Equal(P(Path.Combine("out", "Util.cs")), upgraded);
            Assert.Equal("public class Util {}", File.ReadAllText(upgraded));
            Assert.True(File.Exists(P(Path.Combine("backup", "Util.kcm"))));
            Assert.False(File.Exists(module));
        }

        [Fact]
        public void AFileOfAnotherKindIsRefusedAndLeftInPlace()
        {
            string other = LegacyArchive.CodeModule(P("Util.txt"), "Util", "x");
            string upgraded;

            var error = Assert.Throws<Exception>(() => new UpgradeCodeModuleFile().UpgradeFile(other, P("out"), true, P("backup"), out upgraded, null, null, null));

            Assert.Equal("This file type is not supported by this upgrade file component.", error.Message);
            Assert.True(File.Exists(other));
        }

        [Fact]
        public void AProjectBecomesAProjectWithItsProcessesUpgraded()
        {
            TemplatesConfig(P("MelneLin.config"));
            LegacyArchive.Process(P("Order.kpr"), "Order");
            LegacyArchive.Process(P("Other.kpr"), "Order");
            string project = LegacyArchive.Project(P("Shop.kpj"), "Shop", new string[0], new[] { "Order.kpr" }, "Sub", new[] { "Other.kpr" });
            var log = new UpgradeLog();
            string upgraded;

            new UpgradeProjectFile().UpgradeFile(project, P("out"), true, P("backup"), out upgraded, log, null, null);

            Assert.Equal(P(Path.Combine("out", "Shop.k2proj")), upgraded);
            var files = XDocument.Load(upgraded).Descendants().Where(e => e.Name.LocalName == "Content").Select(e => (string)e.Attribute("Include"));
            Assert.Equal(new[] { "Order.kprx", "SubOrder.kprx" }, files);
            Assert.True(File.Exists(P(Path.Combine("backup", "Shop.kpj"))));
            Assert.Contains(log.Messages, m => m.StartsWith("Success: "));
            Assert.DoesNotContain(log.Messages, m => m.StartsWith("Error: ") && !m.Contains("String Table"));

            var process = Assert.IsType<InteropProcess>(Load(P(Path.Combine("out", "Order.kprx"))));
            Assert.Equal(new[] { "Owner", "Tech", "About Order" }, new[] { process.BusinessOwner, process.TechnicalOwner, process.Description });
            Assert.Equal("Start", process.StartActivity.Name);
            var approve = Assert.IsType<InteropActivity>(process.Activities["Approve"]);
            var ev = Assert.IsType<InteropEvent>(approve.Events.Single());
            Assert.Equal(EventTypes.Server, ev.Type);
            Assert.Contains("int x = 1;", ev.CodeItem.CodeExtender.PrimaryCodeFile.Content);
            Assert.Equal("EventCodeItemType", ev.CodeItem.PropertyTemplate.Type);
            Assert.Equal(WizardStatus.EndUserCanceled, ev.WizardDefinition.Status);
            var line = process.Lines["Go"];
            Assert.Same(process.StartActivity, line.StartActivity);
            Assert.Same(approve, line.FinishActivity);
            var view = (ProcessView)process.Views.Single();
            Assert.Equal(new System.Drawing.Point(200, 10), view.ActivityLayoutData(approve).Location);
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), view.LineLayoutData(line).Color.ToArgb());
            Assert.Equal(new[] { "Helpers", "K2Utilities" }, process.References.Select(r => r.Name));
            Assert.Equal("System.Xml", process.Imports.Single().Name);
            Assert.Equal("qdata", process.DestinationQueues["Queue1"].Data);
        }

        [Fact]
        public void LinesOfTheSameNameGetNamesNoOtherLineHas()
        {
            TemplatesConfig(P("MelneLin.config"));
            new LegacyArchive("Process").Super(1, "Order").S("About Order", "", "Owner", "Tech").I(10, 1).Tpl("ProcType", "tdata").Tpl().Hours().Code(6)
                .NoFields().NoFields().NoFields().Coll(2).Activity(1, "Start", 4, 10, 10).Activity(2, "Approve", 1, 200, 10, "int x = 1;")
                .Coll(3).Line(1, "Line1", 1, 2, 110, 30, 200, 30).Line(2, "Line", 1, 2, 110, 30, 200, 30).Line(3, "Line", 1, 2, 110, 30, 200, 30).Notes().Save(P("Order.kpr"));
            string project = LegacyArchive.Project(P("Shop.kpj"), "Shop", new string[0], new[] { "Order.kpr" });
            string upgraded;

            new UpgradeProjectFile().UpgradeFile(project, P("out"), false, null, out upgraded, new UpgradeLog(), null, null);

            var process = (Process)Load(P(Path.Combine("out", "Order.kprx")));
            Assert.Equal(new[] { "Line1", "Line", "Line2" }, process.Lines.Cast<Line>().Select(l => l.Name));
        }

        [Fact]
        public void TheCodeModulesOfAProjectBecomeAClassLibraryTheProcessesReference()
        {
            TemplatesConfig(P("MelneLin.config"));
            LegacyArchive.Process(P("Order.kpr"), "Order");
            LegacyArchive.CodeModule(P("Util.kcm"), "Util", "public class Util {}");
            string project = LegacyArchive.Project(P("Shop.kpj"), "Shop", new[] { "Util.kcm" }, new[] { "Order.kpr" });
            var log = new UpgradeLog();
            string upgraded;

            new UpgradeProjectFile().UpgradeFile(project, P("out"), false, null, out upgraded, log, null, null);

            string library = P(Path.Combine("out", "CSCodeModules-Shop.csproj"));
            XDocument csproj = XDocument.Load(library);
            Assert.Equal("CSCodeModules-Shop", csproj.Descendants().Single(e => e.Name.LocalName == "AssemblyName").Value);
            Assert.True(Guid.TryParse(csproj.Descendants().Single(e => e.Name.LocalName == "ProjectGuid").Value, out _));
            Assert.Equal("Util.cs", (string)csproj.Descendants().Single(e => e.Name.LocalName == "Compile").Attribute("Include"));
            Assert.EndsWith("public class Util {}", File.ReadAllText(P(Path.Combine("out", "Util.cs"))));
            var process = Load(P(Path.Combine("out", "Order.kprx")));
            Assert.Contains(((Process)process).References, r => r.Name == "CSCodeModules-Shop");
            Assert.DoesNotContain(log.Messages, m => m.StartsWith("Error: ") && !m.Contains("String Table"));
        }

        [Fact]
        public void AProjectOfASolutionKeepsItsFoldersBelowTheOutputPath()
        {
            TemplatesConfig(P("MelneLin.config"));
            string folder = P(Path.Combine("Group", "Shop"));
            Directory.CreateDirectory(folder);
            LegacyArchive.Process(Path.Combine(folder, "Order.kpr"), "Order");
            LegacyArchive.Project(Path.Combine(folder, "Shop.kpj"), "Shop", new string[0], new[] { "Order.kpr" });
            new LegacyArchive("Solution").I(1).S("Sol").Coll(1).S(Path.Combine("Group", "Shop", "Shop.kpj")).Save(P("Sol.ksn"));
            string upgraded;

            new UpgradeSolutionFile().UpgradeFile(P("Sol.ksn"), _dir, false, null, out upgraded, new UpgradeLog(), null, null);

            Assert.Equal(Path.Combine(folder, "Shop.k2proj"), upgraded);
            Assert.True(File.Exists(Path.Combine(folder, "Order.kprx")));
        }

        [Fact]
        public void AProjectIsNotUpgradedWithoutTheTemplatesFileAndStaysInPlace()
        {
            ConfigurationManager.TemplatesConfigFile = P("missing.config");
            string project = LegacyArchive.Project(P("Shop.kpj"), "Shop", new string[0], new string[0]);
            string upgraded;

            var error = Assert.Throws<Exception>(() => new UpgradeProjectFile().UpgradeFile(project, P("out"), true, P("backup"), out upgraded, null, null, null));

            Assert.IsType<FileNotFoundException>(error.InnerException);
            Assert.True(File.Exists(project));
            Assert.False(File.Exists(P(Path.Combine("backup", "Shop.kpj"))));
        }

        [Fact]
        public void OkOnAPropertyPageThatFailsValidationGivesNoResult()
        {
            Assembly interop = typeof(UpgradeSolutionFile).Assembly;
            Type hostType = interop.GetType("SourceCode.Workflow.Wizards.Interop.PropertyTemplateObjectHost");
            object host = Activator.CreateInstance(hostType, new object[] { "Queue", null, null, null });
            hostType.GetProperty("PropertyTemplateObject").SetValue(host, new RefusingPage());
            hostType.GetField("_initialized", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(host, true);
            hostType.GetProperty("Page").SetValue(host, new WinForms.UserControl());

            using (var form = (WinForms.Form)Activator.CreateInstance(interop.GetType("SourceCode.Workflow.Wizards.Interop.PropertyTemplateHostForm"), host))
            {
                form.Show();
                ((WinForms.Button)form.AcceptButton).PerformClick();

                Assert.Equal(WinForms.DialogResult.None, form.DialogResult);
            }
        }

        /// <summary>A legacy property page whose values never validate.</summary>
        class RefusingPage : K2PTI.Part018.IPropertyPage
        {
            public bool Validate() { return false; }
            public void Save() { }
        }

        [Theory]
        [InlineData("int x = 1;", "true", "cs")]
        [InlineData("Dim x As Integer\nx = 1", "true", null)]
        [InlineData("Dim x As Integer\nx = 1", "Dim ok = True\nok = ok", "vb")]
        [InlineData("Dim x As Integer\nDim y = 1", "Dim ok = True", "vb")]
        public void TheLanguageOfAProcessIsTheOneAllItsCodeIsWrittenIn(string eventCode, string ruleCode, string language)
        {
            string process = P("Lang.kpr");
            LegacyArchive.Process(process, "Lang");
            File.WriteAllBytes(process, Replace(Replace(File.ReadAllBytes(process), "int x = 1;", eventCode), "true", ruleCode));

            Assert.Equal(language, UpgradeProcessFile.DetermineLanguage(process));
        }

        /// <summary>The archive with each of its strings "from" replaced (strings are length-prefixed UTF-16).</summary>
        static byte[] Replace(byte[] archive, string from, string to)
        {
            byte[] old = BitConverter.GetBytes(from.Length).Concat(System.Text.Encoding.Unicode.GetBytes(from)).ToArray();
            byte[] value = BitConverter.GetBytes(to.Length).Concat(System.Text.Encoding.Unicode.GetBytes(to)).ToArray();
            var result = new List<byte>();
            for (int i = 0; i < archive.Length; i++)
            {
                if (i <= archive.Length - old.Length && archive.Skip(i).Take(old.Length).SequenceEqual(old))
                {
                    result.AddRange(value);
                    i += old.Length - 1;
                }
                else
                    result.Add(archive[i]);
            }
            return result.ToArray();
        }
    }
}

namespace SourceCode.K2PTI.Part018
{
    /// <summary>What the host calls on a legacy property page (it looks for interfaces of this namespace).</summary>
    public interface IPropertyPage
    {
        bool Validate();
        void Save();
    }
}
