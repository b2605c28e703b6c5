/*
 * Represents one process read from a file and exposes its activities, lines, fields, working
 * hours, folder, owners, project and templates as read-only properties. Callers get an instance
 * through one of the two static LoadFromFile overloads. Each overload creates an empty Process and
 * asks it to LoadFile. The overload with a Config argument first loads that configuration through
 * Application.LoadFile. When LoadFile reports false, the overload throws, so a caller receives
 * either a process or an exception. Processes is the collection type that holds several of them.
 */
using System;
using System.Diagnostics;

namespace MelneLinFileReader
{
    public partial class Process : Super
    {
        private String m_Description;
        private Activities m_Activities;
        private Lines m_Lines;
        private DataFields m_DataFields;
        private ObjectFields m_ObjectFields;
        private XmlFields m_XmlFields;
        private WorkingHours m_WorkingHours;
        private ProcessFolder m_ProcessFolder;
        private CodeItem m_Exception;
        private String m_MetaData;
        private String m_BusinessOwner;
        private String m_TechnicalOwner;
        private Project m_Project;
        private int m_ExpectedDuration;
        private int m_Priority;
        private Notes m_Notes;
        private Template m_Template;
        private PropertyTemplate m_PropertyTemplate;

        /// <summary>
        /// Static, so one slot is shared by every Process instance and by other code in the
        /// assembly; it starts null.
        /// </summary>
        internal static Process m_CurrentProcess = null;
        internal String m_FileName;
        /// <summary>
        /// Starts false; IsLoaded reports this flag unchanged.
        /// </summary>
        internal Boolean m_Loaded = false;

        /// <summary>
        /// The configuration is loaded before the Process object is created; if LoadFile then
        /// returns false, the new object is dropped and a generic exception is thrown instead.
        /// </summary>
        public static Process LoadFromFile(String FileName, String Config)
        {
            Application.LoadFile(Config);
            Process process = new Process();

            if (!process.LoadFile(FileName))
                throw new System.Exception("Unable to open file");

            return process;
        }

        /// <summary>
        /// Loads no configuration, so it works with whatever Application state already exists; a
        /// false result from LoadFile is turned into an exception.
        /// </summary>
        public static Process LoadFromFile(String FileName)
        {
            Process process = new Process();

            if (!process.LoadFile(FileName))
                throw new System.Exception("Unable to open file");

            return process;
        }

        public Boolean IsLoaded
        { get { return m_Loaded; } }

        public String Description
        { get { return m_Description; } }
        public Activities Activities
        { get { return m_Activities; } }
        public Lines Lines
        { get { return m_Lines; } }
        public DataFields DataFields
        { get { return m_DataFields; } }
        public XmlFields XmlFields
        { get { return m_XmlFields; } }
        public WorkingHours WorkingHours
        { get { return m_WorkingHours; } }
        public ProcessFolder ProcessFolder
        { get { return m_ProcessFolder; } }
        public CodeItem Exception
        { get { return m_Exception; } }
        public String MetaData
        { get { return m_MetaData; } }
        public String BusinessOwner
        { get { return m_BusinessOwner; } }
        public String TechnicalOwner
        { get { return m_TechnicalOwner; } }
        public Project Project
        { get { return m_Project; } }
        public int ExpectedDuration
        { get { return m_ExpectedDuration; } }
        public int Priority
        { get { return m_Priority; } }
        public Notes Notes
        { get { return m_Notes; } }
        public Template Template
        { get { return m_Template; } }
        public PropertyTemplate PropertyTemplate
        { get { return m_PropertyTemplate; } }
    }

    public partial class Processes  : SuperCollection<Process>
    {
        public Processes()
        {
        } 
    }
}
