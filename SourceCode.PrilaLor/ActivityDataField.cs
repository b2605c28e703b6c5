/*
 * Describes one data field attached to an activity, with flags, a numeric type code and an untyped
 * initial value, and streams it to and from an ArchiveX in a fixed order. The constructor sets the
 * name and metadata to empty rather than null and sets every flag to false. The IDs and the type
 * start at zero and the initial value starts at null. Save and Load must list the same fields in
 * the same order and widths.
 */
using System;
using SourceCode.Workflow.Runtime;

namespace SourceCode.PrilaLor
{
    [Serializable()]
    public class ActivityDataField
    {
        private int m_ProcID;
        private int m_ActID;
        private string m_Name;
        private bool m_Hidden;
        private bool m_Audit;
        private bool m_Ondemand;
        private int m_Type;
        private object m_Initialvalue;
        private string m_MetaData;
        private bool m_GlobalScope;

        public ActivityDataField()
        {
            m_Name = "";
            m_Hidden = false;
            m_Audit = false;
            m_Ondemand = false;
            m_MetaData = "";
            m_GlobalScope = false;
        }

        public int ProcID 
        {
            get{return m_ProcID;}
            set{m_ProcID = value;}
        }

        public int ActID 
        {
            get{return m_ActID;}
            set{m_ActID = value;}
        }

        public string Name 
        {
            get{return m_Name;}
            set{m_Name = value;}
        }

        public bool Hidden 
        {
            get{return m_Hidden;}
            set{m_Hidden = value;}
        }

        public bool Audit 
        {
            get{return m_Audit;}
            set{m_Audit = value;}
        }

        public bool OnDemand
        {
            get{return m_Ondemand;}
            set{m_Ondemand = value;}
        }

        public int Type 
        {
            get{return m_Type;}
            set{m_Type = value;}
        }

        public object InitialValue 
        {
            get{return m_Initialvalue;}
            set{m_Initialvalue = value;}
        }

        public string MetaData 
        {
            get{return m_MetaData;}
            set{m_MetaData = value;}
        }

        public bool GlobalScope 
        {
            get{return m_GlobalScope;}
            set{m_GlobalScope = value;}
        }

        internal void Save(ArchiveX ar) 
        {
            try
            {
                ar.AddInt32(m_ProcID);
                ar.AddInt32(m_ActID);
                ar.AddString(m_Name);
                ar.AddBool(m_Hidden);
                ar.AddBool(m_Audit);
                ar.AddBool(m_Ondemand);
                // Type is held as an int but stored in 16 bits. The checked cast throws
                // OverflowException for values outside -32768..32767, for example 40000, and the
                // catch below rewraps that exception with only its message.
                ar.AddInt16(checked((short)m_Type));
                ar.AddObject(m_Initialvalue);
                ar.AddString(m_MetaData);
                ar.AddBool(m_GlobalScope);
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
                // The reads follow Save's order: two 32-bit IDs, the name, three flags, the 16-bit
                // type, the initial value, the metadata and the scope flag.
                m_ProcID = ar.GetInt32();
                m_ActID = ar.GetInt32();
                m_Name = ar.GetString();
                m_Hidden = ar.GetBool();
                m_Audit = ar.GetBool();
                m_Ondemand = ar.GetBool();
                // The 16-bit value read here widens back to int, so any Type that passed the
                // checked cast in Save comes back unchanged.
                m_Type = ar.GetInt16();
                m_Initialvalue = ar.GetObject();
                m_MetaData = ar.GetString();
                m_GlobalScope = ar.GetBool();
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
