using System;
using System.Collections;
using SourceCode.Workflow.Runtime;
using Microsoft.VisualBasic;
namespace SourceCode.PrilaLor
{
    /// <summary>
    /// Class to represent ProcessFolder objects in K2
    /// </summary>
    /// <remarks></remarks>
    [Serializable]
    public class ProcessFolders : IEnumerable
    {
        internal ArrayList m_Items;

        /// <summary>
        /// Constructor for ProcessFolder collection
        /// </summary>
        internal ProcessFolders()
        {
            m_Items = new ArrayList();
        }
        /// <summary>
        /// Returns enumerator for ProcessFolders collection
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }
        /// <summary>
        /// Returns a process folder object as specified by index
        /// </summary>
        public ProcessFolder this[int index]
        {
            get
            {
                return ((ProcessFolder)m_Items[index]);
            }
        }
        /// <summary>
        /// Returns the total number of process folders in the collection
        /// </summary>
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }
        /// <summary>
        /// Adds a process folder object to the collection
        /// </summary>
        /// <param name="oProcessFolder">The process folder object to be added to the collection</param>
        public void Add(ProcessFolder oProcessFolder)
        {
            m_Items.Add(oProcessFolder);
        }
        /// <summary>
        /// Archive layout is an Int32 count followed by each folder's recursive record.
        /// </summary>
        internal void Save(ArchiveX ar)
        {
            try
            {
                ar.AddInt32(Count);
                foreach (ProcessFolder oProcessFolder in this)
                {
                    oProcessFolder.Save(ar);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Appends to existing folders; each loaded folder rebuilds its own subtree.
        /// </summary>
        internal void Load(ArchiveX ar)
        {
            try
            {
                int c = ar.GetInt32();
                for (int i = 1; i <= c; i++)
                {
                    ProcessFolder oProcessFolder = new ProcessFolder();
                    oProcessFolder.Load(ar);
                    Add(oProcessFolder);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
