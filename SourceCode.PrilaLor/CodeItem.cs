/*
 * Holds one named piece of code text with a numeric ID and a type code. Save and Load write and
 * read its four fields through an ArchiveX in a fixed order that both must share.
 */
using SourceCode.Workflow.Runtime;

namespace SourceCode.PrilaLor
{
    public class CodeItem
    {
        private long m_ID;
		private string m_CodeText;
        private string m_CodeName;
        private int m_CodeType;
 
        public CodeItem()
        {
        }

		public long ID 
        {
			get{return m_ID;}
			set{m_ID = value;}
		}

		public string CodeText 
        {
			get{return m_CodeText;}
			set{m_CodeText = value;}
		}

		public string CodeName 
        {
			get{return m_CodeName;}
			set{m_CodeName = value;}
		}

		public int CodeType 
        {
			get{return m_CodeType;}
			set{m_CodeType = value;}
		}

        /// <summary>
        /// There is no try/catch here, so archive exceptions reach the caller with their original
        /// type, unlike the other Save methods in these classes.
        /// </summary>
        internal void Save(ArchiveX ar) 
        {
            ar.AddInt64(m_ID);
            ar.AddString(m_CodeText);
            ar.AddString(m_CodeName);
            ar.AddInt32(m_CodeType);
        }

        internal void Load(ArchiveX ar)
        {
            // Reads the 64-bit ID, the two strings and the 32-bit type in Save's order.
            m_ID = ar.GetInt64();
            m_CodeText = ar.GetString();
            m_CodeName = ar.GetString();
            m_CodeType = ar.GetInt32();
        }
    }
}
