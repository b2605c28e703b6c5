using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SourceCode.Workflow.ItemReferences.Base;

namespace SourceCode.Workflow.ItemReferences.SmartObjectItem
{
    /// <summary>The SmartObject method an item reference reads its item with, and the kinds of object the item is.</summary>
    public class SOMethod
    {
        public string ObjectName { get; set; }
        public string MethodName { get; set; }
        /// <summary>The kind of method ("read", "list", ...).</summary>
        public string MethodType { get; set; }
        /// <summary>An objectTypes element with one type element per kind (List, Document, ...).</summary>
        public XElement ObjectTypes { get; set; }
    }

    /// <summary>The settings of a SmartObject item reference, kept as &lt;settings&gt;&lt;method .../&gt;&lt;/settings&gt;.</summary>
    public class SOSettings
    {
        public SOMethod Method { get; set; }

        internal string GetXml()
        {
            XElement method = Method == null ? null : new XElement("method", new XAttribute("objectName", Method.ObjectName ?? ""), new XAttribute("methodName", Method.MethodName ?? ""),
                new XAttribute("methodType", Method.MethodType ?? ""), Method.ObjectTypes);
            return new XElement("settings", method).ToString(SaveOptions.DisableFormatting);
        }

        internal static SOSettings Parse(Settings settings)
        {
            XElement method = (settings.Elements ?? new XElement[0]).FirstOrDefault(e => e.Name.LocalName == "method");
            return new SOSettings
            {
                Method = method == null ? null : new SOMethod
                {
                    ObjectName = (string)method.Attribute("objectName"), MethodName = (string)method.Attribute("methodName"),
                    MethodType = (string)method.Attribute("methodType"), ObjectTypes = method.Element("objectTypes")
                }
            };
        }
    }

    /// <summary>
    /// The SmartObject item references of a process's item reference XML (type "SmartObject"):
    /// created, read, changed and deleted by name; ItemReferencesXml is the XML after the changes.
    /// </summary>
    public class SOItemReferenceManager
    {
        public const string ItemReferenceType = "SmartObject";

        public SOItemReferenceManager(string itemReferencesXml)
        {
            ItemReferencesXml = itemReferencesXml;
        }

        public string ItemReferencesXml { get; private set; }

        public IEnumerable<ItemReference> GetSmartObjectItemReferences()
        {
            return Utilities.GetItemReferences(ItemReferencesXml, ItemReferenceType);
        }

        public bool ItemReferenceExists(string name)
        {
            return Utilities.ItemReferenceExists(ItemReferencesXml, name);
        }

        public void CreateItemReference(string name, string displayName, bool primary)
        {
            ItemReferencesXml = Utilities.CreateItemReference(ItemReferencesXml, name, displayName, ItemReferenceType, primary);
        }

        public void DeleteItemReference(string name)
        {
            ItemReferencesXml = Utilities.DeleteItemReference(ItemReferencesXml, name);
        }

        public SOSettings GetSettings(string name)
        {
            return SOSettings.Parse(Utilities.GetSettings(ItemReferencesXml, name));
        }

        public void UpdateSettings(string name, SOSettings settings)
        {
            ItemReferencesXml = Utilities.UpdateSettings(ItemReferencesXml, name, settings.GetXml());
        }
    }
}
