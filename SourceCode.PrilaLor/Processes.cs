using System;
using SourceCode.Workflow.Runtime;
using System.Collections;
namespace SourceCode.PrilaLor
{
    /// <summary>
    /// Class to represent process objects in K2
    /// </summary>
    /// <remarks>
    /// </remarks>
    [Serializable]
    public class Processes : IEnumerable
    {
        internal ArrayList m_Items;

        /// <summary>
        /// Constructor for Processes class
        /// </summary>
        internal Processes()
        {
            m_Items = new ArrayList();
        }
        /// <summary>
        /// Returns enumerator for processes collection
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }
        /// <summary>
        /// Returns a process object as specified by index
        /// </summary>
        public Process this[int index]
        {
            get
            {
                return ((Process)m_Items[index]);
            }
        }
        /// <summary>
        /// Returns the total number of processes in the collection
        /// </summary>
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }
        /// <summary>
        /// Adds a process object to the collection
        /// </summary>
        /// <param name="oProcess">The process to be added to the collection</param>
        public void Add(Process oProcess)
        {
            m_Items.Add(oProcess);
        }
        /// <summary>
        /// Writes only each process's own record; instances, data fields and XML fields need their
        /// separate Save methods.
        /// </summary>
        internal void Save(ArchiveX ar)
        {
            try
            {
                ar.AddInt32(Count);
                foreach (Process oProcess in this)
                {
                    oProcess.Save(ar);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Appends to the current list. A count of zero or less adds nothing.
        /// </summary>
        internal void Load(ArchiveX ar)
        {
            try
            {
                int c = ar.GetInt32();
                for (int i = 1; i <= c; i++)
                {
                    Process oProcess = new Process();
                    oProcess.Load(ar);
                    Add(oProcess);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
