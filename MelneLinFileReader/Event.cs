/*
 * Holds one event of an activity as read-only state: its code item, exception code item, kind,
 * timing, notes, templates and icon, each exposed by a plain getter. Activity links back to the
 * owning activity, so an event reached from an activity's list can find its parent again.
 */
namespace MelneLinFileReader
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;

    /// <summary>
    /// An event inside an activity, with its code, exception handler, timing, notes, templates and
    /// icon.
    /// </summary>
    public partial class Event : Super
    {
        private string m_Description;
        /// <summary>
        /// Main code of the event; CodeItem maps kind 0 to Application.m_EventCodeItem, the list
        /// matching this slot by name.
        /// </summary>
        private CodeItem m_CodeItem;
        private Activity m_Activity;
        /// <summary>
        /// Kind code as loaded; unlike Activity, this class exposes it directly through Type, with
        /// no derived flag.
        /// </summary>
        private int m_Type;
        /// <summary>
        /// Exception code item, as on Activity; CodeItem maps kind 6 to Application.m_Exception.
        /// </summary>
        private CodeItem m_Exception;
        private string m_MetaData;
        /// <summary>
        /// Expected duration and priority are plain ints with no unit or range check in this class.
        /// </summary>
        private int m_ExpectedDuration;
        private int m_Priority;
        private bool m_Transaction;
        private Notes m_Notes;
        private Template m_Template;
        private PropertyTemplate m_PropertyTemplate;
        /// <summary>
        /// Icon is a System.Drawing reference type, so an event whose icon was never set reports
        /// null.
        /// </summary>
        private Icon m_Icon;

        public string Description
        {
            get
            {
                return this.m_Description;
            }
        }

        public CodeItem CodeItem
        {
            get
            {
                return this.m_CodeItem;
            }
        }

        /// <summary>
        /// Back reference to the owning activity.
        /// </summary>
        public Activity Activity
        {
            get
            {
                return this.m_Activity;
            }
        }

        public int Type
        {
            get
            {
                return this.m_Type;
            }
        }

        public CodeItem Exception
        {
            get
            {
                return this.m_Exception;
            }
        }

        public string MetaData
        {
            get
            {
                return this.m_MetaData;
            }
        }

        public int ExpectedDuration
        {
            get
            {
                return this.m_ExpectedDuration;
            }
        }

        public int Priority
        {
            get
            {
                return this.m_Priority;
            }
        }

        public bool Transaction
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_Transaction;
            }
        }

        public Notes Notes
        {
            get
            {
                return this.m_Notes;
            }
        }

        public Template Template
        {
            get
            {
                return this.m_Template;
            }
        }

        public PropertyTemplate PropertyTemplate
        {
            get
            {
                return this.m_PropertyTemplate;
            }
        }

        public Icon Icon
        {
            get
            {
                return this.m_Icon;
            }
        }
    }
}
