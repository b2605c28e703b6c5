/*
 * Holds a name and a path that are read-only from outside. They are set by the two-argument
 * constructor or by Load, and streamed through an ArchiveX as name then path.
 */
using System;
using SourceCode.Workflow.Runtime;

namespace SourceCode.PrilaLor
{
    [Serializable()]
    public class Domain
    {
        private string m_Name;
        private string m_Path;

        /// <summary>
        /// Takes the path first and the name second, the reverse of the order in which Save writes
        /// them.
        /// </summary>
        public Domain(string lPath, string lName)
        {
            m_Name = lName;
            m_Path = lPath;
        }

        /// <summary>
        /// Leaves both values null until Load fills them.
        /// </summary>
        public Domain()
        {
        }

        public string Name 
        {
			get{return m_Name;}
		}

		public string Path 
        {
			get{return m_Path;}
		}
           
        internal void Save(ArchiveX ar) 
        {
            try
            {
                ar.AddString(m_Name);
                ar.AddString(m_Path);
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        internal void Load(ArchiveX ar) 
        {
            try
            {
                m_Name = ar.GetString();
                m_Path = ar.GetString();
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
