using System;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using SourceCode.Configuration;
using SourceCode.MelneLin;
using SourceCode.MelneLin.Environment;
using SourceCode.Workflow.Design;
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
            while (!File.Exists(Path.Combine(dir, "SourceCode.MelneLin", "SourceCode.Configuration.config")))
                dir = Path.GetDirectoryName(dir) ?? throw new FileNotFoundException("The studio's configuration file was not found above " + AppDomain.CurrentDomain.BaseDirectory);
            ConfigurationManager.FilePath = Path.Combine(dir, "SourceCode.MelneLin", "SourceCode.Configuration.config");
            return new WizardService();
        }

        /// <summary>The studio started with its own configuration file.</summary>
        public static frmMelneLin Studio()
        {
            Service();
            frmMelneLin studio = new frmMelneLin();
            studio.OnLoad(string.Empty, K2LicenseProvider.CurrentProduct.ToString());
            return studio;
        }

        /// <summary>Drops the studio's toolbox item of that name on the activity (or, for null, on the process) in the process designer, shown in the studio's content panel.</summary>
        public static bool Drop(frmMelneLin studio, string item, Process process, Activity activity)
        {
            KPREditor designer = new KPREditor();
            designer.Initialize(process);
            new ContentHolder(studio.K2Env.ApplicationManager.ServiceProvider).View = designer;
            IToolboxService toolbox = (IToolboxService)studio.K2Env.ApplicationManager.GetService(typeof(IToolboxService));
            return designer.DropToolboxItem((System.Windows.Forms.IDataObject)toolbox.SerializeToolboxItem(toolbox.GetToolboxItems().Cast<ToolboxItem>().Single(i => i.DisplayName == item)), activity);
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
        public void AWizardDroppedOnTheProcessPutsItsEventInANewActivityAndElsewhereIsRefused()
        {
            Process process = new DefaultProcess();
            process.Activities.Add(new Activity("Activity"));

            new PlaceHolderWizard().InitializeForNewExecution(new WizardInitializeArgs(process, true, 0));

            Activity holder = process.Activities.Last();
            Assert.Equal("Activity1", holder.Name);
            Assert.IsType<PlaceholderEvent>(Assert.Single(holder.Events));
            Assert.Throws<ArgumentException>(() => new PlaceHolderWizard().InitializeForNewExecution(new WizardInitializeArgs(new Line(), true, 0)));
        }
    }
}
