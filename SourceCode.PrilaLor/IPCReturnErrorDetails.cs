using SourceCode.Workflow.Runtime;
using SourceCode.PrilaLor;
namespace SourceCode.PrilaLor
{
    /// <summary>
    /// Class that contains all the T-Log / Recovery Store information relative to a particular process instance.
    /// </summary>
    public class IPCReturnErrorDetails
    {
        

        private long m_ID;
        private string m_Server;
        private int m_Port;
        /// <summary>
        /// Constructor for the IPCReturnErrorDetails class
        /// </summary>
        /// <remarks></remarks>
        public IPCReturnErrorDetails()
        {
            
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
        /// Same order as the first three fields of IPCErrorDetails, but without the connection
        /// string and process.
        /// </summary>
        internal void Save(ArchiveX ar)
        {
            ar.AddInt64(m_ID);
            ar.AddString(m_Server);
            ar.AddInt32(m_Port);
        }
        internal void Load(ArchiveX ar)
        {
            m_ID = ar.GetInt64();
            m_Server = ar.GetString();
            m_Port = ar.GetInt32();
        }
    }
}
