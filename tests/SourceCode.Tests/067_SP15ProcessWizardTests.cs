using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.SharePoint.WebServices;
using SourceCode.SharePoint15.WorkflowIntegration;
using SourceCode.SharePoint15.WorkflowIntegration.Objects;
using SourceCode.SharePoint15.WorkflowIntegration.Objects.ConditionalStartRules;
using SourceCode.SmartObjects.Client;
using SourceCode.SmartObjects.Services.Management;
using SourceCode.SmartObjects.Management;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.SharePoint15.ProcessDefinition;
using SourceCode.Workflow.ItemReferences.SmartObjectItem;
using SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>The integration's SmartObjects the process wizard reads (service instance "SharePoint15"), with the list registrations (Settings).</summary>
    public class SP15ProcessWizardBroker
    {
        public class Workflow : SharePoint15IntegrationBroker.Workflow
        {
        }

        public class WorkflowEvent : SharePoint15IntegrationBroker.WorkflowEvent
        {
        }

        public class Settings
        {
            public Guid ID { get; set; }
            public bool DocumentLibrary { get; set; }
        }
    }

    [Collection("ConfigurationManager")]
    public class Part067SP15ProcessWizardTests : IDisposable
    {
        private const string WizardName = "CALRELIO for SharePoint Process Wizard";
        private const string PropertyWizardName = "CALRELIO for SharePoint Process Property Wizard";
        private static readonly Guid TypeGuid = new Guid("6C1F8A4B-3D2E-4F90-8B7C-4E5D6F7A8B91");
        private static readonly Guid InstanceGuid = new Guid("6C1F8A4B-3D2E-4F90-8B7C-4E5D6F7A8B92");
        private static readonly Guid ListId = new Guid("7A6B5C4D-3E2F-4019-8A7B-6C5D4E3F2A10");
        private static readonly Guid SettingsId = new Guid("8B7C6D5E-4F30-412A-9B8C-7D6E5F4A3B21");

        private readonly string _oldFilePath = ConfigurationManager.FilePath;
        private HostServer.HostServer _server;

        public void Dispose()
        {
            if (_server != null)
                _server.Dispose();
            ConfigurationManager.FilePath = _oldFilePath;
        }

        /// <summary>The host server stand-in with the integration's SmartObjects, set as the designer's SmartObject server.</summary>
        private string StartServer()
        {
            _server = HostServer.HostServer.Start(0);
            string connection = "Host=localhost;Port=" + _server.Port + ";Integrated=True;IsPrimaryLogin=True";
            var services = new ServiceManagementServer();
            services.CreateConnection();
            services.Connection.Open(connection);
            services.RegisterServiceType(TypeGuid, "SP15ProcessWizard", "SP15ProcessWizard", "", typeof(SP15ProcessWizardBroker).Assembly.Location, typeof(SP15ProcessWizardBroker).FullName);
            services.RegisterServiceInstance(TypeGuid, InstanceGuid, "SharePoint15", "SharePoint15", "", services.GetServiceInstanceConfig(TypeGuid));
            services.Connection.Close();
            var smartObjects = new SmartObjectManagementServer();
            smartObjects.CreateConnection();
            smartObjects.Connection.Open(connection);
            smartObjects.GenerateSmartObjects(InstanceGuid, true, false, false);
            smartObjects.Connection.Close();
            ConfigurationManager.FilePath = Path.Combine(Path.GetTempPath(), "sp15wizard-" + Guid.NewGuid().ToString("N") + ".config");
            ConfigurationManager.HostServer = connection;
            return connection;
        }

        private static SharePointField Field(string name, string type, bool before = false)
        {
            return new SharePointField { FieldInternalName = name, FieldTitle = name, Title = name, FieldSmartObjectPropertyType = type, SourceId = ListId.ToString("B"), BeforeProperty = before };
        }

        /// <summary>A rule as the filter page builds it: Status changed, AND Status = Open, OR Amount &gt; 100, the last two grouped.</summary>
        private static ConditionalStartRule Rule()
        {
            var rule = new ConditionalStartRule { EventType = 10002 };
            rule.Filters.Add(new FilterLine { Operator = Operator.Changed, Left = { Key = "FieldInternalName", Source = Field("Status", "System.String", true) } });
            rule.Filters.Add(new FilterLine { LogicalOperator = LogicalOperator.AND, Operator = Operator.EqualTo, Left = { Key = "FieldInternalName", Source = Field("Status", "System.String") }, Right = { Value = "Open" } });
            rule.Filters.Add(new FilterLine { LogicalOperator = LogicalOperator.OR, Operator = Operator.GreaterThan, Left = { Key = "FieldInternalName", Source = Field("Amount", "System.Decimal") }, Right = { Value = "100" } });
            rule.Groups.Add(new FilterGroup("Group 2 - 3") { StartIndex = 2, StopIndex = 3, LogicalOperator = LogicalOperator.OR });
            return rule;
        }

        // The property wizard holds its WPF page in a field, so under Mono its type is resolved, not created.
        [Theory]
        [InlineData(WizardName, "SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.SP15ProcessWizard")]
        [InlineData(PropertyWizardName, "SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.SP15ProcessPropertyWizard")]
        public void TheStudioResolvesEachWizardByItsConfigurationName(string name, string typeName)
        {
            Type type = StudioWizards.Service().GetWizardType(name);

            Assert.Equal(typeName, type.FullName);
            // The toolbox text comes from the wizard's own resources.
            Assert.Equal("Process Wizard - {0} SmartObject Integration", System.ComponentModel.TypeDescriptor.GetAttributes(type).OfType<System.ComponentModel.DisplayNameAttribute>().Single().DisplayName);
        }

        [Fact]
        public void TheStudioCreatesTheProcessWizardWithItsDefinition()
        {
            var wizard = Assert.IsType<SP15ProcessWizard>(StudioWizards.Service().CreateWizard(WizardName));

            Assert.IsType<SPProcessWizardDefinition>(wizard.Definition);
        }

        [Fact]
        public void ThePageReadsBackTheWorkflowAndTheRuleOfEachEventSavedForTheProcess()
        {
            string connection = StartServer();
            using (var manager = new WorkflowIntegrationManager(connection))
            {
                Guid id = manager.SaveSharePointWorkflowStatus(@"Orders\Approval", SettingsId, WorkflowStatus.Published, WorkflowStartType.EventAndManual, "http://127.0.0.1/", ListId, "Orders_List", false, "", "Order");
                manager.ManageEventReceivers(id, SettingsId, new List<int> { 10001, 10002 }, "http://127.0.0.1/", ListId, new Dictionary<int, XElement> { { 10002, Rule().ToXElement() } });
            }

            var calls = new ServerCalls();
            WorkflowData workflow = calls.GetWorkflowData(@"Orders\Approval");
            var events = calls.GetWorkflowEvents(SettingsId, workflow.Id).WorkflowEventDataCollection.OrderBy(e => e.EventType).ToList();

            Assert.Equal(WorkflowStartType.EventAndManual, workflow.StartType);
            Assert.Equal(new[] { 10001, 10002 }, events.Select(e => e.EventType));
            Assert.Null(events[0].ConditionalStartRule);
            ConditionalStartRule rule = ConditionalStartRule.Parse(events[1].ConditionalStartRule);
            Assert.Equal(10002, rule.EventType);
            Assert.Equal(new[] { "Status", "Status", "Amount" }, rule.Filters.Select(f => ((SharePointField)f.Left.Source).FieldInternalName));
            Assert.Null(calls.GetWorkflowData(@"Orders\Other"));
        }

        [Fact]
        public void OnlyARegistrationOfADocumentLibraryMakesTheEventsDocumentLibraryEvents()
        {
            string connection = StartServer();
            var server = new SmartObjectClientServer();
            server.CreateConnection();
            server.Connection.Open(connection);
            Func<bool, Guid> register = library =>
            {
                SmartObject settings = server.GetSmartObject("SharePoint15_Settings");
                settings.MethodToExecute = "Create";
                settings.Properties["DocumentLibrary"].Value = library.ToString();
                return new Guid(server.ExecuteScalar(settings).Properties["ID"].Value);
            };
            Guid library = register(true), list = register(false);
            server.Connection.Close();

            var calls = new ServerCalls();
            Assert.True(calls.IsDocumentLibrary(library));
            Assert.False(calls.IsDocumentLibrary(list));
            Assert.False(calls.IsDocumentLibrary(Guid.NewGuid()));
        }

        [Fact]
        public void TheFilterGetsTheVisibleFieldsOfTheListWithTheirTypesAndSources()
        {
            StartServer();
            Guid webId = Guid.NewGuid();
            using (var site = new SharePointSite.SharePointSite("http://127.0.0.1:" + SharePointSite.SharePointSite.FreePort() + "/"))
            {
                site.Load(new K2SPWeb
                {
                    ID = webId, Title = "Home", Name = "", Lists = new[] { new K2SPList { ID = ListId, Title = "Orders", Fields = new[] {
                        new K2SPField { ID = Guid.NewGuid(), InternalName = "Title", Title = "Title", Type = "Text", FromBaseType = true },
                        new K2SPField { ID = Guid.NewGuid(), InternalName = "Amount", Title = "Amount", Type = "Number" },
                        new K2SPField { ID = Guid.NewGuid(), InternalName = "Due", Title = "Due date", Type = "DateTime" },
                        new K2SPField { ID = Guid.NewGuid(), InternalName = "_Hidden", Title = "Hidden", Type = "Text", Hidden = true } } } }
                });
                site.Start();

                List<SharePointFieldData> fields = new ServerCalls().GetSharePointFields(site.Url, "/", ListId).SharePointFieldsCollection;

                Assert.Equal(new[] { "Title", "Amount", "Due" }, fields.Select(f => f.FieldInternalName));
                Assert.Equal(new[] { "System.String", "System.Decimal", "System.DateTime" }, fields.Select(f => f.FieldSmartObjectPropertyType));
                Assert.Equal("Due date", fields[2].Title);
                // Only the list's own fields may be compared with their value before the change.
                Assert.Equal(new[] { webId, ListId, ListId }, fields.Select(f => Guid.Parse(f.SourceId)));
            }
        }

        [Fact]
        public void ASavedRuleComesBackWithItsConditionsGroupsAndTitle()
        {
            ConditionalStartRule rule = Rule();
            // Finish keeps the designer's rule over the server's.
            rule.RequiresSync = false;
            rule.OverrideRequiresSync = true;

            ConditionalStartRule loaded = ConditionalStartRule.Parse(new XElement("ConditionalStartRules", rule.ToXElement()).Elements("ConditionalStartRule").Single());

            Assert.Equal("(Status (before) Changed ) AND (Status EqualTo Open) OR (Amount GreaterThan 100) ", loaded.GenerateTitle("(before)"));
            Assert.False(loaded.RequiresSync);
            Assert.True(loaded.OverrideRequiresSync);
            Assert.True(((SharePointField)loaded.Filters[0].Left.Source).BeforeProperty);
            Assert.Equal("System.Decimal", ((SharePointField)loaded.Filters[2].Left.Source).FieldSmartObjectPropertyType);
            FilterGroup group = Assert.Single(loaded.Groups);
            Assert.Equal((2, 3, LogicalOperator.OR), (group.StartIndex, group.StopIndex, group.LogicalOperator));
        }

        [Fact]
        public void WhatFinishWritesStaysWithTheProcessAndNamesItsPropertyWizard()
        {
            StudioWizards.Service();
            var process = new Process { Name = "Approval", ServerFolderPath = "Orders", WizardDefinition = new SPProcessWizardDefinition() };
            var definition = new SPProcessPropertyWizardDefinition(ConfigurationManager.PropertyWizards[PropertyWizardName]);
            process.WizardDefinition.PropertyWizardDefinitions.Add(definition);
            Assert.False(definition.WizardHasExecuted);
            definition.SharePointSiteURL = "http://127.0.0.1/";
            definition.SharePointWorkflowSettingsId = SettingsId;
            definition.SharePointListId = ListId;
            definition.IsDocLib = true;
            definition.ListSmartObjectSystemName = "Orders_List";
            definition.SharePointEventTypes = "10001;10002";
            definition.WorkflowStartType = "EventAndManual";
            definition.SharePointEventConditionalStartRules = new XElement("ConditionalStartRules", Rule().ToXElement()).ToString();
            definition.Folio = new SolriVo(new ValueTypePart("Order"));

            var loaded = (SPProcessPropertyWizardDefinition)ModelPersistence.RoundTrip(process).WizardDefinition.PropertyWizardDefinitions.Single();

            Assert.Equal(@"Orders\Approval", loaded.ProcessName);
            Assert.True(loaded.WizardHasExecuted);
            Assert.Equal((SettingsId, ListId, true, "Orders_List"), (loaded.SharePointWorkflowSettingsId, loaded.SharePointListId, loaded.IsDocLib, loaded.ListSmartObjectSystemName));
            Assert.Equal(("10001;10002", "EventAndManual", "Order"), (loaded.SharePointEventTypes, loaded.WorkflowStartType, loaded.Folio.DesignTimeValue));
            Assert.Equal(10002, ConditionalStartRule.Parse(XElement.Parse(loaded.SharePointEventConditionalStartRules).Element("ConditionalStartRule")).EventType);
            // Run again, the definition names the property wizard the studio finds.
            Assert.Equal("SP15ProcessPropertyWizard", StudioWizards.Service().GetWizardType(loaded.Name).Name);
        }

        [Fact]
        public void ThePrimaryItemReferenceOfTheListIsReplacedUnderItsName()
        {
            var manager = new SOItemReferenceManager("<itemReferences></itemReferences>");
            manager.CreateItemReference("Orders_List", "Orders", primary: true);
            manager.UpdateSettings("Orders_List", new SOSettings { Method = new SOMethod { ObjectName = "Orders_List", MethodName = "GetListItem", MethodType = "read", ObjectTypes = new XElement("objectTypes", new XElement("type", "List")) } });
            manager.CreateItemReference("Customer", "Customer", primary: false);

            // A later save finds the primary reference, keeps its name and puts the new list's reference there.
            var again = new SOItemReferenceManager(manager.ItemReferencesXml);
            var primary = again.GetSmartObjectItemReferences().Single(r => r.Primary);
            Assert.Equal("GetListItem", again.GetSettings(primary.Name).Method.MethodName);
            again.DeleteItemReference(primary.Name);
            again.CreateItemReference(primary.Name, "Documents", primary: true);
            again.UpdateSettings(primary.Name, new SOSettings { Method = new SOMethod { ObjectName = "Documents_Library", MethodName = "GetDocumentById", MethodType = "read", ObjectTypes = new XElement("objectTypes", new XElement("type", "Document")) } });

            var references = new SOItemReferenceManager(again.ItemReferencesXml).GetSmartObjectItemReferences().ToList();
            Assert.Equal(new[] { "Customer", "Orders_List" }, references.Select(r => r.Name).OrderBy(n => n));
            SOMethod method = new SOItemReferenceManager(again.ItemReferencesXml).GetSettings("Orders_List").Method;
            Assert.Equal(("Documents_Library", "GetDocumentById", "Document"), (method.ObjectName, method.MethodName, (string)method.ObjectTypes.Element("type")));
        }
    }
}
