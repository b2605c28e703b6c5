using System;
using System.Linq;
using System.Xml.Linq;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Crm;
using SourceCode.Workflow.Wizards.Crm;
using SourceCode.Workflow.Wizards.SharePoint.Common;
using SourceCode.Workflow.Wizards.Validation;
using Xunit;

namespace SourceCode.Tests
{
    [Collection("ConfigurationManager")]
    public class Part014CrmWizardTests
    {
        static SolriVo Text(string value)
        {
            return new SolriVo(new ValueTypePart(value));
        }

        [Fact]
        public void TheStudioCreatesTheCrmWizardWithItsRegisteredPropertyWizard()
        {
            var service = StudioWizards.Service();

            CrmWizard wizard = Assert.IsType<CrmWizard>(service.CreateWizard("d1cf49b8-d1a6-4faf-9951-836bd99ad168"));
            PropertyWizardDefinition property = Assert.IsType<CrmPropertyWizardDefinition>(wizard.Definition.PropertyWizardDefinitions.Cast<PropertyWizardDefinition>().Single());
            Assert.Equal("6862757f-0367-4e5c-8436-3eb01b4ee542", property.Name);
            Assert.IsType<CrmPropertyWizard>(service.CreateWizard(property.Name));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TheWizardConfiguresOnlyActivitiesAndProcesses(bool onActivity)
        {
            CrmWizard wizard = new CrmWizard();

            Assert.True(wizard.CanConfigureInstance(onActivity ? (object)new Activity("A") : new Process()));
            Assert.False(wizard.CanConfigureInstance(new CrmEvent()));
        }

        static CrmEvent NewStep(ActionTypes action, EventHost host)
        {
            CrmEvent e = (CrmEvent)host.Activity.Events.Single();
            e.WizardDefinition = new CrmWizardDefinition { SelectedAction = action, SelectedItemID = -1 };
            e.EventItem.SelectedAction = Text(action.ToString());
            return e;
        }

        [Fact]
        public void FinishingANewCreateStepWritesTheEntityIntoTheEventItem()
        {
            using (EventHost host = new EventHost(new CrmEvent()))
            {
                CrmEvent e = NewStep(ActionTypes.Create, host);
                CrmWizardDefinition definition = (CrmWizardDefinition)e.WizardDefinition;
                CreateEntity lead = new CreateEntity(e.EventItem) { CrmServerUrl = Text("http://127.0.0.1/"), OrganizationName = Text("org"), EntityType = Text("lead"), ItemReference = Text("") };
                lead.Attributes["subject"] = Text("Hello");
                definition.CurrentItem = lead;
                // A one-step run is left in simple mode by the welcome page: the mode in which
                // CrmWizard.OnFinish stores the step (OnFinish itself needs WPF for its pages).
                Assert.Equal(WizardModes.New, new CrmWizard().WizardMode);

                CrmCommon.StoreItem(e, false);
                e.EventItem.CreateSaveData();

                XElement entity = XElement.Parse(e.EventItem.CreateItems.DesignTimeValue).Element("Entity");
                Assert.Equal("lead", (string)entity.Element("EntityType"));
                Assert.Equal("Hello", (string)entity.Element("Attributes").Element("subject"));
            }
        }

        [Theory]
        [InlineData(ActionTypes.Update)]
        [InlineData(ActionTypes.Delete)]
        public void ANewUpdateOrDeleteStepIsAppended(ActionTypes action)
        {
            using (EventHost host = new EventHost(new CrmEvent()))
            {
                CrmEvent e = NewStep(action, host);
                CrmWizardDefinition definition = (CrmWizardDefinition)e.WizardDefinition;
                definition.CurrentItem = action == ActionTypes.Update
                    ? (object)new UpdateEntity(e.EventItem) { CrmServerUrl = Text("u"), OrganizationName = Text("o"), EntityType = Text("account"), EntityId = Text("42"), ItemReference = Text("") }
                    : new DeleteEntity(e.EventItem) { CrmServerUrl = Text("u"), OrganizationName = Text("o"), EntityType = Text("account"), EntityId = Text("42"), ItemReference = Text("") };

                CrmCommon.StoreItem(e, false);

                ItemBase stored = action == ActionTypes.Update ? (ItemBase)e.EventItem.UpdateColl.Cast<UpdateEntity>().Single() : e.EventItem.DeleteColl.Cast<DeleteEntity>().Single();
                Assert.Equal("account", stored.EntityType.DesignTimeValue);
            }
        }

        [Theory]
        [InlineData(false, "contact")]
        [InlineData(true, "lead")]
        public void AnEditedStepReplacesItsEntryUnlessTheEditWasCancelled(bool cancelled, string expected)
        {
            using (EventHost host = new EventHost(new CrmEvent()))
            {
                CrmEvent e = NewStep(ActionTypes.Create, host);
                e.EventItem.CreateColl.Add(new CreateEntity(e.EventItem) { EntityType = Text("lead") });
                CrmWizardDefinition definition = (CrmWizardDefinition)e.WizardDefinition;
                definition.SelectedItemID = 0;
                definition.CurrentItem = new CreateEntity(e.EventItem) { EntityType = Text("contact") };

                CrmCommon.StoreItem(e, cancelled);

                Assert.Equal(expected, e.EventItem.CreateColl.Cast<CreateEntity>().Single().EntityType.DesignTimeValue);
            }
        }

        [Theory]
        [InlineData(WizardStatus.NewActivityM, true, WizardModes.Advanced)]
        [InlineData(WizardStatus.ReconfiguringM, true, WizardModes.Advanced)]
        [InlineData(WizardStatus.NewActivityM, false, WizardModes.Simple)]
        [InlineData(WizardStatus.ReconfiguringA, true, WizardModes.Simple)]
        public void TheWizardModeFollowsTheStatusAndTheAdvancedSetting(WizardStatus status, bool advanced, WizardModes expected)
        {
            SourceCode.Workflow.WizardFramework.PropertyWizard wizard = new SourceCode.Workflow.WizardFramework.PropertyWizard();
            wizard.SetWizardMode(WizardModes.Edit);
            WizardData data = new WizardData();

            data.InitializeWizardMode(wizard, status, advanced);

            Assert.Equal(expected, wizard.WizardMode);
            Assert.Equal(expected, data.CurrentWizardMode);
        }

        [Theory]
        [InlineData("2010-03-04", true)]
        [InlineData("", false)]
        [InlineData("tomorrow", false)]
        public void ADateMustBeGivenAndParse(string value, bool valid)
        {
            Assert.Equal(valid, new DateValidator().Validate(value));
        }

        [Theory]
        [InlineData("", true)]
        [InlineData("ab12", true)]
        [InlineData("ab-12", false)]
        public void AFormatLetsAnEmptyValuePass(string value, bool valid)
        {
            Assert.Equal(valid, new FormatValidator("^[a-z0-9]+$").Validate(value));
        }

        [Theory]
        [InlineData("", false)]
        [InlineData(" ", true)]
        public void ARequiredValueMustNotBeEmpty(string value, bool valid)
        {
            Assert.Equal(valid, new RequiredFieldValidator().Validate(value));
        }

        [Theory]
        [InlineData("True", true)]
        [InlineData("0", true)]
        [InlineData("", true)]
        [InlineData("yes", false)]
        public void AnXmlBooleanIsTrueFalseOneOrZero(string value, bool valid)
        {
            Assert.Equal(valid, new XmlBoolValidator().Validate(value));
        }

        [Theory]
        [InlineData("a,,b", false, "Dates should be a list of values separated by ,")]
        [InlineData("2010-03-04,never,", true, "The value 'never' is not a valid date.")]
        public void AListFailsOnAnEmptyItemOrTheFirstItemItsCheckRefuses(string value, bool checkItems, string message)
        {
            DelimitedValuesValidator validator = new DelimitedValuesValidator(',', checkItems ? new DateValidator() : null);

            Assert.False(validator.Validate(value));
            Assert.Equal(message, validator.ErrorMessage("Dates"));
            Assert.True(validator.Validate("2010-03-04"));
        }
    }
}
