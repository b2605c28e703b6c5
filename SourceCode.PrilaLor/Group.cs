/*
 * Holds a group's name, description and process set permissions, and writes the name and
 * description to an ArchiveX and reads them back. LoadPermissions fetches the permissions by a
 * late-bound call to GetGroupPermissions on whatever manager object is passed, keyed by the name,
 * so Name must be set first. Save and Load move only the name and then the description, so
 * permissions do not travel through the archive and must be fetched again after Load.
 */
using System;

using SourceCode.Workflow.Runtime;
using Microsoft.VisualBasic.CompilerServices;
using SourceCode.PrilaLor;
namespace SourceCode.PrilaLor
{
    /// <summary>
    /// Class to represent K2 Groups
    /// </summary>
    /// <remarks>
    /// </remarks>
    [Serializable]
    public class Group
    {
        private string m_Name;
        private string m_Description;
        private Permissions m_Permissions;
        /// <summary>
        /// Name of the group
        /// </summary>
        public string Name
        {
            get{ return m_Name; }
            set { m_Name = value; }
        }
        /// <summary>
        /// Description of the group
        /// </summary>
        public string Description
        {
            get{ return m_Description; }
            set { m_Description = value; }
        }
        /// <summary>
        /// The process set permissions for this group
        /// </summary>
        public Permissions Permissions
        {
            get{ return m_Permissions; }
            set { m_Permissions = value; }
        }
        /// <summary>
        /// This function loads the process set permissions for this group
        /// </summary>
        public void LoadPermissions(object oK2Manager)
        {
            try
            {
                ArchiveX ar = new ArchiveX();
                // With a null or empty name nothing is fetched, and any permissions already held
                // stay as they were.
                if (!string.IsNullOrEmpty(m_Name))
                {
                    Permissions oPermissions = new Permissions();
                    object[] args = new object[] { m_Name };
                    bool[] copyBack = new bool[] { true };
                    // The name goes in a one-element array with copyBack set, so the call may
                    // write back a changed name, which is then converted to a string and stored.
                    object result = NewLateBinding.LateGet(oK2Manager, null, "GetGroupPermissions", args, null, null, copyBack);
                    if (copyBack[0])
                    {
                        m_Name = (string)Conversions.ChangeType(args[0], typeof(string));
                    }
                    oPermissions = (Permissions)result;
                    // A null result keeps the earlier permissions instead of clearing them.
                    if (!(oPermissions is null))
                    {
                        m_Permissions = oPermissions;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a result that is not a Permissions object, surfaces as a
                // plain Exception with only the original message.
                throw new Exception(ex.Message);
            }
        }
        public void Save(ArchiveX ar)
        {
            try
            {
                // The order must match Load: name first, then description.
                ar.AddString(m_Name);
                ar.AddString(m_Description);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        public void Load(ArchiveX ar)
        {
            try
            {
            Permissions oPermissions = new Permissions();
                m_Name = ar.GetString();
                m_Description = ar.GetString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
