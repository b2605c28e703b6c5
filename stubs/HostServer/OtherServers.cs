// Stands in for the host server's category, security and forms management servers, answering
// from the categories, labels (with their providers and original issuers), OAuth resources and
// control types the Store holds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SourceCode.Forms.Management;
using SourceCode.Security.OAuth;
using SourceCode.ServerManagement.SecurityManagement;

namespace HostServer
{
    [HostedServer("SourceCode.Categories.Runtime.CategoryServer")]
    internal class CategoryServer
    {
        private readonly Store _store;

        public CategoryServer(HostServer host)
        {
            _store = host.Store;
        }

        /// <summary>The category rootId and all below it, with their data (only of dataType when given).</summary>
        public string GetCategories(int rootId, bool includeData, string dataType)
        {
            var result = new List<CategoryRecord>();
            var pending = new Queue<int>(new[] { rootId });
            while (pending.Count > 0)
            {
                var id = pending.Dequeue();
                foreach (var category in _store.Categories.Where(c => c.Id == id))
                {
                    result.Add(category);
                    foreach (var child in _store.Categories.Where(c => c.ParentId == id && c.Id != id))
                        pending.Enqueue(child.Id);
                }
            }
            return new XElement("categories", new XAttribute("systemid", Store.RootCategoryId), new XAttribute("rootid", rootId),
                result.Select(c => new XElement("category", new XAttribute("id", c.Id), new XAttribute("parentid", c.ParentId), new XAttribute("name", c.Name),
                    Store.Metadata(c.Name, string.Empty),
                    includeData ? c.Data.Where(d => dataType == null || d.Type == dataType || dataType == "SmartObjects" && d.Type == "SmartObject")
                        .Select(d => new XElement("data", new XAttribute("id", d.Id), new XAttribute("type", d.Type), new XAttribute("displayname", d.DisplayName ?? ""), d.Data)) : null))).ToString();
        }

        public string GetCategories(string rootName, bool includeData, string dataType)
        {
            var root = _store.Categories.FirstOrDefault(c => c.Name == rootName);
            if (root == null)
                throw new ArgumentException(string.Format("Category '{0}' does not exist.", rootName));
            return GetCategories(root.Id, includeData, dataType);
        }

        public int AddCategory(int parentId, string name)
        {
            Get(parentId);
            var category = new CategoryRecord { Id = _store.NextId(), ParentId = parentId, Name = name };
            _store.Categories.Add(category);
            return category.Id;
        }

        public void DeleteCategory(int id)
        {
            if (id == Store.RootCategoryId)
                throw new InvalidOperationException("The root category cannot be deleted.");
            foreach (var child in _store.Categories.Where(c => c.ParentId == id).ToList())
                DeleteCategory(child.Id);
            _store.Categories.Remove(Get(id));
        }

        public void AddCategoryData(int categoryId, string data, string type, string displayName)
        {
            Get(categoryId).Data.Add(new CategoryDataRecord { Id = _store.NextId(), Data = data, Type = type, DisplayName = displayName });
        }

        public void DeleteCategoryData(int dataId)
        {
            foreach (var category in _store.Categories)
                category.Data.RemoveAll(d => d.Id == dataId);
        }

        private CategoryRecord Get(int id)
        {
            var category = _store.Categories.FirstOrDefault(c => c.Id == id);
            if (category == null)
                throw new ArgumentException(string.Format("Category {0} does not exist.", id));
            return category;
        }
    }

    [HostedServer("SourceCode.Security.UserRoleManager.Runtime.UserRoleManagerServer")]
    internal class UserRoleManagerServer
    {
        private readonly Store _store;

        public UserRoleManagerServer(HostServer host)
        {
            _store = host.Store;
        }

        public string[] GetLabels()
        {
            return _store.SecurityLabels.OrderBy(l => l).ToArray();
        }

        public string GetLabelProvider(string label)
        {
            string provider;
            if (!_store.LabelProviders.TryGetValue(label, out provider))
                throw new ArgumentException(string.Format("Security label '{0}' has no user manager.", label));
            return provider;
        }

        public List<SourceCode.Security.UserRoleManager.Management.Role> GetRoles()
        {
            return _store.Roles.ToList();
        }
    }

    [HostedServer("SourceCode.ServerManagement.SecurityManagement.Runtime.SecurityManagementServer")]
    internal class SecurityManagementServer
    {
        private readonly Store _store;

        public SecurityManagementServer(HostServer host)
        {
            _store = host.Store;
        }

        /// <summary>The security label set up for the original issuer; null when no label is.</summary>
        public EntityInfo GetOriginalIssuerInfo(string originalIssuer)
        {
            var label = _store.LabelIssuers.FirstOrDefault(l => string.Equals(l.Value, originalIssuer, StringComparison.OrdinalIgnoreCase)).Key;
            return label == null ? null : new EntityInfo { SecurityLabel = label };
        }
    }

    [HostedServer("SourceCode.Security.OAuth.Runtime.OAuthManagementServer")]
    internal class OAuthManagementServer
    {
        private readonly Store _store;

        public OAuthManagementServer(HostServer host)
        {
            _store = host.Store;
        }

        public List<OAuthResource> GetOAuthResources()
        {
            return _store.OAuthResources.ToList();
        }
    }

    [HostedServer("SourceCode.Forms.Runtime.FormsManagementServer")]
    internal class FormsManagementServer
    {
        private readonly Store _store;

        public FormsManagementServer(HostServer host)
        {
            _store = host.Store;
        }

        public ControlTypeExplorer GetControlTypes()
        {
            var explorer = new ControlTypeExplorer();
            explorer.ControlTypes.AddRange(_store.ControlTypes);
            explorer.Files.AddRange(_store.ControlTypeFiles);
            return explorer;
        }

        public void SaveControlType(ControlTypeInfo controlType, FileInfoCollection files, bool create)
        {
            var existing = _store.ControlTypes.FindIndex(c => string.Equals(c.Name, controlType.Name, StringComparison.OrdinalIgnoreCase));
            if (create && existing >= 0)
                throw new InvalidOperationException(string.Format("Control type '{0}' already exists.", controlType.Name));
            if (!create && existing < 0)
                throw new InvalidOperationException(string.Format("Control type '{0}' does not exist.", controlType.Name));
            if (existing >= 0)
                _store.ControlTypes[existing] = controlType;
            else
                _store.ControlTypes.Add(controlType);
            foreach (var file in files.Where(f => !_store.ControlTypeFiles.Contains(f.Hash)))
                _store.ControlTypeFiles.Add(file);
        }

        public void DeleteControlType(string name, string replaceWith)
        {
            if (!string.IsNullOrEmpty(replaceWith) && !_store.ControlTypes.Any(c => string.Equals(c.Name, replaceWith, StringComparison.OrdinalIgnoreCase)))
                throw new InvalidOperationException(string.Format("Replacement control type '{0}' does not exist.", replaceWith));
            if (_store.ControlTypes.RemoveAll(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)) == 0)
                throw new InvalidOperationException(string.Format("Control type '{0}' does not exist.", name));
        }

        /// <summary>Drops the files no control type implementation uses any more.</summary>
        public void ClearControlTypeCache()
        {
            var used = new HashSet<string>(_store.ControlTypes.SelectMany(c => c.Implementations).SelectMany(i => i.Files).Select(f => f.Hash));
            _store.ControlTypeFiles.RemoveAll(f => !used.Contains(f.Hash));
        }
    }
}
