using System;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Common.SharePoint.ProcessFields;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.SharePoint.ProcessFields;
using SourceCode.Workflow.Design.WordDocuments;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Wizards.Common.Extensions;
using SourceCode.Workflow.Wizards.Validation;
using SourceCode.Workflow.Wizards.WordDocuments;
using Xunit;

namespace SourceCode.Tests
{
    [Collection("ConfigurationManager")]
    public class Part056WordDocumentsWizardTests
    {
        [Theory]
        [InlineData("Word Documents Wizard", typeof(WordDocumentsWizard), typeof(WordDocumentsWizardDefinition))]
        [InlineData("WordDocuments Property Wizard", typeof(WordDocumentsPropertyWizard), typeof(WordDocumentsPropertyWizardDefinition))]
        public void TheStudioCreatesEachWizardByItsConfigurationName(string name, Type wizardType, Type definitionType)
        {
            object wizard = StudioWizards.Service().CreateWizard(name);

            Assert.IsType(wizardType, wizard);
            Assert.IsType(definitionType, ((PropertyWizard)wizard).Definition);
        }

        [Fact]
        public void ADelayedDropPutsOneWordDocumentsEventAtTheInsertIndex()
        {
            Process process = new Process { Name = "P" };
            Activity activity = new Activity("A");
            process.Activities.Add(activity);
            activity.Events.Add(new ServerEvent { Name = "First" });
            activity.Events.Add(new ServerEvent { Name = "Last" });
            WordDocumentsWizard wizard = new WordDocumentsWizard();

            wizard.InitializeForNewDelayedExecution(new WizardInitializeArgs(activity, true, 1));
            wizard.InitializeForNewDelayedExecution(new WizardInitializeArgs(activity, true, 0));

            Assert.Equal(3, activity.Events.Count);
            WordDocumentsEvent added = Assert.IsType<WordDocumentsEvent>(activity.Events[1]);
            Assert.Same(added, wizard.WordDocumentsEvent);
            Assert.Same(added, wizard.Definition.Parent);
            Assert.Equal(WizardStatus.NewDelayedExecution, wizard.Status);
        }

        /// <summary>A property wizard is opened on the event itself; its process is that of the event's activity.</summary>
        [Fact]
        public void TheProcessOfAnEventTheWizardIsOpenedOnIsFound()
        {
            Process process = new Process { Name = "P" };
            Activity activity = new Activity("A");
            process.Activities.Add(activity);
            WordDocumentsEvent wordEvent = new WordDocumentsEvent();
            activity.Events.Add(wordEvent);

            Assert.Same(process, new WizardInitializeArgs(wordEvent, false, 0).GetProcess());
        }

        /// <summary>
        /// The reference field box of the output pages creates a Text process field for a typed name and
        /// takes only Text or Number SharePoint fields; the reference-item box takes only Item or List fields.
        /// </summary>
        [Theory]
        [InlineData(ItemTypes.Text, new[] { ItemTypes.Text, ItemTypes.Number }, true)]
        [InlineData(ItemTypes.Number, new[] { ItemTypes.Text, ItemTypes.Number }, true)]
        [InlineData(ItemTypes.Item, new[] { ItemTypes.Text, ItemTypes.Number }, false)]
        [InlineData(ItemTypes.Text, new[] { ItemTypes.Item, ItemTypes.List }, false)]
        [InlineData(ItemTypes.List, new[] { ItemTypes.Item, ItemTypes.List }, true)]
        public void ADroppedProcessFieldIsTakenOnlyWhenItsSharePointTypeIsAllowed(ItemTypes created, ItemTypes[] allowed, bool expected)
        {
            Process process = new Process { Name = "P" };
            DefaultField.CreateXMLField(process, "Document", created);
            Process loaded = ModelPersistence.RoundTrip(process);

            Assert.Equal(expected, StandardValidation.IsValidSPIntegrationField(loaded, new XmlFieldPart(loaded.XmlFields["Document"]), allowed));
        }
    }
}
