using System;

using SourceCode.Workflow.Runtime;
using System.Collections;
using SourceCode.PrilaLor;
namespace SourceCode.PrilaLor
{
    /// <summary>
    /// Class to represent Permission objects in K2
    /// </summary>
    /// <remarks>
    /// </remarks>
    [Serializable]
    public class Permissions : IEnumerable
    {
        internal ArrayList m_Items;

        /// <summary>
        /// Constructor for Permissions class
        /// </summary>
        public Permissions()
        {
            m_Items = new ArrayList();
        }
        /// <summary>
        /// Returns enumerator for permissions collection
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }
        /// <summary>
        /// Returns a process set permissions object as specified by index
        /// </summary>
        public ProcSetPermissions this[int index]
        {
            get
            {
                return ((ProcSetPermissions)m_Items[index]);
            }
        }
        /// <summary>
        /// Returns the total number of process set permissions in the collection
        /// </summary>
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }
        /// <summary>
        /// Adds a process set permissions object to the collection
        /// </summary>
        /// <param name="oProcSetPermissions">The process set permissions to be added to the collection</param>
        /// <remarks>
        /// </remarks>
        public void Add(ProcSetPermissions oProcSetPermissions)
        {
            m_Items.Add(oProcSetPermissions);
        }
        /// <summary>
        /// Archive layout is an Int32 count followed by each item's own record.
        /// </summary>
        internal void Save(ArchiveX ar)
        {
            try
            {
                ar.AddInt32(Count);
                foreach (ProcSetPermissions oProcSetPermissions in this)
                {
                    oProcSetPermissions.Save(ar);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Appends to the current items; existing entries are kept.
        /// </summary>
        internal void Load(ArchiveX ar)
        {
            try
            {
                int c = ar.GetInt32();
                for (int i = 1; i <= c; i++)
                {
                    ProcSetPermissions oProcSetPermissions = new ProcSetPermissions();
                    oProcSetPermissions.Load(ar);
                    Add(oProcSetPermissions);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
