/*
 * Sends schedule get, update and delete requests to a remote server class through the inherited
 * RemoteSessionCall, naming the server type and method as strings. Before an update is sent, the
 * recurrence settings for the schedule's recurrence type are checked, and an exception is thrown
 * instead of calling the server when they are incomplete.
 */
using System;
using SourceCode.EventBus.Scheduler.Authoring;
using SourceCode.Hosting.Client.BaseAPI;

namespace SourceCode.EventBus.Scheduler.ClientAPI
{
    public class ScheduleAuthoring:BaseAPI
    {

        /// <summary>
        /// GetSchedule
        /// Gets the specified schedule from database
        /// </summary>
        /// <returns>Schedule</returns>
        public Schedule GetSchedule(int id)
        {
            // RemoteSessionCall returns an untyped result, so it is cast to Schedule here.
            return (Schedule)RemoteSessionCall("SourceCode.EventBus.Scheduler.Server.ClientServerImplimentation", "GetSchedule", id );
        }


        ///<summary>
        /// UpdateSchedule
        /// Updates Schedule in the database
        /// </summary>
        /// <returns>Int</returns>
        public int UpdateSchedule(Schedule schedule)
        {
            int RecurrenceTypeID = schedule.RecurrenceTypeID;

            switch (RecurrenceTypeID)
            {
                case 0:
                    // Weeks are folded into days, so 2 weeks and 3 days give 17.
                    int days = (schedule.RecurrencePatternInterval.Weeks * 7) + schedule.RecurrencePatternInterval.Days;
                    DateTime currentTime = DateTime.Now;
                    // The interval is measured by adding each part to the current time and
                    // subtracting it again, so months and years take their real calendar length
                    // from today.
                    TimeSpan span = currentTime.AddYears(schedule.RecurrencePatternInterval.Years).AddMonths(schedule.RecurrencePatternInterval.Months).AddDays(days).AddHours(schedule.RecurrencePatternInterval.Hours).AddMinutes(schedule.RecurrencePatternInterval.Minutes).Subtract(currentTime);

                    // An interval whose parts are all zero gives a span of 0 and is rejected here.
                    if (span.TotalMinutes <= 0)
                    {
                        throw new Exception(Resource.SetPatternProperties);
                    }
                    break;
                case 1:
                    // The daily pattern passes if either weekdays are selected or a positive day
                    // count is set.
                    if ((schedule.RecurrencePatternDaily.EveryWeekDay == false) && (schedule.RecurrencePatternDaily.EveryXDays <= 0))
                    {
                        throw new Exception(Resource.SetPatternProperties);
                    }
                    break;
                case 2:
                    // The weekly pattern needs both a positive week interval and at least one
                    // chosen day, which is checked on the next branch.
                    if (schedule.RecurrencePatternWeekly.EveryXWeeks <= 0)
                    {
                        throw new Exception(Resource.SetPatternProperties);
                    }
                    else if (schedule.RecurrencePatternWeekly.Monday == false && schedule.RecurrencePatternWeekly.Tuesday == false && schedule.RecurrencePatternWeekly.Wednesday == false && schedule.RecurrencePatternWeekly.Thursday == false && schedule.RecurrencePatternWeekly.Friday == false && schedule.RecurrencePatternWeekly.Saturday == false && schedule.RecurrencePatternWeekly.Sunday == false)
                    {
                        throw new Exception("Please set properties for selected pattern.");
                    }
                    break;
                case 3:
                    // The monthly pattern is rejected only when all three values are unset, so any
                    // one of them is enough.
                    if (schedule.RecurrencePatternMonthly.DayX <= 0 && schedule.RecurrencePatternMonthly.EveryXMonth <= 0 && schedule.RecurrencePatternMonthly.WeekX == 0)
                    {
                        throw new Exception("Please set properties for selected pattern.");
                    }
                    break;             
                // Other recurrence type IDs are sent without any checks.
                default:
                    break;
            }

            // The value the server returns is cast to int.
            return (int)RemoteSessionCall("SourceCode.EventBus.Scheduler.Server.ClientServerImplimentation", "UpdateSchedule", schedule );
        }


        ///<summary>
        /// DeleteSchedule
        /// Removes the specified schedule from database
        /// </summary>
        public void DeleteSchedule(int id)
        {
            // The server's result is not used.
            RemoteSessionCall("SourceCode.EventBus.Scheduler.Server.ClientServerImplimentation", "DeleteSchedule", id );
        }
    }
}
