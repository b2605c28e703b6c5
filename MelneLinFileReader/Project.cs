/*
 * Represents one project read from a file. It exposes a root process folder, working hours, code
 * modules, references, export servers, imports, destination queues, a language code and templates,
 * all read-only. Loading works as it does for Process: the static LoadFromFile overloads create an
 * empty Project, call LoadFile and throw if it returns false. One overload loads a configuration
 * through Application.LoadFile first. The file name that was loaded is exposed through FileName.
 */
using System;

namespace MelneLinFileReader
{
    public partial class Project : Super
    {
        private ProcessFolder m_ProcessFolder;
        private String m_Description;
        private WorkingHours m_WorkingHours;
        private CodeModules m_CodeModules;
        private References m_References;
        private ExportServers m_ExportServers;
        private Imports m_Imports;
        private DestinationQueues m_DestinationQueues;
        private int m_Language;
        private Template m_Template;
        private PropertyTemplate m_PropertyTemplate;

        /// <summary>
        /// Static and initially null, so one current project is shared across all instances and by
        /// other assembly code.
        /// </summary>
        internal static Project m_CurrentProject = null;
        internal String m_FileName;
        internal Boolean m_Loaded = false;

        /// <summary>
        /// The configuration is loaded before the project file, and before any Project exists; a
        /// false result from LoadFile becomes an exception.
        /// </summary>
        public static Project LoadFromFile(String FileName, String Config)
        {
            Application.LoadFile(Config);
            Project project = new Project();

            if (!project.LoadFile(FileName))
                throw new System.Exception("Unable to open file");

            return project;
        }

        /// <summary>
        /// Relies on the Application state already present, because no configuration is loaded
        /// here.
        /// </summary>
        public static Project LoadFromFile(String FileName)
        {
            Project project = new Project();

            if (!project.LoadFile(FileName))
                throw new System.Exception("Unable to open file");

            return project;
        }

        public Boolean IsLoaded
        { get { return m_Loaded; } }
        public ProcessFolder ProcessFolder
        { get { return m_ProcessFolder; } }
        public String Description
        { get { return m_Description; } }
        public String FileName
        { get { return m_FileName; } }
        public WorkingHours WorkingHours
        { get { return m_WorkingHours; } }
        public CodeModules CodeModules
        { get { return m_CodeModules; } }
        public References References
        { get { return m_References; } }
        public ExportServers ExportServers
        { get { return m_ExportServers; } }
        public Imports Imports
        { get { return m_Imports; } }
        public DestinationQueues DestinationQueues
        { get { return m_DestinationQueues; } }
        public int Language
        { get { return m_Language; } }
        public Template Template
        { get { return m_Template; } }
        public PropertyTemplate PropertyTemplate
        { get { return m_PropertyTemplate; } }
    }
}
