/*
 * Holds an ordered list of DestQueue items and saves it to an ArchiveX as a 32-bit count followed
 * by each queue's five-value record. Load reads the count and rebuilds that many queues. The
 * constructor is internal.
 */
using System;
using System.Collections;
using SourceCode.Workflow.Runtime;

namespace SourceCode.PrilaLor
{
    [Serializable()]
    public class DestQueues : IEnumerable
    {
        /// <summary>
        /// This list is untyped, and the indexer casts each entry to DestQueue.
        /// </summary>
        internal ArrayList m_Items; 
 
        internal DestQueues() 
        {
            m_Items = new ArrayList();
        }

        public IEnumerator GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }

        public DestQueue this[int index]
        {
            get
            {
                return (DestQueue)m_Items[index];
            }
        }

        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }  
                
        public void Add(DestQueue oDestQueue)
        {
            m_Items.Add(oDestQueue);
        }

        internal void Save(ArchiveX ar) 
        {
            try
            {
                // The count comes first so that Load knows how many records follow. An empty list
                // stores just zero.
                ar.AddInt32(Count);
                foreach (DestQueue oDestQueue in this)
                {
                    oDestQueue.Save(ar);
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
                // Queues are added after any already in the list. A zero or negative count reads
                // nothing further.
                int i = ar.GetInt32();
                for (long j=1;j<=i;j++)
                {
                    DestQueue oDestQueue = new DestQueue();
                    oDestQueue.Load(ar);
                    Add(oDestQueue);
                }
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
