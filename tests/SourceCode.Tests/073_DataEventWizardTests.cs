using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using SourceCode.Workflow.Design.DataEvent;
using SourceCode.Workflow.Wizards.DataEvent;
using SourceCode.Workflow.Wizards.DataEvent.Xml.CodeDOM;
using Xunit;

namespace SourceCode.Tests
{
    [Collection("ConfigurationManager")]
    public class Part073DataEventWizardTests
    {
        const string OrderSchema = @"<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' targetNamespace='urn:orders' xmlns='urn:orders' elementFormDefault='qualified'>
  <xs:element name='Order'>
    <xs:complexType>
      <xs:sequence>
        <xs:element name='Customer' type='xs:string'/>
        <xs:element name='Item' maxOccurs='unbounded'>
          <xs:complexType>
            <xs:sequence><xs:element name='Sku' type='xs:string'/></xs:sequence>
            <xs:attribute name='qty' type='xs:int'/>
          </xs:complexType>
        </xs:element>
      </xs:sequence>
    </xs:complexType>
  </xs:element>
</xs:schema>";

        /// <summary>The tree the XML mapping pages build from a field's schema: the root element of the primary schema.</summary>
        static SchemaObjectInfo OrderTree()
        {
            var set = new XmlSchemaSet();
            using (var reader = new StringReader(OrderSchema))
                set.Add(XmlSchema.Read(reader, null));
            var info = new SchemaSetInfo { RootElementOnly = true, PrimarySchemaOnly = true };
            info.Add(set);
            return info.Children.Single();
        }

        static SchemaObjectInfo Node(SchemaObjectInfo parent, string text)
        {
            return parent.Children.Single(c => c.ToString() == text);
        }

        [Theory]
        [InlineData("916261B2-1024-485f-89AD-A8E509CCEA8C", typeof(DataEventWizard))]
        [InlineData("F23B5E30-479F-436c-8771-7A949AA3F967", typeof(DataEventPropertyWizard))]
        public void TheStudioFindsBothWizardsByTheirConfigurationNames(string name, Type expected)
        {
            Assert.Equal(expected, StudioWizards.Service().GetWizardType(name));
        }

        [Fact]
        public void TheStudioCreatesTheDataEventWizard()
        {
            var wizard = Assert.IsType<DataEventWizard>(StudioWizards.Service().CreateWizard("916261B2-1024-485f-89AD-A8E509CCEA8C"));

            Assert.IsType<DataEventWizardDefinition>(wizard.Definition);
        }

        [Fact]
        public void TheLicensedPropertyWizardIsRefused()
        {
            Assert.Throws<LicenseException>(() => StudioWizards.Service().CreateWizard("F23B5E30-479F-436c-8771-7A949AA3F967"));
        }

        [Theory]
        [InlineData(DataEventItem.eAction.Transfer, DataEventItem.eAction.TRANSFERDATA)]
        [InlineData(DataEventItem.eAction.UpdateORSetAWorkflowField, DataEventItem.eAction.TRANSFORMDATA)]
        [InlineData(DataEventItem.eAction.DataToEvent, DataEventItem.eAction.MANIPULATEXMLDATA)]
        public void TheActionThePagesChooseIsSavedAndLoadedAsTheDesignAction(DataEventItem.eAction chosen, DataEventItem.eAction built)
        {
            var item = new DataEvent().EventItem;
            item.Action = chosen;

            Assert.Equal(built, ModelPersistence.RoundTrip(item).Action);
        }

        [Fact]
        public void TheMappingNodesXPathsSelectTheirNodesInADocumentWhateverItsPrefix()
        {
            var item = Node(OrderTree(), "Item");
            var doc = new XmlDocument();
            doc.LoadXml("<o:Order xmlns:o='urn:orders'><o:Customer/><o:Item qty='3'><o:Sku>A-1</o:Sku></o:Item></o:Order>");

            Assert.Equal("/Order/Item/@qty", Node(item, "@qty").GetXPath().ToXPath(false));
            Assert.Equal("3", doc.SelectSingleNode(Node(item, "@qty").GetXPath().ToXPath(true)).Value);
            Assert.Equal("A-1", doc.SelectSingleNode(Node(item, "Sku").GetXPath().ToXPath(true)).InnerText);
        }

        [Fact]
        public void OnlyTheRepeatingElementIsOfferedAsARepeatingSection()
        {
            var order = OrderTree();

            Assert.True(Node(order, "Item").GetXPath().GetLast<SourceCode.Workflow.Wizards.DataEvent.Xml.XPath.AxisXPathNode>().Repeating);
            Assert.False(Node(order, "Customer").GetXPath().GetLast<SourceCode.Workflow.Wizards.DataEvent.Xml.XPath.AxisXPathNode>().Repeating);
        }
    }
}
