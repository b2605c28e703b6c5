/*
 * Keeps an ordered list of ActivityXmlField items and saves it to an ArchiveX as a 32-bit count
 * followed by each item's record. Load reads the count and then rebuilds that many items through
 * their own Load.
 */
using System;
using System.Collections;
using SourceCode.Workflow.Runtime;

namespace SourceCode.PrilaLor
{
    [Serializable()]
    public class ActivityXmlFields : IEnumerable
    {
        /// <summary>
        /// This list is untyped. The indexer casts each entry to ActivityXmlField, so anything else
        /// placed here directly fails there with InvalidCastException.
        /// </summary>
        internal ArrayList m_Items;

        internal ActivityXmlFields()
        {
            m_Items = new ArrayList();
        }

        public IEnumerator GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }

        public ActivityXmlField this[int index]
        {
            get
            {
                return (ActivityXmlField)m_Items[index];
            }
        }

        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }  
      
        public void Add(ActivityXmlField oActivityXmlField)
        {
            m_Items.Add(oActivityXmlField);
        }
        
        internal void Save(ArchiveX ar) 
        {
            try
            {
                // The leading count tells Load how many records follow. An empty list writes only
                // zero.
                ar.AddInt32(Count);
                foreach (ActivityXmlField oActivityXmlField in this)
                {
                    oActivityXmlField.Save(ar);
                }
            }
            catch(Exception ex)
            {
                // Callers see a plain Exception that carries only the original message.
                throw new Exception(ex.Message);
            }
        }

        internal void Load(ArchiveX ar) 
        {
            try
            {
                // Items are appended to whatever the list already holds. A count of zero or less
                // reads nothing further.
                int i = ar.GetInt32();
                for (long j=1;j<=i;j++)
                {
                    ActivityXmlField oActivityXmlField = new ActivityXmlField();
                    oActivityXmlField.Load(ar);
                    Add(oActivityXmlField);
                }
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
