using System;
using System.IO;
using System.Linq;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.ItemReferences.Base;
using SourceCode.Workflow.SmartWizards.Design;
using SourceCode.Workflow.SmartWizards.Framework;
using SourceCode.Workflow.SmartWizards.Wizards;
using Xunit;

namespace SourceCode.Tests
{
    [Collection("ConfigurationManager")]
    public class Part081SmartWizardsTests
    {
        const string Layout = @"<SmartWizard ForEach='true'>
  <WizardPages>
    <WizardPage Name='Order' HelpIndex='order'>
      <Body>
        <TextBox Name='txtName' Label='Name' CreateField='true' />
        <TextBox Name='txtRef' ItemReference='Order' ItemReferenceDisplayName='{txtRefDisplay}' />
        <TextBox Name='txtRefDisplay' />
        <TextBox Name='txtCopy' Default='{txtName} copy' />
        <K2Toggle Name='tglAdvanced' Toggles='txtServer, Advanced' />
        <K2Toggle Name='tglServer' Toggles='txtServer' Default='True' />
        <TextBox Name='txtServer' Required='{tglAdvanced}' />
      </Body>
    </WizardPage>
    <WizardPage Name='Advanced'>
      <Body>
        <TextBox Name='txtTimeout' Default='30' />
      </Body>
    </WizardPage>
  </WizardPages>
</SmartWizard>";

        const string OtherReferences = "<itemReferences><itemReference name=\"Order 1\" displayName=\"First order\" type=\"Order\" /></itemReferences>";

        static SmartWizardRendering Rendering(PersistableObjectDictionary<SolriVo> fields)
        {
            var rendering = new SmartWizardRendering();
            Assert.True(rendering.LoadWizardFromXml(Layout));
            rendering._myfields = fields;
            return rendering;
        }

        static SmartWizardRendering Rendering(params string[] namesAndValues)
        {
            var rendering = Rendering(new PersistableObjectDictionary<SolriVo>());
            for (int i = 0; i < namesAndValues.Length; i += 2)
                rendering.setControlValue(namesAndValues[i], string.Empty, namesAndValues[i + 1], null);
            return rendering;
        }

        [Theory]
        [InlineData("WizardK2SmartWizard Event Wizard", typeof(K2SmartWizardDefaultWizard))]
        [InlineData("WizardK2SmartWizard Property Wizard", typeof(K2SmartWizardPropertyWizard))]
        public void TheStudioCreatesTheWizardsByTheirConfigurationName(string name, Type expected)
        {
            object wizard = StudioWizards.Service().CreateWizard(name);

            Assert.IsType(expected, wizard);
        }

        [Fact]
        public void DroppingASmartWizardFolderFromTheStudiosToolboxAddsAStepWithItsLayout()
        {
            using (var studio = StudioWizards.Studio())
            {
                var process = new DefaultProcess();
                var activity = new Activity("A");
                process.Activities.Add(activity);

                Exception pages = Record.Exception(() => StudioWizards.Drop(studio, "Simple Step", process, activity));

                Assert.True(pages == null || pages is TypeLoadException, pages?.ToString());
                var step = Assert.IsType<K2SmartWizardEvent>(Assert.Single(activity.Events));
                Assert.Equal("SmartWizard", step.Name);
                Assert.Equal(new[] { "Step" }, step._rendering.getPages());
            }
        }

        [Fact]
        public void DroppingTheWizardAddsAStepUnderAFreeNameAtTheInsertIndex()
        {
            var activity = new Activity("A");
            activity.Events.Add(new ServerEvent { Name = "Step" });
            activity.Events.Add(new ServerEvent { Name = "Step1" });
            var wizard = new K2SmartWizardDefaultWizard();
            var registered = new SourceCode.Configuration.WizardElement { Name = "New order" };
            registered.Settings.Add(new SourceCode.Configuration.SettingElement("name", "Step"));
            registered.Settings.Add(new SourceCode.Configuration.SettingElement("WizardFullPath", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))));
            wizard.Definition.RegisteredItem = registered;

            // The step is in place before its (WPF) pages are added; where WPF does not load, adding them fails.
            Exception pages = Record.Exception(() => wizard.InitializeForNewExecution(new WizardInitializeArgs(activity, true, 1)));

