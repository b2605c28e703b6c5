/*
 * Models a line that runs from a start activity to a finish activity. It carries rule and
 * exception code items, three pairs of coordinates, a caption kept in a separate Label record,
 * notes, templates and a colour. All public members are read-only getters. The owning process and
 * the type are internal fields that other code in the assembly fills in.
 */
using System;
using System.Drawing;

namespace MelneLinFileReader
{
    /// <summary>
    /// Caption record for a line; only its name, Left and Top are surfaced, through Line.Label,
    /// LabelX and LabelY.
    /// </summary>
    internal class Label
    {
        internal int m_FileVersion;
        internal String m_Name;
        internal Boolean m_Start;
        internal int m_StartOr;
        internal int m_FinishOr;
        internal Boolean m_bPos;
        internal int m_OffsetX;
        internal int m_OffsetY;
        internal int m_Top;
        internal int m_Left;
    }

    public partial class Line : Super
    {
        private String m_Description;
        private CodeItem m_LineRule;    
        private Activity m_StartActivity;
        private Activity m_FinishActivity;
        private CodeItem m_Exception;
        private String m_MetaData;
        /// <summary>
        /// Label, LabelX and LabelY read through this field without a null check, so it must be set
        /// before any of them is read.
        /// </summary>
        private Label m_Label;
        /// <summary>
        /// Start, middle and finish points give three pairs of coordinates, each exposed through
        /// its own X and Y getter.
        /// </summary>
        private int m_StartX;
        private int m_StartY;
        private int m_MiddleX;
        private int m_MiddleY;
        private int m_FinishX;
        private int m_FinishY;
        private Boolean m_bMiddlePinned;
        private Notes m_Notes;
        private Template m_Template;
        private PropertyTemplate m_PropertyTemplate;
        private Color m_Color;

		/// <summary>
		/// Internal so other code in the assembly can assign the owner and type; the Type property
		/// exposes the type read-only.
		/// </summary>
		internal Process m_Process;
		internal int m_Type;

        public String Description
        { get { return m_Description; } }
        public String Label
        { get { return m_Label.m_Name; } }
        public CodeItem LineRule
        { get { return m_LineRule; } }
        public Activity StartActivity
        { get { return m_StartActivity; } }
        public Activity FinishActivity
        { get { return m_FinishActivity; } }
        public CodeItem Exception
        { get { return m_Exception; } }
        public String MetaData
        { get { return m_MetaData; } }
        /// <summary>
        /// LabelX maps to the label's Left and LabelY to its Top, not to any point of the line
        /// itself.
        /// </summary>
        public int LabelX
        { get { return m_Label.m_Left; } }
        public int LabelY
        { get { return m_Label.m_Top; } }
        public int StartX
        { get { return m_StartX; } }
        public int StartY
        { get { return m_StartY; } }
        public int MiddleX
        { get { return m_MiddleX; } }
        public int MiddleY
        { get { return m_MiddleY; } }
        public int FinishX
        { get { return m_FinishX; } }
        public int FinishY
        { get { return m_FinishY; } }
        public int Type
        { get { return m_Type; } }
        public Notes Notes
        { get { return m_Notes; } }
        public Template Template
        { get { return m_Template; } }
        public PropertyTemplate PropertyTemplate
        { get { return m_PropertyTemplate; } }
        public Color Color
        { get { return m_Color; } }
    }
}
