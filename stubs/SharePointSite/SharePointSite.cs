// Stands in for a SharePoint site collection with the product's web services under _vti_bin
// (K2SP*.asmx), the runtime SharePoint service and the client object model's client.svc: an
// HttpListener on loopback answers the SOAP calls of the part 040/005 proxies and the ProcessQuery
// requests of stubs/Microsoft.SharePoint.Client from an in-memory site that keeps what it is sent,
// and serves the files stored in it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using SourceCode.SharePoint.WebServices;
using SourceCode.Workflow.RuntimeServices.Client;

namespace SharePointSite
{
    /// <summary>A call the site received: service (asmx name), method and its arguments by name.</summary>
    public class SiteCall
    {
        public string Service;
        public string Method;
        public Dictionary<string, object> Args;
    }

    /// <summary>A process started through the runtime service and its worklist item.</summary>
    public class StartedProcess
    {
        public int ID;
        public string Name;
        public string Folio;
        public string SerialNumber;
        public string ActionResult;
        public bool Finished;
        /// <summary>The instance's process XML: its data and XML fields.</summary>
        public string Data;
        /// <summary>The comment blocks sent with the actions of its worklist items.</summary>
        public readonly List<string> Comments = new List<string>();
    }

    /// <summary>A workflow associated with a list or content type: what it is on and what the association was sent.</summary>
    public class WorkflowAssociation
    {
        public Guid ID;
        public string Target;
        public Dictionary<string, object> Settings;
    }

    public class SharePointSite : IDisposable
    {
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly Dictionary<string, XmlSerializer> Serializers = new Dictionary<string, XmlSerializer>();
        private static readonly Dictionary<string, List<MethodInfo>> Actions = new Dictionary<string, List<MethodInfo>>();
        private readonly object _lock = new object();
        private readonly HttpListener _listener = new HttpListener();
        private Thread _thread;

        public string Url { get; private set; }
        public string Version = "14.0.0.0";
        public bool ClaimsSite;
        public K2SPWeb RootWeb { get; private set; }
        public readonly List<SiteCall> Calls = new List<SiteCall>();
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        public readonly List<string> EventReceivers = new List<string>();
        public readonly List<K2SPFormTemplate> FormTemplates = new List<K2SPFormTemplate>();
        public readonly List<StartedProcess> Processes = new List<StartedProcess>();
        /// <summary>The processes the runtime service knows: full name to the process XML it answers GetK2Process with.</summary>
        public readonly Dictionary<string, string> ProcessDefinitions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public readonly List<WorkflowAssociation> Associations = new List<WorkflowAssociation>();
        /// <summary>The forms of each workflow feature, as UpdateWorkflowFeature was sent them.</summary>
        public readonly Dictionary<Guid, Dictionary<string, object>> WorkflowForms = new Dictionary<Guid, Dictionary<string, object>>();
        /// <summary>Rights granted on processes: "process|user|Admin|Start|View|ViewPart|ServerEvent".</summary>
        public readonly List<string> ProcessRights = new List<string>();

        static SharePointSite()
        {
            foreach (Type proxy in new Type[] { typeof(K2SPLists), typeof(SharePointService) }.SelectMany(t => t.Assembly.GetTypes()).Where(t => typeof(SoapHttpClientProtocol).IsAssignableFrom(t)))
            {
                foreach (MethodInfo method in proxy.GetMethods())
                {
                    SoapDocumentMethodAttribute soap = (SoapDocumentMethodAttribute)Attribute.GetCustomAttribute(method, typeof(SoapDocumentMethodAttribute));
                    if (soap == null) continue;
                    List<MethodInfo> list;
                    if (!Actions.TryGetValue(soap.Action, out list)) Actions[soap.Action] = list = new List<MethodInfo>();
                    list.Add(method);
                }
            }
        }

        /// <param name="url">Loopback address of the site, e.g. http://127.0.0.1:8080/</param>
        public SharePointSite(string url)
        {
            Url = url.EndsWith("/") ? url : url + "/";
            Load(new K2SPWeb { Title = "Home", Name = "" });
        }

        /// <summary>A free loopback port for a test's site.</summary>
        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// Takes a site file: an XML-serialized K2SPSite whose RootWeb (webs, lists, folders, fields,
        /// groups) the site starts with, and beside it the K2Process elements of the processes its
        /// runtime service starts and reads.
        /// </summary>
        public void Load(string siteFile)
        {
            XDocument file = XDocument.Load(siteFile);
            Load(((K2SPSite)new XmlSerializer(typeof(K2SPSite)).Deserialize(file.CreateReader())).RootWeb);
            foreach (XElement process in file.Root.Elements("K2Process"))
                ProcessDefinitions[(string)process.Element("FullName")] = process.ToString();
        }

        /// <summary>Takes a web tree as the site's root web; URLs and IDs are filled in from the site URL.</summary>
        public void Load(K2SPWeb rootWeb)
        {
            RootWeb = rootWeb;
            Prepare(rootWeb, Url.TrimEnd('/'), "/");
        }

        private void Prepare(K2SPWeb web, string url, string serverRelativeUrl)
        {
            web.Url = url;
            web.ServerRelativeUrl = serverRelativeUrl;
            if (web.ID == Guid.Empty) web.ID = Guid.NewGuid();
            web.Exists = true;
            foreach (K2SPList list in web.Lists ?? new K2SPList[0]) PrepareList(web, list);
            foreach (K2SPWeb sub in web.Webs ?? new K2SPWeb[0])
                Prepare(sub, url + "/" + sub.Name, serverRelativeUrl.TrimEnd('/') + "/" + sub.Name);
        }

        private void PrepareList(K2SPWeb web, K2SPList list)
        {
            if (list.ID == Guid.Empty) list.ID = Guid.NewGuid();
            list.ParentWebUrl = web.Url;
            list.BaseTemplateID = (int)list.BaseTemplate;
            if (list.RootFolder == null) list.RootFolder = new K2SPFolder { Name = list.Title };
            list.RootFolderURL = list.RootFolder.Url = web.Url + "/" + list.RootFolder.Name;
            PrepareFolder(list, list.RootFolder);
            list.ItemCount = list.Items == null ? 0 : list.Items.Length;
        }

        private static void PrepareFolder(K2SPList list, K2SPFolder folder)
        {
            folder.ParentListId = list.ID;
            folder.ParentListTitle = list.Title;
            folder.Exists = true;
            if (folder.UniqueId == Guid.Empty) folder.UniqueId = Guid.NewGuid();
            folder.SubFolders = folder.SubFolders ?? new K2SPFolder[0];
            folder.SubFolderCount = folder.SubFolders.Length;
            foreach (K2SPFolder sub in folder.SubFolders)
            {
                sub.Url = folder.Url + "/" + sub.Name;
                PrepareFolder(list, sub);
            }
        }

