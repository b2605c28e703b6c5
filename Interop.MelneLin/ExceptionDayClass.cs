/*
 * Presents one authoring exception day through the ExceptionDay and IExceptionDay interfaces by
 * forwarding every property get and set straight to the wrapped authoring object, keeping no state
 * of its own. Because nothing is copied, several wrappers over the same authoring day all see each
 * other's changes at once, which matters because ExceptionDaysClass.Item builds a new wrapper on
 * every call.
 */
namespace MelneLin
{
    public class ExceptionDayClass : ExceptionDay, IExceptionDay
    {
        #region Private Attributes
        /// <summary>
        /// Set once by the internal constructor and read by every property; code outside the
        /// assembly cannot create this class.
        /// </summary>
        private SourceCode.Workflow.Authoring.ExceptionDay _authoringExceptionDay;
        #endregion

        #region Internal Contructors
        internal ExceptionDayClass(SourceCode.Workflow.Authoring.ExceptionDay authoringExceptionDay)
        {
            _authoringExceptionDay = authoringExceptionDay;
        }
        #endregion

        #region ExceptionDay Members

        /// <summary>
        /// Day, Month and the hour and minute pairs are shorts passed through unchanged; nothing
        /// here checks their ranges, so any validation rests with the authoring object.
        /// </summary>
        public virtual short @Day
        {
            get
            {
                return _authoringExceptionDay.Day;
            }
            set
            {
                _authoringExceptionDay.Day = value;
            }
        }

        public virtual short FromHour
        {
            get
            {
                return _authoringExceptionDay.FromHour;
            }
            set
            {
                _authoringExceptionDay.FromHour = value;
            }
        }

        public virtual short FromMinute
        {
            get
            {
                return _authoringExceptionDay.FromMinute;
            }
            set
            {
                _authoringExceptionDay.FromMinute = value;
            }
        }

        public virtual string MetaData
        {
            get
            {
                return _authoringExceptionDay.MetaData;
            }
            set
            {
                _authoringExceptionDay.MetaData = value;
            }
        }

        public virtual short Month
        {
            get
            {
                return _authoringExceptionDay.Month;
            }
            set
            {
                _authoringExceptionDay.Month = value;
            }
        }

        public virtual short ToHour
        {
            get
            {
                return _authoringExceptionDay.ToHour;
            }
            set
            {
                _authoringExceptionDay.ToHour = value;
            }
        }

        public virtual short ToMinute
        {
            get
            {
                return _authoringExceptionDay.ToMinute;
            }
            set
            {
                _authoringExceptionDay.ToMinute = value;
            }
        }

        /// <summary>
        /// Working is the interface's name for the authoring day's Enabled flag, and reading or
        /// writing it goes directly to Enabled.
        /// </summary>
        public virtual bool Working
        {
            get
            {
                return _authoringExceptionDay.Enabled;
            }
            set
            {
                _authoringExceptionDay.Enabled = value;
            }
        }
        #endregion
    }
}
