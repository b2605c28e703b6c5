using System;
using System.IO;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.Placeholder;
using SourceCode.Workflow.WizardFramework.Interfaces;
using SourceCode.Workflow.Wizards.Placeholder;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>The studio's wizard service over the studio's own configuration file, where the wizards are registered.</summary>
    public static class StudioWizards
    {
        public static WizardService Service()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            while (!File.Exists(Path.Combine(dir, "053_SourceCodeMelneLin", "SourceCode.Configuration.config")))
                dir = Path.GetDirectoryName(dir) ?? throw new FileNotFoundException("The studio's configuration file was not found above " + AppDomain.CurrentDomain.BaseDirectory);
            ConfigurationManager.FilePath = Path.Combine(dir, "053_SourceCodeMelneLin", "SourceCode.Configuration.config");
            return new WizardService();
        }
    }

    public class Part041PlaceholderWizardTests
    {
        [Fact]
        public void TheStudioCreatesTheWizardByItsConfigurationName()
        {
            object wizard = StudioWizards.Service().CreateWizard("Placeholder Event Wizard");

            Assert.IsType<PlaceHolderWizard>(wizard);
            Assert.IsType<PlaceholderWizardDefinition>(((PlaceHolderWizard)wizard).Definition);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DroppingTheWizardPutsAPlaceholderEventAtTheInsertIndex(bool delayed)
        {
            Activity activity = new Activity("A");
            activity.Events.Add(new ServerEvent { Name = "First" });
            activity.Events.Add(new ServerEvent { Name = "Last" });
            PlaceHolderWizard wizard = new PlaceHolderWizard();
            WizardInitializeArgs args = new WizardInitializeArgs(activity, true, 1);

            if (delayed)
                wizard.InitializeForNewDelayedExecution(args);
            else
                wizard.InitializeForNewExecution(args);

            Assert.Equal(3, activity.Events.Count);
            PlaceholderEvent placeholder = Assert.IsType<PlaceholderEvent>(activity.Events[1]);
            Assert.Same(wizard.Definition, placeholder.WizardDefinition);
            Assert.Equal(delayed ? WizardStatus.NewDelayedExecution : WizardStatus.NewExecution, wizard.Status);
        }

        [Fact]
        public void AWizardDroppedOutsideAnActivityIsRefused()
        {
            Assert.Throws<ArgumentException>(() => new PlaceHolderWizard().InitializeForNewExecution(new WizardInitializeArgs(new Process(), true, 0)));
        }
    }
}
