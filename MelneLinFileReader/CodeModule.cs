/*
 * Represents a code module read from a file, exposing its description, code, template, property
 * template and file name once read. LoadFromFile is the entry point: it creates an empty module
 * and asks LoadFile to fill it.
 */
namespace MelneLinFileReader
{
    using System;
    using System.Runtime.InteropServices;

    public partial class CodeModule : Super
    {
        private string m_Description;
        private string m_Code;
        private Template m_Template;
        private PropertyTemplate m_PropertyTemplate;
        internal string m_FileName;
        internal bool m_Loaded;

        public static CodeModule LoadFromFile(string FileName)
        {
            CodeModule result = new CodeModule();
            // Throws a general Exception when LoadFile returns false, so callers get either a
            // filled module or an exception, never the failed instance.
            if (!result.LoadFile(FileName))
            {
                throw new Exception("Unable to open file");
            }
            return result;
        }

        public bool IsLoaded
        {
            // Marshals the bool as a single byte for interop callers.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_Loaded;
            }
        }

        public string Description
        {
            get
            {
                return this.m_Description;
            }
        }

        public string FileName
        {
            get
            {
                return this.m_FileName;
            }
        }

        public string Code
        {
            get
            {
                return this.m_Code;
            }
        }

        public Template Template
        {
            get
            {
                return this.m_Template;
            }
        }

        public PropertyTemplate PropertyTemplate
        {
            get
            {
                return this.m_PropertyTemplate;
            }
        }
    }
}
