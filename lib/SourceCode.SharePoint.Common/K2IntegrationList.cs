using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SharePoint;

namespace SourceCode.SharePoint.Common
{
    /// <summary>
    /// How a SharePoint workflow reaches its process: the process, its servers and the
    /// associations made with it. Folder is the process subfolder legacy workflows use, empty for
    /// the integration templates.
    /// </summary>
    [Serializable]
    public class K2IntegrationItem
    {
        public string Title { get; set; }
        public string Folder { get; set; }
        public string ProcFullName { get; set; }
        public string K2ServerName { get; set; }
        public string K2ManagementServerName { get; set; }
        public string SharePointRuntimeServiceSiteURL { get; set; }
        public string FormsTechnology { get; set; }
        /// <summary>Association ids, each after a comma.</summary>
        public string Associations { get; set; }
    }

    /// <summary>
    /// The web's hidden integration list, "_" followed by the web's id, one item per integrated
    /// process.
    /// </summary>
    public class K2IntegrationList : IDisposable
    {
        private static readonly string[] Fields = { "Title", "Folder", "ProcFullName", "K2ServerName", "K2ManagementServerName", "SharePointRuntimeServiceSiteURL", "FormsTechnology", "Associations" };
        private SPWeb _web;

        public K2IntegrationList(SPObject spObject)
        {
            _web = spObject.SPWeb;
        }

        private string ListTitle { get { return "_" + _web.ID; } }

        private IEnumerable<SPListItem> Items()
        {
            return _web.Lists.Any(l => l.Title == ListTitle) ? _web.Lists[ListTitle].Items : Enumerable.Empty<SPListItem>();
        }

        private static K2IntegrationItem Read(SPListItem listItem)
        {
            K2IntegrationItem item = new K2IntegrationItem();
            foreach (string field in Fields)
                typeof(K2IntegrationItem).GetProperty(field).SetValue(item, listItem.Fields.ContainsField(field) ? listItem[field] as string : null, null);
            return item;
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a ?? "", b ?? "", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The item titled integrationTitle in the process's folder. For the integration templates
        /// (no folder) the item must also hold the association. An item with no ProcFullName when none
        /// matches.
        /// </summary>
        public K2IntegrationItem GetIntegrationItemForK2Workflow(string processName, string integrationTitle, Guid associationId)
        {
            SPListItem found = Items().FirstOrDefault(i => Same(i["Title"] as string, integrationTitle) && Same(i["Folder"] as string, processName)
                && (!string.IsNullOrEmpty(processName) || ((i["Associations"] as string) ?? "").Split(',').Any(a => Same(a, associationId.ToString("D")))));
            return found == null ? new K2IntegrationItem() : Read(found);
        }

        public List<K2IntegrationItem> GetIntegrationItemsForK2Workflows(string formsTechnology)
        {
            return Items().Where(i => Same(i["FormsTechnology"] as string, formsTechnology)).Select(Read).ToList();
        }

        /// <summary>
        /// Saves the item over the one with the same process, folder and title (adding the
        /// associations it does not hold yet), or as a new item; makes the list when the web has none.
        /// </summary>
        public void AddOrUpdateItem(K2IntegrationItem item)
        {
            if (!_web.Lists.Any(l => l.Title == ListTitle))
                _web.Lists.Add(ListTitle, "Workflow integration", SPListTemplateType.GenericList);
            SPList list = _web.Lists[ListTitle];
            SPListItem listItem = list.Items.FirstOrDefault(i => Same(i["ProcFullName"] as string, item.ProcFullName) && Same(i["Folder"] as string, item.Folder) && Same(i["Title"] as string, item.Title));
            string associations = item.Associations ?? "";
            if (listItem == null)
                listItem = list.AddItem();
            else
                foreach (string id in ((listItem["Associations"] as string) ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Reverse())
                    if (!associations.Split(',').Contains(id)) associations = "," + id + associations;
            foreach (string field in Fields)
                listItem[field] = typeof(K2IntegrationItem).GetProperty(field).GetValue(item, null);
            listItem["Associations"] = associations;
            listItem.Update();
        }

        public void Dispose()
        {
            _web = null;
        }
    }
}
