/*
 * A folder node in a tree: each folder holds child ProcessFolders and its Processes.
 */
namespace MelneLinFileReader
{
    public partial class ProcessFolder : Super
    {
        Processes m_Processes;
        ProcessFolders m_ProcessFolders;

        /// <summary>
        /// Passes the archive to the base data first, then to the child folders, then to the
        /// processes.
        /// </summary>
        internal unsafe override void SerializeAr(CK2Archive* ar)
        {
            base.SerializeAr(ar);
            m_ProcessFolders.SerializeAr(ar);
            m_Processes.SerializeAr(ar);
        }

        public Processes Processes
        { get { return m_Processes; } }
        public ProcessFolders ProcessFolders
        { get { return m_ProcessFolders; } }
    }
}