            Assert.True(pages == null || pages is TypeLoadException, pages?.ToString());
            var step = Assert.IsType<K2SmartWizardEvent>(activity.Events[1]);
            Assert.Equal("Step2", step.Name);
            Assert.Same(wizard.Definition, step.WizardDefinition);
            Assert.True(step._rendering.MustCompleteAllPages);
        }

        [Fact]
        public void WhatTheWizardEntersGoesIntoTheStepAndItsItemReferenceLeavesWithIt()
        {
            var e = new K2SmartWizardEvent();
            using (var host = new EventHost(e))
            {
                string folder = Path.Combine(host.Folder, "Orders", "New order");
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, SmartWizardRendering.LayoutFileName), Layout);
                var references = new XmlField("ItemReferences") { Value = OtherReferences };
                host.Process.XmlFields.Add(references);

                Assert.True(e.createtWizardLayout(folder));
                SmartWizardRendering rendering = e._rendering;
                Assert.Equal(new[] { "Order", "Advanced" }, rendering.getPages());
                Assert.True(rendering.isForEach);
                rendering._myfields = e.EventItem.myfields;
                rendering.ItemReferencesXmlField = references;
                rendering.setControlValue("txtName", string.Empty, "Anna", null);
                rendering.CheckItemReferenceUsage("txtRef", "Order 9");
                e.EventItem.WizardXML = rendering._wizardXML;

                Assert.Equal("Order 9", Utilities.GetItemReference(references.Value, "Order 9").DisplayName);
                Assert.Equal("Order", Utilities.GetItemReference(references.Value, "Order 9").Type);
                var build = e.EventItem.PrepareForBuild();
                Assert.Contains("Anna", BuildConfiguration.Item(build, "txtName"));
                Assert.Contains("Order 9", BuildConfiguration.Item(build, "txtRef_ItemReference"));

                var process = ModelPersistence.RoundTrip(host.Process);
                process.Activities["A"].Events.RemoveAt(0);
                Assert.False(Utilities.ItemReferenceExists(process.XmlFields["ItemReferences"].Value, "Order 9"));
                Assert.True(Utilities.ItemReferenceExists(process.XmlFields["ItemReferences"].Value, "Order 1"));
            }
        }

        [Theory]
        [InlineData("{txtName} Result", false, "Anna Result")]
        [InlineData("{tglAdvanced}", true, "True")]
        [InlineData("{txtTimeout}s", true, "30s")]
        [InlineData("{txtRefDisplay}Result", false, "{txtRefDisplay}Result")]
        [InlineData("{txtRefDisplay}Result", true, "Result")]
        [InlineData("{nothing}", false, "{nothing}")]
        public void TokensTakeTheValueOfTheControlTheyName(string text, bool blankUnresolved, string expected)
        {
            var rendering = Rendering("txtName", "Anna", "tglAdvanced", "True");

            Assert.Equal(expected, rendering.ResolveTokenizedControlName(text, blankUnresolved, null));
        }

        [Fact]
        public void AToggledControlOrPageShowsOnlyWhileEveryToggleGoverningItIsOn()
        {
            var rendering = Rendering();
            Assert.False(rendering.IsControlVisible("txtServer"));
            Assert.False(rendering.IsControlVisible("Advanced"));
            Assert.True(rendering.IsControlVisible("txtName"));

            rendering.setControlValue("tglAdvanced", string.Empty, "True", null);
            Assert.True(rendering.IsControlVisible("txtServer"));
            Assert.True(rendering.IsControlVisible("Advanced"));

            rendering.setControlValue("tglServer", string.Empty, "False", null);
            Assert.False(rendering.IsControlVisible("txtServer"));
            Assert.True(rendering.IsControlVisible("Advanced"));
        }

        [Fact]
        public void APageShownTheFirstTimeGivesItsControlsTheirDefaultsAndWaitsForItsOwnControls()
        {
            var rendering = Rendering("txtName", "Anna", "txtTimeout", "60");

            rendering.setCurrentPage("Order");
            rendering.PageLoadHandler("Order", null);
            rendering.PageLoadHandler("Advanced", null);

            Assert.Equal("Anna copy", rendering._myfields["txtCopy"].DesignTimeValue);
            Assert.Equal("60", rendering._myfields["txtTimeout"].DesignTimeValue);
            Assert.True(rendering.controlOnCurrentPage("txtCopy", null));
            Assert.False(rendering.controlOnCurrentPage("txtTimeout", null));
            Assert.Equal("order", rendering.GetPageHelpIndex("Order"));
        }

        [Theory]
        [InlineData("Order 1", "New", true, false)]
        [InlineData("Order 2", "first ORDER", false, true)]
        public void AnItemReferenceNameOrDisplayNameInUseIsRefusedAndCreatesNothing(string name, string displayName, bool nameUsed, bool displayNameUsed)
        {
            var rendering = Rendering("txtRef", name, "txtRefDisplay", displayName);
            rendering.ItemReferencesXmlField = new XmlField("ItemReferences") { Value = OtherReferences };
            string clashName = null, clashDisplayName = null;
            bool checkedName = false, checkedDisplayName = false;

            rendering.CheckItemReferenceUsage("txtRef", name);

            Assert.True(rendering.IsGoingToCreateDuplicateItemReference(null, ref clashName, ref clashDisplayName, ref checkedDisplayName, ref checkedName));
            Assert.Equal(name, clashName);
            Assert.Equal(displayName, clashDisplayName);
            Assert.Equal(nameUsed, checkedName);
            Assert.Equal(displayNameUsed, checkedDisplayName);
            Assert.Equal(OtherReferences, rendering.ItemReferencesXmlField.Value);
            Assert.False(rendering._myfields.ContainsKey("txtRef" + SmartWizardRendering.CreatedItemReferenceSuffix));
        }

        [Fact]
        public void TheWizardsOwnItemReferenceIsNoClashAndARenameReplacesIt()
        {
            var rendering = Rendering("txtRef", "Order 2", "txtRefDisplay", "Second");
            rendering.ItemReferencesXmlField = new XmlField("ItemReferences") { Value = OtherReferences };
            string clashName = null, clashDisplayName = null;
            bool checkedName = false, checkedDisplayName = false;

            rendering.CheckItemReferenceUsage("txtRef", "Order 2");
            Assert.False(rendering.IsGoingToCreateDuplicateItemReference(null, ref clashName, ref clashDisplayName, ref checkedDisplayName, ref checkedName));

            rendering.setControlValue("txtRef", string.Empty, "Order 3", null);
            rendering.CheckItemReferenceUsage("txtRef", "Order 3");

            string xml = rendering.ItemReferencesXmlField.Value;
            Assert.Equal(new[] { "Order 1", "Order 3" }, Utilities.GetAllItemReferences(xml).Select(r => r.Name).OrderBy(n => n));
            Assert.Equal("Second", Utilities.GetItemReference(xml, "Order 3").DisplayName);
            Assert.Equal("Order 3", rendering._myfields["txtRef" + SmartWizardRendering.CreatedItemReferenceSuffix].DesignTimeValue);
        }
    }
}
