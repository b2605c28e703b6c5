using System;
using System.Collections.Generic;
using SourceCode.EventBus.Scheduler.Authoring;
using SourceCode.EventBus.Scheduler.ClientAPI;
using Xunit;

namespace SourceCode.Tests
{
    public class SchedulerClientTests : IDisposable
    {
        private readonly HostServer.HostServer _server = HostServer.HostServer.Start(0);
        private readonly ScheduleAuthoring _client = new ScheduleAuthoring();

        public SchedulerClientTests()
        {
            _client.CreateConnection();
            _client.Connection.Open("Host=localhost;Port=" + _server.Port + ";Integrated=True;IsPrimaryLogin=True");
        }

        public void Dispose()
        {
            _client.DeleteConnection();
            _server.Dispose();
        }

        [Fact]
        public void UpdateSchedule_SavesIt_GetReadsIt_DeleteRemovesIt()
        {
            var schedule = new Schedule { RecurrenceTypeID = 2 };
            schedule.RecurrencePatternWeekly.EveryXWeeks = 1;
            schedule.RecurrencePatternWeekly.Monday = true;

            int id = _client.UpdateSchedule(schedule);

            Assert.True(_client.GetSchedule(id).RecurrencePatternWeekly.Monday);
            _client.DeleteSchedule(id);
            Assert.Throws<ArgumentException>(() => _client.GetSchedule(id));
        }

        [Theory]
        [InlineData(0)]  // an interval adding up to nothing (1 hour - 60 minutes)
        [InlineData(1)]  // daily on no day
        [InlineData(2)]  // weekly every 0 weeks
        [InlineData(-2)] // weekly on no weekday
        [InlineData(3)]  // monthly without a day, month or week
        public void UpdateSchedule_WithAnUnsetPattern_IsRefusedBeforeTheCall(int type)
        {
            var schedule = new Schedule { RecurrenceTypeID = Math.Abs(type) };
            schedule.RecurrencePatternInterval.Hours = type == 0 ? 1 : 0;
            schedule.RecurrencePatternInterval.Minutes = type == 0 ? -60 : 0;
            schedule.RecurrencePatternWeekly.EveryXWeeks = type == -2 ? 1 : 0;

            var error = Assert.Throws<Exception>(() => _client.UpdateSchedule(schedule));

            Assert.Equal("Please set properties for selected pattern.", error.Message);
            Assert.Empty((Dictionary<int, Schedule>)_server.Store.Items["Schedules"]);
        }
    }
}
