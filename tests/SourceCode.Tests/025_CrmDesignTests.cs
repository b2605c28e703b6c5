using System.Linq;
using System.Xml.Linq;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Crm;
using SourceCode.Workflow.Design.Crm.Common;
using Xunit;

namespace SourceCode.Tests
{
    [Collection("ConfigurationManager")]
    public class Part025CrmDesignTests
    {
        static SolriVo Text(string value)
        {
            return new SolriVo(new ValueTypePart(value));
        }

        [Fact]
        public void ACreateStepWritesItsEntitiesAndItemReferenceAndBuilds()
        {
            var e = new CrmEvent();
            using (var host = new EventHost(e))
            {
                var item = e.EventItem;
                item.SelectedAction = Text("Create");
                var lead = new CreateEntity(item) { CrmServerUrl = Text("http://127.0.0.1:5555/"), OrganizationName = Text("org"), EntityType = Text("lead"), SaveItemReference = true, ItemReference = Text("New lead") };
                lead.Attributes["subject"] = Text("Hello & welcome");
                item.CreateColl.Add(lead);

                var loaded = ((CrmEvent)ModelPersistence.RoundTrip(host.Process).Activities["A"].Events.Single()).EventItem;
                var entity = loaded.CreateColl.Cast<CreateEntity>().Single();
                Assert.Equal("lead", entity.EntityType.DesignTimeValue);
                Assert.Equal("Hello & welcome", entity.Attributes["subject"].DesignTimeValue);

                loaded.CreateSaveData();

                var entities = XElement.Parse(loaded.CreateItems.DesignTimeValue);
                Assert.Equal("lead", (string)entities.Element("Entity").Element("EntityType"));
                Assert.Equal("New lead", (string)entities.Element("Entity").Element("ItemReferenceName"));
                Assert.Equal("Hello & welcome", (string)entities.Element("Entity").Element("Attributes").Element("subject"));
                var reference = XElement.Parse(loaded.Process.XmlFields["ItemReferences"].Value).Elements("itemReference").Single();
                Assert.Equal("New lead", (string)reference.Attribute("name"));
                Assert.Equal("CRMEntity", (string)reference.Attribute("type"));

                var build = loaded.PrepareForBuild();
                Assert.Contains("lead", BuildConfiguration.Item(build, "CreateItems"));
                Assert.Contains("SourceCode.Workflow.Authoring.dll", build.References);
                Assert.Equal("EventItem.cs", loaded.Extender.CodeFiles.Single().OriginalFileName);
            }
        }

        [Fact]
        public void StepsWhoseAttributesWereNeverSetSaveAndClone()
        {
            var e = new CrmEvent();
            using (var host = new EventHost(e))
            {
                e.EventItem.CreateColl.Add(new CreateEntity(e.EventItem) { EntityType = Text("lead") });
                e.EventItem.UpdateColl.Add(new UpdateEntity(e.EventItem) { EntityType = Text("account") });

                var loaded = ((CrmEvent)ModelPersistence.RoundTrip(host.Process).Activities["A"].Events.Single()).EventItem;

                Assert.Equal("lead", loaded.CreateColl.Cast<CreateEntity>().Single().EntityType.DesignTimeValue);
                Assert.Equal("account", loaded.UpdateColl.Cast<UpdateEntity>().Single().EntityType.DesignTimeValue);
                Assert.Empty(new CreateEntity().Clone<CreateEntity>().Attributes);
                Assert.Empty(new UpdateEntity().Clone<UpdateEntity>().Attributes);
            }
        }

        [Fact]
        public void DisposingTheCreateStepsLeavesTheEventItemInUse()
        {
            var item = new CrmEvent().EventItem;

            item.CreateColl.Dispose();

            Assert.False(item.IsDisposed);
        }

        [Fact]
        public void TheWizardStateSurvivesSaveLoadAndClone()
        {
            var definition = new CrmWizardDefinition { RunAdvancedMode = true, SelectedAction = ActionTypes.Delete, SubActionType = SubActionTypes.ProcessField, DesignTimeCrmServerUrl = Text("http://crm/") };

            var loaded = ModelPersistence.RoundTrip(definition);
            var clone = definition.Clone<CrmWizardDefinition>();

            foreach (var copy in new[] { loaded, clone })
            {
                Assert.True(copy.RunAdvancedMode);
                Assert.Equal(ActionTypes.Delete, copy.SelectedAction);
                Assert.Equal(SubActionTypes.ProcessField, copy.SubActionType);
                Assert.Equal("http://crm/", copy.DesignTimeCrmServerUrl.DesignTimeValue);
            }
        }
    }
}
