namespace MelneLinFileReader
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml;

    /// <summary>
    /// Holds the loaded template configuration in static fields shared by all readers; loading
    /// again replaces them all.
    /// </summary>
    internal class Application
    {
        internal static PropertyTemplates m_Project;
        internal static PropertyTemplates m_WorkingHours;
        internal static PropertyTemplates m_ExportServers;
        internal static PropertyTemplates m_References;
        internal static PropertyTemplates m_StringTable;
        internal static PropertyTemplates m_Process;
        internal static PropertyTemplates m_Exception;
        internal static PropertyTemplates m_PrecRule;
        internal static PropertyTemplates m_StartRule;
        internal static PropertyTemplates m_DestRule;
        internal static PropertyTemplates m_SucRule;
        internal static PropertyTemplates m_Event;
        internal static PropertyTemplates m_EventCodeItem;
        internal static PropertyTemplates m_Line;
        internal static PropertyTemplates m_LineRule;
        internal static PropertyTemplates m_DataFields;
        internal static PropertyTemplates m_Activity;
        internal static PropertyTemplates m_CodeModule;
        internal static PropertyTemplates m_Imports;
        internal static PropertyTemplates m_ObjectFields;
        internal static PropertyTemplates m_XmlFields;
        internal static PropertyTemplates m_DestinationQueue;
        internal static PropertyTemplates m_Escalation;
        internal static PropertyTemplates m_EscRule;
        internal static PropertyTemplates m_EscAction;
        internal static Templates m_TSolution;
        internal static Templates m_TProject;
        internal static Templates m_TProcess;
        internal static Templates m_TCodeModule;
        internal static Templates m_TActivity;
        internal static Templates m_TEvent;
        internal static Templates m_TLine;
        internal static Templates m_TEscalation;

        /// <summary>
        /// Reads the configuration file and fills every static list. Returns false when the
        /// PropertyTemplates or Templates section is missing. A missing file or malformed XML
        /// throws from Load.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool LoadFile(string FileName)
        {
            XmlDocument doc = new XmlDocument();
            // No resolver, so external DTDs and entities are not fetched while loading.
            doc.XmlResolver = null;
            doc.Load(FileName);
            XmlElement documentElement = doc.DocumentElement;
            XmlNode node = documentElement.SelectSingleNode("PropertyTemplates");
            // Returning here leaves the earlier static lists in place, since none has been
            // recreated yet.
            if (node == null)
            {
                return false;
            }
            // All lists are created before any section is read, so a missing subsection leaves an
            // empty list rather than null for CodeItem lookups.
            m_Project = new PropertyTemplates();
            m_WorkingHours = new PropertyTemplates();
            m_ExportServers = new PropertyTemplates();
            m_References = new PropertyTemplates();
            m_StringTable = new PropertyTemplates();
            m_Process = new PropertyTemplates();
            m_Exception = new PropertyTemplates();
            m_PrecRule = new PropertyTemplates();
            m_StartRule = new PropertyTemplates();
            m_DestRule = new PropertyTemplates();
            m_SucRule = new PropertyTemplates();
            m_Event = new PropertyTemplates();
            m_EventCodeItem = new PropertyTemplates();
            m_Line = new PropertyTemplates();
            m_LineRule = new PropertyTemplates();
            m_DataFields = new PropertyTemplates();
            m_Activity = new PropertyTemplates();
            m_CodeModule = new PropertyTemplates();
            m_Imports = new PropertyTemplates();
            m_ObjectFields = new PropertyTemplates();
            m_XmlFields = new PropertyTemplates();
            m_DestinationQueue = new PropertyTemplates();
            m_Escalation = new PropertyTemplates();
            m_EscRule = new PropertyTemplates();
            m_EscAction = new PropertyTemplates();
            // Each subsection is optional; only the first element with a given name is read.
            XmlNode node2 = node.SelectSingleNode("Project");
            if (node2 != null)
            {
                m_Project.LoadXML(node2);
            }
            XmlNode node3 = node.SelectSingleNode("WorkingHours");
            if (node3 != null)
            {
                m_WorkingHours.LoadXML(node3);
            }
            XmlNode node4 = node.SelectSingleNode("ExportServers");
            if (node4 != null)
            {
                m_ExportServers.LoadXML(node4);
            }
            XmlNode node5 = node.SelectSingleNode("References");
            if (node5 != null)
            {
                m_References.LoadXML(node5);
            }
            XmlNode node6 = node.SelectSingleNode("StringTable");
            if (node6 != null)
            {
                m_StringTable.LoadXML(node6);
            }
            XmlNode node7 = node.SelectSingleNode("Process");
            if (node7 != null)
            {
                m_Process.LoadXML(node7);
            }
            XmlNode node8 = node.SelectSingleNode("Exception");
            if (node8 != null)
            {
                m_Exception.LoadXML(node8);
            }
            XmlNode node9 = node.SelectSingleNode("PrecRule");
            if (node9 != null)
            {
                m_PrecRule.LoadXML(node9);
            }
            XmlNode node10 = node.SelectSingleNode("StartRule");
            if (node10 != null)
            {
                m_StartRule.LoadXML(node10);
            }
            XmlNode node11 = node.SelectSingleNode("DestRule");
            if (node11 != null)
            {
                m_DestRule.LoadXML(node11);
            }
            XmlNode node12 = node.SelectSingleNode("SucRule");
            if (node12 != null)
            {
                m_SucRule.LoadXML(node12);
            }
            XmlNode node13 = node.SelectSingleNode("Event");
            if (node13 != null)
            {
                m_Event.LoadXML(node13);
            }
            XmlNode node14 = node.SelectSingleNode("EventCodeItem");
            if (node14 != null)
            {
                m_EventCodeItem.LoadXML(node14);
            }
            XmlNode node15 = node.SelectSingleNode("Line");
            if (node15 != null)
            {
                m_Line.LoadXML(node15);
            }
            XmlNode node16 = node.SelectSingleNode("LineRule");
            if (node16 != null)
            {
                m_LineRule.LoadXML(node16);
            }
            XmlNode node17 = node.SelectSingleNode("DataFields");
            if (node17 != null)
            {
                m_DataFields.LoadXML(node17);
            }
            XmlNode node18 = node.SelectSingleNode("Activity");
            if (node18 != null)
            {
                m_Activity.LoadXML(node18);
            }
            XmlNode node19 = node.SelectSingleNode("CodeModule");
            if (node19 != null)
            {
                m_CodeModule.LoadXML(node19);
            }
            XmlNode node20 = node.SelectSingleNode("Imports");
            if (node20 != null)
            {
                m_Imports.LoadXML(node20);
            }
            XmlNode node21 = node.SelectSingleNode("ObjectFields");
            if (node21 != null)
            {
                m_ObjectFields.LoadXML(node21);
            }
            XmlNode node22 = node.SelectSingleNode("XmlFields");
            if (node22 != null)
            {
                m_XmlFields.LoadXML(node22);
            }
            XmlNode node23 = node.SelectSingleNode("DestinationQueue");
            if (node23 != null)
            {
                m_DestinationQueue.LoadXML(node23);
            }
            XmlNode node24 = node.SelectSingleNode("Escalation");
            if (node24 != null)
            {
                m_Escalation.LoadXML(node24);
            }
            XmlNode node25 = node.SelectSingleNode("EscRule");
            if (node25 != null)
            {
                m_EscRule.LoadXML(node25);
            }
            XmlNode node26 = node.SelectSingleNode("EscAction");
            if (node26 != null)
            {
                m_EscAction.LoadXML(node26);
            }
            // Template lists are created before the Templates check, so after a false return here
            // they exist but are empty.
            m_TSolution = new Templates();
            m_TProject = new Templates();
            m_TProcess = new Templates();
            m_TCodeModule = new Templates();
            m_TActivity = new Templates();
            m_TEvent = new Templates();
            m_TLine = new Templates();
            m_TEscalation = new Templates();
            // Sections are looked up under the root; Project, Process, Activity, Line, Event and
            // Escalation names repeat here with a separate meaning.
            node = documentElement.SelectSingleNode("Templates");
            if (node == null)
            {
                return false;
            }
            XmlNode node27 = node.SelectSingleNode("Solution");
            if (node27 != null)
            {
                m_TSolution.LoadXML(node27);
            }
            XmlNode node28 = node.SelectSingleNode("Project");
            if (node28 != null)
            {
                m_TProject.LoadXML(node28);
            }
            XmlNode node29 = node.SelectSingleNode("Process");
            if (node29 != null)
            {
                m_TProcess.LoadXML(node29);
            }
            XmlNode node30 = node.SelectSingleNode("CodeModule");
            if (node30 != null)
            {
                m_TCodeModule.LoadXML(node30);
            }
            XmlNode node31 = node.SelectSingleNode("Activity");
            if (node31 != null)
            {
                m_TActivity.LoadXML(node31);
            }
            XmlNode node32 = node.SelectSingleNode("Line");
            if (node32 != null)
            {
                m_TLine.LoadXML(node32);
            }
            XmlNode node33 = node.SelectSingleNode("Event");
            if (node33 != null)
            {
                m_TEvent.LoadXML(node33);
            }
            XmlNode node34 = node.SelectSingleNode("Escalation");
            if (node34 != null)
            {
                m_TEscalation.LoadXML(node34);
            }
            // True only when both sections exist, even if every subsection was absent.
            return true;
        }
    }
}
