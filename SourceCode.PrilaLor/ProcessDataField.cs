using System;

using SourceCode.Workflow.Runtime;
using SourceCode.PrilaLor;
namespace SourceCode.PrilaLor
{
    /// <summary>
    /// This class represents the DataFields for a particular process
    /// </summary>
    [Serializable]
    public class ProcessDataField
    {
        private int m_ProcID;
        private string m_Name;
        private bool m_Hidden;
        private bool m_Audit;
        private bool m_Ondemand;
        private int m_Type;
        private object m_Initialvalue;
        private string m_MetaData;
        /// <summary>
        /// Constructor for the ProcessDataField class
        /// </summary>
        /// <remarks></remarks>
        public ProcessDataField()
        {
            m_Name = "";
            m_Hidden = false;
            m_Audit = false;
            m_Ondemand = false;
            m_MetaData = "";
        }
        /// <summary>
        /// The process ID of the process this dataField is based on
        /// </summary>
        public int ProcID
        {
            get{ return m_ProcID; }
            set { m_ProcID = value; }
        }
        /// <summary>
        /// The name of the dataField as defined in the process design
        /// </summary>
        public string Name
        {
            get{ return m_Name; }
            set { m_Name = value; }
        }
        /// <summary>
        /// Indicates if the datafield has been set to hidden
        /// </summary>
        public bool Hidden
        {
            get{ return m_Hidden; }
            set { m_Hidden = value; }
        }
        /// <summary>
        /// Indicates if the datafield has been set to Audit
        /// </summary>
        public bool Audit
        {
            get{ return m_Audit; }
            set { m_Audit = value; }
        }
        /// <summary>
        /// Indicates if the datafield has been set to ondemand
        /// </summary>
        public bool OnDemand
        {
            get{ return m_Ondemand; }
            set { m_Ondemand = value; }
        }
        /// <summary>
        /// Indicates the type.
        /// </summary>
        /// <remarks>
        /// Possible values are (represented as constants in the API):
        /// 0 = text
        /// 1 = numeric
        /// 2 = datetime
        /// 3 = blob
        /// 4 = true/false
        /// </remarks>
        public int Type
        {
            get{ return m_Type; }
            set { m_Type = value; }
        }
        /// <summary>
        /// Returns the initial value of this data field
        /// </summary>
        public object InitialValue
        {
            get{ return m_Initialvalue; }
            set { m_Initialvalue = value; }
        }
        /// <summary>
        /// The metadata stored for this process datafield.
        /// </summary>
        public string MetaData
        {
            get{ return m_MetaData; }
            set { m_MetaData = value; }
        }
        /// <summary>
        /// Record layout: ProcID, name, hidden, audit, on-demand, Int16 type, initial value,
        /// metadata. Load mirrors this order.
        /// </summary>
        internal void Save(ArchiveX ar)
        {
            try
            {
                ar.AddInt32(m_ProcID);
                ar.AddString(m_Name);
                ar.AddBool(m_Hidden);
                ar.AddBool(m_Audit);
                ar.AddBool(m_Ondemand);
                // A type outside the Int16 range throws OverflowException when it is written.
                ar.AddInt16(checked((short)m_Type));
                // The initial value is written as a typed object, because its type follows the
                // field type (text, number, date, blob or boolean).
                ar.AddObject(m_Initialvalue);
                ar.AddString(m_MetaData);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        internal void Load(ArchiveX ar)
        {
            try
            {
                m_ProcID = ar.GetInt32();
                m_Name = ar.GetString();
                m_Hidden = ar.GetBool();
                m_Audit = ar.GetBool();
                m_Ondemand = ar.GetBool();
                m_Type = (short)ar.GetInt16();
                m_Initialvalue = ar.GetObject();
                m_MetaData = ar.GetString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
