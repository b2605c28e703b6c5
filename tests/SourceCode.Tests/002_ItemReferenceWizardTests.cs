using System;
using System.Linq;
using System.Xml.Linq;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Common.SharePoint.ProcessFields;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.ItemReference;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Wizards.ItemReference;
using SourceCode.Workflow.Wizards.SharePoint.Controls;
using SourceCode.Workflow.Wizards.Validation;
using Xunit;

namespace SourceCode.Tests
{
    [Collection("ConfigurationManager")]
    public class Part002ItemReferenceWizardTests
    {
        [Theory]
        [InlineData("2FDD973F-7E5B-4E16-A2F2-A02C8054C6C8", typeof(ItemReferenceEventWizard), typeof(ItemReferenceWizardDefinition))]
        [InlineData("A116FE30-87C1-44FC-93AD-E49F049BE3D5", typeof(ItemReferenceEventPropertyWizard), typeof(ItemReferencePropertyWizardDefinition))]
        public void TheStudioCreatesEachWizardByItsConfigurationName(string name, Type wizardType, Type definitionType)
        {
            object wizard = StudioWizards.Service().CreateWizard(name);

            Assert.IsType(wizardType, wizard);
            Assert.IsType(definitionType, ((PropertyWizard)wizard).Definition);
        }

        /// <summary>The filter page's reference box refuses XML fields no SharePoint step made, and names the process lacks.</summary>
        [Theory]
        [InlineData("Plain")]
        [InlineData("Missing")]
        public void TheReferenceBoxRefusesAFieldThatIsNoSharePointReference(string name)
        {
            Process process = new Process { Name = "P" };
            process.XmlFields.Add(new XmlField("Plain") { Value = "<itemReferences />" });
            XmlFieldPart part = new XmlFieldPart(XmlFieldPart.ProcessScope, name, string.Empty);

            Assert.False(StandardValidation.IsValidSPIntegrationField(process, part, (ItemTypes[])Enum.GetValues(typeof(ItemTypes))));
        }

        /// <summary>
        /// The filter page hands the metadata view its stored filters in the marker layout and reads the
        /// view's result back in that layout (as parts, and as XML when it checks that a value is given).
        /// </summary>
        [Fact]
        public void TheMetadataViewGivesBackTheStoredValuesInTheLayoutThePageParses()
        {
            SolriVo stored = new SolriVo();
            foreach (string text in new[] { "<Fields>", "<Field>", "<Title>", "Status", "</Title>", "<Name>", "Status0", "</Name>", "<Type>", "Choice", "</Type>", "<Value>" })
                stored.Parts.Add(new ValueTypePart(text));
            stored.Parts.Add(new ValueTypePart("Open"));
            stored.Parts.Add(new DataFieldPart(new DataField("Owner", DataTypes.String)));
            foreach (string text in new[] { "</Value>", "</Field>", "</Fields>", "" })
                stored.Parts.Add(new ValueTypePart(text));

            SolriVo result = MetaDataFields.Write(null, MetaDataFields.Read(stored));

            MetaDataField field = Assert.Single(MetaDataFields.Read(result));
            Assert.Equal(("Status", "Status0", "Choice"), (field.Title, field.Name, field.Type));
            Assert.Equal(new[] { typeof(ValueTypePart), typeof(DataFieldPart) }, field.Value.Parts.Select(p => p.GetType()));
            string[] markers = result.Parts.Where(p => p is ValueTypePart && p.Text.StartsWith("<")).Select(p => p.Text).ToArray();
            Assert.Equal(new[] { "<Fields>", "<Field>", "<Title>", "</Title>", "<Name>", "</Name>", "<Type>", "</Type>", "<Value>", "</Value>", "</Field>", "</Fields>" }, markers);
            Assert.StartsWith("Open", XDocument.Parse(result.Text).Descendants("Value").Single().Value);
        }
    }
}