        /// <summary>Puts a file into a folder ("" the root) of a library of the web, as an upload would.</summary>
        public void AddFile(K2SPWeb web, string libraryName, string folderPath, string fileName, byte[] content)
        {
            lock (_lock) Upload(web, libraryName, folderPath, fileName, content, true, null);
        }

        /// <summary>All webs of the site, root first.</summary>
        public IEnumerable<K2SPWeb> AllWebs()
        {
            Stack<K2SPWeb> open = new Stack<K2SPWeb>(new[] { RootWeb });
            while (open.Count > 0)
            {
                K2SPWeb web = open.Pop();
                yield return web;
                foreach (K2SPWeb sub in (web.Webs ?? new K2SPWeb[0]).Reverse()) open.Push(sub);
            }
        }

        public void Start()
        {
            _listener.Prefixes.Add(Url);
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true, Name = "SharePointSite" };
            _thread.Start();
        }

        public void Dispose()
        {
            if (_listener.IsListening) _listener.Stop();
            _listener.Close();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                try { Answer(context); }
                catch (Exception) { }
                finally { context.Response.Close(); }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            if (request.HttpMethod != "POST")
            {
                // A stored file, else a plain page for a web's address (the forms sign-in probe reads its headers), else not found.
                byte[] content;
                K2SPWeb web;
                lock (_lock)
                {
                    Files.TryGetValue(Key(Url.TrimEnd('/') + request.Url.AbsolutePath), out content);
                    web = AllWebs().FirstOrDefault(w => w.ServerRelativeUrl.TrimEnd('/') == request.Url.AbsolutePath.TrimEnd('/'));
                }
                if (content != null)
                    Write(context.Response, 200, "application/octet-stream", content);
                else if (web != null)
                    Write(context.Response, 200, "text/html", "<html><body>" + web.Title + "</body></html>");
                else
                    Write(context.Response, 404, "text/html", "<html><body>404 NOT FOUND</body></html>");
                return;
            }
            string path = request.Url.AbsolutePath;
            int vtiBin = path.IndexOf("/_vti_bin/", StringComparison.OrdinalIgnoreCase);
            string webPath = vtiBin < 0 ? "/" : path.Substring(0, vtiBin);
            if (path.EndsWith("/_vti_bin/client.svc/ProcessQuery", StringComparison.OrdinalIgnoreCase))
            {
                ProcessQuery(context.Response, webPath, XElement.Load(request.InputStream));
                return;
            }
            string service = Path.GetFileNameWithoutExtension(path);
            string action = (request.Headers["SOAPAction"] ?? "").Trim('"');
            XmlDocument envelope = new XmlDocument();
            envelope.Load(request.InputStream);
            XmlElement call = envelope.GetElementsByTagName("Body", SoapNs).Cast<XmlElement>().First().ChildNodes.OfType<XmlElement>().First();
            List<MethodInfo> candidates;
            if (!Actions.TryGetValue(action, out candidates))
            {
                Fault(context.Response, "Unknown SOAP action " + action);
                return;
            }
            MethodInfo method = candidates.FirstOrDefault(m => m.DeclaringType.Name.Equals(service, StringComparison.OrdinalIgnoreCase)) ?? candidates[0];
            string ns = call.NamespaceURI;
            Dictionary<string, object> args = new Dictionary<string, object>();
            foreach (ParameterInfo p in method.GetParameters())
            {
                XmlElement element = call.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == p.Name);
                args[p.Name] = element == null ? null : Serializer(p.ParameterType, p.Name, ns).Deserialize(new XmlNodeReader(element));
            }
            object result;
            try
            {
                lock (_lock)
                {
                    Calls.Add(new SiteCall { Service = method.DeclaringType.Name, Method = method.Name, Args = args });
                    K2SPWeb web = AllWebs().FirstOrDefault(w => w.ServerRelativeUrl.TrimEnd('/') == webPath.TrimEnd('/'));
                    if (web == null) throw new InvalidOperationException("There is no web at " + webPath);
                    result = Invoke(web, method.Name, args);
                }
            }
            catch (Exception ex)
            {
                Fault(context.Response, ex.Message);
                return;
            }
            StringBuilder text = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { Encoding = Encoding.UTF8 }))
            {
                writer.WriteStartElement("soap", "Envelope", SoapNs);
                writer.WriteStartElement("soap", "Body", SoapNs);
                writer.WriteStartElement(method.Name + "Response", ns);
                if (result is XmlNode)
                {
                    writer.WriteStartElement(method.Name + "Result", ns);
                    ((XmlNode)result).WriteTo(writer);
                    writer.WriteEndElement();
                }
                else if (method.ReturnType != typeof(void) && result != null)
                    Serializer(method.ReturnType, method.Name + "Result", ns).Serialize(writer, result);
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            Write(context.Response, 200, "text/xml; charset=utf-8", text.ToString().Replace("encoding=\"utf-16\"", "encoding=\"utf-8\""));
        }

        private static XmlSerializer Serializer(Type type, string element, string ns)
        {
            string key = type.FullName + "|" + element + "|" + ns;
            lock (Serializers)
            {
                XmlSerializer serializer;
                if (!Serializers.TryGetValue(key, out serializer))
                    Serializers[key] = serializer = new XmlSerializer(type, new XmlRootAttribute(element) { Namespace = ns });
                return serializer;
            }
        }

        private static void Fault(HttpListenerResponse response, string message)
        {
            Write(response, 500, "text/xml; charset=utf-8", "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNs + "\"><soap:Body><soap:Fault><faultcode>soap:Server</faultcode><faultstring>"
                + System.Security.SecurityElement.Escape(message) + "</faultstring><detail /></soap:Fault></soap:Body></soap:Envelope>");
        }

        private static void Write(HttpListenerResponse response, int status, string contentType, string body)
        {
            Write(response, status, contentType, Encoding.UTF8.GetBytes(body));
        }

        private static void Write(HttpListenerResponse response, int status, string contentType, byte[] bytes)
        {
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        // The web methods the stand-in answers, from and into the in-memory site.
        private object Invoke(K2SPWeb web, string method, Dictionary<string, object> a)
        {
            switch (method)
            {
                // K2SPSites
                case "GetSPVersion": return Version;
                case "IsClaimsSite": return ClaimsSite;
                case "GetSiteContext": return new K2SPSite { Url = Url.TrimEnd('/'), RootWeb = RootWeb, AllWebs = AllWebs().ToArray(), Port = new Uri(Url).Port, HostName = new Uri(Url).Host };
                // The templates the site's webs are made from.
                case "GetWebTemplates":
                    return AllWebs().Where(w => !string.IsNullOrEmpty(w.WebTemplate)).GroupBy(w => w.WebTemplate, StringComparer.OrdinalIgnoreCase)
                        .Select(g => new K2SPWebTemplate { Name = g.Key, Title = g.Key, ID = g.First().WebTemplateID, LCID = g.First().Language }).ToArray();
                // K2SPWebs
                case "Exists": return true;
                case "GetWeb": return web;
                case "GetSubWebs": return web.Webs ?? new K2SPWeb[0];
                // The files of the site collection's web part gallery.
                case "GetWebPartCatalog":
                    return CatalogFiles(K2SPListTemplateType.WebPartCatalog).Select(f => new K2SPListItem { Name = f.Name, Title = f.Title ?? f.Name, Url = f.Url, UniqueID = f.UniqueId }).ToArray();
                // K2SPPublishingService: the pages of the site collection's master page gallery.
                case "GetPageLayouts":
                    return CatalogFiles(K2SPListTemplateType.MasterPageCatalog).Where(f => f.Name.EndsWith(".aspx", StringComparison.OrdinalIgnoreCase)).Select(f => new K2SPPageLayout { Name = f.Name, Url = f.Url }).ToArray();
                // K2SPOfficialFiles: SharePoint makes records centers from its OFFILE web template.
                case "IsRecordsCenter": return (web.WebTemplate ?? "").StartsWith("OFFILE", StringComparison.OrdinalIgnoreCase);
                // K2SPLists
                case "GetAllLists2": return Lists(web, (bool)a["includeHidden"]).ToArray();
                case "GetListsExcludeTemplateTypes2":
                case "GetAllListsExcludeTemplateTypes":
                    return Lists(web, (bool)a["includeHidden"]).Where(l => !Array.Exists((K2SPListTemplateType[])a["templateTypes"] ?? new K2SPListTemplateType[0], t => t == l.BaseTemplate)).ToArray();
                case "GetListsOfTypes2":
                    return Lists(web, (bool)a["includeHidden"]).Where(l => Array.IndexOf((K2SPBaseType[])a["baseTypes"], l.BaseType) >= 0 && OfTemplates(l, (K2SPListTemplateType[])a["templateTypes"])).ToArray();
                case "GetListDetail2": return List(web, (string)a["listName"]);
                case "ListExist": return FindList(web, (string)a["listName"]) != null;
                case "CreateFeatureList": return CreateList(web, (string)a["listTitle"], (string)a["description"], (K2SPListTemplateType)a["listType"], (bool)a["isHidden"]).ID;
                case "CreateExternalList":
                    {
                        K2SPList list = CreateList(web, (string)a["listTitle"], (string)a["description"], K2SPListTemplateType.ExternalList, (bool)a["isHidden"]);
                        list.PropertiesXml = new XElement("ExternalContentType", (string)a["externalContentType"]).ToString();
                        return list.ID;
                    }
                // The stand-in makes lists of every template; the galleries and the user information list are hidden.
                case "GetListTemplates":
                    return Enum.GetValues(typeof(K2SPListTemplateType)).Cast<K2SPListTemplateType>().Where(t => t > K2SPListTemplateType.NoListTemplate && t != K2SPListTemplateType.All
                        && ((bool)a["hidden"] || !(t.ToString().EndsWith("Catalog") || t == K2SPListTemplateType.UserInformation))).Select(t => new K2SPListTemplate { Name = t.ToString(), Type = t }).ToArray();
                case "ListAndFolderExist":
                    {
                        K2SPList list = FindList(web, (string)a["listNameOrTitle"]);
                        return list != null && FindFolderAt(list, (string)a["relativeFolderURL"]) != null;
                    }
                case "DeleteFolder":
                    {
                        string url = Absolute(web, (string)a["folderURL"]);
                        K2SPFolder parent = Lists(web, true).SelectMany(l => Folders(l.RootFolder)).FirstOrDefault(f => f.SubFolders.Any(s => Key(s.Url).Equals(url, StringComparison.OrdinalIgnoreCase)));
                        if (parent == null) throw new ArgumentException("The folder " + a["folderURL"] + " does not exist.");
                        parent.SubFolders = parent.SubFolders.Where(s => !Key(s.Url).Equals(url, StringComparison.OrdinalIgnoreCase)).ToArray();
                        parent.SubFolderCount = parent.SubFolders.Length;
                        foreach (string file in Files.Keys.Where(k => k.StartsWith(url + "/", StringComparison.OrdinalIgnoreCase)).ToList()) Files.Remove(file);
                        return null;
                    }
                case "DeleteList":
                    web.Lists = web.Lists.Where(l => l != List(web, (string)a["listNameOrTitle"])).ToArray();
                    return null;
                case "GetListFoldersByNameOrTitle": return List(web, (string)a["listNameOrTitle"]).RootFolder.SubFolders;
                case "GetListSubFolders2":
                    {
                        K2SPList list = List(web, (string)a["listNameOrTitle"]);
                        K2SPFolder folder = FindFolder(list.RootFolder, (string)a["folderURL"]);
                        if (folder == null) throw new ArgumentException("The folder " + a["folderURL"] + " is not in " + list.Title);
                        return folder.SubFolders;
                    }
                case "GetListFields": return (List(web, (string)a["listName"]).Fields ?? new K2SPField[0]).Where(f => (bool)a["includeReadOnly"] || !f.ReadOnlyField).ToArray();
                case "GetContentTypesForListByTitle2": return List(web, (string)a["ListTitle"]).ContentTypes ?? new K2SPContentType[0];
                // K2SPDocumentLibraries
                case "GetDocumentLibraries":
                case "GetDocumentLibraries2":
                    return Lists(web, (bool)a["includeHidden"]).OfType<K2SPDocumentLibrary>().Where(l => OfTemplates(l, (K2SPListTemplateType[])a["templates"])).ToArray();
                // K2SPListItems
                case "CreateListItemUsingListId":
                    {
                        K2SPList list = (web.Lists ?? new K2SPList[0]).FirstOrDefault(l => l.ID == (Guid)a["listId"]);
                        if (list == null) throw new ArgumentException("The list " + a["listId"] + " does not exist.");
                        return AddItem(list, (K2SPField[])a["fields"] ?? new K2SPField[0]).ID;
                    }
                case "DeleteListItem":
                    {
                        K2SPList list = List(web, (string)a["listName"]);
                        if (!(list.Items ?? new K2SPListItem[0]).Any(i => i.ID == (int)a["listItemId"])) throw new ArgumentException("Item " + a["listItemId"] + " does not exist in " + list.Title);
                        list.Items = list.Items.Where(i => i.ID != (int)a["listItemId"]).ToArray();
                        list.ItemCount = list.Items.Length;
                        return null;
                    }
                // K2SPContentTypes
                case "GetContentTypesForWeb2":
                    return ((bool)a["includeRootWebContentTypes"] && web != RootWeb ? RootWeb.ContentTypes ?? new K2SPContentType[0] : new K2SPContentType[0]).Concat(web.ContentTypes ?? new K2SPContentType[0]).ToArray();
                case "ContentTypeExist": return (web.ContentTypes ?? new K2SPContentType[0]).Any(c => c.Name == (string)a["contentTypeName"]);
                case "DeleteContentType":
                    if (!(web.ContentTypes ?? new K2SPContentType[0]).Any(c => c.Name == (string)a["contentTypeName"])) throw new ArgumentException("The content type " + a["contentTypeName"] + " does not exist.");
                    web.ContentTypes = web.ContentTypes.Where(c => c.Name != (string)a["contentTypeName"]).ToArray();
                    return null;
                case "AddOrUpdateWorkflowTaskContentType":
                    {
                        Files[(string)a["TaskFileName"]] = (byte[])a["TaskFileBuffer"];
                        Files[(string)a["AssemblyFileName"]] = (byte[])a["AssemblyFileBuffer"];
                        K2SPContentType type = (web.ContentTypes ?? new K2SPContentType[0]).FirstOrDefault(c => c.Name == (string)a["ProjectName"]);
                        if (type == null)
                        {
                            type = new K2SPContentType { Name = (string)a["ProjectName"], ID = "0x0108" + Guid.NewGuid().ToString("N").ToUpperInvariant(), Group = "Workflow Task" };
                            web.ContentTypes = (web.ContentTypes ?? new K2SPContentType[0]).Concat(new[] { type }).ToArray();
                        }
                        type.EditFormUrl = type.DisplayFormUrl = "_layouts/" + a["TaskFileName"];
                        return type.ID;
                    }
                // K2SPEvents
                case "AddEventsToList":
                case "AddEventsToContentType":
                    {
                        string target = method == "AddEventsToList" ? List(web, (string)a["listTite"]).Title : ContentType(web, (string)a["contentTypeName"]).Name;
                        foreach (K2SPEventReceiverType type in (K2SPEventReceiverType[])a["events"] ?? new K2SPEventReceiverType[0])
                            EventReceivers.Add(target + "|" + type + "|" + a["workflowName"]);
                        return null;
                    }
                // K2SPFeatures
                case "AddWorkflowFeature":
                    {
                        K2SPFeature feature = new K2SPFeature { DefinitionId = Guid.NewGuid() };
                        feature.Definition = new K2SPFeatureDefinition { Id = feature.DefinitionId, DisplayName = (string)a["featureTitle"], Title = (string)a["featureTitle"], Description = (string)a["description"], Scope = K2SPFeatureScope.Site };
                        web.Features = (web.Features ?? new K2SPFeature[0]).Concat(new[] { feature }).ToArray();
                        return feature.DefinitionId;
                    }
                case "UpdateWorkflowFeature":
                    if (!AllWebs().Any(w => (w.Features ?? new K2SPFeature[0]).Any(f => f.DefinitionId == (Guid)a["featureId"])))
                        throw new ArgumentException("The feature " + a["featureId"] + " is not installed on the site.");
                    WorkflowForms[(Guid)a["featureId"]] = a;
                    return null;
                // K2SPFormsServices
                case "VerifyFormTemplate":
                    {
                        string base64 = (string)a["base64FormTemplate"];
                        try
                        {
                            if (Convert.FromBase64String(base64 ?? "").Length > 0) return new K2SPConverterMessage[0];
                        }
                        catch (FormatException) { }
                        return new[] { new K2SPConverterMessage { MessageType = K2SPMessageType.Error, ShortMessage = "The form template " + a["fileName"] + " is empty or not readable.", DetailedMessage = "No form template content was received." } };
                    }
                case "RegisterFormTemplate":
                    {
                        string name = (string)a["fileName"];
                        Files[name] = Convert.FromBase64String((string)a["base64FormTemplate"]);
                        FormTemplates.RemoveAll(t => t.Name == name);
                        FormTemplates.Add(new K2SPFormTemplate { Name = name, Url = Url + "FormServerTemplates/" + name });
                        return null;
                    }
                case "GetFormTemplates": return FormTemplates.ToArray();
                // A data connection file for the forms to reach the web service, kept by name as the uploaded files are.
                case "AddInfoPathWsDataConnectionFiles":
                    {
                        XNamespace udc = "http://schemas.microsoft.com/office/infopath/2006/udc";
                        string service = (string)a["ipWebServiceUrl"];
                        string name = Path.GetFileNameWithoutExtension(new Uri(service).AbsolutePath.TrimEnd('/')) + ".udcx";
                        Files[name] = Encoding.UTF8.GetBytes(new XElement(udc + "DataSource", new XAttribute(XNamespace.Xmlns + "udc", udc), new XElement(udc + "Name", name),
                            new XElement(udc + "Type", new XAttribute("Type", "WebService")), new XElement(udc + "ConnectionInfo", new XElement(udc + "ServiceUrl", service))).ToString());
                        return name;
                    }
                case "FormTemplateExists": return FormTemplates.Any(t => t.Name == (string)a["URN"] || t.Url == (string)a["URN"]);
                // K2SPWorkflowAssociations
                // The workflow integration list of the web: one item per process and list, holding what it was sent.
                case "AddOrUpdateK2WorkflowListItem":
                    {
                        K2SPList list = FindList(web, "_" + web.ID) ?? CreateList(web, "_" + web.ID, "Workflow integration", K2SPListTemplateType.GenericList, true);
                        K2SPField[] fields = a.Select(p => new K2SPField { InternalName = p.Key, Title = p.Key, Value = Convert.ToString(p.Value) }).ToArray();
                        K2SPListItem item = (list.Items ?? new K2SPListItem[0]).FirstOrDefault(i => Value(i, "workflowName") == (string)a["workflowName"] && Value(i, "listTitle") == (string)a["listTitle"]);
                        if (item == null) item = AddItem(list, fields);
                        item.Fields = fields;
                        item.Title = (string)a["listTitle"];
                        return null;
                    }
                case "AssociateK2WorkflowWithList":
                case "AssociateK2WorkflowWithContentType":
                    {
                        string target = method == "AssociateK2WorkflowWithList" ? List(web, (string)a["ListID"]).Title : ContentType(web, (string)a["ContentTypeName"]).Name;
                        if (FindList(web, (string)a["TaskListName"]) == null) CreateList(web, (string)a["TaskListName"], "", K2SPListTemplateType.Tasks, false);
                        if (FindList(web, (string)a["HistoryListName"]) == null) CreateList(web, (string)a["HistoryListName"], "", K2SPListTemplateType.WorkflowHistory, true);
                        WorkflowAssociation association = new WorkflowAssociation { ID = Guid.NewGuid(), Target = target, Settings = a };
                        Associations.Add(association);
                        return association.ID;
                    }
                case "AddOrUpdateAspxFile":
                    Files[(string)a["AspxFileName"]] = (byte[])a["AspxFileBuffer"];
                    Files[(string)a["AssemblyFileName"]] = (byte[])a["AssemblyFileBuffer"];
                    return null;
                // K2SPFiles: a file's content is kept in Files under its URL.
                case "UploadDocument": return Upload(web, (string)a["libraryName"], (string)a["folderPath"], (string)a["fileName"], (byte[])a["fileBuffer"], (bool)a["overwrite"], (string)a["checkInComment"]);
                case "GetDocument": return Content(web, (string)a["libraryName"], (string)a["folderName"], (string)a["documentName"]);
                case "GetDocLibFiles": return Folder(List(web, (string)a["listNameOrTitle"]), (string)a["folderUrl"]).Files ?? new K2SPFile[0];
                case "GetDocLibFilesFromFolderURL":
                    {
                        string url = Absolute(web, (string)a["rootFolderUrl"]);
                        K2SPFolder folder = Lists(web, true).SelectMany(l => Folders(l.RootFolder)).FirstOrDefault(f => Key(f.Url).Equals(url, StringComparison.OrdinalIgnoreCase));
                        if (folder == null) throw new ArgumentException("The folder " + a["rootFolderUrl"] + " does not exist.");
                        return folder.Files ?? new K2SPFile[0];
                    }
                case "GetFile":
                    {
                        byte[] content;
                        return Files.TryGetValue(Key((string)a["fileUrl"]), out content) ? content : null;
                    }
                // K2SPQuery: the documents of lists (and their folders) as item-reference rows.
                case "GetSiteDataUsingListNames":
                    {
                        string[] names = (string[])a["ListNames"] ?? new string[0];
                        IEnumerable<K2SPWeb> webs = (SiteDataQueryScope)a["scope"] == SiteDataQueryScope.CurrentWeb ? new[] { web } : AllWebs().Where(w => w.Url.StartsWith(web.Url, StringComparison.OrdinalIgnoreCase));
                        return Rows(webs.SelectMany(w => (w.Lists ?? new K2SPList[0]).Where(l => names.Any(n => FindList(w, n) == l)).SelectMany(l => Documents(w, l, l.RootFolder, ""))), a);
                    }
                case "GetSiteDataUsingListNameAndFolder":
                    {
                        K2SPList list = List(web, (string)a["ListName"]);
                        return Rows(Documents(web, list, Folder(list, (string)a["folder"]), ((string)a["folder"] ?? "").Trim('/')), a);
                    }
                // K2SPDocumentLibraries
                case "GetDocumentLibrary":
                    {
                        K2SPDocumentLibrary library = FindList(web, (string)a["documentLibraryUrl"]) as K2SPDocumentLibrary;
                        if (library == null) throw new ArgumentException("Document library '" + a["documentLibraryUrl"] + "' does not exist at site with URL '" + web.Url + "'.");
                        return library;
                    }
                // K2SPWordConversions: Word documents are saved again in another Word Open XML format.
                case "ConvertDocument2":
                    {
                        WordprocessingDocumentType type;
                        if (!WordTypes.TryGetValue((string)a["saveAsType"] ?? "", out type)) throw new NotSupportedException("The SharePoint site stand-in saves documents only as " + string.Join(", ", WordTypes.Keys) + ", not as " + a["saveAsType"] + ".");
                        byte[] source = Content(WebAt((string)a["sourceSiteUrl"]), (string)a["sourceLibrary"], (string)a["sourceFolder"], (string)a["sourceFileName"]);
                        using (MemoryStream stream = new MemoryStream())
                        {
                            stream.Write(source, 0, source.Length);
                            using (WordprocessingDocument document = WordprocessingDocument.Open(stream, true)) document.ChangeDocumentType(type);
                            Upload(WebAt((string)a["destinationSiteUrl"]), (string)a["destinationLibrary"], (string)a["destinationFolder"], (string)a["destinationFileName"], stream.ToArray(), true, "");
                        }
                        return null;
                    }
                // K2SPUsersGroups: users are matched on the login or claim value the site holds for them.
                case "GetSPUserLoginNameFromK2FQN":
                    {
                        string fqn = (string)a["k2FQN"];
                        string name = fqn.Substring(fqn.IndexOf(':') + 1);
                        K2SPUser user = Users().FirstOrDefault(u => string.Equals(u.ClaimInfo == null ? u.LoginName : u.ClaimInfo.Value, name, StringComparison.OrdinalIgnoreCase));
                        if (user == null) throw new ArgumentException("The user " + fqn + " cannot be found on the site.");
                        return user.LoginName;
                    }
                case "DecodeClaimUser":
                    {
                        K2SPUser user = Users().FirstOrDefault(u => u.ClaimInfo != null && string.Equals(u.LoginName, (string)a["spClaimsUser"], StringComparison.OrdinalIgnoreCase));
                        if (user == null) throw new ArgumentException((string)a["spClaimsUser"] + " is not a claims user of the site.");
                        return user.ClaimInfo;
                    }
                // K2SPUsersGroups and K2SPPermissions
                case "GetSiteGroups": return RootWeb.SiteGroups ?? new K2SPGroup[0];
                case "GetUsersInGroup":
                    {
                        K2SPGroup group = (RootWeb.SiteGroups ?? new K2SPGroup[0]).FirstOrDefault(g => g.Name == (string)a["GroupName"]);
                        if (group == null) throw new ArgumentException("Group cannot be found.");
                        return group.Users ?? new K2SPUser[0];
                    }
                case "GetPermissions":
                    return (web.RoleDefinitions ?? RootWeb.RoleDefinitions ?? new K2SPRoleDefinition[0]).Where(r => !r.Hidden).Select(r => new K2SPPermission { Name = r.Name, Description = r.Description }).ToArray();
                // SharePointService (runtime)
                // A process instance starts with the fields sent, or else with those of its definition.
                case "StartProcess":
                case "StartSPEventProcess":
                    {
                        string sent = method == "StartProcess" ? (string)a["k2ProcessXML"] : null, definition;
                        ProcessDefinitions.TryGetValue((string)a["processName"], out definition);
                        StartedProcess process = new StartedProcess { ID = Processes.Count == 0 ? 1 : Processes.Max(p => p.ID) + 1, Name = (string)a["processName"], Folio = (string)a[method == "StartProcess" ? "Folio" : "folio"] };
                        process.SerialNumber = process.ID + "_1";
                        process.Data = !string.IsNullOrEmpty(sent) && XElement.Parse(sent).Elements("DataFields").Elements().Any() ? sent : definition;
                        Processes.Add(process);
                        return process.ID;
                    }
                case "ActionWFIntegrationWorklistItem":
                    {
                        StartedProcess process = Worklist((string)a["serialNr"]);
                        process.ActionResult = (string)a["actionResult"];
                        process.Finished = (bool)a["finishItem"];
                        if (!string.IsNullOrEmpty((string)a["commentsXML"])) process.Comments.Add((string)a["commentsXML"]);
                        return null;
                    }
                // The worklist item as the client event page sends it: the first of its actions is taken.
                case "ActionWFIWorklistItem":
                    {
                        XElement item = XElement.Parse((string)a["taskItemData"]);
                        StartedProcess process = Worklist((string)item.Element("SerialNumber"));
                        process.ActionResult = item.Elements("Actions").Elements().Select(e => e.Value).FirstOrDefault();
                        process.Finished = true;
                        return null;
                    }
                case "DeleteProcessInstance": return Processes.RemoveAll(p => p.ID.ToString() == (string)a["ProcessInstanceID"]) > 0;
                case "SetUserPermissions":
                    Definition((string)a["K2WorkflowFullName"], a["K2ServerString"]);
                    foreach (string user in (string[])a["Users"] ?? new string[0])
                        ProcessRights.Add(string.Join("|", a["K2WorkflowFullName"], user, a["AdminRights"], a["StartRights"], a["ViewRights"], a["ViewPartRights"], a["ServerEventRights"]));
                    return true;
                // Process data: of the definition, or of the instance of the worklist item's serial number.
                case "GetProcessData": return ProcessNode(Definition((string)a["ProcessName"], a["K2ServerName"]));
                case "GetK2ProcessData": return ProcessNode(Definition((string)a["K2WorkflowName"], a["K2ServerName"]));
                case "GetK2ProcessDataForTask": return ProcessNode(Instance((string)a["SerialNr"]).Data);
                case "GetProcessDataField":
                case "GetProcessXmlField":
                    {
                        string serial = (string)a["SerialNo"], fields = method == "GetProcessDataField" ? "DataFields" : "XmlFields", name = (string)a[method == "GetProcessDataField" ? "DataFieldName" : "XmlFieldName"];
                        XElement field = XElement.Parse(string.IsNullOrEmpty(serial) ? Definition((string)a["ProcessName"], a["K2ServerName"]) : Instance(serial).Data ?? "<K2Process />")
                            .Elements(fields).Elements().FirstOrDefault(f => (string)f.Element("Name") == name);
                        if (field == null) throw new ArgumentException("The process " + a["ProcessName"] + " has no field " + name + ".");
                        return (string)field.Element("Value");
                    }
                // The actions a process definition lists for its worklist items.
                case "GetK2Actions": return Node(new XElement("Actions", XElement.Parse(Definition(Instance((string)a["SerialNr"]).Name, a["K2ServerName"])).Elements("Actions").Elements()));
                case "GetK2ProcessComments":
                    {
                        StartedProcess process = Instance((string)a["serial"]);
                        return Node(new XElement("FormComments", new XElement("Event", new XAttribute("EventName", process.Name), process.Comments.Select(XElement.Parse))));
                    }
                case "GetActivityData": return Node(XElement.Parse(WorklistXml(Instance((string)a["SerialNr"]), new XElement("ActivityData"))));
                case "FinishWFIntegrationWorklistItem":
                    Worklist((string)a["serialNr"]).Finished = true;
                    return null;
                case "GetK2Process": return Definition((string)XElement.Parse((string)a["K2ProcessXml"]).Element("FullName"), a["K2Server"]);
                // Only items shared by another user are listed; the user's own item is read with GetK2WorkListItem.
                case "GetWorkListSharedUsers":
                    return string.IsNullOrEmpty((string)a["SharedUser"]) ? new object[0] : new object[] { WorklistXml(Worklist((string)a["Serial"]), new XElement("K2Worklist")) };
                case "GetK2WorkListItem":
                    {
                        XElement item = XElement.Parse((string)a["WorklistXml"]);
                        StartedProcess process = Processes.FirstOrDefault(p => p.SerialNumber == (string)item.Element("SerialNumber") && !p.Finished);
                        if (process == null) throw new ArgumentException("Worklist item not found: " + (string)item.Element("SerialNumber"));
                        return WorklistXml(process, item);
                    }
            }
            throw new NotSupportedException("The SharePoint site stand-in does not answer " + method + ".");
        }

        private string Definition(string processName, object server)
        {
            string definition;
            if (processName == null || !ProcessDefinitions.TryGetValue(processName, out definition))
                throw new ArgumentException("Process '" + processName + "' was not found on server " + server + ".");
            return definition;
        }

        /// <summary>The process instance of a worklist item's serial number, open or finished.</summary>
        private StartedProcess Instance(string serialNumber)
        {
            StartedProcess process = Processes.FirstOrDefault(p => p.SerialNumber == serialNumber);
            if (process == null) throw new ArgumentException("Worklist item not found: " + serialNumber);
            return process;
        }

        /// <summary>A process XML as the runtime service answers it: a Process element with its names, data and XML fields.</summary>
        private static XmlNode ProcessNode(string process)
        {
            return Node(new XElement("Process", XElement.Parse(process ?? "<K2Process />").Elements()));
        }

        private static XmlNode Node(XElement element)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(element.ToString());
            return document.DocumentElement;
        }

        private static string WorklistXml(StartedProcess process, XElement item)
        {
            item.SetElementValue("SerialNumber", process.SerialNumber);
            item.SetElementValue("ProcessName", process.Name);
            item.SetElementValue("Folio", process.Folio);
            return item.ToString();
        }

        // client.svc: the queued actions of a client object model request, carried out in order.
        private void ProcessQuery(HttpListenerResponse response, string webPath, XElement query)
        {
            XElement answer = new XElement("Response");
            try
            {
                lock (_lock)
                {
                    K2SPWeb web = AllWebs().FirstOrDefault(w => w.ServerRelativeUrl.TrimEnd('/') == webPath.TrimEnd('/'));
                    if (web == null) throw new InvalidOperationException("There is no web at " + webPath);
                    int index = 0;
                    foreach (XElement action in query.Elements("Action"))
                    {
                        Calls.Add(new SiteCall { Service = "client.svc", Method = (string)action.Attribute("Name"), Args = action.Attributes().ToDictionary(x => x.Name.LocalName, x => (object)x.Value) });
                        K2SPList list = (web.Lists ?? new K2SPList[0]).FirstOrDefault(l => l.ID == (Guid)action.Attribute("ListId"));
                        if (list == null) throw new ArgumentException("List '" + (string)action.Attribute("ListId") + "' does not exist at site with URL '" + web.Url + "'.");
                        switch ((string)action.Attribute("Name"))
                        {
                            case "AddEventReceiver":
                                EventReceivers.Add(list.Title + "|" + (string)action.Attribute("EventType") + "|" + (string)action.Attribute("ReceiverUrl"));
                                break;
                            // The list's own fields have the list as source, those of its base type the web.
                            case "LoadFields":
                                answer.Add(new XElement("Result", new XAttribute("Action", index), (list.Fields ?? new K2SPField[0]).Select(f => new XElement("Field",
                                    new XAttribute("ID", f.ID.ToString("B")), new XAttribute("Name", f.InternalName ?? ""), new XAttribute("DisplayName", f.Title ?? ""), new XAttribute("Type", f.Type ?? ""),
                                    new XAttribute("ReadOnly", f.ReadOnlyField ? "TRUE" : "FALSE"), new XAttribute("Hidden", f.Hidden ? "TRUE" : "FALSE"), new XAttribute("SourceID", (f.FromBaseType ? web.ID : list.ID).ToString("B"))))));
                                break;
                            default:
                                throw new NotSupportedException("The SharePoint site stand-in does not carry out " + (string)action.Attribute("Name") + ".");
                        }
                        index++;
                    }
                }
            }
            catch (Exception ex)
            {
                Write(response, 500, "text/plain; charset=utf-8", ex.Message);
                return;
            }
            Write(response, 200, "text/xml; charset=utf-8", answer.ToString());
        }

        private StartedProcess Worklist(string serialNumber)
        {
            StartedProcess process = Processes.FirstOrDefault(p => p.SerialNumber == serialNumber && !p.Finished);
            if (process == null) throw new ArgumentException("The worklist item " + serialNumber + " is not open.");
            return process;
        }

        private static IEnumerable<K2SPList> Lists(K2SPWeb web, bool includeHidden)
        {
            return (web.Lists ?? new K2SPList[0]).Where(l => includeHidden || !l.Hidden);
        }

        private static bool OfTemplates(K2SPList list, K2SPListTemplateType[] templates)
        {
            return templates == null || templates.Length == 0 || Array.IndexOf(templates, K2SPListTemplateType.All) >= 0 || Array.IndexOf(templates, list.BaseTemplate) >= 0;
        }

        private static K2SPList FindList(K2SPWeb web, string nameOrTitle)
        {
            return (web.Lists ?? new K2SPList[0]).FirstOrDefault(l => string.Equals(l.Title, nameOrTitle, StringComparison.OrdinalIgnoreCase) || string.Equals(l.RootFolder.Name, nameOrTitle, StringComparison.OrdinalIgnoreCase) || l.ID.ToString("B").Equals(nameOrTitle, StringComparison.OrdinalIgnoreCase));
        }

        private static K2SPList List(K2SPWeb web, string nameOrTitle)
        {
            K2SPList list = FindList(web, nameOrTitle);
            if (list == null) throw new ArgumentException("List '" + nameOrTitle + "' does not exist at site with URL '" + web.Url + "'.");
            return list;
        }

        private static K2SPFolder FindFolder(K2SPFolder folder, string url)
        {
            if (string.Equals(Key(folder.Url), Key(url), StringComparison.OrdinalIgnoreCase) || string.Equals(folder.Name, url, StringComparison.OrdinalIgnoreCase)) return folder;
            return folder.SubFolders.Select(f => FindFolder(f, url)).FirstOrDefault(f => f != null);
        }

        /// <summary>The folder and all folders below it.</summary>
        private static IEnumerable<K2SPFolder> Folders(K2SPFolder folder)
        {
            return new[] { folder }.Concat(folder.SubFolders.SelectMany(Folders));
        }

        /// <summary>A URL relative to the web made absolute, unescaped as Key keeps URLs.</summary>
        private static string Absolute(K2SPWeb web, string url)
        {
            return Key(new Uri(new Uri(web.Url + "/"), url).AbsoluteUri);
        }

        /// <summary>The files of the site collection's galleries of the template.</summary>
        private IEnumerable<K2SPFile> CatalogFiles(K2SPListTemplateType gallery)
        {
            return Lists(RootWeb, true).Where(l => l.BaseTemplate == gallery).SelectMany(l => Documents(RootWeb, l, l.RootFolder, "")).Select(d => d.Item4);
        }

        private K2SPContentType ContentType(K2SPWeb web, string name)
        {
            K2SPContentType type = (web.ContentTypes ?? new K2SPContentType[0]).Concat(RootWeb.ContentTypes ?? new K2SPContentType[0]).FirstOrDefault(c => c.Name == name);
            if (type == null) throw new ArgumentException("The content type " + name + " does not exist.");
            return type;
        }

        private static string Value(K2SPListItem item, string field)
        {
            K2SPField found = (item.Fields ?? new K2SPField[0]).FirstOrDefault(f => f.InternalName == field);
            return found == null ? null : found.Value;
        }

        private static readonly Dictionary<string, WordprocessingDocumentType> WordTypes = new Dictionary<string, WordprocessingDocumentType>
        {
            { "Document", WordprocessingDocumentType.Document }, { "DocumentMacroEnabled", WordprocessingDocumentType.MacroEnabledDocument },
            { "Template", WordprocessingDocumentType.Template }, { "TemplateMacroEnabled", WordprocessingDocumentType.MacroEnabledTemplate }
        };

        private static string Key(string url)
        {
            return Uri.UnescapeDataString(url ?? "");
        }

        private K2SPWeb WebAt(string url)
        {
            K2SPWeb web = AllWebs().FirstOrDefault(w => Key(w.Url).Equals(Key(url).TrimEnd('/'), StringComparison.OrdinalIgnoreCase));
            if (web == null) throw new ArgumentException("There is no web at " + url);
            return web;
        }

        /// <summary>The folder at a path below the list's root folder ("" or null is the root folder).</summary>
        private static K2SPFolder Folder(K2SPList list, string path)
        {
            K2SPFolder folder = FindFolderAt(list, path);
            if (folder == null) throw new ArgumentException("The folder " + path + " is not in " + list.Title);
            return folder;
        }

        /// <summary>The folder of the list at a URL, or at a path below its root folder; null when there is none.</summary>
        private static K2SPFolder FindFolderAt(K2SPList list, string path)
        {
            K2SPFolder folder = (path ?? "").Contains("://") ? null : list.RootFolder;
            foreach (string name in folder == null ? new string[0] : (path ?? "").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                if ((folder = folder.SubFolders.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase))) == null) break;
            return folder ?? Folders(list.RootFolder).FirstOrDefault(f => Key(f.Url).Equals(Key(path), StringComparison.OrdinalIgnoreCase));
        }

        private bool Upload(K2SPWeb web, string libraryName, string folderPath, string fileName, byte[] content, bool overwrite, string checkInComment)
        {
            K2SPFolder folder = Folder(List(web, libraryName), folderPath);
            K2SPFile file = (folder.Files ?? new K2SPFile[0]).FirstOrDefault(f => string.Equals(f.Name, fileName, StringComparison.OrdinalIgnoreCase));
            if (file != null && !overwrite) throw new ArgumentException("A file with the name " + folder.Url + "/" + fileName + " already exists.");
            if (file == null)
            {
                file = new K2SPFile { Name = fileName, Url = folder.Url + "/" + fileName, UniqueId = Guid.NewGuid(), Exists = true, InDocumentLibrary = true };
                folder.Files = (folder.Files ?? new K2SPFile[0]).Concat(new[] { file }).ToArray();
            }
            content = content ?? new byte[0];
            file.Length = file.TotalLength = content.Length;
            file.CheckInComment = checkInComment;
            file.TimeLastModified = DateTime.Now;
            Files[Key(file.Url)] = content;
            return true;
        }

        private byte[] Content(K2SPWeb web, string libraryName, string folderPath, string fileName)
        {
            K2SPFolder folder = Folder(List(web, libraryName), folderPath);
            K2SPFile file = (folder.Files ?? new K2SPFile[0]).FirstOrDefault(f => string.Equals(f.Name, fileName, StringComparison.OrdinalIgnoreCase));
            if (file == null) throw new FileNotFoundException("The file " + folder.Url + "/" + fileName + " does not exist.");
            return Files[Key(file.Url)];
        }

        /// <summary>Each file of the folder and its sub-folders as (web, library, folder path, file).</summary>
        private static IEnumerable<Tuple<K2SPWeb, K2SPList, string, K2SPFile>> Documents(K2SPWeb web, K2SPList list, K2SPFolder folder, string path)
        {
            return (folder.Files ?? new K2SPFile[0]).Select(f => Tuple.Create(web, list, path, f))
                .Concat(folder.SubFolders.SelectMany(s => Documents(web, list, s, path.Length == 0 ? s.Name : path + "/" + s.Name)));
        }

        /// <summary>Rows of SiteURL, ListURL, Item, URL, ListID, ListTitle, FolderURL; only the empty where-clause is understood.</summary>
        private static KeyValueCollection[] Rows(IEnumerable<Tuple<K2SPWeb, K2SPList, string, K2SPFile>> documents, Dictionary<string, object> a)
        {
            if (XElement.Parse((string)a["camlQuery"]).HasElements) throw new NotSupportedException("The SharePoint site stand-in answers queries without conditions only.");
            if ((uint)a["rowLimit"] > 0) documents = documents.Take((int)(uint)a["rowLimit"]);
            return documents.Select(d => new KeyValueCollection
            {
                KeyValuePairs = new[]
                {
                    new KeyValuePair { Key = "SiteURL", Value = d.Item1.Url }, new KeyValuePair { Key = "ListURL", Value = d.Item2.RootFolder.Name },
                    new KeyValuePair { Key = "Item", Value = d.Item4.Name }, new KeyValuePair { Key = "URL", Value = d.Item4.Url },
                    new KeyValuePair { Key = "ListID", Value = d.Item2.ID.ToString("B") }, new KeyValuePair { Key = "ListTitle", Value = d.Item2.Title },
                    new KeyValuePair { Key = "FolderURL", Value = d.Item3 }
                }
            }).ToArray();
        }

        /// <summary>The users the site holds: site users, all users and the members of its groups, of every web.</summary>
        private IEnumerable<K2SPUser> Users()
        {
            return AllWebs().SelectMany(w => (w.SiteUsers ?? new K2SPUser[0]).Concat(w.AllUsers ?? new K2SPUser[0])
                .Concat((w.SiteGroups ?? new K2SPGroup[0]).SelectMany(g => g.Users ?? new K2SPUser[0])));
        }

        private K2SPListItem AddItem(K2SPList list, K2SPField[] fields)
        {
            K2SPField title = fields.FirstOrDefault(f => f.InternalName == "Title" || f.Title == "Title");
            K2SPListItem item = new K2SPListItem { ID = (list.Items ?? new K2SPListItem[0]).Select(i => i.ID).DefaultIfEmpty().Max() + 1, UniqueID = Guid.NewGuid(), Fields = fields, Title = title == null ? null : title.Value };
            list.Items = (list.Items ?? new K2SPListItem[0]).Concat(new[] { item }).ToArray();
            list.ItemCount = list.Items.Length;
            return item;
        }

        private K2SPList CreateList(K2SPWeb web, string title, string description, K2SPListTemplateType template, bool hidden)
        {
            if (FindList(web, title) != null) throw new ArgumentException("A list, survey, discussion board, or document library with the specified title already exists in this Web site.");
            bool library = template == K2SPListTemplateType.DocumentLibrary || template == K2SPListTemplateType.PictureLibrary || template == K2SPListTemplateType.XMLForm
                || template == K2SPListTemplateType.WebPageLibrary || template == K2SPListTemplateType.WiKiPageLibrary || template == K2SPListTemplateType.DataConnectionLibrary;
            K2SPList list = library ? new K2SPDocumentLibrary() : new K2SPList();
            list.Title = title;
            list.Description = description;
            list.BaseTemplate = template;
            list.BaseType = library ? K2SPBaseType.DocumentLibrary : template == K2SPListTemplateType.Survey ? K2SPBaseType.Survey : template == K2SPListTemplateType.DiscussionBoard ? K2SPBaseType.DiscussionBoard : K2SPBaseType.GenericList;
            list.Hidden = hidden;
            list.RootFolder = new K2SPFolder { Name = library ? title : "Lists/" + title };
            PrepareList(web, list);
            web.Lists = (web.Lists ?? new K2SPList[0]).Concat(new[] { list }).ToArray();
            return list;
        }
    }
}
