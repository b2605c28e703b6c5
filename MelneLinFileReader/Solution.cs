/*
 * Top-level container that holds a name, a file name and a collection of projects. Unlike the
 * other models it does not derive from Super.
 */
using System;

namespace MelneLinFileReader
{
    public partial class Solution
    {
        private int m_FileVersion;
        private String m_Name;
        private Projects m_Projects;

        internal static Solution m_CurrentSolution = null;
        internal String m_FileName;

        /// <summary>
        /// Projects is created here, so the Projects property returns a collection even before
        /// anything is loaded.
        /// </summary>
        public Solution()
        {
            m_Projects = new Projects();
        }

        /// <summary>
        /// Loads the configuration first, then hands the file to the one-argument overload.
        /// </summary>
        public static Solution LoadFromFile(String FileName, String Config)
        {
            Application.LoadFile(Config);
            return LoadFromFile(FileName);
        }

        public String Name
        { get { return m_Name; } }
        public String FileName
        { get { return m_FileName; } }
        public Projects Projects
        { get { return m_Projects; } }
    }
}
