/*
 * Describes one XML field of an activity: its IDs, display and audit flags, an untyped initial
 * value, metadata, schema and XSL text, a scope flag and a category. The constructor sets every
 * string to empty and every flag to false, while the IDs start at zero and the initial value
 * starts at null. Save and Load stream the twelve fields through an ArchiveX in one fixed order.
 * The two methods must stay in step, or later values are read from the wrong position.
 */
using System;
using SourceCode.Workflow.Runtime;

namespace SourceCode.PrilaLor
{
    [Serializable()]
    public class ActivityXmlField
    {
        private int m_ProcID;
        private int m_ActID;
        private string m_Name;
        private bool m_Hidden;
        private bool m_Audit;
        private bool m_Ondemand;
        private object m_Initialvalue;
        private string m_MetaData;
        private string m_Schema;
        private string m_Xsl;
        private bool m_GlobalScope;
        private string m_Category;
              
        public ActivityXmlField()
        {
            m_Name = "";
            m_Hidden = false;
            m_Audit = false;
            m_Ondemand = false;
            m_MetaData = "";
            m_Schema = "";
            m_Xsl = "";
            m_GlobalScope = false;
            m_Category = "";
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
		
        public string Schema 
        {
            get{return m_Schema;}
            set{m_Schema = value;}
        }
		
        public string Xsl 
        {
            get{return m_Xsl;}
            set{m_Xsl = value;}
        }
		
        public bool GlobalScope 
        {
            get{return m_GlobalScope;}
            set{m_GlobalScope = value;}
        }
		
        public string Category 
        {
            get{return m_Category;}
            set{m_Category = value;}
        }

        internal void Save(ArchiveX ar)
        {
            try
            {
                // Unlike ActivityDataField, no type code is written here, and the schema, XSL and
                // category follow the metadata. The two record layouts therefore differ, and each
                // kind must be read by its own Load.
                ar.AddInt32(m_ProcID);
                ar.AddInt32(m_ActID);
                ar.AddString(m_Name);
                ar.AddBool(m_Hidden);
                ar.AddBool(m_Audit);
                ar.AddBool(m_Ondemand);
                // The initial value goes through AddObject, the only untyped write in the record,
                // and GetObject reads it back at the same position.
                ar.AddObject(m_Initialvalue);
                ar.AddString(m_MetaData);
                ar.AddString(m_Schema);
                ar.AddString(m_Xsl);
                ar.AddBool(m_GlobalScope);
                ar.AddString(m_Category);
            }
            catch(Exception ex)
            {
                // Any failure is rethrown as a plain Exception that holds only the message.
                throw new Exception(ex.Message);
            }
        }

        internal void Load(ArchiveX ar) 
        {
            try
            {
                // The reads mirror Save: two 32-bit IDs, the name, three flags, the initial value,
                // metadata, schema, XSL, the scope flag, then the category last.
                m_ProcID = ar.GetInt32();
                m_ActID = ar.GetInt32();
                m_Name = ar.GetString();
                m_Hidden = ar.GetBool();
                m_Audit = ar.GetBool();
                m_Ondemand = ar.GetBool();
                m_Initialvalue = ar.GetObject();
                m_MetaData = ar.GetString();
                m_Schema = ar.GetString();
                m_Xsl = ar.GetString();
                m_GlobalScope = ar.GetBool();
                m_Category = ar.GetString();
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
