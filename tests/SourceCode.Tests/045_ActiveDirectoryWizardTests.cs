using System;
using System.Linq;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.ActiveDirectory;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Wizards.ActiveDirectory;
using SourceCode.Workflow.Wizards.Exchange;
using Xunit;

namespace SourceCode.Tests
{
    [Collection("ConfigurationManager")]
    public class Part045ActiveDirectoryWizardTests
    {
        [Theory]
        [InlineData("Active Directory Wizard", typeof(ActiveDirectoryWizard), typeof(ActiveDirectoryWizardDefinition))]
        [InlineData("Active Directory Property Wizard", typeof(ActiveDirectoryPropertyWizard), typeof(ActiveDirectoryPropertyWizardDefinition))]
        public void TheStudioCreatesEachWizardByItsConfigurationName(string name, Type wizardType, Type definitionType)
        {
            object wizard = StudioWizards.Service().CreateWizard(name);

            Assert.IsType(wizardType, wizard);
            Assert.IsType(definitionType, ((PropertyWizard)wizard).Definition);
        }

        /// <summary>The summary page chains a follow-up wizard through the configuration entry it names.</summary>
        [Theory]
        [InlineData("Active Directory Wizard", typeof(ActiveDirectoryWizard))]
        [InlineData("Exchange Wizard", typeof(ExchangeWizard))]
        public void TheSummaryPageFindsTheWizardsItChainsInTheConfiguration(string name, Type expected)
        {
            StudioWizards.Service();

            Assert.IsType(expected, ConfigurationManager.Wizards[name].CreateInstance());
        }

        [Fact]
        public void ADelayedDropPutsOneEventAtTheInsertIndexThatTheDefinitionFindsAgain()
        {
            Process process = new Process { Name = "P" };
            Activity activity = new Activity("A");
            process.Activities.Add(activity);
            activity.Events.Add(new ServerEvent { Name = "First" });
            activity.Events.Add(new ServerEvent { Name = "Last" });
            ActiveDirectoryWizard wizard = new ActiveDirectoryWizard();

            wizard.InitializeForNewDelayedExecution(new WizardInitializeArgs(activity, true, 1));
            wizard.InitializeForNewDelayedExecution(new WizardInitializeArgs(activity, true, 0));

            Assert.Equal(3, activity.Events.Count);
            ActiveDirectoryEvent added = Assert.IsType<ActiveDirectoryEvent>(activity.Events[1]);
            Assert.Same(added, wizard.ActiveDirectoryEvent);
            Assert.Same(added, wizard.Definition.Parent);
            Assert.Equal(WizardStatus.NewDelayedExecution, wizard.Status);
            Event loaded = ModelPersistence.RoundTrip(process).Activities["A"].Events[1];
            Assert.Same(loaded, loaded.WizardDefinition.Parent);
        }
    }
}
