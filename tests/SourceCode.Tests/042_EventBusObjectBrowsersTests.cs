using System;
using System.Collections.Generic;
using System.Linq;
using HostServer;
using SourceCode.EventBus.Common.ObjectBrowser;
using SourceCode.EventBus.ObjectBrowsers;
using SourceCode.SmartObjects.Management;
using SourceCode.SmartObjects.Services.Management;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>A service type with two service objects, for the SmartObject browser.</summary>
    public class CrmBroker
    {
        public class Contact
        {
            public int ID { get; set; }
            public string Email { get; set; }
        }

        public class Account
        {
            public int ID { get; set; }
            public string Name { get; set; }
        }
    }

    public class EventBusObjectBrowsersTests : IDisposable
    {
        private readonly HostServer.HostServer _server = HostServer.HostServer.Start(0);
        private readonly string _connection;

        public EventBusObjectBrowsersTests()
        {
            _connection = "Host=localhost;Port=" + _server.Port + ";Integrated=True;IsPrimaryLogin=True";
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        private static List<string> Names(TreeData tree)
        {
            return tree.Lists.Select(l => l.DisplayName).ToList();
        }

        private static ListItem Item(TreeData tree, string displayName)
        {
            return tree.Lists.Single(l => l.DisplayName == displayName);
        }

        private WfProcess DeployLeaveProcess()
        {
            var approve = new WfActivity { Name = "Approve", DisplayName = "Approve leave", Events = { new WfEvent { Name = "Manager Approval" } }, DataFields = { new WfField { Name = "Comment" } } };
            return _server.Store.Workflow.Deploy("HR", "Leave", new WfProcess { Activities = { approve }, DataFields = { new WfField { Name = "Days", Type = "Integer" } }, XmlFields = { new WfField { Name = "Request" } } });
        }

        [Fact]
        public void WorkflowBrowser_WalksFoldersProcessesActivitiesAndEvents()
        {
            var process = DeployLeaveProcess();
            var browser = new K2ObjectBrowser { ConnectionString = _connection };

            var root = browser.GetTree("");
            Assert.Equal(new[] { "HR", "Server Events" }, Names(root));
            var processes = browser.GetTree(Item(root, "HR").ReturnData);
            Assert.Equal(@"HR\Leave", Item(processes, "Leave").EventIdentifier);
            var processNode = browser.GetTree(Item(processes, "Leave").ReturnData);
            var activities = browser.GetTree(Item(processNode, "Activities").ReturnData);
            var activity = browser.GetTree(Item(activities, "Approve leave").ReturnData);
            var events = browser.GetTree(Item(activity, "Events").ReturnData);

            Assert.Equal(@"HR\Leave|.|.|Approve|.|.|Manager Approval", Item(events, "Manager Approval").EventIdentifier);
            var processEvent = browser.GetTree(processNode.Lists.First(l => l.ReturnData.StartsWith("ProcessEvent")).ReturnData);
            var dataFields = browser.GetTree(Item(processEvent, "Process Data Fields").ReturnData);
            Assert.Contains("Days", dataFields.Properties.Select(p => p.DisplayName));
            // The process context fields: only the originator's managed users are a list.
            var contextFields = browser.GetTree(Item(processEvent, "Process Fields").ReturnData).Properties;
            Assert.Equal(new[] { "ProcessOriginatorManagedUsers" }, contextFields.Where(p => p.isList).Select(p => p.DisplayName));
            Assert.Contains("ProcessFolio", contextFields.Select(p => p.DataProviderData));
        }

        [Fact]
        public void WorkflowBrowser_GetListObject_ResolvesAnEventIdentifier_AndSearchIsNotImplemented()
        {
            DeployLeaveProcess();
            var browser = new K2ObjectBrowser { ConnectionString = _connection };

            var found = browser.GetListObject(@"HR\Leave|.|.|Approve|.|.|Manager Approval", "EventIdentifier");

            Assert.Equal("Manager Approval", found.Lists.Single().DisplayName);
            Assert.Equal("The method or operation is not implemented.", Assert.Throws<Exception>(() => browser.Search("Le")).Message);
        }

        /// <summary>Registers the CRM type and an instance and generates its SmartObjects (filed in a category named after the instance).</summary>
        private void GenerateCrmSmartObjects()
        {
            var typeGuid = Guid.NewGuid();
            var instanceGuid = Guid.NewGuid();
            using (var services = new OpenServiceManagement(_connection))
            {
                services.Server.RegisterServiceType(typeGuid, "Crm", "Crm", "", typeof(CrmBroker).Assembly.Location, typeof(CrmBroker).FullName);
                services.Server.RegisterServiceInstance(typeGuid, instanceGuid, "Crm1", "Crm One", "", new ServiceConfigInfo().WriteXml());
            }
            var management = new SmartObjectManagementServer();
            management.CreateConnection();
            management.Connection.Open(_connection);
            management.GenerateSmartObjects(instanceGuid, true, false, false);
            management.Connection.Close();
        }

        [Fact]
        public void SmartObjectBrowser_WalksCategoriesSmartObjectsMethodsAndProperties()
        {
            GenerateCrmSmartObjects();
            var browser = new SmartObjectBrowser { ConnectionString = _connection };

            var category = browser.GetTree(Item(browser.GetTree(""), "SmartObject Categories").ReturnData);
            var smartObjects = browser.GetTree(Item(category, "Crm One").ReturnData);
            Assert.Equal(new[] { "Crm One Account", "Crm One Contact" }, Names(smartObjects));
            var methods = browser.GetTree(Item(smartObjects, "Crm One Contact").ReturnData);
            var properties = browser.GetTree(Item(methods, "Read").ReturnData);

            Assert.Equal(new[] { "ID", "Email" }, properties.Properties.Select(p => p.ID));
            var guid = Item(smartObjects, "Crm One Contact").EventIdentifier;
            Assert.Equal("Crm One Contact", browser.GetListObject(guid, "SmartObject").Lists.Single().DisplayName);
        }

        [Fact]
        public void SmartObjectBrowser_Search_FindsByPrefixSortedByDisplayName()
        {
            GenerateCrmSmartObjects();
            var browser = new SmartObjectBrowser { ConnectionString = _connection };

            Assert.Equal(new[] { "Crm One Account", "Crm One Contact" }, Names(browser.Search("crm one")));
            Assert.Empty(browser.Search("Contact").Lists);
        }
    }

    /// <summary>An open service management connection.</summary>
    internal sealed class OpenServiceManagement : IDisposable
    {
        public OpenServiceManagement(string connection)
        {
            Server.CreateConnection();
            Server.Connection.Open(connection);
        }

        public ServiceManagementServer Server { get; } = new ServiceManagementServer();

        public void Dispose()
        {
            Server.DeleteConnection();
        }
    }
}
