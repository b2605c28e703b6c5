/*
 * Represents one user as a name, description, email address and permissions object.
 * LoadPermissions fills the permissions by asking a caller-supplied manager object for them by
 * user name. Save and Load move only the name, description and email through an ArchiveX, so
 * permissions are not carried in the archive. Load must read the values in the same order Save
 * wrote them.
 */
using System;
using SRC = SourceCode.Workflow.Runtime;

namespace SourceCode.PrilaLor
{
    // User class that imitates a K2 User object from Runtime Service
    [Serializable]
	public class User
    {
        // User Properties
        private string m_Name;
        private string m_Description;
        private string m_EmailAddress;
        private Permissions m_Permissions;

		#region "Construction"
		public User()
        {
        }
        #endregion

		#region "Properties"

		public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }
        public string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                m_Description = value;
            }
        }
        public string EmailAddress
        {
            get
            {
                return m_EmailAddress;
            }
            set
            {
                m_EmailAddress = value;
            }
        }

        public Permissions Permissions
        {
            get
            {
                return m_Permissions;
            }
            set
            {
                m_Permissions = value;
            }
        }
        #endregion

		#region "Methods"

		public void LoadPermissions(object oK2Manager)
        {
            try
            {
                // A null or empty name skips the lookup, so any permissions already held stay in
                // place.
                if ((m_Name ?? "") != "")
                {
                    Permissions oPermissions = new Permissions();
                    // The method is found by name at run time, so any object exposing a
                    // GetUserPermissions method that takes the name and returns Permissions can
                    // serve as the manager; if it has no such method, the call throws.
                    oPermissions = (Permissions)oK2Manager.GetType().InvokeMember("GetUserPermissions", System.Reflection.BindingFlags.InvokeMethod, null, oK2Manager, new object[] { (m_Name) });
                    // A null result leaves the earlier permissions untouched rather than clearing
                    // them.
                    if (!(oPermissions == null))
                    {
                        m_Permissions = oPermissions;
                    }
                }
            }
            catch (Exception ex)
            {
                Exception ex1 = ex;
                // Callers get a plain Exception carrying only the inner message, not the original
                // exception type.
                throw new Exception(ex1.Message);
            }
        }

        internal void Save(SRC.ArchiveX ar)
        {
            try
            {
                // The field order here defines the archive layout that Load reads back.
                ar.AddString(m_Name);
                ar.AddString(m_Description);
                ar.AddString(m_EmailAddress);
            }
            catch (Exception ex)
            {
                Exception ex1 = ex;
                throw new Exception(ex1.Message);
            }
        }

        internal void Load(SRC.ArchiveX ar)
        {
            try
            {
                Permissions oPermissions = new Permissions();
                Permissions oPermissions1 = m_Permissions;
                // Reads the three strings in the order Save wrote them; permissions are not read
                // and keep their current value.
                m_Name = ar.GetString();
                m_Description = ar.GetString();
                m_EmailAddress = ar.GetString();
            }
            catch (Exception ex)
            {
                Exception ex1 = ex;
                throw new Exception(ex1.Message);
            }
        }
		#endregion
	}
}
