/*
 * Holds an ordered list of Activity objects and writes or reads them through an ArchiveX as a
 * 32-bit count followed by each activity's own fields. Load must therefore read exactly the layout
 * that Save wrote.
 */
using System;
using System.Collections;
using SourceCode.Workflow.Runtime;

namespace SourceCode.PrilaLor
{
    [Serializable()]
    public class Activities : IEnumerable
    {
        internal ArrayList m_Items;

        internal Activities()
        {
            m_Items = new ArrayList();
        }

        public IEnumerator GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }

        public Activity this[int index]
        {
            get
            {
                return (Activity)m_Items[index];
            }
        }
       
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }  
        
        public void Add(Activity oActivity)
        {
            m_Items.Add(oActivity);
        }

        internal void Save(ArchiveX ar) 
        {
            try
            {
                // The count is written first so that Load knows how many activities follow. With
                // no items, only the count is stored.
                ar.AddInt32(Count);
                foreach (Activity oActivity in this)
                {
                    oActivity.Save(ar);
                }
            }
            catch(Exception ex)
            {
                // Callers receive a plain Exception that carries only the original message.
                throw new Exception(ex.Message);
            }
        }

        internal void Load(ArchiveX ar) 
        {
            try
            {
                // Loaded activities are appended after any already in the list. A count of zero or
                // less reads nothing more.
                int i = ar.GetInt32();
                for (long j=1;j<=i;j++)
                {
                    Activity oActivity = new Activity();
                    oActivity.Load(ar);
                    Add(oActivity);
                }
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
