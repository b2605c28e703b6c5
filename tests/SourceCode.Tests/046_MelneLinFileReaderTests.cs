using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using R = MelneLinFileReader;

namespace SourceCode.Tests
{
    /// <summary>
    /// Writes legacy files in the layout that 046 reads (MelneLinFileReader/CK2Archive.cs
    /// and Serialization.cs): the class name, then the object's section.
    /// </summary>
    internal class LegacyArchive
    {
        private readonly MemoryStream _stream = new MemoryStream();
        private readonly BinaryWriter _w;

        public LegacyArchive(string className)
        {
            _w = new BinaryWriter(_stream);
            S(className);
        }

        public LegacyArchive I(params int[] values) { foreach (int v in values) _w.Write(v); return this; }
        public LegacyArchive B(bool value) { _w.Write(value ? 1 : 0); return this; }
        public LegacyArchive S(params string[] values)
        {
            foreach (string s in values) { _w.Write(s.Length); _w.Write(Encoding.Unicode.GetBytes(s)); }
            return this;
        }
        public LegacyArchive Blob(byte[] bytes) { _w.Write(bytes.Length); return Raw(bytes); }
        public LegacyArchive Raw(byte[] bytes) { _w.Write(bytes); return this; }
        public LegacyArchive Super(int id, string name) { return I(1, id).S(name); }
        public LegacyArchive Coll(int count) { return I(1, count + 1, count); }
        public LegacyArchive Tpl(string type = "", string data = "") { return S(type, data); }
        public LegacyArchive Code(int kind, string code = "", string templateType = "") { return I(1, kind).S(code, "").Tpl(templateType); }
        public LegacyArchive Notes(string text = "") { return I(1).S(text, "").I(0, 0, 0, 0); }
        public LegacyArchive Hours() { return I(1).B(false).Coll(0).Coll(0).Tpl(); }
        public LegacyArchive NoFields() { return Coll(0).Tpl(); }
        public LegacyArchive Do(Action<LegacyArchive> part) { if (part != null) part(this); return this; }
        public string Save(string path) { _w.Flush(); File.WriteAllBytes(path, _stream.ToArray()); return path; }

        /// <summary>Type 4 is the start activity; the event (when given) is a server event.</summary>
        public LegacyArchive Activity(int id, string name, int type, int left, int top, string eventCode = null)
        {
            Super(id, name).I(type).B(type == 4).S(name + " step", "").I(1).B(false).I(0, 0).I(top, left, 100, 40)
                .I(0xFFFFFF).Blob(IconFile).Tpl().Tpl().Code(1, "true", "Other").Code(2).Code(3).Code(4).Code(6)
                .Hours().NoFields().NoFields().NoFields();
            if (eventCode == null)
                Coll(0);
            else
                Coll(1).Super(1, name + "Event").I(1).S("", "").I(0, 0).B(false).Blob(new byte[0]).Tpl().Tpl()
                    .Code(0, eventCode).Code(6).Notes();
            return Coll(0).Notes();
        }

        public LegacyArchive Line(int id, string name, int startId, int finishId, int sx, int sy, int fx, int fy)
        {
            return Super(id, name).I(1).S("", "").I(startId, finishId).I(sx, sy, 0, 0, fx, fy).B(false).I(0x0000FF)
                .I(1).S(name).B(true).I(0, 0).B(false).I(0, 0, 5, 6).Tpl().Tpl().Code(5, "true").Code(6).Notes();
        }

        /// <summary>A process with a start activity, a second activity with one event, and a line between them.</summary>
        public static string Process(string path, string name, Action<LegacyArchive> dataFields = null)
        {
            return new LegacyArchive("Process").Super(1, name).S("About " + name, "", "Owner", "Tech").I(10, 1)
                .Tpl("ProcType", "tdata").Tpl().Hours().Code(6)
                .Do(dataFields ?? (a => a.NoFields())).NoFields().NoFields()
                .Coll(2).Activity(1, "Start", 4, 10, 10).Activity(2, "Approve", 1, 200, 10, "int x = 1;")
                .Coll(1).Line(1, "Go", 1, 2, 110, 30, 200, 30).Notes().Save(path);
        }

        public static string CodeModule(string path, string name, string code)
        {
            return new LegacyArchive("CodeModule").Super(1, name).S("", code).Tpl().Tpl().Save(path);
        }

