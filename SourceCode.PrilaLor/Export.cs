using System;
using System.Data.SqlClient;
using System.Collections;
using System.Xml;
using System.IO;
using SourceCode.Workflow.Runtime;

namespace SourceCode.PrilaLor
{
    /// <summary>
    /// This is the server object that each client (App Design/Manager)
    /// will populate with one or multiple process definitions and any references
    /// on which they have dependencies
    /// </summary>
    public class Export
    {

        internal ArrayList m_Items;
        private string m_Xml;

        public Export()
        {
            m_Items = new ArrayList();
        }

        ///<summary>
        /// This method is the index of the reference
        ///</summary>
        internal Reference this[int index]
        {
            get { return (Reference)m_Items[index]; }
        }

        internal int Count
        {
            get { return m_Items.Count; }
        }

        /// <summary>
        /// Reads the whole file into memory. The file must exist and be readable, or OpenRead
        /// throws and nothing is added.
        /// </summary>
        public void AddReference(string ReferencePath)
        {
            Reference oReference = new Reference();
            System.IO.FileStream fs;
            System.IO.FileInfo oFileInfo = new System.IO.FileInfo(ReferencePath);

            fs = oFileInfo.OpenRead();
            // The buffer is exactly as long as the file. A single Read call may also return
            // fewer bytes than asked for.
            byte[] data = new byte[(int)fs.Length];
            fs.Read(data, 0, (int)fs.Length);

            // data is never null at this point, so the reference is always added once the read
            // succeeds.
            if (data != null)
            {
                oReference.FileBytes = data;
                oReference.FileName = oFileInfo.Name;
                oReference.Path = ReferencePath;
                oReference.ModifiedDate = oFileInfo.LastWriteTime;
                m_Items.Add(oReference);
            }


            // The stream is only closed on success; an exception from Read leaves it open.
            fs.Close();
            oReference = null;
            fs = null;
            oFileInfo = null;
        }

        public string Xml
        {
            get { return m_Xml; }
            set { m_Xml = value; }
        }
    }

    public class Reference
    {
        private string m_Path;
        private string m_FileName;
        private byte[] m_FileBytes;
        private DateTime m_ModifiedDate;

        public Reference()
        {

        }

        ///<summary>
        /// This method sets and gets the path
        /// of the reference based on its Index.
        ///</summary>
        public string Path
        {
            get { return m_Path; }
            set { m_Path = value; }
        }

        ///<summary>
        /// This method sets and gets the name
        /// of the reference based on its Index.
        ///</summary>
        public string FileName
        {
            get { return m_FileName; }
            set { m_FileName = value; }
        }

        ///<summary>
        /// This method sets and gets the bytes
        ///</summary>
        public byte[] FileBytes
        {
            get { return m_FileBytes; }
            set { m_FileBytes = value; }
        }

        ///<summary>
        /// This method sets and gets the modified Data
        /// of the reference based on its Index.
        ///</summary>
        public System.DateTime ModifiedDate
        {
            get { return m_ModifiedDate; }
            set { m_ModifiedDate = value; }
        }
    }
}
