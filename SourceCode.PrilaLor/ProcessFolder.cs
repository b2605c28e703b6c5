/*
 * Represents one node of a folder tree: a named folder with a primary flag, a collection of
 * subfolders and a collection of process sets. Save writes the name, the flag, the subfolder count
 * and each subfolder in turn, then the process set count and each set, so the tree goes out depth
 * first. Load reads the same sequence and rebuilds the tree by recursing into each child. For
 * example, folder A with one childless subfolder B and one set S writes A, flag, 1, B, flag, 0, 0,
 * then 1 and the record for S.
 */
using System;
using SourceCode.Workflow.Runtime;
using Microsoft.VisualBasic;

namespace SourceCode.PrilaLor
{
    /// <summary>
    /// Class that defines a process folder
    /// </summary>
    /// <remarks>
    /// </remarks>
    [Serializable]
    public class ProcessFolder
    {
        
        /// <summary>
        /// Null until assigned or until Load runs. Save treats null as an empty collection.
        /// </summary>
        private PrilaLor.ProcessFolders m_ProcessFolders;
        private PrilaLor.ProcessSets m_ProcessSets;
        private string m_FolderName;
        private bool m_PrimaryFolder;

        /// <summary>
        /// Constructor for the process folder class
        /// </summary>
        public ProcessFolder(string FolderName)
        {
            // Both collections stay null after this constructor.
            m_FolderName = FolderName;
        }
        
        public ProcessFolder()
        {
        }
        /// <summary>
        /// The subfolder collection
        /// </summary>
        public PrilaLor.ProcessFolders ProcessFolders
        {
            get{ return m_ProcessFolders; }
            set { m_ProcessFolders = value; }
        }
        /// <summary>
        /// The collection of ProcessSet objects as contained within this folder
        /// </summary>
        /// <remarks></remarks>
        public PrilaLor.ProcessSets ProcessSets
        {
            get{ return m_ProcessSets; }
            set { m_ProcessSets = value; }
        }
        /// <summary>
        /// The name of the folder
        /// </summary>
        public string FolderName
        {
            get{ return m_FolderName; }
            set { m_FolderName = value; }
        }
        /// <summary>
        /// Indicates if this folder is a primary folder
        /// </summary>
        /// <remarks>
        /// Value is set when creating the folder structure.
        /// </remarks>
        public bool PrimaryFolder
        {
            get{ return m_PrimaryFolder; }
            set { m_PrimaryFolder = value; }
        }
        internal void Save(ArchiveX ar)
        {
            try
            {
                ar.AddString(m_FolderName);
                ar.AddBool(m_PrimaryFolder);
                if (!(m_ProcessFolders is null))
                {
                    ar.AddInt32(m_ProcessFolders.Count);
                    foreach (PrilaLor.ProcessFolder oProcessFolder in m_ProcessFolders)
                    {
                        oProcessFolder.Save(ar);
                    }
                }
                else
                {
                    // Writing a zero count keeps the layout Load expects, so a missing collection
                    // reads back as an empty one.
                    ar.AddInt32(0);
                }
                if (!(m_ProcessSets is null))
                {
                    ar.AddInt32(m_ProcessSets.Count);
                    foreach (PrilaLor.ProcessSet oProcessSet in m_ProcessSets)
                    {
                        oProcessSet.Save(ar);
                    }
                }
                else
                {
                    ar.AddInt32(0);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        internal void Load(ArchiveX ar)
        {
            try
            {
                PrilaLor.ProcessFolders pf;
                PrilaLor.ProcessSets ps;
                m_FolderName = ar.GetString();
                m_PrimaryFolder = ar.GetBool();
                // New collections replace any existing ones, so anything held before Load is
                // discarded. Afterwards both collections are non-null, even when the counts are
                // zero.
                pf = new PrilaLor.ProcessFolders();
                ps = new PrilaLor.ProcessSets();
                m_ProcessFolders = pf;
                m_ProcessSets = ps;
                // The Int32 count is widened to long. A count of zero or less runs no iterations.
                long c = ar.GetInt32();
                for (long i = 1L; i <= c; i++)
                {
                    PrilaLor.ProcessFolder oProcessFolder = new PrilaLor.ProcessFolder();
                    // Each child reads its whole subtree before the next sibling, matching the
                    // depth-first order Save wrote.
                    oProcessFolder.Load(ar);
                    m_ProcessFolders.Add(oProcessFolder);
                }
                long c2 = ar.GetInt32();
                for (long i = 1L; i <= c2; i++)
                {
                    PrilaLor.ProcessSet oProcessSet = new PrilaLor.ProcessSet();
                    oProcessSet.Load(ar);
                    m_ProcessSets.Add(oProcessSet);
                }
            }
            catch (Exception ex)
            {
                // A failure at any depth reaches the caller as a plain Exception carrying only the
                // message.
                throw new Exception(ex.Message);
            }
        }
    }
}
