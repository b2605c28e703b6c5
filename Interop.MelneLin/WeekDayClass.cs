using System;
using System.Runtime.InteropServices;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Interop;

namespace MelneLin
{
    /// <summary>
    /// WeekDay
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("DC128DC4-683C-45b7-B5F4-4372DB78C011")]
    public class WeekDayClass : WeekDay, IWeekDay
    {
        SourceCode.Workflow.Authoring.WeekDay _authoringWeekday;
        /// <summary>
        /// The day is fixed at construction and the Day setter ignores assignments; the other
        /// properties write straight to the authoring weekday.
        /// </summary>
        EnumWeekDay _day;

        internal WeekDayClass(SourceCode.Workflow.Authoring.WeekDay authoringWeekday, EnumWeekDay day)
        {
            this._authoringWeekday = authoringWeekday;
            this._day = day;
        }

        /// <summary>
        /// Set or Retrieve the EnumWeekday of the WeekDay
        /// </summary>
        public virtual EnumWeekDay Day
        {
            get{return this._day;}
            set{}
        }

        /// <summary>
        /// Set or Retrieve the FromHour for the WeekDay
        /// </summary>
        public virtual short FromHour
        {
            // Hours and minutes pass through unchecked, so range rules are whatever the authoring
            // weekday enforces.
            get{return this._authoringWeekday.FromHour;}
            set{this._authoringWeekday.FromHour = value;}
        }

        /// <summary>
        /// Set or Retrieve the FromMinute for the WeekDay
        /// </summary>
        public virtual short FromMinute
        {
            get{return this._authoringWeekday.FromMinute;}
            set{this._authoringWeekday.FromMinute = value;}
        }

        /// <summary>
        /// Set or Retrieve the MetaData for the WeekDay
        /// </summary>
        public virtual string MetaData
        {
            get { return this._authoringWeekday.MetaData; }
            set { this._authoringWeekday.MetaData = value; }
        }

        /// <summary>
        /// Set or Retrieve the ToHour for the WeekDay
        /// </summary>
        public virtual short ToHour
        {
            get{return this._authoringWeekday.ToHour;}
            set{this._authoringWeekday.ToHour = value;}
        }

        /// <summary>
        /// Set or Retrieve the ToMinute for the WeekDay
        /// </summary>
        public virtual short ToMinute
        {
            get{return this._authoringWeekday.ToMinute;}
            set{this._authoringWeekday.ToMinute = value;}
        }

        /// <summary>
        /// Set or Retrieve the flag determining if this is a working day
        /// </summary>
        public virtual bool Working
        {
            get{return this._authoringWeekday.IsWorkingDay;}
            set{this._authoringWeekday.IsWorkingDay = value;}
        }
    }
}
