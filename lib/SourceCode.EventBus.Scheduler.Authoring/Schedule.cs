using System;

namespace SourceCode.EventBus.Scheduler.Authoring
{
    /// <summary>
    /// A schedule of the event-bus scheduler: its id and the recurrence pattern chosen by
    /// RecurrenceTypeID (0 interval, 1 daily, 2 weekly, 3 monthly) with the settings of each pattern.
    /// </summary>
    [Serializable]
    public class Schedule
    {
        public int ScheduleID { get; set; }
        public int RecurrenceTypeID { get; set; }
        public RecurrencePatternInterval RecurrencePatternInterval { get; set; } = new RecurrencePatternInterval();
        public RecurrencePatternDaily RecurrencePatternDaily { get; set; } = new RecurrencePatternDaily();
        public RecurrencePatternWeekly RecurrencePatternWeekly { get; set; } = new RecurrencePatternWeekly();
        public RecurrencePatternMonthly RecurrencePatternMonthly { get; set; } = new RecurrencePatternMonthly();
    }

    [Serializable]
    public class RecurrencePatternInterval
    {
        public int Years { get; set; }
        public int Months { get; set; }
        public int Weeks { get; set; }
        public int Days { get; set; }
        public int Hours { get; set; }
        public int Minutes { get; set; }
    }

    [Serializable]
    public class RecurrencePatternDaily
    {
        public bool EveryWeekDay { get; set; }
        public int EveryXDays { get; set; }
    }

    [Serializable]
    public class RecurrencePatternWeekly
    {
        public int EveryXWeeks { get; set; }
        public bool Monday { get; set; }
        public bool Tuesday { get; set; }
        public bool Wednesday { get; set; }
        public bool Thursday { get; set; }
        public bool Friday { get; set; }
        public bool Saturday { get; set; }
        public bool Sunday { get; set; }
    }

    [Serializable]
    public class RecurrencePatternMonthly
    {
        public int DayX { get; set; }
        public int EveryXMonth { get; set; }
        public int WeekX { get; set; }
    }
}
