using System;
using SourceCode.Workflow.Runtime;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace SourceCode.PrilaLor
{
    /// <summary>
    /// Class to represent K2 Process objects
    /// </summary>
    [Serializable]
    public class Process
    {
        private string m_MetaData;
        private int m_Priority;
        private int m_ExpectedDuration;
        private string m_BusinessOwner;
        private string m_TechnicalOwner;
        private string m_ExportUser;
        private int m_VersionNumber;
        private DateTime m_VersionDate;
        /// <summary>
        /// The three collections stay null until the matching Load method finds a non-null result
        /// on the server.
        /// </summary>
        private ProcessInstances m_Instances;
        private int m_ProcID;
        private bool m_DefaultVersion;
        private ProcessDataFields m_DataFields;
        private ProcessXmlFields m_XmlFields;
        /// <summary>
        /// Constructor for the Process class
        /// </summary>
        /// <remarks></remarks>
        public Process()
        {
            m_DefaultVersion = false;
        }
        /// <summary>
        /// The process number of the process
        /// </summary>
        /// <remarks>This is normally used internally.</remarks>
        public int ProcID
        {
            get{ return m_ProcID; }
            set { m_ProcID = value; }
        }
        /// <summary>
        /// The metadata configured for this process
        /// </summary>
        public string MetaData
        {
            get{ return m_MetaData; }
            set { m_MetaData = value; }
        }
        /// <summary>
        /// The task priority for this process
        /// </summary>
        public int Priority
        {
            get{ return m_Priority; }
            set { m_Priority = value; }
        }
        /// <summary>
        /// The expected duration in minutes of a process instance
        /// </summary>
        public int ExpectedDuration
        {
            get{ return m_ExpectedDuration; }
            set { m_ExpectedDuration = value; }
        }
        /// <summary>
        /// The business owner of the process
        /// </summary>
        /// <remarks>Can be fully qualified or local name</remarks>
        public string BusinessOwner
        {
            get{ return m_BusinessOwner; }
            set { m_BusinessOwner = value; }
        }
        /// <summary>
        /// The technical owner of the process
        /// </summary>
        /// <remarks>Can b fully qualified or local name</remarks>
        public string TechnicalOwner
        {
            get{ return m_TechnicalOwner; }
            set { m_TechnicalOwner = value; }
        }
        /// <summary>
        /// The exportuser value for the process
        /// </summary>
        /// <remarks>Needed only when you export the process</remarks>
        public string ExportUser
        {
            get{ return m_ExportUser; }
            set { m_ExportUser = value; }
        }
        /// <summary>
        /// The version number of the process that this particular object is representing
        /// </summary>
        public int VersionNumber
        {
            get{ return m_VersionNumber; }
            set { m_VersionNumber = value; }
        }
        /// <summary>
        /// The deployment date of the process that this particular object is representing
        /// </summary>
        public DateTime VersionDate
        {
            get{ return m_VersionDate; }
            set { m_VersionDate = value; }
        }
        /// <summary>
        /// Collection of ProcessInstance objects for the process
        /// </summary>
        /// <remarks>See LoadInstances</remarks>
        public ProcessInstances Instances
        {
            get{ return m_Instances; }
        }
        /// <summary>
        /// Collection of ProcessDataField objects for the process
        /// </summary>
        /// <remarks>See LoadDataFields</remarks>
        public ProcessDataFields DataFields
        {
            get{ return m_DataFields; }
        }
        /// <summary>
        /// Collection of ProcessXmlField objects for the process
        /// </summary>
        /// <remarks>See LoadXmlFields</remarks>
        public ProcessXmlFields XmlFields
        {
            get{ return m_XmlFields; }
        }
        /// <summary>
        /// Flag to indicate if this process object is the default version
        /// </summary>
        /// <remarks>
        /// Processes are versioned with the latest one deployed becoming the default version for the environment.  This 
        /// flag is normally used when the process has been retrieved by calling GetProcess(Name), which loads the 
        /// default version of the process.
        /// </remarks>
        public bool DefaultVersion
        {
            get{ return m_DefaultVersion; }
            set { m_DefaultVersion = value; }
        }
        /// <summary>
        /// This loads the Instances collection for the process
        /// </summary>
        /// <remarks></remarks>
        public void LoadInstances(object oK2Manager)
        {
            try
            {
                ArchiveX ar = new ArchiveX();
                // A ProcID of zero or less skips the server call and leaves Instances unchanged.
                if (m_ProcID > 0)
                {
                    ProcessInstances oProcessInstances = new ProcessInstances();
                    object[] args = new object[] { m_ProcID };
                    bool[] copyBack = new bool[] { true };
                    // Resolved by name at run time on the manager object; the copy-back can
                    // overwrite m_ProcID with whatever the call leaves in args[0].
                    object result = NewLateBinding.LateGet(oK2Manager, null, "GetProcessInstances", args, null, null, copyBack);
                    if (copyBack[0])
                    {
                        m_ProcID = (int)Conversions.ChangeType(args[0], typeof(int));
                    }
                    oProcessInstances = (ProcessInstances)result;
                    // A null result keeps the previous collection instead of clearing it.
                    if (!(oProcessInstances is null))
                    {
                        m_Instances = oProcessInstances;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// This loads the data fields collection for the process
        /// </summary>
        /// <remarks></remarks>
        public void LoadDataFields(object oK2Manager)
        {
            try
            {
                ArchiveX ar = new ArchiveX();
                // As with LoadInstances, a non-positive ProcID skips the call.
                if (m_ProcID > 0)
                {
                    ProcessDataFields oDataFields = new ProcessDataFields();
                    object[] args = new object[] { m_ProcID };
                    bool[] copyBack = new bool[] { true };
                    object result = NewLateBinding.LateGet(oK2Manager, null, "GetProcessDataFields", args, null, null, copyBack);
                    if (copyBack[0])
                    {
                        m_ProcID = (int)Conversions.ChangeType(args[0], typeof(int));
                    }
                    oDataFields = (ProcessDataFields)result;
                    if (!(oDataFields is null))
                    {
                        m_DataFields = oDataFields;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// This loads the XML fields collection for the process
        /// </summary>
        /// <remarks></remarks>
        public void LoadXmlFields(object oK2Manager)
        {
            try
            {
                ArchiveX ar = new ArchiveX();
                if (m_ProcID > 0)
                {
                    ProcessXmlFields oXmlFields = new ProcessXmlFields();
                    object[] args = new object[] { m_ProcID };
                    bool[] copyBack = new bool[] { true };
                    // The server method name here is GetXmlDataFields, not GetProcessXmlFields.
                    object result = NewLateBinding.LateGet(oK2Manager, null, "GetXmlDataFields", args, null, null, copyBack);
                    if (copyBack[0])
                    {
                        m_ProcID = (int)Conversions.ChangeType(args[0], typeof(int));
                    }
                    oXmlFields = (ProcessXmlFields)result;
                    if (!(oXmlFields is null))
                    {
                        m_XmlFields = oXmlFields;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Record layout: ProcID, metadata, Int16 priority, Int32 duration, three owner strings,
        /// Int16 version, date, default flag. Load must read the same order.
        /// </summary>
        internal void Save(ArchiveX ar)
        {
            try
            {
                ar.AddInt32(m_ProcID);
                ar.AddString(m_MetaData);
                // checked makes a priority outside -32768..32767 throw OverflowException, for
                // example 40000, instead of being silently truncated.
                ar.AddInt16(checked((short)m_Priority));
                ar.AddInt32(m_ExpectedDuration);
                ar.AddString(m_BusinessOwner);
                ar.AddString(m_TechnicalOwner);
                ar.AddString(m_ExportUser);
                // The version number also has to fit in Int16, so version 32768 or higher fails
                // the save.
                ar.AddInt16(checked((short)m_VersionNumber));
                ar.AddDateTime(m_VersionDate);
                ar.AddBool(m_DefaultVersion);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// When Instances is null a zero count is written, so a reader expecting a count
        /// reads the next field correctly.
        /// </summary>
        internal void SaveInstances(ArchiveX ar)
        {
            if (!(m_Instances is null))
            {
                ar.AddInt32(m_Instances.Count);
                foreach (ProcessInstance oProcessInstance in m_Instances)
                {
                    oProcessInstance.Save(ar);
                }
            }
            else
            {
                ar.AddInt32(0);
            }
        }
        internal void SaveDataFields(ArchiveX ar)
        {
            if (!(m_DataFields is null))
            {
                ar.AddInt32(m_DataFields.Count);
                foreach (ProcessDataField oDataField in m_DataFields)
                {
                    oDataField.Save(ar);
                }
            }
        }
        internal void SaveXmlFields(ArchiveX ar)
        {
            if (!(m_XmlFields is null))
            {
                ar.AddInt32(m_XmlFields.Count);
                foreach (ProcessXmlField oXmlField in m_XmlFields)
                {
                    oXmlField.Save(ar);
                }
            }
        }
        internal void Load(ArchiveX ar)
        {
            try
            {
                m_ProcID = ar.GetInt32();
                m_MetaData = ar.GetString();
                m_Priority = (short)ar.GetInt16();
                m_ExpectedDuration = ar.GetInt32();
                m_BusinessOwner = ar.GetString();
                m_TechnicalOwner = ar.GetString();
                m_ExportUser = ar.GetString();
                m_VersionNumber = ar.GetInt16();
                m_VersionDate = ar.GetDateTime();
                m_DefaultVersion = ar.GetBool();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Reads an Int32 count and then that many instance records, and adds them to m_Instances.
        /// If Instances has not yet been loaded, an empty collection is created first.
        /// </summary>
        public void LoadInstances(ArchiveX ar)
        {
            if (m_Instances is null)
            {
                m_Instances = new ProcessInstances();
            }
            for (long i = 1L, loopTo = ar.GetInt32(); i <= loopTo; i++)
            {
                ProcessInstance oProcessInstance = new ProcessInstance();
                oProcessInstance.Load(ar);
                m_Instances.Add(oProcessInstance);
            }
        }
    }
}
