/*
 * Exposes one activity of a process as a read-only model: every member shown is a private field
 * paired with a getter, and no setter appears, so values must be filled by loading code elsewhere
 * in the partial class. Rule code items, event and escalation lists, field lists, working hours,
 * start and finish lines, notes, templates and layout all hang off one object, and Process points
 * back to the owner. The one derived value is IsStart, computed from the stored kind rather than
 * from the stored flag.
 */
namespace MelneLinFileReader
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;

    /// <summary>
    /// An activity of a process with its rules, events, escalations, fields, schedule, lines and
    /// layout.
    /// </summary>
    public partial class Activity : Super
    {
        /// <summary>
        /// Events and escalations of this activity; the getters hand out the stored lists
        /// themselves, and SuperCollection only lets code inside the assembly add items.
        /// </summary>
        private Events m_Events;
        private Escalations m_Escalations;
        private string m_Description;
        /// <summary>
        /// Four rule slots; CodeItem maps kinds 1 to 4 to the Application lists m_PrecRule,
        /// m_StartRule, m_DestRule and m_SucRule, which match these slots by name.
        /// </summary>
        private CodeItem m_PrecRule;
        private CodeItem m_StartRule;
        private CodeItem m_DestRule;
        private CodeItem m_SucRule;
        private DataFields m_DataFields;
        /// <summary>
        /// Kept without a public getter: ObjectFields is internal, and a public property of an
        /// internal type does not compile in a public class.
        /// </summary>
        private ObjectFields m_ObjectFields;
        private XmlFields m_XmlFields;
        private Process m_Process;
        /// <summary>
        /// Slot count as loaded; no limit or range check appears in this class.
        /// </summary>
        private int m_Slots;
        private bool m_Transaction;
        private WorkingHours m_WorkingHours;
        /// <summary>
        /// Start and finish lines are kept apart so each side can be walked without filtering.
        /// </summary>
        private Lines m_StartLines;
        private Lines m_FinishLines;
        /// <summary>
        /// Exception code item; CodeItem maps kind 6 to Application.m_Exception for its template
        /// list.
        /// </summary>
        private CodeItem m_Exception;
        private string m_MetaData;
        /// <summary>
        /// Layout rectangle: Left and Top place the corner, Width and Height give the size, all
        /// plain ints with no check that the size is positive.
        /// </summary>
        private int m_Top;
        private int m_Left;
        private int m_Width;
        private int m_Height;
        private int m_ExpectedDuration;
        private int m_Priority;
        private bool m_IsStart;
        private Notes m_Notes;
        private Template m_Template;
        private PropertyTemplate m_PropertyTemplate;
        /// <summary>
        /// Kind code with no public getter; only its comparison with 4 is exposed, through IsStart.
        /// </summary>
        private int m_Type;
        /// <summary>
        /// Icon and Color come from System.Drawing; Color is a struct, so an activity whose color
        /// was never set reports Color.Empty rather than null.
        /// </summary>
        private Icon m_Icon;
        private Color m_Color;

        public Events Events
        {
            get
            {
                return this.m_Events;
            }
        }

        public Escalations Escalations
        {
            get
            {
                return this.m_Escalations;
            }
        }

        public string Description
        {
            get
            {
                return this.m_Description;
            }
        }

        public CodeItem PrecRule
        {
            get
            {
                return this.m_PrecRule;
            }
        }

        public CodeItem StartRule
        {
            get
            {
                return this.m_StartRule;
            }
        }

        public CodeItem DestRule
        {
            get
            {
                return this.m_DestRule;
            }
        }

        public CodeItem SucRule
        {
            get
            {
                return this.m_SucRule;
            }
        }

        public DataFields DataFields
        {
            get
            {
                return this.m_DataFields;
            }
        }

        public XmlFields XmlFields
        {
            get
            {
                return this.m_XmlFields;
            }
        }

        public Process Process
        {
            get
            {
                return this.m_Process;
            }
        }

        public int Slots
        {
            get
            {
                return this.m_Slots;
            }
        }

        public bool Transaction
        {
            // MarshalAs U1 makes the bool cross to unmanaged callers as one byte, as on each bool
            // getter in these classes.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_Transaction;
            }
        }

        public WorkingHours WorkingHours
        {
            get
            {
                return this.m_WorkingHours;
            }
        }

        public Lines StartLines
        {
            get
            {
                return this.m_StartLines;
            }
        }

        public Lines FinishLines
        {
            get
            {
                return this.m_FinishLines;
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

        public int Top
        {
            get
            {
                return this.m_Top;
            }
        }

        public int Left
        {
            get
            {
                return this.m_Left;
            }
        }

        public int Width
        {
            get
            {
                return this.m_Width;
            }
        }

        public int Height
        {
            get
            {
                return this.m_Height;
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

        /// <summary>
        /// Derived from m_Type equal to 4; m_IsStart is not consulted.
        /// </summary>
        public bool IsStart
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (this.m_Type == 4);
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

        public Color Color
        {
            get
            {
                return this.m_Color;
            }
        }
    }
}
