/*
 * Holds an ordered collection of AdminPermission entries. Save writes it to an ArchiveX as a
 * 32-bit count followed by each entry's record, and Load reads that count back. Unlike the other
 * collections here, its constructor is public, so it can be created outside this assembly.
 */
using System;
using System.Collections;
using SourceCode.Workflow.Runtime;

namespace SourceCode.PrilaLor
{
    [Serializable()]
    public class AdminPermissions:IEnumerable
    {
        internal ArrayList m_Items;

        public AdminPermissions()
        {
            m_Items = new ArrayList();
        }
        
        public IEnumerator GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }

        public AdminPermission this[int index]
        {
            get
            {
                return (AdminPermission)m_Items[index];
            }
        }
        
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }  
        
        public void Add(AdminPermission oAdminPermission)
        {
            m_Items.Add(oAdminPermission);
        }

        internal void Save(ArchiveX ar) 
        {
            try
            {
                // An empty collection writes only the zero count.
                ar.AddInt32(Count);
                foreach (AdminPermission oAdminPermission in this)
                {
                    oAdminPermission.Save(ar);
                }
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        internal void Load(ArchiveX ar) 
        {
            try
            {
                // Each entry's Load checks ar.Version on its own, so the count must be followed by
                // records written at that same version. Loaded entries are appended after any
                // already present.
                int i = ar.GetInt32();
                for (long j=1;j<=i;j++)
                {
                    AdminPermission oAdminPermission = new AdminPermission();
                    oAdminPermission.Load(ar);
                    Add(oAdminPermission);
                }
            }
            catch(Exception ex)
            {
                // Failures come back as a plain Exception with only the original message.
                throw new Exception(ex.Message);
            }
        }
    }
}
