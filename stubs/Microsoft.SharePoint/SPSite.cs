// Stands in for the SharePoint server object model (Microsoft.SharePoint.dll): site collections and
// webs kept in memory in this process. A site collection is made the first time a URL under a new
// host is opened, empty or from a site file (Load); its webs, lists, items, workflow associations and
// running workflows stay in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    public class SPSite : IDisposable
    {
        private static readonly List<SPSite> Farm = new List<SPSite>();
        private readonly SPSite _store;

        internal readonly Dictionary<Guid, Workflow.SPWorkflow> Workflows = new Dictionary<Guid, Workflow.SPWorkflow>();
        /// <summary>Work items queued for the site's timer job (what the stand-in was sent).</summary>
        public readonly List<SPWorkItem> WorkItems = new List<SPWorkItem>();

        private SPSite(Uri url, bool root)
        {
            _store = this;
            Url = url.GetLeftPart(UriPartial.Authority);
            ID = Guid.NewGuid();
            RootWeb = new SPWeb(this, null, "Home", Url, "/");
            WorkflowManager = new Workflow.SPWorkflowManager(this);
        }

        /// <summary>Opens the site collection that holds the URL.</summary>
        public SPSite(string requestUrl)
        {
            Uri url = new Uri(requestUrl);
            lock (Farm)
            {
                _store = Farm.FirstOrDefault(s => string.Equals(s.Url, url.GetLeftPart(UriPartial.Authority), StringComparison.OrdinalIgnoreCase));
                if (_store == null)
                    Farm.Add(_store = new SPSite(url, true));
            }
            Url = _store.Url;
            ID = _store.ID;
            RootWeb = _store.RootWeb;
            WorkflowManager = _store.WorkflowManager;
            Workflows = _store.Workflows;
            WorkItems = _store.WorkItems;
        }

        public Guid ID { get; private set; }
        public string Url { get; private set; }
        public SPWeb RootWeb { get; private set; }
        public Workflow.SPWorkflowManager WorkflowManager { get; private set; }

        public SPWeb OpenWeb()
        {
            return RootWeb;
        }

        /// <summary>
        /// Fills the site collection at the URL from a site file (stubs/SharePointSite/site.xml), as its
        /// content database would: the root web's id, content types and lists with their items (with the
        /// file's ids), and from the Workflows element the workflow templates, their
        /// associations with lists (by title) and the workflows running on the lists' items.
        /// </summary>
        public static void Load(string url, string siteFile)
        {
            XNamespace ns = "SourceCode.SharePoint.WebServices";
            XElement file = XElement.Load(siteFile), root = file.Element(ns + "RootWeb");
            SPSite site = new SPSite(url);
            SPWeb web = site.RootWeb;
            web.ID = (Guid?)root.Element(ns + "ID") ?? web.ID;
            // Each type inherits from the type its id extends (Document 0x0101 from Item 0x01), up to System (0x), the root.
            if (web.ContentTypes[new SPContentTypeId("0x")] == null) web.ContentTypes.Add(new SPContentType(new SPContentTypeId("0x"), "System", web, null));
            foreach (XElement type in root.Elements(ns + "ContentTypes").Elements().OrderBy(t => ((string)t.Element(ns + "ID")).Length))
            {
                SPContentTypeId id = new SPContentTypeId((string)type.Element(ns + "ID"));
                SPContentType parent = web.ContentTypes.Where(c => id.ToString().StartsWith(c.Id.ToString())).OrderBy(c => c.Id.ToString().Length).Last();
                if (!parent.Id.Equals(id)) web.ContentTypes.Add(new SPContentType(id, (string)type.Element(ns + "Name"), web, parent));
            }
            foreach (XElement element in root.Elements(ns + "Lists").Elements())
            {
                SPListTemplateType template;
                if (!Enum.TryParse((string)element.Element(ns + "BaseTemplate"), out template)) template = SPListTemplateType.GenericList;
                SPList list = web.Lists[web.Lists.Add((string)element.Element(ns + "Title"), (string)element.Element(ns + "Description"), template)];
                list.ID = (Guid?)element.Element(ns + "ID") ?? list.ID;
                foreach (XElement row in element.Elements(ns + "Items").Elements())
                {
                    SPListItem item = list.AddItem();
                    item.ID = (int?)row.Element(ns + "ID") ?? 0;
                    foreach (XElement field in row.Elements(ns + "Fields").Elements())
                        item[(string)field.Element(ns + "InternalName")] = (string)field.Element(ns + "Value");
                    item.Update();
                }
            }
            foreach (XElement element in file.Elements("Workflows").Elements("Template"))
            {
                Workflow.SPWorkflowTemplate template = new Workflow.SPWorkflowTemplate((Guid)element.Attribute("ID"), (string)element.Attribute("Name"));
                web.WorkflowTemplates.Add(template);
                foreach (XElement made in element.Elements("Association"))
                {
                    SPList list = web.Lists[(string)made.Attribute("List")];
                    Workflow.SPWorkflowAssociation association = Workflow.SPWorkflowAssociation.CreateListAssociation(template, (string)made.Attribute("Name"), web.Lists[(string)made.Attribute("TaskList")], web.Lists[(string)made.Attribute("HistoryList")]);
                    association.Id = (Guid)made.Attribute("ID");
                    list.AddWorkflowAssociation(association);
                    foreach (XElement running in made.Elements("Workflow"))
                        site.WorkflowManager.StartWorkflow(list.GetItemById((int)running.Attribute("Item")), association, null, (Guid)running.Attribute("InstanceID"));
                }
            }
        }

        /// <summary>Queues a work item (a text payload for the site's timer job) and returns its id.</summary>
        public Guid AddWorkItem(Guid workItemType, DateTime scheduled, Guid webId, int itemId, Guid batchId, int userId, string textPayload)
        {
            SPWorkItem item = new SPWorkItem { ID = Guid.NewGuid(), WorkItemType = workItemType, Scheduled = scheduled, WebId = webId, ItemId = itemId, BatchId = batchId, UserId = userId, TextPayload = textPayload };
            lock (WorkItems) WorkItems.Add(item);
            return item.ID;
        }

        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }

    public class SPWorkItem
    {
        public Guid ID, WorkItemType, WebId, BatchId;
        public DateTime Scheduled;
        public int ItemId, UserId;
        public string TextPayload;
    }

    public class SPContext
    {
        private SPContext(SPWeb web)
        {
            Web = web;
            Site = web.Site;
        }

        /// <summary>The web the current request addresses.</summary>
        public static SPContext Current
        {
            get
            {
                HttpContext http = HttpContext.Current;
                if (http == null) return null;
                SPContext context = http.Items["SPContext"] as SPContext;
                if (context == null)
                    http.Items["SPContext"] = context = new SPContext(new SPSite(http.Request.Url.AbsoluteUri).OpenWeb());
                return context;
            }
        }

        public SPWeb Web { get; private set; }
        public SPSite Site { get; private set; }
    }

    public class SPWeb : IDisposable
    {
        private readonly SPSite _site;

        internal SPWeb(SPSite site, SPWeb parent, string title, string url, string serverRelativeUrl)
        {
            _site = site;
            ParentWeb = parent;
            Title = title;
            Url = url;
            ServerRelativeUrl = serverRelativeUrl;
            ID = Guid.NewGuid();
            Lists = new SPListCollection(this);
            ContentTypes = new SPContentTypeCollection();
            WorkflowTemplates = new Workflow.SPWorkflowTemplateCollection();
            Locale = CultureInfo.GetCultureInfo("en-US");
        }

        public Guid ID { get; internal set; }
        public string Title { get; set; }
        public string Url { get; private set; }
        public string ServerRelativeUrl { get; private set; }
        public SPWeb ParentWeb { get; private set; }
        public SPSite Site { get { return new SPSite(_site.Url); } }
        public SPListCollection Lists { get; private set; }
        public SPContentTypeCollection ContentTypes { get; private set; }
        public Workflow.SPWorkflowTemplateCollection WorkflowTemplates { get; private set; }
        public CultureInfo Locale { get; private set; }

        /// <summary>The user of the current request, else the account the process runs as.</summary>
        public SPUser CurrentUser
        {
            get
            {
                HttpContext http = HttpContext.Current;
                string login = http != null && http.User != null && http.User.Identity.IsAuthenticated ? http.User.Identity.Name : Environment.UserDomainName + "\\" + Environment.UserName;
                return new SPUser(login);
            }
        }

        internal SPSite Store { get { return _site; } }

        public void Dispose()
        {
        }
    }

    public class SPUser
    {
        public SPUser(string loginName)
        {
            LoginName = loginName;
            Name = loginName.Substring(loginName.LastIndexOf('\\') + 1);
            ID = Math.Abs(StringComparer.OrdinalIgnoreCase.GetHashCode(loginName)) % 10000 + 1;
        }

        public int ID { get; private set; }
        public string LoginName { get; private set; }
        public string Name { get; private set; }

        public override string ToString()
        {
            return LoginName;
        }
    }

    public class SPException : System.Runtime.InteropServices.ExternalException
    {
        public SPException(string message) : base(message) { }
        public SPException(string message, int errorCode) : base(message, errorCode) { }
    }

    public static class SPSecurity
    {
        public delegate void CodeToRunElevated();

        /// <summary>The stand-in runs all code as the process account, so the code just runs.</summary>
        public static void RunWithElevatedPrivileges(CodeToRunElevated secureCode)
        {
            secureCode();
        }
    }

    [Flags]
    public enum SPBasePermissions : ulong
    {
        EmptyMask = 0,
        ViewListItems = 1,
        AddListItems = 2,
        EditListItems = 4,
        DeleteListItems = 8,
        ManageLists = 2048
    }
}
