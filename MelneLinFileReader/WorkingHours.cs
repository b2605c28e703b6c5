/*
 * Holds a working-hours definition: week days, exception days, a property template and a flag for
 * whether the parent's work days apply. Both collections and the template are created empty at
 * construction, so their getters start out non-null.
 */
namespace MelneLinFileReader
{
    using System.Runtime.InteropServices;

    public partial class WorkingHours
    {
        private int m_FileVersion;
        private WeekDays m_WeekDays = new WeekDays();
        private ExceptionDays m_ExceptionDays = new ExceptionDays();
        private bool m_UseParentWorkDays;
        private PropertyTemplate m_PropertyTemplate = new PropertyTemplate();

        /// <summary>
        /// Reports m_UseParentWorkDays, marshalled as one byte for interop callers.
        /// </summary>
        public bool UseParent
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_UseParentWorkDays;
            }
        }

        public WeekDays WeekDays
        {
            get
            {
                return this.m_WeekDays;
            }
        }

        public ExceptionDays ExceptionDays
        {
            get
            {
                return this.m_ExceptionDays;
            }
        }

        public PropertyTemplate PropertyTemplate
        {
            get
            {
                return this.m_PropertyTemplate;
            }
        }
    }
}
