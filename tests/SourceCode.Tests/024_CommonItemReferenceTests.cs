using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SourceCode.Workflow.Common.ItemReference;
using SourceCode.Workflow.Common.ItemReference.CrmSdk;
using SourceCode.Workflow.Common.ItemReference.CrmSdk.Metadata;
using Xunit;

namespace SourceCode.Tests
{
    public class Part024CommonItemReferenceTests
    {
        static readonly Uri Server = new Uri("http://127.0.0.1:5555/");

        static Part024CommonItemReferenceTests()
        {
            CrmServer.Urls.Add(Server.ToString());
        }

        static CrmLabel Label(string text)
        {
            return new CrmLabel { UserLocLabel = text == null ? null : new LocLabel { Label = text } };
        }

        static EntityMetadata Entity(string name, string label, bool customizable, bool child = false)
        {
            return new EntityMetadata
            {
                LogicalName = name,
                DisplayName = Label(label),
                IsCustomizable = new CrmBoolean { Value = customizable },
                IsChildEntity = new CrmBoolean { Value = child },
                PrimaryKey = name + "id",
                Attributes = new[]
                {
                    new AttributeMetadata { LogicalName = "name", DisplayName = Label("Name"), AttributeType = new CrmAttributeType { Value = AttributeType.String } },
                    new AttributeMetadata { LogicalName = "city", DisplayName = Label("City"), AttributeType = new CrmAttributeType { Value = AttributeType.String } },
                    new AttributeMetadata { LogicalName = "hidden", DisplayName = Label(null), AttributeType = new CrmAttributeType { Value = AttributeType.Integer } }
                }
            };
        }

        /// <summary>An organisation with accounts (customizable), a system entity and a child entity.</summary>
        static string Organization()
        {
            string name = "org" + Guid.NewGuid().ToString("N");
            var organization = new CrmOrganizationData(name, "Contoso " + name);
            organization.Entities.Add(Entity("account", "Account", true));
            organization.Entities.Add(Entity("subject", "Subject", false));
            organization.Entities.Add(Entity("systemthing", "System thing", false));
            organization.Entities.Add(Entity("orderline", "Order line", true, child: true));
            organization.AddRecord("account", new Dictionary<string, string> { { "accountid", "a1" }, { "name", "Fabrikam" }, { "city", "Oslo" } });
            organization.AddRecord("account", new Dictionary<string, string> { { "accountid", "a2" }, { "name", "Litware" }, { "city", "Oslo" } });
            organization.AddRecord("account", new Dictionary<string, string> { { "accountid", "a3" }, { "name", "Adatum" }, { "city", "Bergen" } });
            CrmServer.Organizations[name] = organization;
            return name;
        }

        [Fact]
        public void EntitiesAttributesAndOrganisationsAreReadFromTheServer()
        {
            string org = Organization();

            Assert.Equal(new[] { "account", "subject" }, CrmWizardHelper.GetAllEntities(Server, org).Select(e => e.UniqueName));
            Assert.Equal(new[] { "City", "Name" }, CrmWizardHelper.GetAttributes(Server, org, "account").Select(a => a.FriendlyName));
            Assert.Equal("Contoso " + org, CrmWizardHelper.GetOrganization(Server, org).FriendlyName);
            Assert.Contains(org, CrmWizardHelper.GetOrganizations(Server).Select(o => o.UniqueName));
            Assert.Null(CrmWizardHelper.GetOrganization(Server, "missing" + org));
            // where no CRM server answers, as 014's URL test finds
            Assert.Throws<System.Net.WebException>(() => CrmHelper.GetOrganizations(new Uri("http://127.0.0.1:9/")));
        }

        [Fact]
        public void EntitiesWhoseNamesDifferOnlyInCaseAreOneKey()
        {
            string org = Organization();
            CrmServer.Organizations[org].Entities.Add(Entity("account2", "account", true));

            var entities = CrmWizardHelper.GetAllEntities(Server, org).Where(e => e.UniqueName.StartsWith("account")).ToList();

            Assert.Equal(2, entities.Count);
            Assert.Single(new HashSet<CrmEntity>(entities));
        }

        [Theory]
        [InlineData(true, new[] { "a1", "a2" })]
        [InlineData(false, new[] { "a1" })]
        public void TheItemReferenceGetsTheMatchingRecords(bool returnAll, string[] ids)
        {
            string org = Organization();
            const string current = "<itemReferences><itemReference name=\"Customer\"><items><item /></items></itemReference></itemReferences>";

            string value = RuntimeHelper.GetProcessInstanceXmlFieldValue(current, "Customer", "URL=" + Server + ";Other=1", org, "account", returnAll,
                "<attributes><attribute name=\"city\">Oslo</attribute></attributes>");

            var items = XElement.Parse(value).Element("itemReference").Element("items").Elements("item").ToList();
            Assert.Equal(ids, items.Select(i => (string)i.Element("entityId")));
            Assert.All(items, i => Assert.Equal("accountid", (string)i.Element("entityField")));
            Assert.Equal(org, (string)items[0].Element("organizationName"));
        }

        [Fact]
        public void AnUnknownEntityFailsWithTheServerMessage()
        {
            var e = Assert.ThrowsAny<Exception>(() => CrmHelper.GetEntityData(Server, Organization(), "nothing"));
            Assert.Contains("nothing", e.Message);
        }

        [Theory]
        [InlineData("URL=http://crm:5555/;Organization=org", "http://crm:5555/")]
        [InlineData("http://crm/", "http://crm/")]
        [InlineData("Organization=org", null)]
        public void TheWebServiceUrlIsTakenFromTheSetting(string setting, string expected)
        {
            Uri url = CrmEnvironmentSettingsHelper.GetWebServiceUrl(setting);
            Assert.Equal(expected, url == null ? null : url.ToString());
        }
    }
}
