/*
 * Describes export servers as read-only objects. Each server carries a server name, a connection
 * string, a Windows-authentication flag and its own StringTable of entries. ExportServers is the
 * collection a Project exposes.
 */
using System;

namespace MelneLinFileReader
{
    public partial class ExportServer : Super
    {
        private String m_Server;
        private String m_ConnectionString;
        private Boolean m_WindowsAuthentication;
        private StringTable m_StringTable;

        public String Server
        { get { return m_Server; } }
        public String ConnectionString
        { get { return m_ConnectionString; } }
        public Boolean WindowsAuthentication
        { get { return m_WindowsAuthentication; } }
        public StringTable StringTable
        { get { return m_StringTable; } }
    }

    public partial class ExportServers : SuperCollection<ExportServer>
    {
        PropertyTemplate m_PropertyTemplate;

        /// <summary>
        /// The template is created here, so a newly built collection already has a non-null
        /// PropertyTemplate.
        /// </summary>
        public ExportServers()
        {
            m_PropertyTemplate = new PropertyTemplate();
        }

        public PropertyTemplate PropertyTemplate
        { get { return m_PropertyTemplate; } }
    }
}
