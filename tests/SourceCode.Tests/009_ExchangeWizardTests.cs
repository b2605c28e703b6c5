using System;
using System.Linq;
using System.Xml.Linq;
using SourceCode.SmartObjects.Client;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Exchange;
using SourceCode.Workflow.Wizards.Exchange;
using Xunit;

namespace SourceCode.Tests
{
    [Collection("ConfigurationManager")]
    public class Part009ExchangeWizardTests
    {
        [Theory]
        [InlineData("Exchange Wizard", typeof(ExchangeWizard), typeof(ExchangeWizardDefinition))]
        [InlineData("Exchange Property Wizard", typeof(ExchangePropertyWizard), typeof(ExchangePropertyWizardDefinition))]
        public void TheStudioCreatesEachWizardByItsConfigurationName(string name, Type wizardType, Type definitionType)
        {
            object wizard = StudioWizards.Service().CreateWizard(name);

            Assert.IsType(wizardType, wizard);
            Assert.IsType(definitionType, ((SourceCode.Workflow.WizardFramework.PropertyWizard)wizard).Definition);
        }

        [Theory]
        [InlineData("activity", true)]
        [InlineData("process", true)]
        [InlineData("event", false)]
        [InlineData(null, false)]
        public void OnlyAnActivityOrAProcessTakesTheWizard(string parent, bool expected)
        {
            object target = parent == "activity" ? new Activity("A") : parent == "process" ? new Process() : parent == "event" ? (object)new ExchangeEvent() : null;

            Assert.Equal(expected, new ExchangeWizard().CanConfigureInstance(target));
        }

        /// <summary>
        /// The pages turn a user dropped into an address box into a lookup of the user's e-mail
        /// address: a SmartObject part of the lookup method, given the user's FQN (a clone of the user part).
        /// </summary>
        [Fact]
        public void TheEmailLookupOfAUserPassesTheUsersFqnAndReadsTheSelectedReturn()
        {
            SmartObject lookup = SmartObject.Create(@"<smartobject name='UMUser' guid='2e15968c-ba36-4262-a5ee-716c7c9c75ed'>
  <properties><property name='User_Fully_Qualified_Name'/><property name='User_Name'/><property name='E_mail'/></properties>
  <methods><method name='Get_E_mail_For_User' type='Read'><input><property name='User_Fully_Qualified_Name'/></input>
    <return><property name='User_Name'/><property name='E_mail'/></return></method></methods></smartobject>");
            UserFieldPart user = new UserFieldPart(UserFieldPart.UserPartTypes.User, @"K2:DOMAIN\anna");
            user.Properties.Returns["FQN"] = new Return { Name = "FQN", IsSelected = true };
            user.Properties.Returns["Email"] = new Return { Name = "Email" };
            SmartObjectFieldPart part = new SmartObjectFieldPart(lookup);

            part.Initialize(lookup, "Get_E_mail_For_User", isList: false);
            part.Properties.Inputs["User_Fully_Qualified_Name"].Values[0] = new SolriVo(new SolriVoPart[] { user.Clone<UserFieldPart>() });
            part.Properties.Returns["E_mail"].IsSelected = true;

            SmartObjectFieldPart loaded = (SmartObjectFieldPart)ModelPersistence.RoundTrip(new SolriVo(part)).Parts[0];
            XElement data = XElement.Parse(loaded.OnGetGetRuntimeData());
            Assert.Equal(("UMUser", "Get_E_mail_For_User"), ((string)data.Attribute("Name"), (string)data.Attribute("Method")));
            Assert.Equal(new[] { "E_mail" }, data.Elements("Return").Select(r => (string)r.Attribute("Name")));
            XElement input = Assert.Single(data.Elements("Input"));
            Assert.Equal("User_Fully_Qualified_Name", (string)input.Attribute("Name"));
            Assert.Contains(@"DOMAIN\anna", input.Value);
            Assert.Contains("Name=\"FQN\"", input.Value);
            Assert.DoesNotContain("Email", input.Value);
            Assert.Equal(new[] { "User_Name", "E_mail" }, loaded.Properties.Returns.Keys);
        }

        [Fact]
        public void TheAddressRewriteEditsTheFieldWithoutRaisingItsEvents()
        {
            SolriVo field = new SolriVo(new ValueTypePart("a@x b@y"));
            int raised = 0;
            field.ItemAdded += (s, e) => raised++;
            field.ItemRemoved += (s, e) => raised++;

            field.DisableEvents();
            field.Parts.RemoveAt(0);
            field.Parts.Insert(0, new ValueTypePart("a@x"));

            Assert.Equal(0, raised);
            Assert.True(field.IsModified);
            Assert.Equal("a@x", field.DesignTimeValue);
        }
    }
}
