using System;
using System.Linq;
using SourceCode.Framework;
using SourceCode.Framework.Design;

namespace SourceCode.Workflow.Functions
{
    /// <summary>
    /// Class for Date and Time functions.
    /// </summary>
    [Category("SourceCode.Workflow.Functions.Resources", "CategoryDateAndTime", typeof(DateAndTime))]
    public class DateAndTime
    {
        #region Date and Time Functions

        /// <summary>
        /// Returns today's date.
        /// </summary>
        /// <returns>Today's date.</returns>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeToday.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "TodayName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "TodayDescription", typeof(DateAndTime))]
        public static DateTime Today()
        {
            // This uses the local clock of the machine running the process, not UTC. The time part
            // is cut to midnight.
            return DateTime.Now.Date;
        }

        /// <summary>
        /// Returns yesterday's date.
        /// </summary>
        /// <returns>yesterday's date.</returns>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeYesterday.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "YesterdayName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "YesterdayDescription", typeof(DateAndTime))]
        public static DateTime Yesterday()
        {
            // Local midnight today minus exactly 24 hours, which is midnight of the previous
            // calendar day.
            return DateTime.Now.Date.Subtract(new TimeSpan(1, 0, 0, 0));
        }

        /// <summary>
        /// Returns tomorrow's date.
        /// </summary>
        /// <returns>tomorrow's date.</returns>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeTomorrow.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "TomorrowName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "TomorrowDescription", typeof(DateAndTime))]
        public static DateTime Tomorrow()
        {
            // Local midnight today plus exactly 24 hours, which is midnight of the next calendar
            // day.
            return DateTime.Now.Date.Add(new TimeSpan(1, 0, 0, 0));
        }

