// Stands in for the SharePoint server object model (Microsoft.SharePoint.dll): lists, list items,
// fields, forms and content types, kept in memory. A field exists on a list once a value is set for it;
// a list has the content type its items carry (Item, or Document in a library).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.SharePoint
{
    public enum SPListTemplateType
    {
        GenericList = 100,
        DocumentLibrary = 101,
        Tasks = 107,
        WorkflowHistory = 140
    }

    public enum SPBaseType
    {
        GenericList = 0,
        DocumentLibrary = 1
    }

    public enum PAGETYPE
    {
        PAGE_DISPLAYFORM = 4,
        PAGE_EDITFORM = 6,
        PAGE_NEWFORM = 8
    }

    public class SPListCollection : IEnumerable<SPList>
    {
        private readonly SPWeb _web;
        private readonly List<SPList> _lists = new List<SPList>();

        internal SPListCollection(SPWeb web)
        {
            _web = web;
        }

        public int Count { get { return _lists.Count; } }

        public SPList this[Guid id]
        {
            get { return GetList(id, true); }
        }

        /// <summary>Throws ArgumentException when no list has the title.</summary>
        public SPList this[string title]
        {
            get
            {
                SPList list = _lists.FirstOrDefault(l => string.Equals(l.Title, title, StringComparison.OrdinalIgnoreCase));
                if (list == null) throw new ArgumentException("List '" + title + "' does not exist at site with URL '" + _web.Url + "'.");
                return list;
            }
        }

        public SPList GetList(Guid id, bool fetchMetadata)
        {
            SPList list = _lists.FirstOrDefault(l => l.ID == id);
            if (list == null) throw new SPException("List does not exist. The page you selected contains a list that does not exist.", -2130246808);
            return list;
        }

        public Guid Add(string title, string description, SPListTemplateType templateType)
        {
            if (_lists.Any(l => string.Equals(l.Title, title, StringComparison.OrdinalIgnoreCase)))
                throw new SPException("A list, survey, discussion board, or document library with the specified title already exists in this Web site.");
            SPList list = new SPList(_web, title, description, templateType);
            _lists.Add(list);
            return list.ID;
        }

        public IEnumerator<SPList> GetEnumerator() { return _lists.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class SPList
    {
        private int _nextId = 1;

        internal SPList(SPWeb web, string title, string description, SPListTemplateType templateType)
        {
            ParentWeb = web;
            ID = Guid.NewGuid();
            Title = title;
            Description = description;
            BaseTemplate = templateType;
            BaseType = templateType == SPListTemplateType.DocumentLibrary ? SPBaseType.DocumentLibrary : SPBaseType.GenericList;
            RootFolderUrl = (BaseType == SPBaseType.DocumentLibrary ? "" : "Lists/") + title.Replace(" ", "");
            Fields = new SPFieldCollection();
            foreach (string field in new[] { "ID", "Title", "ContentTypeId" }) Fields.Add(field);
            if (BaseType == SPBaseType.DocumentLibrary) Fields.Add("FileLeafRef");
            Items = new SPListItemCollection();
            // The content type its items carry, as the list's child of the web's (id: the parent's, "00", a GUID).
            string itemType = BaseType == SPBaseType.DocumentLibrary ? "Document" : "Item";
            SPContentType parent = web.ContentTypes[itemType];
            string parentId = parent != null ? parent.Id.ToString() : itemType == "Item" ? "0x01" : "0x0101";
            ContentTypes = new SPContentTypeCollection { new SPContentType(new SPContentTypeId(parentId + "00" + Guid.NewGuid().ToString("N")), itemType, web, parent) };
            WorkflowAssociations = new Workflow.SPWorkflowAssociationCollection();
            Forms = new SPFormCollection(web.ServerRelativeUrl.TrimEnd('/') + "/" + RootFolderUrl);
        }

        public Guid ID { get; internal set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public SPWeb ParentWeb { get; private set; }
        public SPBaseType BaseType { get; private set; }
        public SPListTemplateType BaseTemplate { get; private set; }
        public string RootFolderUrl { get; private set; }
        public SPFieldCollection Fields { get; private set; }
        public SPListItemCollection Items { get; private set; }
        public SPContentTypeCollection ContentTypes { get; private set; }
        public Workflow.SPWorkflowAssociationCollection WorkflowAssociations { get; private set; }
        public SPFormCollection Forms { get; private set; }
        public bool EnableMinorVersions { get; set; }
        public bool EnableModeration { get; set; }
        public Guid DefaultContentApprovalWorkflowId { get; set; }

        public string DefaultViewUrl
        {
            get { return ParentWeb.ServerRelativeUrl.TrimEnd('/') + "/" + RootFolderUrl + (BaseType == SPBaseType.DocumentLibrary ? "/Forms" : "") + "/AllItems.aspx"; }
        }

        /// <summary>A new item; it joins the list on Update.</summary>
        public SPListItem AddItem()
        {
            SPListItem item = new SPListItem(this);
            if (ContentTypes.Count > 0) item["ContentTypeId"] = ContentTypes.First().Id;
            return item;
        }

        internal void Save(SPListItem item)
        {
            if (Items.Contains(item)) return;
            if (item.ID == 0) item.ID = _nextId;
            _nextId = Math.Max(_nextId, item.ID + 1);
            Items.Add(item);
        }

        public SPListItem GetItemById(int id)
        {
            SPListItem item = Items.FirstOrDefault(i => i.ID == id);
            if (item == null) throw new ArgumentException("Item does not exist. It may have been deleted by another user.");
            return item;
        }

        public void AddWorkflowAssociation(Workflow.SPWorkflowAssociation association)
        {
            if (WorkflowAssociations[association.Id] != null) throw new SPException("The workflow association already exists on the list.");
            association.ParentList = this;
            WorkflowAssociations.Add(association);
        }

        public void UpdateWorkflowAssociation(Workflow.SPWorkflowAssociation association)
        {
            if (WorkflowAssociations[association.Id] == null) throw new SPException("The workflow association does not exist on the list.");
            WorkflowAssociations.Replace(association);
        }

        public void Update()
        {
        }
    }

    public class SPListItemCollection : List<SPListItem>
    {
    }

    public class SPListItem
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal SPListItem(SPList list)
        {
            ParentList = list;
            UniqueId = Guid.NewGuid();
            Workflows = new List<Workflow.SPWorkflow>();
        }

        public int ID { get; internal set; }
        public Guid UniqueId { get; private set; }
        public SPList ParentList { get; private set; }
        public SPFieldCollection Fields { get { return ParentList.Fields; } }
        public List<Workflow.SPWorkflow> Workflows { get; private set; }

        /// <summary>Throws ArgumentException for a field the list does not have.</summary>
        public object this[string fieldName]
        {
            get
            {
                if (fieldName == "ID") return ID;
                if (!Fields.ContainsField(fieldName)) throw new ArgumentException("Value does not fall within the expected range.");
                object value;
                return _values.TryGetValue(fieldName, out value) ? value : null;
            }
            set
            {
                if (!Fields.ContainsField(fieldName)) Fields.Add(fieldName);
                _values[fieldName] = value;
            }
        }

        /// <summary>Documents have a file; list items do not.</summary>
        public SPFile File
        {
            get { return ParentList.BaseType == SPBaseType.DocumentLibrary ? new SPFile(ParentList.RootFolderUrl + "/" + this["FileLeafRef"]) : null; }
        }

        public SPContentType ContentType
        {
            get { return this["ContentTypeId"] == null ? null : ParentList.ContentTypes[(SPContentTypeId)this["ContentTypeId"]]; }
        }

        public void Update()
        {
            ParentList.Save(this);
        }

        /// <summary>Items are always current in memory, so there is nothing to reload.</summary>
        public void EnsureWorkflowInformation(bool loadAssociations, bool loadWorkflows)
        {
        }
    }

    public class SPField
    {
        internal SPField(string title)
        {
            Title = title;
            InternalName = title.Replace(" ", "_x0020_");
        }

        public string Title { get; private set; }
        public string InternalName { get; private set; }
    }

    public class SPFieldCollection : List<SPField>
    {
        internal void Add(string title)
        {
            Add(new SPField(title));
        }

        public bool ContainsField(string fieldName)
        {
            return this.Any(f => string.Equals(f.Title, fieldName, StringComparison.OrdinalIgnoreCase) || string.Equals(f.InternalName, fieldName, StringComparison.OrdinalIgnoreCase));
        }
    }

    public class SPFile
    {
        internal SPFile(string url)
        {
            Url = url;
        }

        public string Url { get; private set; }
    }

    public class SPForm
    {
        internal SPForm(string serverRelativeUrl)
        {
            ServerRelativeUrl = serverRelativeUrl;
        }

        public string ServerRelativeUrl { get; private set; }
    }

    public class SPFormCollection
    {
        private readonly string _folder;

        internal SPFormCollection(string folder)
        {
            _folder = folder;
        }

        public SPForm this[PAGETYPE type]
        {
            get { return new SPForm(_folder + (type == PAGETYPE.PAGE_DISPLAYFORM ? "/DispForm.aspx" : type == PAGETYPE.PAGE_EDITFORM ? "/EditForm.aspx" : "/NewForm.aspx")); }
        }
    }

    public struct SPContentTypeId
    {
        private readonly string _id;

        public SPContentTypeId(string id)
        {
            _id = id.ToUpperInvariant();
        }

        public override bool Equals(object obj)
        {
            return obj is SPContentTypeId && ((SPContentTypeId)obj)._id == _id;
        }

        public override int GetHashCode()
        {
            return (_id ?? "").GetHashCode();
        }

        public override string ToString()
        {
            return _id;
        }
    }

    public class SPContentType
    {
        /// <param name="parent">The content type this one inherits from; null makes it its own parent (the root).</param>
        public SPContentType(SPContentTypeId id, string name, SPWeb parentWeb, SPContentType parent)
        {
            Id = id;
            Name = name;
            ParentWeb = parentWeb;
            Parent = parent ?? this;
            WorkflowAssociations = new Workflow.SPWorkflowAssociationCollection();
        }

        public SPContentTypeId Id { get; private set; }
        public string Name { get; private set; }
        public SPWeb ParentWeb { get; private set; }
        public SPContentType Parent { get; private set; }
        public Workflow.SPWorkflowAssociationCollection WorkflowAssociations { get; private set; }

        public void AddWorkflowAssociation(Workflow.SPWorkflowAssociation association)
        {
            WorkflowAssociations.Add(association);
        }

        public void UpdateWorkflowAssociation(Workflow.SPWorkflowAssociation association)
        {
            WorkflowAssociations.Replace(association);
        }

        /// <summary>Copies this content type's associations to the list content types that inherit from it.</summary>
        public void UpdateWorkflowAssociationsOnChildren(bool generateFullChangeList)
        {
            foreach (SPList list in ParentWeb.Lists)
                foreach (SPContentType child in list.ContentTypes.Where(c => c.Parent == this))
                    foreach (Workflow.SPWorkflowAssociation association in WorkflowAssociations)
                        if (child.WorkflowAssociations[association.Id] == null) child.WorkflowAssociations.Add(association);
                        else child.WorkflowAssociations.Replace(association);
        }
    }

    public class SPContentTypeCollection : List<SPContentType>
    {
        /// <summary>Null when no content type has the name.</summary>
        public SPContentType this[string name]
        {
            get { return this.FirstOrDefault(c => c.Name == name); }
        }

        public SPContentType this[SPContentTypeId id]
        {
            get { return this.FirstOrDefault(c => c.Id.Equals(id)); }
        }
    }
}
