/*
 * Describes one destination queue by ID, name, root, data text and interval. Save and Load stream
 * those five values through an ArchiveX in a fixed order that both must share.
 */
using System;
using SourceCode.Workflow.Runtime;

namespace SourceCode.PrilaLor
{
    [Serializable()]
    public class DestQueue
    {
        private int m_ID;
		private string m_Name;
		private string m_Root;
		private string m_Data;
		private int m_Interval;
   
        public DestQueue()
        {
        }

		public int ID 
        {
			get{return m_ID;}
			set{m_ID = value;}
		}

		public string Name 
        {
			get{return m_Name;}
			set{m_Name = value;}
		}

		public string Root 
        {
			get{return m_Root;}
			set{m_Root = value;}
		}

		public string Data 
        {
			get{return m_Data;}
			set{m_Data = value;}
		}

		public int Interval 
        {
			get{return m_Interval;}
			set{m_Interval = value;}
		}

        internal void Save(ArchiveX ar) 
        {
            try
            {
                // The order is ID, name, root, data, interval, with the ID and interval written as
                // 32-bit values.
                ar.AddInt32(m_ID);
                ar.AddString(m_Name);
                ar.AddString(m_Root);
                ar.AddString(m_Data);
                ar.AddInt32(m_Interval);
            }
            catch(Exception ex)
            {
                // Only the message survives in the rethrown plain Exception.
                throw new Exception(ex.Message);
            }
        }

        internal void Load(ArchiveX ar)
        {
            try
            {
                // The reads mirror Save exactly, so a new field has to be inserted at the same
                // position in both methods.
                m_ID = ar.GetInt32();
                m_Name = ar.GetString();
                m_Root = ar.GetString();
                m_Data = ar.GetString();
                m_Interval = ar.GetInt32();
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
