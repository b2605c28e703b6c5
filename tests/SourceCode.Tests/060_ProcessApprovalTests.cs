using System.Linq;
using System.Xml.Linq;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.ProcessApproval;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>Reads the runtime configuration XML a build step wrote.</summary>
    public static class BuildConfiguration
    {
        public static string Item(EventItemBuildData build, string key)
        {
            var item = XElement.Parse(build.Configuration).Elements("Item").SingleOrDefault(i => (string)i.Attribute("Key") == key);
            return item == null ? null : item.Value;
        }
    }

    [Collection("ConfigurationManager")]
    public class Part060ProcessApprovalTests
    {
        static ProcessSettingsPropertyWizardDefinition Settings()
        {
            var settings = new ProcessSettingsPropertyWizardDefinition(new PropertyWizardElement { Name = Common.ProcessSettingsPropertyWizardDefinitionConigurationName });
            settings.ProcessComments = new SolriVo(new XmlFieldPart(FieldReferencePart.ProcessScope, "Comments", ""));
            settings.ProcessID = new SolriVo(new ValueTypePart("approval-42"));
            settings.ProcessType = new SolriVo(new ValueTypePart("Expenses"));
            return settings;
        }

        [Fact]
        public void TheStatusStepFindsTheProcessSettingsAfterLoadingAndWritesItsConfiguration()
        {
            var e = new UpdateProcessStatusEvent();
            e.EventItem.ProcessStatus = new SolriVo(new ValueTypePart("Approved"));
            using (var host = new EventHost(e))
            {
                host.Process.WizardDefinition = new WizardDefinition();
                host.Process.WizardDefinition.PropertyWizardDefinitions.Add(Settings());

                var loaded = ModelPersistence.RoundTrip(host.Process);
                var item = (UpdateProcessStatusEventItem)loaded.Activities["A"].Events.Single().EventItem;
                Assert.Equal("Approved", item.ProcessStatus.DesignTimeValue);
                Assert.Equal("approval-42", Common.GetSettings(item.Event).ProcessID.DesignTimeValue);

                var build = item.PrepareForBuild();

                Assert.Contains("Comments", BuildConfiguration.Item(build, "ProcessComments"));
                Assert.Contains("approval-42", BuildConfiguration.Item(build, "ProcessID"));
                Assert.Contains("Approved", BuildConfiguration.Item(build, "ProcessStatus"));
                Assert.NotNull(BuildConfiguration.Item(build, "HostServerConnectionString"));
                Assert.Equal(new[] { "SourceCode.HostClientAPI.dll", "SourceCode.Workflow.Management.dll", "SourceCode.Workflow.Common.dll", "SourceCode.WebDesigner.WebServices.Client.dll" }, build.References);
                Assert.Equal("EventItem.cs", item.Extender.CodeFiles.Single().OriginalFileName);
            }
        }

        [Fact]
        public void WithoutProcessSettingsTheDeployStepWritesNoConfiguration()
        {
            var e = new DeployProcessEvent();
            using (var host = new EventHost(e))
            {
                host.Process.WizardDefinition = new WizardDefinition();
                Assert.Null(Common.GetSettings(e));

                var build = e.EventItem.PrepareForBuild();

                Assert.Equal("<Configuration />", build.Configuration);
                Assert.Equal(EventTypes.CLR, e.Type);
            }
        }

        [Fact]
        public void TypedCommentsDoNotStopTheBuild()
        {
            var deploy = new DeployProcessEvent();
            var status = new UpdateProcessStatusEvent();
            using (var host = new EventHost(deploy))
            {
                host.Activity.Events.Add(status);
                host.Process.WizardDefinition = new WizardDefinition();
                var settings = Settings();
                settings.ProcessComments = new SolriVo(new ValueTypePart("typed text"));
                host.Process.WizardDefinition.PropertyWizardDefinitions.Add(settings);

                Assert.Contains("approval-42", BuildConfiguration.Item(deploy.EventItem.PrepareForBuild(), "ProcessID"));
                Assert.Contains("approval-42", BuildConfiguration.Item(status.EventItem.PrepareForBuild(), "ProcessID"));
            }
        }

        [Fact]
        public void DeployWizardStateSurvivesSaveLoadAndClone()
        {
            var definition = new DeployProcessWizardDefinition { RunAdvanced = true };

            Assert.True(ModelPersistence.RoundTrip(definition).RunAdvanced);
            Assert.True(definition.Clone<DeployProcessWizardDefinition>().RunAdvanced);
            Assert.False(ModelPersistence.RoundTrip(new DeployProcessWizardDefinition()).RunAdvanced);
        }
    }
}
