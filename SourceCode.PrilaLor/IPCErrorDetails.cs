using SourceCode.Workflow.Runtime;
using SourceCode.PrilaLor;
namespace SourceCode.PrilaLor
{
    /// <summary>
    /// Class that contains all the T-Log / Recovery Store information relative to a particular process instance.
    /// </summary>
    public class IPCErrorDetails
    {
        private long m_ID;
        private string m_Server;
        private int m_Port;
        private string m_ConnectionString;
        private string m_Process;
        /// <summary>
        /// Constructor for the IPCErrorDetails class
        /// </summary>
        /// <remarks></remarks>
        public IPCErrorDetails()
        {
            // Strings start empty rather than null, so Save writes empty strings for an untouched
            // instance.
            ID = 0;
            Server = "";
            Port = 0;
            ConnectionString = "";
            Process = "";
        }
        /// <summary>
        /// The Winsock ID of the recovery entry
        /// </summary>
        /// <remarks>The Winsock ID that can be recovered and the katanacom iplookup value.</remarks>
        public long ID
        {
            get{ return m_ID; }
            set { m_ID = value; }
        }
        /// <summary>
        /// The server that originally sent the recovery information
        /// </summary>
        public string Server
        {
            get{ return m_Server; }
            set { m_Server = value; }
        }
        /// <summary>
        /// The Winsock port that the original failure occurred on
        /// </summary>
        public int Port
        {
            get{ return m_Port; }
            set { m_Port = value; }
        }
        /// <summary>
        /// The connection string for the workflow database
        /// </summary>
        public string ConnectionString
        {
            get{ return m_ConnectionString; }
            set { m_ConnectionString = value; }
        }
        /// <summary>
        /// The process the recovery entry belongs to
        /// </summary>
        public string Process
        {
            get{ return m_Process; }
            set { m_Process = value; }
        }
        /// <summary>
        /// Field order here defines the archive layout: Int64 ID, server, Int32 port, connection
        /// string, process. Load must read the same order.
        /// </summary>
        internal void Save(ArchiveX ar)
        {
            ar.AddInt64(m_ID);
            ar.AddString(m_Server);
            ar.AddInt32(m_Port);
            ar.AddString(m_ConnectionString);
            ar.AddString(m_Process);
        }
        internal void Load(ArchiveX ar)
        {
            m_ID = ar.GetInt64();
            m_Server = ar.GetString();
            m_Port = ar.GetInt32();
            m_ConnectionString = ar.GetString();
            m_Process = ar.GetString();
        }
    }
}
