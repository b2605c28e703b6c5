using System;
using System.Linq;
using System.Xml.Linq;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.ItemReference;
using Xunit;

namespace SourceCode.Tests
{
    [Collection("ConfigurationManager")]
    public class Part050ItemReferenceDesignTests
    {
        static SolriVo Text(string value)
        {
            return new SolriVo(new ValueTypePart(value));
        }

        [Fact]
        public void ChoosingTheActionGivesItsEventItemOnce()
        {
            var e = new ItemReferenceEvent { Definition = new ItemReferenceWizardDefinition() };

            e.InitializeEventItem(ReferenceItemEventAction.CRMEntity);
            var crm = e.EventItem;
            e.InitializeEventItem(ReferenceItemEventAction.CRMEntity);
            Assert.Same(crm, e.EventItem);
            Assert.IsType<CrmEventItem>(crm);

            e.InitializeEventItem(ReferenceItemEventAction.SharePointDocument);
            var document = Assert.IsType<DocumentLibraryEventItem>(e.EventItem);
            Assert.True(document.ListIsDocumentLibrary);
            Assert.Equal(ReferenceItemEventAction.SharePointDocument, e.Definition.SelectedAction);
            Assert.Equal(ReferenceItemEventAction.SharePointDocument, ModelPersistence.RoundTrip(e.Definition).SelectedAction);

            var noDefinition = new ItemReferenceEvent();
            noDefinition.InitializeEventItem(ReferenceItemEventAction.CRMEntity);
            Assert.Null(noDefinition.EventItem);
        }

        [Fact]
        public void ARenamedReferenceKeepsOneEntryAfterEachWrite()
        {
            var e = new ItemReferenceEvent { Definition = new ItemReferenceWizardDefinition() };
            e.InitializeEventItem(ReferenceItemEventAction.CRMEntity);
            using (new EventHost(e))
            {
                var item = (CrmEventItem)e.EventItem;
                item.WebServiceUrl = Text("URL=http://127.0.0.1:5555/;Organization=org");
                item.OrganizationName = Text("org");
                item.EntityName = Text("account");
                foreach (string name in new[] { "Customer", "Client", "Buyer" })
                {
                    item.ItemReference = Text(name);
                    item.CreateProcessXmlField();
                }

                var reference = Assert.Single(XElement.Parse(item.Process.XmlFields["ItemReferences"].Value).Elements("itemReference"));
                Assert.Equal("Buyer", (string)reference.Attribute("name"));
            }
        }

        [Fact]
        public void ACrmReferenceIsSavedWrittenToTheProcessAndBuilt()
        {
            var e = new ItemReferenceEvent { Definition = new ItemReferenceWizardDefinition() };
            e.InitializeEventItem(ReferenceItemEventAction.CRMEntity);
            using (var host = new EventHost(e))
            {
                var item = (CrmEventItem)e.EventItem;
                item.ItemReference = Text("Customer");
                item.WebServiceUrl = Text("URL=http://127.0.0.1:5555/;Organization=org");
                item.OrganizationName = Text("org");
                item.EntityName = Text("account");
                item.Attributes["city"] = Text("Oslo");
                item.CreateAttributesXml();

                var loaded = (CrmEventItem)ModelPersistence.RoundTrip(host.Process).Activities["A"].Events.Single().EventItem;
                Assert.Equal("Customer", loaded.ItemReference.DesignTimeValue);
                Assert.Equal("Oslo", loaded.Attributes["city"].DesignTimeValue);

                loaded.CreateProcessXmlField();
                loaded.ItemReference = Text("Client");
                loaded.CreateProcessXmlField();
                var references = XElement.Parse(loaded.Process.XmlFields["ItemReferences"].Value).Elements("itemReference").ToList();
                var reference = Assert.Single(references);
                Assert.Equal("Client", (string)reference.Attribute("name"));
                Assert.Equal("http://127.0.0.1:5555/", (string)reference.Element("settings").Element("webServiceUrl"));

                var build = loaded.PrepareForBuild();
                Assert.Contains("Client", BuildConfiguration.Item(build, "ItemReference"));
                Assert.Contains("city", BuildConfiguration.Item(build, "AttributesXml"));
                Assert.Equal(new[] { "SourceCode.Workflow.Common.ItemReference.dll" }, build.References);
                Assert.Equal("EventItem.cs", loaded.Extender.CodeFiles.Single().OriginalFileName);
            }
        }

        [Fact]
        public void AReferenceWithoutAllItsSettingsHasNoXml()
        {
            var item = new CrmEventItem { ItemReference = Text("Customer"), WebServiceUrl = Text("not a url"), OrganizationName = Text("org"), EntityName = Text("account") };
            Assert.Null(item.ToReferenceXml());
            item.WebServiceUrl = Text("http://127.0.0.1/");
            item.EntityName = null;
            Assert.Null(item.ToReferenceXml());
        }

        [Fact]
        public void ActionsAreShownByTheirResourceTexts()
        {
            string text = EnumHelper.ConvertToString(ReferenceItemEventAction.SharePointListItem);
            Assert.Equal("SharePoint List Item", text);
            Assert.Equal(ReferenceItemEventAction.SharePointListItem, EnumHelper.ConvertToEventType(text));
            Assert.Throws<ArgumentOutOfRangeException>(() => EnumHelper.ConvertToEventType("SharePointListItem"));
        }
    }
}