        /// <summary>
        /// Returns the date that has the maximum value when compared to other dates.
        /// </summary>
        /// <param name="Values">An array of dates to compare.</param>
        /// <param name="ExpectedWhenEmpty">The default value to return when there are no dates supplied.</param>
        /// <returns>A date that contains the maximum value out of the supplied date array.</returns>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeMaximum.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "DateTimeMaxName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "DateTimeMaxDescription", typeof(DateAndTime))]
        public static DateTime Max(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "DateTimeMaxValuesName", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "DateTimeMaxValuesDescription", typeof(DateAndTime))]
            DateTime[] Values,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "DateTimeMaxExpectedWhenEmptyName", typeof(Lists))]
            [Description("SourceCode.Workflow.Functions.Resources", "DateTimeMaxExpectedWhenEmptyDescription", typeof(Lists))]
            DateTime ExpectedWhenEmpty)
        {
            // A null array and an empty array are treated the same way: both return
            // ExpectedWhenEmpty, never DateTime.MinValue.
            if (Values != null && Values.Count() > 0)
            {
                // MinValue is the seed because every DateTime is greater than or equal to it. The
                // first element therefore always replaces it, and an array holding only MinValue
                // returns MinValue.
                DateTime max = DateTime.MinValue;
                foreach (DateTime dt in Values)
                    if (dt > max) max = dt;
                return max;
            }
            else
                return ExpectedWhenEmpty;
        }

        /// <summary>
        /// Returns the date that has the minimum value when compared to other dates.
        /// </summary>
        /// <param name="Values">An array of dates to compare.</param>
        /// <param name="ExpectedWhenEmpty">The default value to return when there are no dates supplied.</param>
        /// <returns>A date that contains the minimum value out of the supplied date array.</returns>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeMinimum.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "DateTimeMinName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "DateTimeMinDescription", typeof(DateAndTime))]
        public static DateTime Min(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "DateTimeMinValuesName", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "DateTimeMinValuesDescription", typeof(DateAndTime))]
            DateTime[] Values,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "DateTimeMinExpectedWhenEmptyName", typeof(Lists))]
            [Description("SourceCode.Workflow.Functions.Resources", "DateTimeMinExpectedWhenEmptyDescription", typeof(Lists))]
            DateTime ExpectedWhenEmpty)
        {
            // A null array and an empty array both return ExpectedWhenEmpty.
            if (Values != null && Values.Count() > 0)
            {
                // MaxValue is the seed because every DateTime is less than or equal to it. With
                // duplicates, the first equal value wins, which is indistinguishable from the
                // others.
                DateTime min = DateTime.MaxValue;
                foreach (DateTime dt in Values)
                    if (dt < min) min = dt;
                return min;
            }
            else
                return ExpectedWhenEmpty;
        }

        /// <summary>
        /// Returns the date that results by adding the specified number of days to the specified 
        /// date.
        /// </summary>
        /// <param name="Date">A day since which to add specified days.</param>
        /// <param name="Days">The number of days to add.</param>
        /// <returns>A date that results by adding the specified number of days to the specified 
        /// date.</returns>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeAddDays.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "AddDaysName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "AddDaysDescription", typeof(DateAndTime))]
        public static DateTime AddDays(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "AddDaysDate", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "AddDaysDateDescription", typeof(DateAndTime))]
            DateTime Date,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "AddDaysDays", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "AddDaysDaysDescription", typeof(DateAndTime))]
            int Days)
        {
            // Negative Days moves backwards. A result outside the DateTime range throws
            // ArgumentOutOfRangeException.
            return Date.AddDays(Days);
        }

        /// <summary>
        /// Returns the date that results by adding the specified number of hours to the specified 
        /// time.
        /// </summary>
        /// <param name="Time">A time since which to add specified hours.</param>
        /// <param name="Hours">The number of hours to add.</param>
        /// <returns>A date that results by adding the specified number of hours to the specified 
        /// time.</returns>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeAddHours.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "AddHoursName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "AddHoursDescription", typeof(DateAndTime))]
        public static DateTime AddHours(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "AddHoursTime", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "AddHoursTimeDescription", typeof(DateAndTime))]
            DateTime Time,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "AddHoursHours", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "AddHoursHoursDescription", typeof(DateAndTime))]
            int Hours)
        {
            return Time.AddHours(Hours);
        }

        /// <summary>
        /// Returns the date that results by adding the specified number of minutes to the specified 
        /// time.
        /// </summary>
        /// <param name="Time">A time since which to add specified minutes.</param>
        /// <param name="Minutes">The number of minutes to add.</param>
        /// <returns>A date that results by adding the specified number of minutes to the specified 
        /// time.</returns>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeAddMinutes.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "AddMinutesName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "AddMinutesDescription", typeof(DateAndTime))]
        public static DateTime AddMinutes(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "AddMinutesTime", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "AddMinutesTimeDescription", typeof(DateAndTime))]
            DateTime Time,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "AddMinutesMinutes", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "AddMinutesMinutesDescription", typeof(DateAndTime))]
            int Minutes)
        {
            return Time.AddMinutes(Minutes);
        }

        /// <summary>
        /// Returns the date that results by adding the specified number of seconds to the specified 
        /// time.
        /// </summary>
        /// <param name="Time">A time since which to add specified seconds.</param>
        /// <param name="Seconds">The number of seconds to add.</param>
        /// <returns>A date that results by adding the specified number of seconds to the specified 
        /// time.</returns>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeAddSeconds.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "AddSecondsName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "AddSecondsDescription", typeof(DateAndTime))]
        public static DateTime AddSeconds(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "AddSecondsTime", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "AddSecondsTimeDescription", typeof(DateAndTime))]
            DateTime Time,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "AddSecondsSeconds", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "AddSecondsSecondsDescription", typeof(DateAndTime))]
            int Seconds)
        {
            return Time.AddSeconds(Seconds);
        }

        /// <summary>
        /// Returns the timespan as a decimal between two defined dates.
        /// </summary>
        /// <param name="Date1">The 1st date.</param>
        /// <param name="Date2">The 2nd date.</param>
        /// <returns>A decimal value that represents the timespan between the two dates.</returns>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeDateDiff.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "DateDiffName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "DateDiffDescription", typeof(DateAndTime))]
        public static decimal DateDiff(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "DateDiffDate1", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "DateDiffDate1Description", typeof(DateAndTime))]
            DateTime Date1, 
            [DisplayName("SourceCode.Workflow.Functions.Resources", "DateDiffDate2", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "DateDiffDate2Description", typeof(DateAndTime))]
            DateTime Date2)
        {
            // Positive when Date1 is later than Date2, negative when earlier. For example, 3 Jan
            // 2007 12:00 minus 1 Jan 2007 00:00 is 2.5 days, returned as 2.5. The subtraction
            // compares ticks only and ignores DateTime.Kind, so local and UTC values are not
            // reconciled.
            TimeSpan ts = Date1 - Date2;
            // TotalDays is a double, so the decimal carries at most about 15 significant digits.
            // Sub-millisecond parts of the span can be lost.
            return Convert.ToDecimal(ts.TotalDays);
        }

        /// <summary>
        /// Returns the day part from a date.
        /// </summary>
        /// <param name="Date">The date for which to extract the day part as an integer.</param>
        /// <returns>The day part of the date.</returns>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeDay.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "DayName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "DayDescription", typeof(DateAndTime))]
        public static int Day(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "DayDate", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "DayDateDescription", typeof(DateAndTime))]
            DateTime Date)
        {
            return Date.Day;
        }

        /// <summary>
        /// Returns the month part from a date.
        /// </summary>
        /// <param name="Date">The date for which to extract the month part as an integer.</param>
        /// <returns>The month part of the date.</returns>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeMonth.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "MonthName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "MonthDescription", typeof(DateAndTime))]
        public static int Month(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "MonthDate", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "MonthDateDescription", typeof(DateAndTime))]
            DateTime Date)
        {
            return Date.Month;
        }

        /// <summary>
        /// Returns the current date and time.
        /// </summary>
        /// <returns>The current date and time.</returns>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeNow.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "NowName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "NowDescription", typeof(DateAndTime))]
        public static DateTime Now()
        {
            // Local machine time with Kind Local. Each call reads the clock again, so two calls in
            // one expression can differ.
            return DateTime.Now;
        }

        /// <summary>
        /// Returns a date result of subtracting a day amount from the supplied date.
        /// </summary>
        /// <param name="Date">The date to subtract from.</param>
        /// <param name="Days">The amount of days to be subtracted from the date.</param>
        /// <returns>A date that results by subtracting the specified number of days from the specified 
        /// date.</returns>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeSubtractDays.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "SubtractDaysName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "SubtractDaysDescription", typeof(DateAndTime))]
        public static DateTime SubtractDays(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "SubtractDaysDate", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "SubtractDaysDateDescription", typeof(DateAndTime))]
            DateTime Date,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "SubtractDaysDays", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "SubtractDaysDaysDescription", typeof(DateAndTime))]
            int Days)
        {
            // Subtraction is done by adding the negated count, so a negative Days moves the date
            // forward.
            return Date.AddDays(-1 * Days);
        }

        /// <summary>
        /// Returns a date and time result of subtracting hours from the supplied date and time.
        /// </summary>
        /// <param name="Time">The datetime to subtract from.</param>
        /// <param name="Hours">The amount of hours to be subtracted from the datetime.</param>
        /// <returns>A date that results by subtracting the specified number of hours from the specified 
        /// date.</returns>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeSubtractHours.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "SubtractHoursName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "SubtractHoursDescription", typeof(DateAndTime))]
        public static DateTime SubtractHours(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "SubtractHoursTime", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "SubtractHoursTimeDescription", typeof(DateAndTime))]
            DateTime Time,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "SubtractHoursHours", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "SubtractHoursHoursDescription", typeof(DateAndTime))]
            int Hours)
        {
            // Subtraction is done by adding the negated count, so a negative Hours moves the time
            // forward.
            return Time.AddHours(-1 * Hours);
        }

        /// <summary>
        /// Returns a date and time result of subtracting minutes from the supplied date and time.
        /// </summary>
        /// <param name="Time">The datetime to subtract from.</param>
        /// <param name="Minutes">The amount of minutes to be subtracted from the datetime.</param>
        /// <returns>A date that results by subtracting the specified number of minutes from the specified 
        /// date.</returns>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeSubtractMinutes.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "SubtractMinutesName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "SubtractMinutesDescription", typeof(DateAndTime))]
        public static DateTime SubtractMinutes(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "SubtractMinutesTime", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "SubtractMinutesTimeDescription", typeof(DateAndTime))]
            DateTime Time,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "SubtractMinutesMinutes", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "SubtractMinutesMinutesDescription", typeof(DateAndTime))]
            int Minutes)
        {
            // Subtraction is done by adding the negated count, so a negative Minutes moves the
            // time forward.
            return Time.AddMinutes(-1 * Minutes);
        }

        /// <summary>
        /// Returns a date and time result of subtracting seconds from the supplied date and time.
        /// </summary>
        /// <param name="Time">The datetime to subtract from.</param>
        /// <param name="Seconds">The amount of seconds to be subtracted from the datetime.</param>
        /// <returns>A date that results by subtracting the specified number of seconds from the specified 
        /// date.</returns>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeSubtractSeconds.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "SubtractSecondsName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "SubtractSecondsDescription", typeof(DateAndTime))]
        public static DateTime SubtractSeconds(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "SubtractSecondsTime", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "SubtractSecondsTimeDescription", typeof(DateAndTime))]
            DateTime Time,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "SubtractSecondsSeconds", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "SubtractSecondsSecondsDescription", typeof(DateAndTime))]
            int Seconds)
        {
            // Subtraction is done by adding the negated count, so a negative Seconds moves the
            // time forward.
            return Time.AddSeconds(-1 * Seconds);
        }

        /// <summary>
        /// Returns the name of the day part from the date.
        /// </summary>
        /// <param name="Date">The date for which to retrieve the day's name from.</param>
        /// <returns>The name of the day of the date.</returns>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeWeekday.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "WeekdayName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "WeekdayDescription", typeof(DateAndTime))]
        public static string Weekday(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "WeekdayDate", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "WeekdayDateDescription", typeof(DateAndTime))]
            DateTime Date)
        {
            // The day name is localized through the current thread culture. For example, a Monday
            // gives "Monday" under en-US and another word under other cultures, so callers should
            // not compare it to fixed text.
            return System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.GetDayName(Date.DayOfWeek);
        }

        /// <summary>
        /// Returns the week number.
        /// </summary>
        /// <param name="Date">A date on which to determine an associated week number.</param>
        /// <returns>The week number.</returns>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeWeekNum.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "WeekNumName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "WeekNumDescription", typeof(DateAndTime))]
        public static int WeekNum(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "WeekNumDate", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "WeekNumDateDescription", typeof(DateAndTime))]
            DateTime Date)
        {
            System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;

            // Both the week rule and the first day come from the current thread culture. The same
            // date can therefore get different numbers under different cultures. Under
            // CalendarWeekRule.FirstDay, 1 January is always in week 1.
            return ci.Calendar.GetWeekOfYear(Date, ci.DateTimeFormat.CalendarWeekRule, ci.DateTimeFormat.FirstDayOfWeek); 
        }

        /// <summary>
        /// Returns the year part from a date.
        /// </summary>
        /// <param name="Date">The date for which to extract the year part as an integer.</param>
        /// <returns>The year part of the date.</returns>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeYear.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "YearName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "YearDescription", typeof(DateAndTime))]
        public static int Year(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "YearDate", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "YearDateDescription", typeof(DateAndTime))]
            DateTime Date)
        {
            return Date.Year;
        }

        /// <summary>
        /// Returns a string representation of a date and time with a specific format specified.
        /// </summary>
        /// <param name="DateTime">The date and time object to convert to string representation.</param>
        /// <param name="FormatString">The format string to use.</param>
        /// <returns>The string representation of the date and time.</returns>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeFormatDateTime.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "FormatDateTimeName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "FormatDateTimeDescription", typeof(DateAndTime))]
        public static string FormatDateTime(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "FormatDateTimeDateTime", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "FormatDateTimeDateTimeDescription", typeof(DateAndTime))]
            DateTime DateTime,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "FormatDateTimeFormatString", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "FormatDateTimeFormatStringDescription", typeof(DateAndTime))]
            string FormatString)
        {
            // Formatting uses the current thread culture. A null or empty FormatString falls back
            // to the general "G" pattern. A malformed pattern throws FormatException.
            return DateTime.ToString(FormatString);
        }

        /// <summary>
        /// Returns a date and time result of the beginning of the year of a particular date.
        /// </summary>
        /// <param name="Date">The date and time object to base this acquisition on.</param>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeBeginningOfYear.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "BeginningOfYearName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "BeginningOfYearDescription", typeof(DateAndTime))]
        public static DateTime BeginningOfYear(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "BeginningOfYearDate", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "BeginningOfYearDateDescription", typeof(DateAndTime))]
            DateTime Date)
        {
            // Only the year is kept. The time of day is reset to midnight on 1 January.
            return new DateTime(Date.Year, 1, 1);
        }

        /// <summary>
        /// Returns a date and time result of the end of the year of a particular date.
        /// </summary>
        /// <param name="Date">The date and time object to base this acquisition on.</param>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeEndOfYear.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "EndOfYearName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "EndOfYearDescription", typeof(DateAndTime))]
        public static DateTime EndOfYear(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "EndOfYearDate", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "EndOfYearDateDescription", typeof(DateAndTime))]
            DateTime Date)
        {
            // Only the year of the input is used. The result is 31 December at 23:59:59.999,
            // whatever the month or time of the input.
            return new DateTime(Date.Year, 12, 31, 23, 59, 59, 999);
        }

        /// <summary>
        /// Returns a date and time result of the beginning of the month of a particular date.
        /// </summary>
        /// <param name="Date">The date and time object to base this acquisition on.</param>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeBeginningOfMonth.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "BeginningOfMonthName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "BeginningOfMonthDescription", typeof(DateAndTime))]
        public static DateTime BeginningOfMonth(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "BeginningOfMonthDate", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "BeginningOfMonthDateDescription", typeof(DateAndTime))]
            DateTime Date)
        {
            // Only the year and month are kept. The day becomes 1 and the time of day becomes
            // midnight.
            return new DateTime(Date.Year, Date.Month, 1);
        }

        /// <summary>
        /// Returns a date and time result of the end of the month of a particular date.
        /// </summary>
        /// <param name="Date">The date and time object to base this acquisition on.</param>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeEndOfMonth.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "EndOfMonthName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "EndOfMonthDescription", typeof(DateAndTime))]
        public static DateTime EndOfMonth(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "EndOfMonthDate", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "EndOfMonthDateDescription", typeof(DateAndTime))]
            DateTime Date)
        {
            // DaysInMonth accounts for leap years, so February 2008 ends on the 29th and February
            // 2007 on the 28th. The result is at 23:59:59.999 of that day.
            return new DateTime(Date.Year, Date.Month, DateTime.DaysInMonth(Date.Year, Date.Month), 23, 59, 59, 999);
        }

        /// <summary>
        /// Returns a date and time result of the beginning of the week of a particular date.
        /// </summary>
        /// <param name="Date">The date and time object to base this acquisition on.</param>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeBeginningOfWeek.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "BeginningOfWeekName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "BeginningOfWeekDescription", typeof(DateAndTime))]
        public static DateTime BeginningOfWeek(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "BeginningOfWeekDate", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "BeginningOfWeekDateDescription", typeof(DateAndTime))]
            DateTime Date)
        {
            // The first day of the week comes from the current thread culture. For example, en-US
            // uses Sunday and many European cultures use Monday, so the same input can give
            // different results on different threads.
            System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;

            // This walks back one day at a time, at most six steps, until the current culture's
            // first day of the week is reached. A date already on that day is returned unchanged.
            // The time of day is kept, so 10 Jan 2007 15:00 with Sunday first gives 7 Jan 2007
            // 15:00.
            while (ci.Calendar.GetDayOfWeek(Date) != ci.DateTimeFormat.FirstDayOfWeek)
                Date = Date.Subtract(new TimeSpan(1, 0, 0, 0));

            return Date;
        }

        /// <summary>
        /// Returns a date and time result of the end of the week of a particular date.
        /// </summary>
        /// <param name="Date">The date and time object to base this acquisition on.</param>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeEndOfWeek.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "EndOfWeekName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "EndOfWeekDescription", typeof(DateAndTime))]
        public static DateTime EndOfWeek(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "EndOfWeekDate", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "EndOfWeekDateDescription", typeof(DateAndTime))]
            DateTime Date)
        {
            System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;

            // We're using virtual boundaries, i.e. whereby the end of the week is actually at the beginning of the next, because of
            // the dates we need to match - e.g. from 01/01/2007 to 31/01/2007
            Date = Date.AddDays(1);

            // This runs at most six more times, because some day within seven steps matches
            // FirstDayOfWeek. The time of day of the input is carried through unchanged.
            while (ci.Calendar.GetDayOfWeek(Date) != ci.DateTimeFormat.FirstDayOfWeek)
                Date = Date.AddDays(1);

            // One millisecond back from the start of the next week gives the last representable
            // millisecond of this week when the input is at midnight.
            Date = Date.Subtract(new TimeSpan(0, 0, 0, 0, 1));

            return Date;
        }

        /// <summary>
        /// Returns a date and time result of the beginning of the quarter of the year for a particular date.
        /// </summary>
        /// <param name="Date">The date and time object to base this acquisition on.</param>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeBeginningOfQuarter.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "BeginningOfQuarterName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "BeginningOfQuarterDescription", typeof(DateAndTime))]
        public static DateTime BeginningOfQuarter(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "BeginningOfQuarterDate", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "BeginningOfQuarterDateDescription", typeof(DateAndTime))]
            DateTime Date)
        {
            // new DateTime(1, 4, 1).Month is simply 4, so the thresholds are months 4, 7 and 10.
            // For example, May (5) fails the first test and passes the second, giving 1 April. The
            // time of day is set to midnight.
            if (Date.Month < new DateTime(1, 4, 1).Month)
                return new DateTime(Date.Year, 1, 1, 0, 0, 0, 0);
            else if (Date.Month < new DateTime(1, 7, 1).Month)
                return new DateTime(Date.Year, 4, 1, 0, 0, 0, 0);
            else if (Date.Month < new DateTime(1, 10, 1).Month)
                return new DateTime(Date.Year, 7, 1, 0, 0, 0, 0);
            else
                return new DateTime(Date.Year, 10, 1, 0, 0, 0, 0);
        }

        /// <summary>
        /// Returns a date and time result of the end of the quarter of the year for a particular date.
        /// </summary>
        /// <param name="Date">The date and time object to base this acquisition on.</param>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeEndOfQuarter.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "EndOfQuarterName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "EndOfQuarterDescription", typeof(DateAndTime))]
        public static DateTime EndOfQuarter(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "EndOfQuarterDate", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "EndOfQuarterDateDescription", typeof(DateAndTime))]
            DateTime Date)
        {
            // Same month thresholds of 4, 7 and 10 as BeginningOfQuarter. Each branch returns the
            // last day of its quarter at 23:59:59.999. For example, August gives 30 Sep.
            if (Date.Month < new DateTime(1, 4, 1).Month)
                return new DateTime(Date.Year, 3, 31, 23, 59, 59, 999);
            else if (Date.Month < new DateTime(1, 7, 1).Month)
                return new DateTime(Date.Year, 6, 30, 23, 59, 59, 999);
            else if (Date.Month < new DateTime(1, 10, 1).Month)
                return new DateTime(Date.Year, 9, 30, 23, 59, 59, 999);
            else
                return new DateTime(Date.Year, 12, 31, 23, 59, 59, 999);
        }

        /// <summary>
        /// Returns a date and time result of the beginning of the year.
        /// </summary>
        /// <param name="Year">An integer indicating the year from which to construct the resulting date and time.</param>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeBeginningOfYear.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "BeginningOfYearName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "BeginningOfYearDescription", typeof(DateAndTime))]
        public static DateTime BeginningOfYear(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "BeginningOfYearYear", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "BeginningOfYearYearDescription", typeof(DateAndTime))]
            int Year)
        {
            // A Year outside 1 to 9999 throws ArgumentOutOfRangeException from the DateTime
            // constructor.
            return new DateTime(Year, 1, 1);
        }

        /// <summary>
        /// Returns a date and time result of the end of the year.
        /// </summary>
        /// <param name="Year">An integer indicating the year from which to construct the resulting date and time.</param>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeEndOfYear.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "EndOfYearName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "EndOfYearDescription", typeof(DateAndTime))]
        public static DateTime EndOfYear(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "EndOfYearYear", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "EndOfYearYearDescription", typeof(DateAndTime))]
            int Year)
        {
            // A Year outside 1 to 9999 throws ArgumentOutOfRangeException from the DateTime
            // constructor.
            return new DateTime(Year, 12, 31, 23, 59, 59, 999);
        }

        /// <summary>
        /// Returns a date and time result of the beginning of the month.
        /// </summary>
        /// <param name="Year">An integer indicating the year from which to construct the resulting date and time.</param>
        /// <param name="Month">An integer indicating the month from which to construct the resulting date and time.</param>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeBeginningOfMonth.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "BeginningOfMonthName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "BeginningOfMonthDescription", typeof(DateAndTime))]
        public static DateTime BeginningOfMonth(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "BeginningOfMonthYear", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "BeginningOfMonthYearDescription", typeof(DateAndTime))]
            int Year,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "BeginningOfMonthMonth", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "BeginningOfMonthMonthDescription", typeof(DateAndTime))]
            int Month)
        {
            // A Month outside 1 to 12 or a Year outside 1 to 9999 throws
            // ArgumentOutOfRangeException.
            return new DateTime(Year, Month, 1);
        }

        /// <summary>
        /// Returns a date and time result of the end of the month.
        /// </summary>
        /// <param name="Year">An integer indicating the year from which to construct the resulting date and time.</param>
        /// <param name="Month">An integer indicating the month from which to construct the resulting date and time.</param>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeEndOfMonth.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "EndOfMonthName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "EndOfMonthDescription", typeof(DateAndTime))]
        public static DateTime EndOfMonth(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "EndOfMonthYear", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "EndOfMonthYearDescription", typeof(DateAndTime))]
            int Year,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "EndOfMonthMonth", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "EndOfMonthMonthDescription", typeof(DateAndTime))]
            int Month)
        {
            // DaysInMonth accounts for leap years. A Month outside 1 to 12 or a Year outside 1 to
            // 9999 throws ArgumentOutOfRangeException from DaysInMonth before the constructor
            // runs.
            return new DateTime(Year, Month, DateTime.DaysInMonth(Year, Month), 23, 59, 59, 999);
        }

        /// <summary>
        /// Returns a date and time result of the beginning of a week.
        /// </summary>
        /// <param name="Year">An integer indicating the year from which to construct the resulting date and time.</param>
        /// <param name="Week">An integer indicating the week in the year from which to construct the resulting date and time.</param>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeBeginningOfWeek.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "BeginningOfWeekName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "BeginningOfWeekDescription", typeof(DateAndTime))]
        public static DateTime BeginningOfWeek(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "BeginningOfWeekYear", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "BeginningOfWeekYearDescription", typeof(DateAndTime))]
            int Year,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "BeginningOfWeekWeek", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "BeginningOfWeekWeekDescription", typeof(DateAndTime))]
            int Week)
        {
            // Only weeks 1 to 53 are accepted. Anything else throws before any date arithmetic is
            // done.
            if (Week > 53 || Week < 1) throw new ArgumentOutOfRangeException();

            System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;

            DateTime dt;
            dt = new DateTime(Year, 1, 1);
            // Weeks are counted from the week that holds 1 January, stepping by whole weeks from
            // that date. CalendarWeekRule is not consulted here. For example, Week 3 of 2007
            // starts from 15 Jan 2007 before being moved back to the first day of its week.
            dt = ci.Calendar.AddWeeks(dt, Week - 1);

            // This moves back to the culture's first day of the week, at most six days. For week 1
            // it can land in the previous year. For example, 1 Jan 2007 is a Monday, so with
            // Sunday first it gives 31 Dec 2006.
            while (ci.Calendar.GetDayOfWeek(dt) != ci.DateTimeFormat.FirstDayOfWeek)
                dt = dt.Subtract(new TimeSpan(1, 0, 0, 0));

            return dt;
        }

        /// <summary>
        /// Returns a date and time result of the end of a week.
        /// </summary>
        /// <param name="Year">An integer indicating the year from which to construct the resulting date and time.</param>
        /// <param name="Week">An integer indicating the week in the year from which to construct the resulting date and time.</param>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeEndOfWeek.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "EndOfWeekName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "EndOfWeekDescription", typeof(DateAndTime))]
        public static DateTime EndOfWeek(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "EndOfWeekYear", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "EndOfWeekYearDescription", typeof(DateAndTime))]
            int Year,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "EndOfWeekWeek", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "EndOfWeekWeekDescription", typeof(DateAndTime))]
            int Week)
        {
            // Only weeks 1 to 53 are accepted. Anything else throws before any date arithmetic is
            // done.
            if (Week > 53 || Week < 1) throw new ArgumentOutOfRangeException();

            System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;

            DateTime dt;
            dt = new DateTime(Year, 1, 1);
            dt = ci.Calendar.AddWeeks(dt, Week - 1);

            // We're using virtual boundaries, i.e. whereby the end of the week is actually at the beginning of the next, because of
            // the dates we need to match - e.g. from 01/01/2007 to 31/01/2007
            dt = dt.AddDays(1);

            // At most six more steps. The result is 1 ms before the first day of the following
            // week, at 23:59:59.999 because the start point is midnight.
            while (ci.Calendar.GetDayOfWeek(dt) != ci.DateTimeFormat.FirstDayOfWeek)
                dt = dt.AddDays(1);

            dt = dt.Subtract(new TimeSpan(0, 0, 0, 0, 1));

            return dt;
        }

        /// <summary>
        /// Returns a date and time result of the beginning of a quarter for a specific year.
        /// </summary>
        /// <param name="Year">An integer indicating the year from which to construct the resulting date and time.</param>
        /// <param name="Quarter">An integer indicating the quarter in the year from which to construct the resulting date and time.</param>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeBeginningOfQuarter.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "BeginningOfQuarterName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "BeginningOfQuarterDescription", typeof(DateAndTime))]
        public static DateTime BeginningOfQuarter(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "BeginningOfQuarterYear", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "BeginningOfQuarterYearDescription", typeof(DateAndTime))]
            int Year,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "BeginningOfQuarterQuarter", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "BeginningOfQuarterQuarterDescription", typeof(DateAndTime))]
            int Quarter)
        {
            // Only quarters 1 to 4 map to a start month of 1, 4, 7 or 10. Any other value throws.
            switch (Quarter)
            {
                case 1: return new DateTime(Year, 1, 1, 0, 0, 0, 0);
                case 2: return new DateTime(Year, 4, 1, 0, 0, 0, 0);
                case 3: return new DateTime(Year, 7, 1, 0, 0, 0, 0);
                case 4: return new DateTime(Year, 10, 1, 0, 0, 0, 0);
                default: throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns a date and time result of the end of a quarter for a specific year.
        /// </summary>
        /// <param name="Year">An integer indicating the year from which to construct the resulting date and time.</param>
        /// <param name="Quarter">An integer indicating the quarter in the year from which to construct the resulting date and time.</param>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeEndOfQuarter.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "EndOfQuarterName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "EndOfQuarterDescription", typeof(DateAndTime))]
        public static DateTime EndOfQuarter(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "EndOfQuarterYear", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "EndOfQuarterYearDescription", typeof(DateAndTime))]
            int Year,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "EndOfQuarterQuarter", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "EndOfQuarterQuarterDescription", typeof(DateAndTime))]
            int Quarter)
        {
            // Only quarters 1 to 4 map to an end date. Each end is at 23:59:59.999 of 31 Mar, 30
            // Jun, 30 Sep or 31 Dec.
            switch (Quarter)
            {
                case 1: return new DateTime(Year, 3, 31, 23, 59, 59, 999);
                case 2: return new DateTime(Year, 6, 30, 23, 59, 59, 999);
                case 3: return new DateTime(Year, 9, 30, 23, 59, 59, 999);
                case 4: return new DateTime(Year, 12, 31, 23, 59, 59, 999);
                default: throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns an integer of the quarter of the year for a particular date.
        /// </summary>
        /// <param name="Date">The date and time object to determine the quarter for.</param>
        [K2Icon(typeof(DateAndTime), "Icons.DateTimeQuarter.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "QuarterName", typeof(DateAndTime))]
        [Description("SourceCode.Workflow.Functions.Resources", "QuarterDescription", typeof(DateAndTime))]
        public static int Quarter(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "QuarterDate", typeof(DateAndTime))]
            [Description("SourceCode.Workflow.Functions.Resources", "QuarterDateDescription", typeof(DateAndTime))]
            DateTime Date)
        {
            // The thresholds are months 4, 7 and 10, so January to March gives 1 and October to
            // December gives 4. For example, 15 Jul gives 3.
            if (Date.Month < new DateTime(1, 4, 1).Month)
                return 1;
            else if (Date.Month < new DateTime(1, 7, 1).Month)
                return 2;
            else if (Date.Month < new DateTime(1, 10, 1).Month)
                return 3;
            else
                return 4;
        }
        #endregion
    }
}
