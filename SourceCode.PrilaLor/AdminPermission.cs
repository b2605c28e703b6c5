/*
 * Holds one user's admin, export and impersonation flags and streams them through an ArchiveX. The
 * impersonation flag is present only when the archive version is 10 or above. Save and Load test
 * the same version, so a record written at one version must be read at that version.
 */
using System;
using SourceCode.Workflow.Runtime;

namespace SourceCode.PrilaLor
{
    [Serializable()]
    public class AdminPermission
    {
        private string m_UserName;
        private bool m_Admin;
        private bool m_Export;
        private bool m_CanImpersonate;
     
        public AdminPermission()
        {
        }

        public string UserName 
        {
			get{return m_UserName;}
			set{m_UserName = value;}
		}

		public bool Admin 
        {
			get{return m_Admin;}
			set{m_Admin = value;}
		}

		public bool Export
        {
			get{return m_Export;}
			set{m_Export = value;}
		}

        public bool CanImpersonate 
        {
			get{return m_CanImpersonate;}
			set{m_CanImpersonate = value;}
		}

        internal void Save(ArchiveX ar) 
        {
            try
            {
                ar.AddString(m_UserName);
                ar.AddBool(m_Admin);
                ar.AddBool(m_Export);
                // For example, when Version converts to 9, only the name and two flags are
                // written; at 10, the fourth value follows. If Version cannot be converted to a
                // number, the conversion exception is rewrapped below.
                if(Convert.ToInt32(ar.Version) >= 10)
                    ar.AddBool(m_CanImpersonate);
            }
            catch(Exception ex)
            {
                // Callers get a plain Exception that carries only the message.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// The CanImpersonate flag is read only when the archive Version converts to 10 or more.
        /// Otherwise it keeps its default, false.
        /// </summary>
        internal void Load(ArchiveX ar) 
        {
            try
            {
                m_UserName = ar.GetString();
                m_Admin = ar.GetBool();
                m_Export = ar.GetBool();
                if (Convert.ToInt32(ar.Version) >= 10)
                    m_CanImpersonate = ar.GetBool();
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
