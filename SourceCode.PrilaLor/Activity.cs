/*
 * Holds the data for one activity, and its Save and Load write and read its seven fields in one
 * fixed order through an ArchiveX. Both methods must keep that order in step, or every later value
 * in the archive is read from the wrong place.
 */
using System;
using SourceCode.Workflow.Runtime;

namespace SourceCode.PrilaLor
{
    public class Activity
    {
        private long m_ID;
		private long m_ProcID;
		private string m_Name;
		private string m_Description;
        private string m_MetaData;
		private int m_Priority;
		private int m_ExpectedDuration;
        
        public Activity()
        {
        }

		public long ID 
        {
			get{return m_ID;}
			set{m_ID = value;}
		}

        public long ProcID 
        {
			get{return m_ProcID;}
			set{m_ProcID = value;}
		}

		public string Name 
        {
			get{return m_Name;}
			set{m_Name = value;}
		}

		public string Description 
        {
			get{return m_Description;}
			set{m_Description = value;}
		}

        public string Metadata 
        {
			get{return m_MetaData;}
			set{m_MetaData = value;}
		}

		public int Priority 
        {
			get{return m_Priority;}
			set{m_Priority = value;}
		}

		public int ExpectedDuration 
        {
			get{return m_ExpectedDuration;}
			set{m_ExpectedDuration = value;}
		}
        
        internal void Save(ArchiveX ar) 
        {
            try
            {
                // The order is ID, process ID, name, description, metadata, priority and expected
                // duration. The two IDs are 64-bit and the last two values are 32-bit, and Load
                // reads the same widths.
                ar.AddInt64(m_ID);
                ar.AddInt64(m_ProcID);
                ar.AddString(m_Name);
                ar.AddString(m_Description);
                ar.AddString(m_MetaData);
                ar.AddInt32(m_Priority);
                ar.AddInt32(m_ExpectedDuration);
            }
            catch(Exception ex)
            {
                // Any failure surfaces as a plain Exception that keeps only the message.
                throw new Exception(ex.Message);
            }
        }

        internal void Load(ArchiveX ar)
        {
            try
            {
                // The reads mirror Save exactly, so a new field has to be added at the same
                // position in both methods.
                m_ID = ar.GetInt64();
                m_ProcID = ar.GetInt64();
                m_Name = ar.GetString();
                m_Description = ar.GetString();
                m_MetaData = ar.GetString();
                m_Priority = ar.GetInt32();
                m_ExpectedDuration = ar.GetInt32();
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
