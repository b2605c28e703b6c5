/*
 * Keeps Event objects in a list and serializes them as an Int32 count followed by each event's own
 * fields. Load reads that count and appends that many newly read events after any events already
 * held.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using SourceCode.Workflow.Runtime;

namespace SourceCode.PrilaLor
{
    [Serializable()]
    public class Events : System.Collections.IEnumerable
    {
        internal ArrayList m_Items;

        internal Events()
        {
            m_Items = new ArrayList();
        }

        public IEnumerator GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }

        /// <summary>
        /// An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        public Event this[int index]
        {
            get { return (Event)m_Items[index]; }
        }

        public int Count
        {
            get { return m_Items.Count; }
        }

        public void Add(Event oEvent)
        {
            m_Items.Add(oEvent);
        }

        internal void Save(ArchiveX ar)
        {
            try
            {
                ar.AddInt32(Count);
                foreach (Event m in this)
                {
                    m.Save(ar);
                }
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message));
            }
        }

        internal void Load(ArchiveX ar)
        {
            try
            {
                long iCount = ar.GetInt32();

                long i;
                // A count of zero or less reads no events.
                for (i = 1; i <= iCount; i++)
                {
                    Event evt = new Event();
                    evt.Load(ar);
                    this.Add(evt);
                }
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message));
            }
        }
    }
}
