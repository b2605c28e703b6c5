using System;
using System.Linq;
using HostServer;
using SourceCode.EventBus.Management;
using Xunit;

namespace SourceCode.Tests
{
    public class EventBusManagementTests : IDisposable
    {
        private readonly HostServer.HostServer _server = HostServer.HostServer.Start(0);
        private readonly Client _client = new Client();
        private readonly EventBusData _data;

        public EventBusManagementTests()
        {
            _data = (EventBusData)_server.Store.Items["EventBus"];
            _data.CustomEvents.Add(new CustomEvent { ID = 1, Name = "Order placed", EventTypeID = 1, DateCreated = new DateTime(2020, 1, 1), LogID = 10 });
            _data.CustomEvents.Add(new CustomEvent { ID = 2, Name = "Invoice paid", EventTypeID = 1, DateCreated = new DateTime(2021, 1, 1) });
            _data.CustomEvents.Add(new CustomEvent { ID = 3, Name = "Item shipped", EventTypeID = 2, DateCreated = new DateTime(2022, 1, 1) });
            _data.LogCustomEvents.Add(new LogCustomEvent { ID = 10, CustomEventID = 1, Name = "Order placed", CurrentVersion = true });
            _data.LogCustomEvents.Add(new LogCustomEvent { ID = 11, CustomEventID = 1, Name = "Order received" });
            _data.EventPolicyMappings.Add(new EventPolicyMapping { ID = 20, CustomEventID = 1, SmartFunctionName = "Notify" });
            _data.LogEventPolicyMappings.Add(new LogEventPolicyMapping { ID = 30, EventPolicyMappingID = 20, LogCustomEventID = 10 });
            _data.LogCustomEventInstances.Add(new LogCustomEventInstance { ID = 40, CustomEventID = 1, CustomEventLogID = 10, StatusID = 3 });
            _data.LogEventPolicyMappingInstances.Add(new LogEventPolicyMappingInstance { ID = 50, LogCustomEventInstanceID = 40, EventPolicyMappingID = 20, EventPolicyMappingLogID = 30 });
            _data.ErrorQueue["msg-1"] = 40;
            _client.CreateConnection();
            _client.Connection.Open("Host=localhost;Port=" + _server.Port + ";Integrated=True;IsPrimaryLogin=True");
        }

        public void Dispose()
        {
            _client.DeleteConnection();
            _server.Dispose();
        }

        [Fact]
        public void GetCustomEvents_ByCriteria_FiltersSortsAndPages()
        {
            var criteria = new CustomEventCriteria();
            criteria.AddFilterField(CustomEventCriteria.FilterField.EventTypeID, 1);
            criteria.AddFilterField(CustomEventCriteria.FilterField.DateCreatedFrom, new DateTime(2020, 6, 1));
            Assert.Equal("Invoice paid", _client.GetCustomEvents(criteria).Cast<CustomEvent>().Single().Name);

            criteria = new CustomEventCriteria();
            criteria.AddSortField(CustomEventCriteria.SortField.Name, Criteria.SortOrder.Descending);
            criteria.AddFilterField(CustomEventCriteria.FilterField.RowCountStart, 2);
            criteria.AddFilterField(CustomEventCriteria.FilterField.RowCountEnd, 3);
            var page = _client.GetCustomEvents(criteria);
            Assert.Equal(new[] { "Item shipped", "Invoice paid" }, page.Cast<CustomEvent>().Select(e => e.Name));
            Assert.Equal(3, page.TotalCount);
        }

        [Fact]
        public void CustomEvent_DisableAndEnable()
        {
            var customEvent = _client.GetCustomEvent(2);
            Assert.True(customEvent.DisableCustomEvent(_client));
            Assert.True(_client.GetCustomEvent(2).Disabled);
            Assert.True(customEvent.EnableCustomEvent(_client));
            Assert.False(_client.GetCustomEvent(2).Disabled);
        }

        [Fact]
        public void ChangeCustomEventVersion_MakesTheLoggedVersionCurrent()
        {
            Assert.True(_client.ChangeCustomEventVersion(11));

            Assert.Equal("Order received", _client.GetCustomEvent(1).Name);
            Assert.Equal(11, _client.GetCustomEvent(1).LogID);
            Assert.False(_client.GetLogCustomEvent(10).CurrentVersion);
        }

        [Fact]
        public void LoadChildren_FollowsEventsToLogsMappingsAndInstances()
        {
            var customEvent = _client.GetCustomEvent(1);
            customEvent.LoadLogCustomEvents(_client);
            customEvent.LoadEventPolicyMappings(_client);
            customEvent.LoadLogCustomEventInstances(_client);
            Assert.Equal(2, customEvent.LogCustomEvents.Count);
            Assert.Equal("Notify", customEvent.EventPolicyMappings[0].SmartFunctionName);

            var instance = customEvent.LogCustomEventInstances[0];
            instance.LoadLogEventPolicyMappingInstances(_client);
            Assert.Equal(50, instance.LogEventPolicyMappingInstances[0].ID);
            var mapping = _client.GetEventPolicyMapping(20);
            mapping.LoadLogEventPolicyMappings(_client);
            Assert.Equal(30, mapping.LogEventPolicyMappings[0].ID);
            Assert.Equal(50, _client.GetLogEventPolicyMappingInstancesByLogEventPolicyMappingID(30, new LogEventPolicyMappingInstanceCriteria())[0].ID);
            Assert.Equal(40, _client.GetLogCustomEventInstancesByEventStatusID(3, new LogCustomEventInstanceCriteria())[0].ID);
        }

        [Fact]
        public void RetryQueueErrorItem_TakesItOffTheQueueAndQueuesTheInstance()
        {
            Assert.Contains("msg-1", _client.GetCustomEventsInErrorQueue());

            Assert.True(_client.RetryQueueErrorItem("msg-1"));

            Assert.DoesNotContain("msg-1", _client.GetCustomEventsInErrorQueue());
            Assert.Equal(0, _client.GetLogCustomEventInstance(40).StatusID);
            Assert.False(_client.RetryQueueErrorItem("msg-1"));
        }
    }
}
