/*
 * Wraps the working-hours settings of either a process or an activity for COM callers. Each
 * constructor records which kind of parent it got. From that flag, GetWorkingHours reads the
 * parent's WorkingHours and GetPropertyTemplate reads its working-hours property template, the
 * latter only when the parent is an interop type. WeekDays and ExceptionDays are built on first
 * use over the same authoring WorkingHours, so changes made through them and through UseParent all
 * land on one shared object.
 */
using System;
using System.Runtime.InteropServices;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Interop;

namespace MelneLin
{
    /// <summary>
    /// WorkingHours
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("492B394F-0C88-4aaa-942F-34F94631AFF5")]
    public class WorkingHoursClass : WorkingHours, IWorkingHours
    {
        SourceCode.Workflow.Authoring.Process _process;
        SourceCode.Workflow.Authoring.Activity _activity;
        /// <summary>
        /// Chooses between _process and _activity in both helpers; only the field matching this
        /// flag is set.
        /// </summary>
        bool _isProcessWorkingHours;
        SourceCode.Workflow.Authoring.WorkingHours _authoringWorkingHours;
        /// <summary>
        /// Stays null when the parent is not an InteropProcess or InteropActivity.
        /// </summary>
        InteropPropertyTemplate _interopPropertyTemplate;

        WeekDaysClass _weekDays;
        ExceptionDays _exceptionDays;
        PropertyTemplateClass _propertyTemplate;
        Application _application;

        /// <summary>
        /// WorkingHoursClass default Constructor
        /// </summary>
        /// <remarks>For example this constructor is called when this class is used in a scripting environment, i.e. VBScript/JScript</remarks>
        internal WorkingHoursClass()
        {
        }

        internal WorkingHoursClass(SourceCode.Workflow.Authoring.Process parent)
        {
            // The flag must be set before the helper calls below, since both helpers branch on it
            // to pick the parent.
            this._isProcessWorkingHours = true;
            this._process = parent;
            this._authoringWorkingHours = this.GetWorkingHours();
            this._interopPropertyTemplate = this.GetPropertyTemplate();
        }

        internal WorkingHoursClass(SourceCode.Workflow.Authoring.Activity parent)
        {
            this._isProcessWorkingHours = false;
            this._activity = parent;
            this._authoringWorkingHours = this.GetWorkingHours();
            this._interopPropertyTemplate = this.GetPropertyTemplate();
        }

        private SourceCode.Workflow.Authoring.WorkingHours GetWorkingHours()
        {
            return this._isProcessWorkingHours ? this._process.WorkingHours : this._activity.WorkingHours;
        }

        /// <summary>
        /// Returns null when the parent lacks the interop subtype, so there is then no template to
        /// expose from this parent.
        /// </summary>
        private InteropPropertyTemplate GetPropertyTemplate()
        {
            InteropPropertyTemplate propertyTemplate = null;

            if (this._isProcessWorkingHours)
            {
                if (this._process is InteropProcess)
                {
                    propertyTemplate = (this._process as InteropProcess).WorkingHoursPropertyTemplate;
                }
            }
            else
            {
                if (this._activity is InteropActivity)
                {
                    propertyTemplate = (this._activity as InteropActivity).WorkingHoursPropertyTemplate;
                }
            }

            return propertyTemplate;
        }

        /// <summary>
        /// Set or Retrieve the Application
        /// </summary>
        public virtual Application Application
        {
            get
            {
                // One ApplicationClass is created per instance and reused on later reads; the
                // setter ignores its value.
                if (this._application == null)
                {
                    this._application = new ApplicationClass();
                }
                return this._application;
            }
            set { }
        }

        /// <summary>
        /// Set or Retrieve the ExceptionDays of the WorkingHours
        /// </summary>
        public virtual ExceptionDays ExceptionDays
        {
            get
            {
                if (this._exceptionDays == null)
                {
                    // Built once over the stored WorkingHours; the setter below ignores any value
                    // given.
                    this._exceptionDays = new ExceptionDaysClass(this._authoringWorkingHours);
                }
                return this._exceptionDays;
            }
            set { }
        }

        /// <summary>
        /// Set or Retrieve the PropertyTemplate of the WorkingHours
        /// </summary>
        public virtual PropertyTemplate PropertyTemplate
        {
            get
            {
                // Looks the template up again if it is still null, since the constructor's lookup
                // may have found none.
                if (_interopPropertyTemplate == null)
                {
                    this._interopPropertyTemplate = this.GetPropertyTemplate();
                }

                if (this._propertyTemplate == null)
                {
                    this._propertyTemplate = new PropertyTemplateClass(this._interopPropertyTemplate);
                }

                return this._propertyTemplate;
            }
            set { }
        }

        /// <summary>
        /// Set or Retrieve the UseParent flag for the WorkingHours
        /// </summary>
        public virtual bool UseParent
        {
            // Reads and writes UseParentSettings directly on the shared authoring WorkingHours.
            get{return this._authoringWorkingHours.UseParentSettings;}
            set{this._authoringWorkingHours.UseParentSettings = value;}
        }

        /// <summary>
        /// Set or Retrieve the WeekDays of the WorkingHours
        /// </summary>
        public virtual WeekDays WeekDays
        {
            get
            {
                if (this._weekDays == null)
                {
                    // One WeekDaysClass is kept per instance, so repeated reads return the same
                    // collection object, though its Item still builds fresh day wrappers.
                    this._weekDays = new WeekDaysClass(this._authoringWorkingHours);
                }
                return this._weekDays;
            }
            set { }
        }
    }
}
