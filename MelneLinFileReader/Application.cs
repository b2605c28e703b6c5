/*
 * Loads one XML configuration file into static lists of property templates and templates that the
 * rest of the reader consults. LoadFile first reads the PropertyTemplates element under the root,
 * recreating every property template list and filling each from a child element of matching name,
 * then does the same for the Templates element and the eight template lists. CodeItem reads these
 * fields by its kind, so LoadFile must run before any code item asks for its templates; until then
 * the fields are null. Because the state is static, every caller sees the result of the latest
 * load.
 */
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
        /// <summary>
        /// Property template lists, each filled from the child of PropertyTemplates that shares its
        /// name and recreated on every load that finds that element.
        /// </summary>
        internal static PropertyTemplates m_Project;
        internal static PropertyTemplates m_WorkingHours;
        internal static PropertyTemplates m_ExportServers;
        internal static PropertyTemplates m_References;
        internal static PropertyTemplates m_StringTable;
        internal static PropertyTemplates m_Process;
        /// <summary>
        /// Nine of these lists are what CodeItem returns for its kinds 0 to 8; the rest are not
        /// reached through CodeItem.
        /// </summary>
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
        /// <summary>
        /// Template lists filled from the Templates element; the T prefix keeps them apart from
        /// property template lists for a section of the same name, such as m_TProcess and
        /// m_Process.
        /// </summary>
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
            // XmlDocument parses the whole file into memory before any section is read, so a parse
            // error throws before any static field changes.
            XmlDocument doc = new XmlDocument();
            // No resolver, so external DTDs and entities are not fetched while loading.
            doc.XmlResolver = null;
            doc.Load(FileName);
            // DocumentElement is the root element; its own name is never checked, so any root with
            // the right children loads.
            XmlElement documentElement = doc.DocumentElement;
            // SelectSingleNode with a bare name is an XPath child step, so only a direct child of
            // the root counts, and the first one wins when several exist.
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
            XmlNode projectNode = node.SelectSingleNode("Project");
            if (projectNode != null)
            {
                // Each list gets its own section node, so sections do not affect one another; a
                // section present but empty still reaches LoadXML.
                m_Project.LoadXML(projectNode);
            }
            XmlNode workingHoursNode = node.SelectSingleNode("WorkingHours");
            if (workingHoursNode != null)
            {
                m_WorkingHours.LoadXML(workingHoursNode);
            }
            XmlNode exportServersNode = node.SelectSingleNode("ExportServers");
            if (exportServersNode != null)
            {
                m_ExportServers.LoadXML(exportServersNode);
            }
            XmlNode referencesNode = node.SelectSingleNode("References");
            if (referencesNode != null)
            {
                m_References.LoadXML(referencesNode);
            }
            // StringTable and References are filled like any other section, though CodeItem's kind
            // mapping never returns them.
            XmlNode stringTableNode = node.SelectSingleNode("StringTable");
            if (stringTableNode != null)
            {
                m_StringTable.LoadXML(stringTableNode);
            }
            XmlNode processNode = node.SelectSingleNode("Process");
            if (processNode != null)
            {
                m_Process.LoadXML(processNode);
            }
            // Exception names a property template section here, not System.Exception; CodeItem
            // returns this list for kind 6.
            XmlNode exceptionNode = node.SelectSingleNode("Exception");
            if (exceptionNode != null)
            {
                m_Exception.LoadXML(exceptionNode);
            }
            // The four rule sections map to CodeItem kinds 1 to 4 in this order: PrecRule,
            // StartRule, DestRule, SucRule.
            XmlNode precRuleNode = node.SelectSingleNode("PrecRule");
            if (precRuleNode != null)
            {
                m_PrecRule.LoadXML(precRuleNode);
            }
            XmlNode startRuleNode = node.SelectSingleNode("StartRule");
            if (startRuleNode != null)
            {
                m_StartRule.LoadXML(startRuleNode);
            }
            XmlNode destRuleNode = node.SelectSingleNode("DestRule");
            if (destRuleNode != null)
            {
                m_DestRule.LoadXML(destRuleNode);
            }
            XmlNode sucRuleNode = node.SelectSingleNode("SucRule");
            if (sucRuleNode != null)
            {
                m_SucRule.LoadXML(sucRuleNode);
            }
            XmlNode eventNode = node.SelectSingleNode("Event");
            if (eventNode != null)
            {
                m_Event.LoadXML(eventNode);
            }
            // EventCodeItem, not Event, is the list CodeItem returns for kind 0.
            XmlNode eventCodeItemNode = node.SelectSingleNode("EventCodeItem");
            if (eventCodeItemNode != null)
            {
                m_EventCodeItem.LoadXML(eventCodeItemNode);
            }
            XmlNode lineNode = node.SelectSingleNode("Line");
            if (lineNode != null)
            {
                m_Line.LoadXML(lineNode);
            }
            // LineRule serves CodeItem kind 5, while m_Line keeps the templates of the Line
            // section itself.
            XmlNode lineRuleNode = node.SelectSingleNode("LineRule");
            if (lineRuleNode != null)
            {
                m_LineRule.LoadXML(lineRuleNode);
            }
            XmlNode dataFieldsNode = node.SelectSingleNode("DataFields");
            if (dataFieldsNode != null)
            {
                m_DataFields.LoadXML(dataFieldsNode);
            }
            XmlNode activityNode = node.SelectSingleNode("Activity");
            if (activityNode != null)
            {
                m_Activity.LoadXML(activityNode);
            }
            XmlNode codeModuleNode = node.SelectSingleNode("CodeModule");
            if (codeModuleNode != null)
            {
                m_CodeModule.LoadXML(codeModuleNode);
            }
            XmlNode importsNode = node.SelectSingleNode("Imports");
            if (importsNode != null)
            {
                m_Imports.LoadXML(importsNode);
            }
            XmlNode objectFieldsNode = node.SelectSingleNode("ObjectFields");
            if (objectFieldsNode != null)
            {
                m_ObjectFields.LoadXML(objectFieldsNode);
            }
            XmlNode xmlFieldsNode = node.SelectSingleNode("XmlFields");
            if (xmlFieldsNode != null)
            {
                m_XmlFields.LoadXML(xmlFieldsNode);
            }
            XmlNode destinationQueueNode = node.SelectSingleNode("DestinationQueue");
            if (destinationQueueNode != null)
            {
                m_DestinationQueue.LoadXML(destinationQueueNode);
            }
            XmlNode escalationNode = node.SelectSingleNode("Escalation");
            if (escalationNode != null)
            {
                m_Escalation.LoadXML(escalationNode);
            }
            // EscRule and EscAction serve CodeItem kinds 7 and 8.
            XmlNode escRuleNode = node.SelectSingleNode("EscRule");
            if (escRuleNode != null)
            {
                m_EscRule.LoadXML(escRuleNode);
            }
            XmlNode escActionNode = node.SelectSingleNode("EscAction");
            if (escActionNode != null)
            {
                m_EscAction.LoadXML(escActionNode);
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
            // A false return here still leaves every property template list freshly loaded from
            // this file, so a caller cannot treat false as meaning nothing changed.
            if (node == null)
            {
                return false;
            }
            // Solution is the one template list with no section of the same name under
            // PropertyTemplates.
            XmlNode solutionTemplatesNode = node.SelectSingleNode("Solution");
            if (solutionTemplatesNode != null)
            {
                m_TSolution.LoadXML(solutionTemplatesNode);
            }
            XmlNode projectTemplatesNode = node.SelectSingleNode("Project");
            if (projectTemplatesNode != null)
            {
                m_TProject.LoadXML(projectTemplatesNode);
            }
            XmlNode processTemplatesNode = node.SelectSingleNode("Process");
            if (processTemplatesNode != null)
            {
                m_TProcess.LoadXML(processTemplatesNode);
            }
            XmlNode codeModuleTemplatesNode = node.SelectSingleNode("CodeModule");
            if (codeModuleTemplatesNode != null)
            {
                m_TCodeModule.LoadXML(codeModuleTemplatesNode);
            }
            XmlNode activityTemplatesNode = node.SelectSingleNode("Activity");
            if (activityTemplatesNode != null)
            {
                m_TActivity.LoadXML(activityTemplatesNode);
            }
            // Line is read before Event here, unlike the field order; each lookup is independent,
            // so the order has no effect.
            XmlNode lineTemplatesNode = node.SelectSingleNode("Line");
            if (lineTemplatesNode != null)
            {
                m_TLine.LoadXML(lineTemplatesNode);
            }
            XmlNode eventTemplatesNode = node.SelectSingleNode("Event");
            if (eventTemplatesNode != null)
            {
                m_TEvent.LoadXML(eventTemplatesNode);
            }
            XmlNode escalationTemplatesNode = node.SelectSingleNode("Escalation");
            if (escalationTemplatesNode != null)
            {
                // Template.GetDefinition can look entries up in any of these lists by Type once
                // they are filled.
                m_TEscalation.LoadXML(escalationTemplatesNode);
            }
            // True only when both sections exist, even if every subsection was absent.
            return true;
        }
    }
}
