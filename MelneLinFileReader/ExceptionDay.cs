/*
 * Holds one exception day as read-only state: a month and day with no year, a from and a to time
 * split into hour and minute fields, and a Working flag.
 */
namespace MelneLinFileReader
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Working time for one calendar day given as month and day, overriding the week schedule.
    /// </summary>
    public partial class ExceptionDay : Super
    {
        /// <summary>
        /// Month and Day are plain ints; no check in this class stops an impossible date such as
        /// month 2, day 30.
        /// </summary>
        private int m_Month;
        private int m_Day;
        /// <summary>
        /// The time pairs combine: FromHour 8 with FromMinute 30 and ToHour 17 with ToMinute 0
        /// describe 8:30 to 17:00.
        /// </summary>
        private int m_FromHour;
        private int m_ToHour;
        private int m_FromMinute;
        private int m_ToMinute;
        private string m_MetaData;
        private bool m_Working;

        public int Month
        {
            get
            {
                return this.m_Month;
            }
        }

        public int Day
        {
            get
            {
                return this.m_Day;
            }
        }

        public int FromHour
        {
            get
            {
                return this.m_FromHour;
            }
        }

        public int ToHour
        {
            get
            {
                return this.m_ToHour;
            }
        }

        public int FromMinute
        {
            get
            {
                return this.m_FromMinute;
            }
        }

        public int ToMinute
        {
            get
            {
                return this.m_ToMinute;
            }
        }

        public string MetaData
        {
            get
            {
                return this.m_MetaData;
            }
        }

        public bool Working
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_Working;
            }
        }
    }
}
