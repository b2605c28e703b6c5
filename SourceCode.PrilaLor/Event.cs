/*
 * Holds one event's numeric IDs, three text values, four integer settings, a transaction flag and
 * two GUIDs, and writes them to or reads them from an ArchiveX stream. Save writes thirteen values
 * and Load reads the same thirteen in the same order. There is no version test, so a change to one
 * method needs the same change to the other.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SourceCode.Workflow.Runtime;

namespace SourceCode.PrilaLor
{
    public class Event
    {
        private long m_ID;
        private long m_ProcID;
        private long m_ActID;
        private string m_Name;
        private string m_Description;
        private string m_MetaData;
        private int m_Priority;
        private int m_ExpectedDuration;
        private int m_Pos;
        private int m_Type;
        private bool m_UseTran;
        private System.Guid m_Code;
        private System.Guid m_Excep;

        public Event()
        {
        }

        public long ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public long ProcID
        {
            get { return m_ProcID; }
            set { m_ProcID = value; }
        }

        public long ActID
        {
            get { return m_ActID; }
            set { m_ActID = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public string Metadata
        {
            get { return m_MetaData; }
            set { m_MetaData = value; }
        }

        public int Priority
        {
            get { return m_Priority; }
            set { m_Priority = value; }
        }

        public int ExpectedDuration
        {
            get { return m_ExpectedDuration; }
            set { m_ExpectedDuration = value; }
        }

        public int Pos
        {
            get { return m_Pos; }
            set { m_Pos = value; }
        }

        public int Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public bool UseTran
        {
            get { return m_UseTran; }
            set { m_UseTran = value; }
        }

        public System.Guid Code
        {
            get { return m_Code; }
            set { m_Code = value; }
        }

        public System.Guid Excep
        {
            get { return m_Excep; }
            set { m_Excep = value; }
        }


        /// <summary>
        /// The order is three Int64 IDs, three strings, four Int32 values, one bool, then the two
        /// GUIDs. Any failure is rethrown as a plain Exception that keeps only the message.
        /// </summary>
        internal void Save(ArchiveX ar)
        {
            try
            {
                ar.AddInt64(m_ID);
                ar.AddInt64(m_ProcID);
                ar.AddInt64(m_ActID);
                ar.AddString(m_Name);
                ar.AddString(m_Description);
                ar.AddString(m_MetaData);
                ar.AddInt32(m_Priority);
                ar.AddInt32(m_ExpectedDuration);
                ar.AddInt32(m_Pos);
                ar.AddInt32(m_Type);
                ar.AddBool(m_UseTran);
                ar.AddGuid(m_Code);
                ar.AddGuid(m_Excep);
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message));
            }
        }

        /// <summary>
        /// Reads back the layout Save writes; if the stream was written with a different layout,
        /// every later value lands in the wrong field.
        /// </summary>
        internal void Load(ArchiveX ar)
        {
            try
            {
                this.m_ID = ar.GetInt64();
                this.m_ProcID = ar.GetInt64();
                this.m_ActID = ar.GetInt64();
                this.m_Name = ar.GetString();
                this.m_Description = ar.GetString();
                this.m_MetaData = ar.GetString();
                this.m_Priority = ar.GetInt32();
                this.m_ExpectedDuration = ar.GetInt32();
                this.m_Pos = ar.GetInt32();
                this.m_Type = ar.GetInt32();
                this.m_UseTran = ar.GetBool();
                this.m_Code = ar.GetGuid();
                this.m_Excep = ar.GetGuid();
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message));
            }
        }
    }
}
