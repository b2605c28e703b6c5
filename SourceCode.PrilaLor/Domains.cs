/*
 * Holds a collection of Domain entries, stored in an ArchiveX as a 32-bit count followed by each
 * domain's name and path. Load reads the count back and creates each Domain with the parameterless
 * constructor before filling it.
 */
using System;
using System.Collections;
using SourceCode.Workflow.Runtime;

namespace SourceCode.PrilaLor
{
    [Serializable()]
    public class Domains:IEnumerable
    {
        internal ArrayList m_Items;

        internal Domains()
        {
            m_Items = new ArrayList();
        }
    
        public IEnumerator GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }
        
        public Domain this[int index]
        {
            get
            {
                return (Domain)m_Items[index];
            }
        }

        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }  
       
        public void Add(Domain oDomain)
        {
            m_Items.Add(oDomain);
        }

        internal void Save(ArchiveX ar) 
        {
            try
            {
                // With no domains, only the zero count is written.
                ar.AddInt32(Count);
                foreach (Domain oDomain in this)
                {
                    oDomain.Save(ar);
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
                // Domains that are read are appended after any already present. A count of zero or
                // less reads nothing further.
                int i = ar.GetInt32();
                for (long j=1;j<=i;j++)
                {
                    Domain oDomain = new Domain();
                    oDomain.Load(ar);
                    Add(oDomain);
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