        /// <summary>A C# project (language 1) with one import, reference, export server and queue.</summary>
        public static string Project(string path, string name, string[] codeModules, string[] rootProcesses, string subFolder = null, string[] subProcesses = null)
        {
            LegacyArchive a = new LegacyArchive("Project").Super(1, name).S("The " + name).I(1).Tpl().Tpl().Hours()
                .Coll(1).Super(1, "Helpers.dll").B(true).S("Helpers, Version=1.0.0.0").Tpl()
                .Coll(1).Super(1, "Live").S("srv", "conn").B(true).Coll(1).Super(1, "Url").S("http://x").Tpl().Tpl()
                .Coll(1).Super(1, "System.Xml").Tpl()
                .Coll(1).Super(1, "Queue1").S("qdata").Tpl("QType")
                .Coll(codeModules.Length).S(codeModules)
                .Super(1, "Root").Coll(subFolder == null ? 0 : 1);
            if (subFolder != null)
                a.Super(2, subFolder).Coll(0).Coll(subProcesses.Length).S(subProcesses);
            return a.Coll(rootProcesses.Length).S(rootProcesses).Save(path);
        }

        public static string Config(string path)
        {
            File.WriteAllText(path,
                "<MelneLin><PropertyTemplates>" +
                "<PrecRule><P Name='First Rule' Assembly='rules.dll' Type='RuleA'/><P Name='Second Rule' Assembly='rules2.dll' Type='RuleB'/></PrecRule>" +
                "<DestinationQueue><P Name='Queue Props' Assembly='queue.dll' Type='QType'/></DestinationQueue>" +
                "</PropertyTemplates><Templates>" +
                "<Process><T Name='Plain Process' Description='d' Assembly='proc.dll' Type='ProcType' Group='G'/></Process>" +
                "</Templates></MelneLin>");
            return path;
        }

        /// <summary>A 16 x 16, 32-bit icon file.</summary>
        public static readonly byte[] IconFile = MakeIcon();

