/*
 * Holds an ordered collection of ActivityDataField items and saves it to an ArchiveX as a 32-bit
 * count followed by each field's own record. Load reads that count back and rebuilds that many
 * fields. The constructor is internal, so instances are created only within this assembly.
 */
using System;
using System.Collections;
using SourceCode.Workflow.Runtime;

namespace SourceCode.PrilaLor
{
    [Serializable()]
    public class ActivityDataFields : IEnumerable
    {
        internal ArrayList m_Items;
        
        internal ActivityDataFields()
        {
            m_Items = new ArrayList();
        }
    
        public IEnumerator GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }

        public ActivityDataField this[int index]
        {
            get
            {
                return (ActivityDataField)m_Items[index];
            }
        }

        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }  
                
        public void Add(ActivityDataField oActivityDataField)
        {
            m_Items.Add(oActivityDataField);
        }

        internal void Save(ArchiveX ar) 
        {
            try
            {
                // Writing the count before the items lets Load know how many records to read. An
                // empty collection writes only a zero.
                ar.AddInt32(Count);
                foreach (ActivityDataField oActivityDataField in this)
                {
                    oActivityDataField.Save(ar);
                }
            }
            catch(Exception ex)
            {
                // Failures reach the caller as a plain Exception that carries only the original
                // message.
                throw new Exception(ex.Message);
            }
        }

        internal void Load(ArchiveX ar) 
        {
            try
            {
                // New fields are appended after any already held, so loading into a non-empty
                // collection keeps the earlier items. A count of zero or less reads nothing more.
                int i = ar.GetInt32();
                for (long j=1;j<=i;j++)
                {
                    ActivityDataField oActivityDataField = new ActivityDataField();
                    oActivityDataField.Load(ar);
                    Add(oActivityDataField);
                }
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
