// Stands in for the event-bus scheduler server: keeps the schedules it is sent, by id, in the Store.
using System;
using System.Collections.Generic;
using System.Linq;
using SourceCode.EventBus.Scheduler.Authoring;

namespace HostServer
{
    [HostedServer("SourceCode.EventBus.Scheduler.Server.ClientServerImplimentation")]
    internal class SchedulerServer
    {
        private readonly Dictionary<int, Schedule> _schedules = new Dictionary<int, Schedule>();

        public SchedulerServer(HostServer host)
        {
            host.Store.Items["Schedules"] = _schedules;
        }

        public Schedule GetSchedule(int id)
        {
            Schedule schedule;
            if (!_schedules.TryGetValue(id, out schedule))
                throw new ArgumentException(string.Format("Schedule {0} does not exist.", id));
            return schedule;
        }

        /// <summary>Saves the schedule under its id (a new id when it has none) and returns the id.</summary>
        public int UpdateSchedule(Schedule schedule)
        {
            if (schedule.ScheduleID <= 0)
                schedule.ScheduleID = _schedules.Keys.DefaultIfEmpty(0).Max() + 1;
            _schedules[schedule.ScheduleID] = schedule;
            return schedule.ScheduleID;
        }

        public void DeleteSchedule(int id)
        {
            GetSchedule(id);
            _schedules.Remove(id);
        }
    }
}
