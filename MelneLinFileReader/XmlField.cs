/*
 * Holds one XML field as read-only state: schema and XSL text, metadata and the Hidden, Audit and
 * OnDemand flags, each returned by a plain getter.
 */
namespace MelneLinFileReader
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// XML field carrying a schema and XSL text along with the same flags as data fields.
    /// </summary>
    public partial class XmlField : Super
    {
        /// <summary>
        /// Unlike DataField, there is no type code or value; the content is described only by the
        /// schema text.
        /// </summary>
        private string m_Schema;
        private string m_MetaData;
        private bool m_Hidden;
        private bool m_Audit;
        private bool m_OnDemand;
        /// <summary>
        /// Xsl is declared last but is just another string; it may be null when nothing set it.
        /// </summary>
        private string m_Xsl;

        public string Schema
        {
            get
            {
                return this.m_Schema;
            }
        }

        public string MetaData
        {
            get
            {
                return this.m_MetaData;
            }
        }

        public bool Hidden
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_Hidden;
            }
        }

        public bool Audit
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_Audit;
            }
        }

        public bool OnDemand
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_OnDemand;
            }
        }

        public string Xsl
        {
            get
            {
                return this.m_Xsl;
            }
        }
    }
}
