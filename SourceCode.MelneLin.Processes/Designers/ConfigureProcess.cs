using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Common.WorkflowIntegration;
using SourceCode.Workflow.Design.SharePoint.Events;
using SourceCode.Workflow.Design.SharePoint.WorkflowIntegration.Process;

namespace SourceCode.Workflow.Design
{
    /// <summary>Adds to a new SharePoint process the XML fields carrying what SharePoint hands the workflow.</summary>
    public class ConfigureProcess
    {
        /// <summary>
        /// The item the SharePoint workflow runs on (site, list, item); when the initiation form
        /// opens by default, also the data entered in it.
        /// </summary>
        public void AddProcessXmlField(Process process, WFIntegrationPropertyWizardDefinition definition)
        {
            List<string> elements = new List<string> { "SiteURL", "ListName", "ListItemID" };
            if (definition.AssociationForm.DefaultFormType == DefaultFormTypes.Initiation)
                elements.Add("InitiationData");
            Add(process, "WorkflowIntegration", elements);
        }

        /// <summary>The SharePoint event that started the process: site, list, item and event.</summary>
        public void AddProcessXmlFields(Process process, EventsPropertyWizardDefinition definition)
        {
            Add(process, "SharePointEvent", new[] { "SiteURL", "ListName", "ListItemID", "EventType" });
        }

        /// <summary>An XML field of the name with a schema of text elements, unless the process has one of that name.</summary>
        private static void Add(Process process, string name, IEnumerable<string> elements)
        {
            if (process.XmlFields.Contains(name))
                return;
            XNamespace xs = "http://www.w3.org/2001/XMLSchema";
            XElement schema = new XElement(xs + "schema", new XAttribute(XNamespace.Xmlns + "xs", xs.NamespaceName),
                new XElement(xs + "element", new XAttribute("name", name),
                    new XElement(xs + "complexType", new XElement(xs + "sequence",
                        elements.Select(e => new XElement(xs + "element", new XAttribute("name", e), new XAttribute("type", "xs:string")))))));
            process.XmlFields.Add(new XmlField(name, schema.ToString()) { Value = new XElement(name, elements.Select(e => new XElement(e))).ToString() });
        }
    }
}
