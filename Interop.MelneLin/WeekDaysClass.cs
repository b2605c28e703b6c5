/*
 * Exposes the seven days of one authoring WorkingHours object as an indexed collection for COM
 * callers. Item maps a day name, or a number from 0 to 6, to the matching day property of the
 * stored WorkingHours. It wraps that day in a new WeekDayClass together with its EnumWeekDay
 * value, so reads and writes through the returned object reach the shared WorkingHours.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Interop;

namespace MelneLin
{
    /// <summary>
    /// WeekDays
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("1A255345-08AF-4d39-A889-3C1AE871D11E")]
    [DefaultMember("Item")]
    public class WeekDaysClass : WeekDays, IWeekDays
    {
        /// <summary>
        /// Source of every day that Item returns; it is set once by the constructor and not
        /// reassigned here.
        /// </summary>
        SourceCode.Workflow.Authoring.WorkingHours _authoringWorkingHours;


        /// <summary>
        /// WeekDaysClass constructor
        /// </summary>
        internal WeekDaysClass(SourceCode.Workflow.Authoring.WorkingHours authoringWorkingHours)
        {
            this._authoringWorkingHours = authoringWorkingHours;
        }

        /// <summary>
        /// Returns WeekDay for the specified Index
        /// </summary>
        public virtual WeekDay Item(object Index)
        {
            // Strings are matched case-insensitively against full English day names; for example
            // "MONDAY" is lowered to "monday" and gives the Monday entry.
            if (Index is string)
            {
                switch (((string)Index).ToLowerInvariant())
                {
                    case "sunday": return new WeekDayClass(_authoringWorkingHours.Sunday, EnumWeekDay.Sunday);
                    case "monday": return new WeekDayClass(_authoringWorkingHours.Monday, EnumWeekDay.Monday);
                    case "tuesday": return new WeekDayClass(_authoringWorkingHours.Tuesday, EnumWeekDay.Tuesday);
                    case "wednesday": return new WeekDayClass(_authoringWorkingHours.Wednesday, EnumWeekDay.Wednesday);
                    case "thursday": return new WeekDayClass(_authoringWorkingHours.Thursday, EnumWeekDay.Thursday);
                    case "friday": return new WeekDayClass(_authoringWorkingHours.Friday, EnumWeekDay.Friday);
                    case "saturday": return new WeekDayClass(_authoringWorkingHours.Saturday, EnumWeekDay.Saturday);
                    default: return null;
                }
            }
            else if (Index is int)            
            {
                // Numbers count from Sunday as 0, so 1 gives Monday and 6 gives Saturday. Each
                // call builds a new wrapper, so two calls for the same day return different
                // objects over the same day data.
                switch ((int)Index)
                {
                    case 0: return new WeekDayClass(_authoringWorkingHours.Sunday, EnumWeekDay.Sunday);
                    case 1: return new WeekDayClass(_authoringWorkingHours.Monday, EnumWeekDay.Monday);
                    case 2: return new WeekDayClass(_authoringWorkingHours.Tuesday, EnumWeekDay.Tuesday);
                    case 3: return new WeekDayClass(_authoringWorkingHours.Wednesday, EnumWeekDay.Wednesday);
                    case 4: return new WeekDayClass(_authoringWorkingHours.Thursday, EnumWeekDay.Thursday);
                    case 5: return new WeekDayClass(_authoringWorkingHours.Friday, EnumWeekDay.Friday);
                    case 6: return new WeekDayClass(_authoringWorkingHours.Saturday, EnumWeekDay.Saturday);
                    default: return null;
                }
            }

            // An index that is neither a string nor an int, such as null, ends here with null
            // instead of an exception.
            return null;

        }

        /// <summary>
        /// Set or Retrieve the number of WeekDays in this WeekDays collection
        /// </summary>
        public virtual int Count
        {
            // The count is fixed at seven to match the indexes 0 to 6; the setter ignores its
            // value.
            get { return 7; }
            set { }
        }
    }
}
