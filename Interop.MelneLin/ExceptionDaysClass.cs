/*
 * Exposes the exception days of an authoring WorkingHours object as a collection, creating a new
 * ExceptionDayClass wrapper on every Add or Item call instead of caching them. Lookups and
 * removals accept either a string name or an int position and pass it straight to the authoring
 * ExceptionDays collection.
 */
using System;
using System.Collections.Generic;

namespace MelneLin
{
    [System.Reflection.DefaultMember("Item")]
    public class ExceptionDaysClass : ExceptionDays, IExceptionDays
    {
        #region Private Atributes
        private SourceCode.Workflow.Authoring.WorkingHours _authoringWorkingHours;
        #endregion
        #region Internal Constructors
        internal ExceptionDaysClass(SourceCode.Workflow.Authoring.WorkingHours authoringWorkingHours)
        {
            _authoringWorkingHours = authoringWorkingHours;
        }
        #endregion
        #region ExceptionDays Members

        /// <summary>
        /// The new authoring day is named and attached before the wrapper is returned; its other
        /// fields keep the defaults of the authoring constructor until they are set through the
        /// wrapper.
        /// </summary>
        public virtual ExceptionDay Add(string Name)
        {
            SourceCode.Workflow.Authoring.ExceptionDay authoringExceptionDay = new SourceCode.Workflow.Authoring.ExceptionDay();
            authoringExceptionDay.Name = Name;
            _authoringWorkingHours.ExceptionDays.Add(authoringExceptionDay);
            return new ExceptionDayClass(authoringExceptionDay);
        }

        /// <summary>
        /// An Index of any type other than string or int returns null instead of raising an error.
        /// </summary>
        public virtual ExceptionDay Item(object Index)
        {
            if (Index is string)
            {
                return new ExceptionDayClass(_authoringWorkingHours.ExceptionDays[(string)Index]);
            }
            else if (Index is int)
            {
                return new ExceptionDayClass(_authoringWorkingHours.ExceptionDays[(int)Index]);
            }
            return null;
        }

        /// <summary>
        /// A string is first resolved to an authoring day, and that object is removed; an int
        /// removes by position; other types do nothing.
        /// </summary>
        public virtual void Remove(object Index)
        {
            if (Index is string)
            {
                _authoringWorkingHours.ExceptionDays.Remove(_authoringWorkingHours.ExceptionDays[(string)Index]);
            }
            else if (Index is int)
            {
                _authoringWorkingHours.ExceptionDays.RemoveAt((int)Index);
            }
        }

        #endregion
        #region IExceptionDays Members
        public virtual int Count
        {
            get
            {
                return _authoringWorkingHours.ExceptionDays.Count;
            }
            set
            {
                
            }
        }
        #endregion
    }
}