        private static byte[] MakeIcon()
        {
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);
            w.Write((short)0); w.Write((short)1); w.Write((short)1);
            w.Write((byte)16); w.Write((byte)16); w.Write((byte)0); w.Write((byte)0);
            w.Write((short)1); w.Write((short)32); w.Write(40 + 1024 + 64); w.Write(22);
            w.Write(40); w.Write(16); w.Write(32); w.Write((short)1); w.Write((short)32);
            w.Write(new byte[24]);
            for (int i = 0; i < 256; i++) w.Write(unchecked((int)0xFF3366CC));
            w.Write(new byte[64]);
            return m.ToArray();
        }
    }

    public class Part046MelneLinFileReaderTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "legacy046-" + Guid.NewGuid().ToString("N"));

        public Part046MelneLinFileReaderTests() { Directory.CreateDirectory(_dir); }
        public void Dispose() { Directory.Delete(_dir, true); }

        private string P(string name) { return Path.Combine(_dir, name); }

        [Fact]
        public void ProjectReadsItsFoldersProcessesAndCodeModules()
        {
            LegacyArchive.Process(P("Order.kpr"), "Order");
            LegacyArchive.Process(P("Ship.kpr"), "Ship");
            LegacyArchive.CodeModule(P("Helpers.kcm"), "Helpers", "public class Helper {}");
            LegacyArchive.Project(P("Shop.kpj"), "Shop", new[] { "Helpers.kcm" }, new[] { "Order.kpr" }, "Sub", new[] { "Ship.kpr" });

            R.Project project = R.Project.LoadFromFile(P("Shop.kpj"), LegacyArchive.Config(P("templates.config")));

            Assert.True(project.IsLoaded);
            Assert.Equal("Shop", project.Name);
            Assert.Equal(1, project.Language);
            Assert.Equal("System.Xml", project.Imports.Single().Name);
            Assert.True(project.References.Single().GlobalAssemblyCache);
            Assert.Equal("http://x", project.ExportServers.Single().StringTable.Single().Value);
            R.DestinationQueue queue = project.DestinationQueues.Single();
            Assert.Equal(new[] { "qdata", "Queue Props", "queue.dll" }, new[] { queue.Data, queue.PropertyTemplate.Name, queue.PropertyTemplate.AssemblyPath });
            Assert.Equal("public class Helper {}", project.CodeModules.Single().Code);

            R.Process order = project.ProcessFolder.Processes.Single();
            Assert.Same(project, order.Project);
            Assert.Equal("Ship", project.ProcessFolder.ProcessFolders.Single().Processes.Single().Name);
            Assert.Equal(new[] { "Plain Process", "tdata" }, new[] { order.Template.Name, order.Template.Data });

            R.Activity start = order.Activities.First(), approve = order.Activities.Last();
            Assert.True(start.IsStart);
            Assert.False(approve.IsStart);
            Assert.Equal(16, approve.Icon.Width);
            Assert.Equal(System.Drawing.Color.White.ToArgb(), approve.Color.ToArgb());
            R.Event ev = approve.Events.Single();
            Assert.Same(approve, ev.Activity);
            Assert.Equal("int x = 1;", ev.CodeItem.Code);

            R.Line line = order.Lines.Single();
            Assert.Same(start, line.StartActivity);
            Assert.Same(approve, line.FinishActivity);
            Assert.Same(line, start.StartLines.Single());
            Assert.Same(line, approve.FinishLines.Single());
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), line.Color.ToArgb());
            Assert.Equal(new[] { 6, 5 }, new[] { line.LabelX, line.LabelY });

            // The rule's template type "Other" matches no configured PrecRule template: the first one is taken.
            Assert.Equal("First Rule", start.PrecRule.PropertyTemplate.Name);
            Assert.Equal("Other", start.PrecRule.PropertyTemplate.Type);
        }

        [Fact]
        public void CodeModuleReadsItsNameAndCode()
        {
            R.CodeModule module = R.CodeModule.LoadFromFile(LegacyArchive.CodeModule(P("Util.kcm"), "Util", "class Util {}"));

            Assert.True(module.IsLoaded);
            Assert.Equal(new[] { "Util", "class Util {}", P("Util.kcm") }, new[] { module.Name, module.Code, module.FileName });
        }

        [Fact]
        public void SolutionKeepsAProjectWhoseFileCannotBeReadAsNotLoaded()
        {
            LegacyArchive.Project(P("A.kpj"), "A", new string[0], new string[0]);
            new LegacyArchive("Solution").I(1).S("Sol").Coll(2).S("A.kpj", "Missing.kpj").Save(P("Sol.ksn"));

            R.Solution solution = R.Solution.LoadFromFile(P("Sol.ksn"), LegacyArchive.Config(P("templates.config")));

            Assert.Equal("Sol", solution.Name);
            Assert.Equal(new[] { true, false }, solution.Projects.Select(p => p.IsLoaded).ToArray());
            Assert.Equal(P("Missing.kpj"), solution.Projects.Last().FileName);
        }

        [Fact]
        public void CommentsAmongTemplatesAreSkipped()
        {
            LegacyArchive.Process(P("Order.kpr"), "Order");
            string config = LegacyArchive.Config(P("templates.config"));
            File.WriteAllText(config, File.ReadAllText(config).Replace("<PrecRule>", "<PrecRule><!-- rules -->").Replace("<Process>", "<Process><!-- processes -->"));

            R.Process order = R.Process.LoadFromFile(P("Order.kpr"), config);

            Assert.Equal("Plain Process", order.Template.Name);
            Assert.Equal("First Rule", order.Activities.First().PrecRule.PropertyTemplate.Name);
        }

        [Theory]
        [InlineData("missing")]
        [InlineData("other class")]
        [InlineData("truncated")]
        public void UnreadableFilesAreRefused(string fault)
        {
            string file = P("Bad.kpr");
            if (fault == "other class")
                LegacyArchive.CodeModule(file, "Bad", "x");
            else if (fault == "truncated")
            {
                LegacyArchive.Process(file, "Bad");
                byte[] bytes = File.ReadAllBytes(file);
                File.WriteAllBytes(file, bytes.Take(bytes.Length - 3).ToArray());
            }

            Assert.Equal("Unable to open file", Assert.Throws<Exception>(() => R.Process.LoadFromFile(file)).Message);
            Assert.Null(R.Solution.LoadFromFile(file));
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(4)]
        [InlineData(5)]
        [InlineData(6)]
        [InlineData(7)]
        [InlineData(8)]
        public void DataFieldValuesAreReadInTheFormOfTheirType(int type)
        {
            object[] expected = { true, new DateTime(2001, 2, 3), 12.3456m, 2.5, 42, 1L << 40, "text", new byte[] { 1, 2 } };
            Action<LegacyArchive>[] writers =
            {
                a => a.B(true), a => a.Raw(BitConverter.GetBytes(new DateTime(2001, 2, 3).ToOADate())),
                a => a.Raw(BitConverter.GetBytes(123456L)), a => a.Raw(BitConverter.GetBytes(2.5)), a => a.I(42),
                a => a.Raw(BitConverter.GetBytes(1L << 40)), a => a.S("text"), a => a.Blob(new byte[] { 1, 2 }),
            };
            LegacyArchive.Process(P("F.kpr"), "F", a => a.Coll(1).Super(1, "Field").I(type).Do(writers[type - 1]).S("").B(true).B(false).B(false).Tpl());

            R.DataField field = R.Process.LoadFromFile(P("F.kpr")).DataFields.Single();

            Assert.Equal(expected[type - 1], field.Value);
            Assert.True(field.Hidden);
        }
    }
}
