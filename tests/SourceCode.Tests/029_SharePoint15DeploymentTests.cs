using System;
using System.Collections.Generic;
using System.Linq;
using SourceCode.DeploymentTasks;
using SourceCode.SharePoint.WebServices;
using SourceCode.SharePoint15.WorkflowIntegration;
using SourceCode.SmartObjects.Management;
using SourceCode.SmartObjects.Services.Management;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>The integration's SmartObjects as an installer would deploy them: service instance "SharePoint15".</summary>
    public class SharePoint15IntegrationBroker
    {
        public class Workflow
        {
            public Guid ID { get; set; }
            public string ProcessName { get; set; }
            public Guid SettingsId { get; set; }
            public string Status { get; set; }
            public string StartType { get; set; }
            public string SiteUrl { get; set; }
            public Guid ListId { get; set; }
            public string ListSmartObject { get; set; }
            public bool DocumentLibrary { get; set; }
            public string EditFormUrl { get; set; }
            public string Folio { get; set; }
        }

        public class WorkflowEvent
        {
            public int ID { get; set; }
            public Guid WorkflowId { get; set; }
            public Guid SettingsId { get; set; }
            public int EventType { get; set; }
            public string ConditionalStartRule { get; set; }
            public string SiteUrl { get; set; }
            public Guid ListId { get; set; }
        }
    }

    public class Part029SharePoint15DeploymentTests : IDisposable
    {
        private static readonly Guid TypeGuid = new Guid("5B0E7F3A-2C1D-4E8F-9A6B-3D4C5E6F7A81");
        private static readonly Guid InstanceGuid = new Guid("5B0E7F3A-2C1D-4E8F-9A6B-3D4C5E6F7A82");
        private static readonly Guid ListId = new Guid("0F5A1C2D-3B4E-4F60-8172-93A4B5C6D7E8");
        private static readonly Guid SettingsId = new Guid("1E2D3C4B-5A69-4788-97A6-B5C4D3E2F101");
        private const string Rules = "<ConditionalStartRules><ConditionalStartRule EventType=\"10002\"><Filter Field=\"Status\" Operator=\"EqualTo\" Value=\"Open\" /></ConditionalStartRule></ConditionalStartRules>";

        private readonly HostServer.HostServer _server = HostServer.HostServer.Start(0);
        private readonly SharePointSite.SharePointSite _site = new SharePointSite.SharePointSite("http://127.0.0.1:" + SharePointSite.SharePointSite.FreePort() + "/");
        private readonly string _connection;

        public Part029SharePoint15DeploymentTests()
        {
            _connection = "Host=localhost;Port=" + _server.Port + ";Integrated=True;IsPrimaryLogin=True";
            var services = new ServiceManagementServer();
            services.CreateConnection();
            services.Connection.Open(_connection);
            services.RegisterServiceType(TypeGuid, "SharePoint15", "SharePoint15", "", typeof(SharePoint15IntegrationBroker).Assembly.Location, typeof(SharePoint15IntegrationBroker).FullName);
            services.RegisterServiceInstance(TypeGuid, InstanceGuid, "SharePoint15", "SharePoint15", "", services.GetServiceInstanceConfig(TypeGuid));
            services.Connection.Close();
            var smartObjects = new SmartObjectManagementServer();
            smartObjects.CreateConnection();
            smartObjects.Connection.Open(_connection);
            smartObjects.GenerateSmartObjects(InstanceGuid, true, false, false);
            smartObjects.Connection.Close();

            _site.Load(new K2SPWeb { Title = "Home", Name = "", Lists = new[] { new K2SPList { ID = ListId, Title = "Orders" } } });
            _site.Start();
        }

        public void Dispose()
        {
            _site.Dispose();
            _server.Dispose();
        }

        private SharePoint15.DeploymentTask.Task NewTask(string eventTypes, string rules, string receiverUrl = "default")
        {
            var task = new SharePoint15.DeploymentTask.Task { CurrentEnvironment = new DeploymentEnvironment { SmartObjectConnectionString = _connection } };
            var settings = new Dictionary<string, object>
            {
                { "SharePointSiteURL", _site.Url }, { "SharePointListID", ListId }, { "SharePointEventReceiverURL", receiverUrl == "default" ? _site.Url + "receivers/Workflow.svc" : receiverUrl },
                { "SharePointWorkflowSettingsId", SettingsId.ToString() }, { "SharePointEventTypes", eventTypes }, { "SharePointEventConditionalStartRules", rules },
                { "ProcessName", @"Orders\Approval" }, { "WorkflowStartType", "EventAndManual" }, { "ListSmartObjectSystemName", "Orders_List" }, { "IsDocLib", "False" },
                { "SharePointEditFormURL", _site.Url + "Lists/Orders/EditForm.aspx" }, { "Folio", "Order" }
            };
            foreach (var setting in settings) task.Settings[setting.Key] = setting.Value;
            return task;
        }

        private List<Dictionary<string, string>> Rows(string serviceObject)
        {
            return _server.Store.GetRows(InstanceGuid, serviceObject);
        }

        [Fact]
        public void Execute_SavesThePublishedWorkflowItsEventsAndRegistersTheRemoteReceivers()
        {
            Assert.True(NewTask("ItemAdded;ItemUpdated", Rules).Execute());

            var workflow = Assert.Single(Rows("Workflow"));
            Assert.Equal(@"Orders\Approval", workflow["ProcessName"]);
            Assert.Equal("Published", workflow["Status"]);
            Assert.Equal("EventAndManual", workflow["StartType"]);
            Assert.Equal(ListId.ToString(), workflow["ListId"]);
            Assert.Equal(new[] { "Orders|ItemAdded|" + _site.Url + "receivers/Workflow.svc", "Orders|ItemUpdated|" + _site.Url + "receivers/Workflow.svc" }, _site.EventReceivers);
            var events = Rows("WorkflowEvent").OrderBy(r => r["EventType"]).ToList();
            Assert.Equal(new[] { "10001", "10002" }, events.Select(r => r["EventType"]));
            Assert.All(events, e => Assert.Equal(workflow["ID"], e["WorkflowId"]));
            // Only the event type a rule names gets that rule.
            Assert.False(events[0].ContainsKey("ConditionalStartRule") && events[0]["ConditionalStartRule"] != null);
            Assert.Contains("Operator=\"EqualTo\"", events[1]["ConditionalStartRule"]);

            using (var manager = new WorkflowIntegrationManager(_connection))
            {
                var saved = manager.GetWorkflowData(@"Orders\Approval");
                Assert.Equal(workflow["ID"], saved.Id.ToString());
                Assert.Equal(new[] { 10001, 10002 }, manager.GetWorkflowEvents(SettingsId, saved.Id).WorkflowEventDataCollection.Select(e => e.EventType).OrderBy(t => t));
            }
        }

        [Fact]
        public void Redeploy_WithoutEventTypes_UpdatesTheSameWorkflowAndClearsItsEvents()
        {
            NewTask("ItemAdded", "").Execute();
            var id = Assert.Single(Rows("Workflow"))["ID"];

            var task = NewTask(";", "");
            task.Settings["WorkflowStartType"] = "Manual";
            Assert.True(task.Execute());

            var workflow = Assert.Single(Rows("Workflow"));
            Assert.Equal(id, workflow["ID"]);
            Assert.Equal("Manual", workflow["StartType"]);
            Assert.Empty(Rows("WorkflowEvent"));
            Assert.Single(_site.EventReceivers);
        }

        [Theory]
        [InlineData("ItemAdded;ItemRenamed", "", "default", typeof(ArgumentException))]
        [InlineData("ItemAdded", "<R><ConditionalStartRule EventType=\"10001\" /><ConditionalStartRule EventType=\"10001\" /></R>", "default", typeof(ArgumentException))]
        [InlineData("ItemAdded", "<R><ConditionalStartRule /></R>", "default", typeof(NullReferenceException))]
        [InlineData("ItemAdded", "", "", typeof(MissingFieldException))]
        public void BadSettings_FailTheTaskBeforeAnythingIsSaved(string eventTypes, string rules, string receiverUrl, Type expected)
        {
            Assert.Throws(expected, () => NewTask(eventTypes, rules, receiverUrl).Execute());

            Assert.Empty(Rows("Workflow"));
            Assert.Empty(_site.Calls);
        }

        [Fact]
        public void ListMissingOnTheSite_FailsAfterTheWorkflowWasSaved()
        {
            var task = NewTask("ItemAdded", "");
            task.Settings["SharePointListID"] = Guid.NewGuid();

            var error = Assert.Throws<Microsoft.SharePoint.Client.ServerException>(() => task.Execute());

            Assert.Contains(task.Settings["SharePointListID"].ToString(), error.Message);
            Assert.Single(Rows("Workflow"));
            Assert.Empty(Rows("WorkflowEvent"));
        }
    }
}
