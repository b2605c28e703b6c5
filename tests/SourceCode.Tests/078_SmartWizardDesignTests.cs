using System.IO;
using System.Linq;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.SmartWizards.Design;
using Xunit;

namespace SourceCode.Tests
{
    [Collection("ConfigurationManager")]
    public class Part078SmartWizardDesignTests
    {
        const string Layout = "<SmartWizard><WizardPages><WizardPage Name=\"P1\"><Body><TextBox Name=\"txtRef\" ItemReference=\"Order\" /><TextBox Name=\"txtName\" /></Body></WizardPage></WizardPages></SmartWizard>";

        /// <summary>A 16x16 transparent 32-bit icon.</summary>
        static byte[] BlankIcon()
        {
            var stream = new MemoryStream();
            var w = new BinaryWriter(stream);
            w.Write((short)0); w.Write((short)1); w.Write((short)1);
            w.Write((byte)16); w.Write((byte)16); w.Write((byte)0); w.Write((byte)0);
            w.Write((short)1); w.Write((short)32); w.Write(40 + 16 * 16 * 4 + 64); w.Write(22);
            w.Write(40); w.Write(16); w.Write(32); w.Write((short)1); w.Write((short)32);
            w.Write(0); w.Write(16 * 16 * 4 + 64); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
            w.Write(new byte[16 * 16 * 4 + 64]);
            return stream.ToArray();
        }

        static SolriVo Text(string value)
        {
            return new SolriVo(new ValueTypePart(value));
        }

        [Fact]
        public void TheStepKeepsItsFieldsAndWritesThemIntoTheBuildConfiguration()
        {
            var e = new K2SmartWizardEvent();
            using (var host = new EventHost(e))
            {
                var item = e.EventItem;
                item.WizardPath = Path.Combine(host.Folder, "Orders");
                item.WizardXML = Layout;
                item.myfields.Add("txtName", Text("Anna"));
                item.myfields.Add("Shared", Text("from form"));
                item.gridfields.Add("Shared", Text("from grid"));
                item.Extender.Configuration["Stale"] = Text("old");

                var loaded = (K2SmartWizardEventItem)ModelPersistence.RoundTrip(host.Process).Activities["A"].Events.Single().EventItem;
                Assert.Equal(item.WizardPath, loaded.WizardPath);
                Assert.Equal(Layout, loaded.WizardXML);
                Assert.Equal("Anna", loaded.myfields["txtName"].DesignTimeValue);
                Assert.Equal("from grid", loaded.gridfields["Shared"].DesignTimeValue);

                var build = loaded.PrepareForBuild();

                Assert.Equal("", BuildConfiguration.Item(build, "Stale"));
                Assert.Contains("Anna", BuildConfiguration.Item(build, "txtName"));
                Assert.Contains("from grid", BuildConfiguration.Item(build, "Shared"));
                Assert.Null(BuildConfiguration.Item(build, "FilterFields"));
                Assert.Contains("Wizard", BuildConfiguration.Item(build, "WizardXML"));
                Assert.Equal("EventItem.cs", loaded.Extender.CodeFiles.Single().OriginalFileName);
                Assert.Equal(new[] { "SourceCode.SmartObjects.Client.dll", "SourceCode.HostClientAPI.dll", "SourceCode.Workflow.SmartWizards.Runtime.dll" }.Select(f => Path.Combine(host.Folder, f)), build.References);
            }
        }

        [Fact]
        public void DeletingTheStepRemovesTheItemReferencesItsWizardCreated()
        {
            var e = new K2SmartWizardEvent();
            using (var host = new EventHost(e))
            {
                host.Process.XmlFields.Add(new XmlField("ItemReferences") { Value = "<itemReferences><itemReference name=\"Order 1\" type=\"Order\" /><itemReference name=\"Other\" type=\"Order\" /></itemReferences>" });
                e.EventItem.WizardXML = Layout;
                e.EventItem.myfields.Add("txtRef", Text("Order 1"));
                e.EventItem.myfields.Add("txtRef_ItemReference", Text("Order 1"));

                var process = ModelPersistence.RoundTrip(host.Process);
                var activity = process.Activities["A"];
                activity.Events.RemoveAt(0);

                string references = process.XmlFields["ItemReferences"].Value;
                Assert.DoesNotContain("Order 1", references);
                Assert.Contains("Other", references);
            }
        }

        [Fact]
        public void ACloneKeepsItsOwnCopyOfTheFilter()
        {
            var item = new K2SmartWizardEvent().EventItem;
            item.filterfields.Parts.Add(new ValueTypePart("Open"));

            var copy = item.Clone<K2SmartWizardEventItem>();

            Assert.Equal("Open", copy.filterfields.DesignTimeValue);
            Assert.NotSame(item.filterfields, copy.filterfields);
        }

        [Fact]
        public void AFieldPartWithoutAFilterGivesAnEmptyFilter()
        {
            Assert.Equal("<Filter><Items /></Filter>", new SmartWizardFieldPart().OnGetGetRuntimeData());
        }

        [Fact]
        public void TheIconComesFromTheRedirectedWizardFolderOrElseFromTheDesigner()
        {
            var e = new K2SmartWizardEvent();
            using (var host = new EventHost(e))
            {
                string first = Path.Combine(host.Folder, "Old");
                string second = Path.Combine(host.Folder, "New");
                Directory.CreateDirectory(first);
                Directory.CreateDirectory(second);
                File.WriteAllText(Path.Combine(first, "redirect.txt"), "New");
                File.WriteAllBytes(Path.Combine(second, "Wizard.ico"), BlankIcon());
                e.EventItem.WizardPath = first;

                Assert.Equal(16, e.Image.Image.Width);
                Assert.Equal(second, e.EventItem.WizardPath);

                var plain = new K2SmartWizardEvent();
                plain.EventItem.WizardPath = Path.Combine(host.Folder, "Missing");
                Assert.NotNull(plain.Image);
            }
        }
    }
}
