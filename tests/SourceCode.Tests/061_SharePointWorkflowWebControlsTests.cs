using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Workflow;
using SourceCode.SharePoint.Common;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>061's _layouts pages as stubs/WebServer serves them, in their application's domain, with the server object model stand-in there filled as a site would be.</summary>
    public class Part061Pages : WebServer.Application
    {
        public const string ProcessName = @"Orders\Approval";

        /// <summary>Requests the page, posting the form fields when there are any: its status, redirect location and HTML.</summary>
        public string[] Request(string url, params string[][] form)
        {
            byte[] body = form.Length == 0 ? null : Encoding.UTF8.GetBytes(string.Join("&", form.Select(f => f[0] + "=" + HttpUtility.UrlEncode(f[1]))));
            string[][] headers = { new[] { "Content-Type", "application/x-www-form-urlencoded" } };
            byte[] answer = Process(form.Length == 0 ? "GET" : "POST", url, headers, body, out int status, out headers);
            return new[] { status.ToString(), headers.Where(h => h[0] == "Location").Select(h => h[1]).FirstOrDefault() ?? "", Encoding.UTF8.GetString(answer) };
        }

        /// <summary>Shows the form, then posts it back (its hidden fields) with the comments, a data field and the button, as a browser does.</summary>
        private string[] Submit(string url, string comments, string button, string value, string amount = "250")
        {
            var hidden = Regex.Matches(Request(url)[2], "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\"").Cast<Match>().Select(m => new[] { m.Groups[1].Value, HttpUtility.HtmlDecode(m.Groups[2].Value) });
            return Request(url, hidden.Concat(new[] { new[] { "K2UserControl1$txtComments", comments }, new[] { button, value }, new[] { "Amount_datafield", amount } }).ToArray());
        }

        /// <summary>The text of the form's error label.</summary>
        public static string Error(string[] page)
        {
            return HttpUtility.HtmlDecode(Regex.Match(page[2], "id=\"K2UserControl1_lblError\">(.*?)</span>", RegexOptions.Singleline).Groups[1].Value);
        }

        /// <summary>A site with the process's (legacy) workflow template, an Orders list with one item, and the integration item.</summary>
        private static SPWeb Prepare(string siteUrl, bool formsInstalled, out SPWorkflowTemplate template)
        {
            var web = new SPSite(siteUrl).RootWeb;
            web.WorkflowTemplates.Add(template = new SPWorkflowTemplate(Guid.NewGuid(), ProcessName));
            if (formsInstalled) web.ContentTypes.Add(new SPContentType(new SPContentTypeId("0x010801"), "K2 Default Task Form (Basic)", web, null));
            var orders = web.Lists[web.Lists.Add("Orders", "", SPListTemplateType.GenericList)];
            var item = orders.AddItem();
            item["Title"] = "Order 7";
            item.Update();
            using (var spObject = new SPObject { SPSite = web.Site, SPWeb = web })
            using (var integration = new K2IntegrationList(spObject))
                integration.AddOrUpdateItem(new K2IntegrationItem { Title = "Workflow Integration", Folder = ProcessName, ProcFullName = ProcessName, K2ServerName = "localhost:5252", K2ManagementServerName = "localhost:5555", FormsTechnology = "ASPX" });
            return web;
        }

        private static SPWorkflowAssociation Associate(SPWeb web, SPWorkflowTemplate template, string name)
        {
            web.Lists.Add(name + " Tasks", "", SPListTemplateType.Tasks);
            web.Lists.Add(name + " History", "", SPListTemplateType.WorkflowHistory);
            var association = SPWorkflowAssociation.CreateListAssociation(template, name, web.Lists[name + " Tasks"], web.Lists[name + " History"]);
            association.AllowManual = true;
            web.Lists["Orders"].AddWorkflowAssociation(association);
            return association;
        }

        public string[] Association(string siteUrl, bool existing, string comments = "Check the amount", string amount = "250")
        {
            SPWorkflowTemplate template;
            var web = Prepare(siteUrl, true, out template);
            if (existing) Associate(web, template, "Approval");
            string url = siteUrl + "_layouts/Association.aspx?List=" + web.Lists["Orders"].ID + "&WorkflowDefinition=" + template.Id
                + "&WorkflowName=Approval&TaskList=zApproval%20Tasks&HistoryList=zApproval%20History&AllowManual=ON";
            var page = existing ? Request(url) : Submit(url, comments, "OkButton", "ok", amount);
            var associations = web.Lists["Orders"].WorkflowAssociations;
            var association = associations.Last();
            return new[] { Error(page), associations.Count.ToString(), association.Name, association.AllowManual.ToString(), association.AssociationData ?? "",
                web.Lists["Approval Tasks"].ID == association.TaskListId ? "task list set" : "", page[1] };
        }

        public string[] Instantiation(string siteUrl, bool formsInstalled)
        {
            SPWorkflowTemplate template;
            var web = Prepare(siteUrl, formsInstalled, out template);
            var association = Associate(web, template, "Approval");
            string url = siteUrl + "_layouts/Instantiation.aspx?List=" + web.Lists["Orders"].ID + "&ID=1&TemplateID=" + association.Id;
            var page = formsInstalled ? Submit(url, "Urgent <today>", "StartButton", "Start") : Request(url);
            var workflows = web.Lists["Orders"].GetItemById(1).Workflows;
            return new[] { Error(page), workflows.Count.ToString(), workflows.Select(w => w.EventData).FirstOrDefault() ?? "", page[1] };
        }

        /// <summary>Associates the site file's process with the web's content type Item through the page: the page's error, the type's associations and their data.</summary>
        public string[] ContentTypeAssociation(string siteUrl, string siteFile, string historyList = "Workflow%20History")
        {
            LoadSite(siteUrl, siteFile);
            var page = Submit(siteUrl + "_layouts/Association.aspx?ctype=0x01&WorkflowDefinition=73677144-5d44-423e-86a2-1345adae29e3&WorkflowName=Review&TaskList=Tasks&HistoryList=" + historyList, "Check", "OkButton", "ok");
            var associations = new SPSite(siteUrl).RootWeb.ContentTypes[new SPContentTypeId("0x01")].WorkflowAssociations;
            return new[] { Error(page), string.Join("|", associations.Select(a => a.Name)), string.Join("|", associations.Select(a => a.AssociationData)) };
        }

        /// <summary>Runs the action as a request of the site, by the user ann.</summary>
        private static void InRequest(string url, Action action)
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", url, ""), new HttpResponse(TextWriter.Null)) { User = new System.Security.Principal.GenericPrincipal(new System.Security.Principal.GenericIdentity(@"corp\ann"), null) };
            try { action(); }
            finally { HttpContext.Current = null; }
        }

        /// <summary>The association control's value of a data field once it has read the process.</summary>
        public string AssociationDataField(string siteUrl, string field)
        {
            var control = new SourceCode.SharePoint.Workflow.WebControls.K2AssociationWebControl { K2Server = "localhost:5252", K2FullWorkflowName = ProcessName, Web = new SPSite(siteUrl).RootWeb };
            InRequest(siteUrl + "_layouts/Association.aspx", control.GetK2Process);
            return control.GetDataField(field);
        }

        /// <summary>Actions the worklist item through the worklist item panel: the type of the exception that reaches the caller, else "".</summary>
        public string ActionClosedWorklistItem(string siteUrl, string serialNumber)
        {
            var panel = new SourceCode.SharePoint.Workflow.WebControls.K2WorklistItemPanel { K2ServerName = "localhost:5252", Page = new System.Web.UI.Page() };
            panel.WorklistItem.SerialNumber = serialNumber;
            try { InRequest(siteUrl + "_layouts/Task.aspx", panel.ActionWorkListItem); }
            catch (Exception ex) { return ex.GetType().Name; }
            return "";
        }

        public string[] Task(string siteUrl, bool locked)
        {
            SPWorkflowTemplate template;
            var web = Prepare(siteUrl, true, out template);
            var association = Associate(web, template, "Approval");
            var workflow = web.Site.WorkflowManager.StartWorkflow(web.Lists["Orders"].GetItemById(1), association, "<Data />");
            if (locked) workflow.InternalState |= SPWorkflowState.Locked;
            var tasks = web.Lists["Approval Tasks"];
            var task = tasks.AddItem();
            task["Title"] = "Approve order 7";
            task["Status"] = "Not Started";
            task["WorkflowName"] = "Approval";
            task["WorkflowInstanceID"] = workflow.InstanceId.ToString();
            task["ExtendedProperties"] = "ows_SerialNr='1_1' ows_ActivityInstanceType='MultiInstance'";
            task.Update();
            var page = Request(siteUrl + "_layouts/Task.aspx?List=" + tasks.ID + "&ID=" + task.ID + "&Action=Approve");
            Hashtable properties = SPWorkflowTask.GetExtendedPropertiesAsHashtable(task);
            return new[] { Error(page), (string)properties["ActionResult"] ?? "", (string)properties["TaskStatus"] ?? "", string.Join("|", web.Site.WorkItems.Select(w => w.TextPayload)), workflow.InstanceId.ToString() };
        }
    }

    public class Part061SharePointWorkflowWebControlsTests : IClassFixture<Part061SharePointWorkflowWebControlsTests.Site>, IDisposable
    {
        /// <summary>The part's site folder, served once for the tests.</summary>
        public class Site : IDisposable
        {
            public readonly Part061Pages Pages = (Part061Pages)WebServer.Application.Create(typeof(Part061Pages), Path.Combine(Root(), "SourceCode.SharePoint.Workflow.WebControls", "site"), "/_layouts");
            public void Dispose() => Pages.Dispose();
        }

        /// <summary>The repository root, where the parts' site folders and the README's site file are.</summary>
        internal static string Root([CallerFilePath] string source = "") => Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(source)));

        private readonly SharePointSite.SharePointSite _site = new SharePointSite.SharePointSite("http://127.0.0.1:" + SharePointSite.SharePointSite.FreePort() + "/");
        private readonly Part061Pages _host;

        /// <summary>The site stand-in started with the README's site file (it defines the process), and an open worklist item of the process.</summary>
        public Part061SharePointWorkflowWebControlsTests(Site site)
        {
            _host = site.Pages;
            _site.Load(Path.Combine(Root(), "stubs", "SharePointSite", "site.xml"));
            _site.Processes.Add(new SharePointSite.StartedProcess { ID = 1, Name = Part061Pages.ProcessName, Folio = "Order 7", SerialNumber = "1_1" });
            _site.Start();
        }

        public void Dispose()
        {
            _site.Dispose();
        }

        [Fact]
        public void AssociationPage_Ok_AssociatesTheProcessWithTheListAndKeepsTheFormData()
        {
            var result = _host.Association(_site.Url, false);

            Assert.Equal("", result[0]);
            Assert.Equal(new[] { "1", "Approval", "True" }, result.Skip(1).Take(3));
            Assert.Contains("<Comments>Check the amount</Comments>", result[4]);
            Assert.Contains("<Name>Amount</Name><Value>250</Value>", result[4]);
            Assert.Equal("task list set", result[5]);
            Assert.Contains("/_layouts/WrkSetng.aspx?List=", result[6]);
            Assert.Contains(_site.Calls, c => c.Method == "GetK2Process");
        }

        [Fact]
        public void AssociationPage_CommentsAndValueWithMarkupCharacters_KeepTheAssociationDataWellFormed()
        {
            var data = System.Xml.Linq.XElement.Parse(_host.Association(_site.Url, false, "Tom & Jerry", "5 < 7")[4]);

            Assert.Equal("Tom & Jerry", (string)data.Element("Comments"));
            Assert.Equal("5 < 7", (string)data.Element("DataFields").Element("DataField").Element("Value"));
        }

        [Fact]
        public void AssociationPage_NameInUse_ShowsTheErrorAndAddsNothing()
        {
            var result = _host.Association(_site.Url, true);

            Assert.Contains("Duplicate workflow name is detected.", result[0]);
            Assert.Equal("1", result[1]);
        }

        [Fact]
        public void InstantiationPage_Start_StartsTheWorkflowWithTheCommentsAndTheEncryptedProcess()
        {
            var result = _host.Instantiation(_site.Url, true);

            Assert.Equal("", result[0]);
            Assert.Equal("1", result[1]);
            Assert.StartsWith("<K2WorkflowIntegrationInstanceData><OriginatorComments>Urgent &lt;today&gt;</OriginatorComments><K2Process>", result[2]);
            Assert.DoesNotContain("Amount", result[2]);
            Assert.EndsWith("/Lists/Orders/AllItems.aspx", result[3]);
        }

        /// <summary>The task page opened from a link whose first query parameter names the managed user asks the server for that user's shared item.</summary>
        [Fact]
        public void TaskPage_ManagedUserInTheReferrer_AsksForTheManagedUsersItem()
        {
            _host.LoadSite(_site.Url, Path.Combine(Root(), "stubs", "SharePointSite", "site.xml"));
            _host.Process("GET", _site.Url + "_layouts/Task.aspx?List=200e085d-aec7-46d5-bebe-fb03cb8460b3&ID=1&Action=Approve",
                new[] { new[] { "Referer", _site.Url + "Lists/Tasks/AllItems.aspx?ManagedUser=corp%5Cbob&View=1" } }, null, out int status, out string[][] headers);

            Assert.Equal(@"corp\bob", _site.Calls.First(c => c.Method == "GetWorkListSharedUsers").Args["SharedUser"]);
        }

        /// <summary>Actioning a worklist item that is no longer open fails, and the caller is told.</summary>
        [Fact]
        public void WorklistItemPanel_ItemNotOpen_ActionFailsToTheCaller()
        {
            Assert.Equal("SoapException", _host.ActionClosedWorklistItem(_site.Url, "9_9"));
        }

        [Fact]
        public void InstantiationPage_TaskFormsNotInstalled_RefusesToStart()
        {
            var result = _host.Instantiation(_site.Url, false);

            Assert.Equal("Not all the workflow integration task forms are installed on this site collection.", result[0]);
            Assert.Equal("0", result[1]);
        }

        /// <summary>The web server's pages given the README's site file: its Tasks list holds a client event task of the running Approval workflow.</summary>
        [Fact]
        public void TaskPage_ClientEventTaskOfTheSiteFile_ActionsTheWorklistItemOnTheServer()
        {
            _host.LoadSite(_site.Url, Path.Combine(Root(), "stubs", "SharePointSite", "site.xml"));
            var page = _host.Request(_site.Url + "_layouts/Task.aspx?List=200e085d-aec7-46d5-bebe-fb03cb8460b3&ID=1&Action=Approve");

            Assert.Equal("", Part061Pages.Error(page));
            var process = _site.Processes.Single();
            Assert.Equal("Approve", process.ActionResult);
            Assert.True(process.Finished);
            var action = _site.Calls.Last();
            Assert.Equal("ActionWFIntegrationWorklistItem", action.Method);
            Assert.Contains("<Action>Approve</Action>", (string)action.Args["commentsXML"]);
            Assert.StartsWith("<TaskData><WorklistItem>", (string)action.Args["instXML"]);
            Assert.Equal(new[] { "GetWorkListSharedUsers", "GetK2WorkListItem", "ActionWFIntegrationWorklistItem" }, _site.Calls.Select(c => c.Method));
        }

        /// <summary>The web server's pages given the README's site file, with a TemplateID on neither the Orders list nor its items' content type.</summary>
        [Fact]
        public void InstantiationPage_TemplateNotOnTheListOfTheSiteFile_ShowsThatTheWorkflowIsNotFound()
        {
            _host.LoadSite(_site.Url, Path.Combine(Root(), "stubs", "SharePointSite", "site.xml"));
            var error = Part061Pages.Error(_host.Request(_site.Url + "_layouts/Instantiation.aspx?List=02c4ffb3-b9a2-458d-88a5-639aa52200d8&ID=1&TemplateID=" + Guid.NewGuid()));

            Assert.Contains("The requested workflow could not be found.", error);
            Assert.DoesNotContain("NullReferenceException", error);
        }

        /// <summary>The site file's web content type Item inherits from System, so the page reads the web's integration items and asks the server for the process.</summary>
        [Fact]
        public void AssociationPage_WebContentTypeOfTheSiteFile_AssociatesTheProcessWithTheContentType()
        {
            var result = _host.ContentTypeAssociation(_site.Url, Path.Combine(Root(), "stubs", "SharePointSite", "site.xml"));

            Assert.Equal("", result[0]);
            Assert.Equal("Review", result[1]);
            Assert.Contains("<Name>Amount</Name><Value>250</Value>", result[2]);
        }

        /// <summary>The history list named on the form is not on the site: the association is not made, and the page says so instead of going on to the workflow settings.</summary>
        [Fact]
        public void AssociationPage_HistoryListNotOnTheSite_ShowsTheErrorAndAddsNothing()
        {
            var result = _host.ContentTypeAssociation(_site.Url, Path.Combine(Root(), "stubs", "SharePointSite", "site.xml"), "Review%20History");

            Assert.NotEqual("", result[0]);
            Assert.Equal("", result[1]);
        }

        /// <summary>The association control's process data holds the process's data fields once the process is read.</summary>
        [Fact]
        public void AssociationControl_ProcessRead_GetDataFieldGivesTheFieldsValue()
        {
            Assert.Equal("0", _host.AssociationDataField(_site.Url, "Amount"));
        }

        /// <summary>A site file whose Orders items are 5 and 9, with the workflow running on item 5: the pages' object model keeps the file's ids.</summary>
        [Fact]
        public void InstantiationPage_ItemIdsOfTheSiteFile_OpensTheItem()
        {
            var site = System.Xml.Linq.XDocument.Load(Path.Combine(Root(), "stubs", "SharePointSite", "site.xml"));
            var item = site.Descendants().Single(e => e.Name.LocalName == "Value" && e.Value == "Order 7").Parent.Parent.Parent;
            item.Elements().Single(e => e.Name.LocalName == "ID").Value = "9";
            item.AddBeforeSelf(new System.Xml.Linq.XElement(item));
            item.Parent.Elements().First().Elements().Single(e => e.Name.LocalName == "ID").Value = "5";
            site.Descendants("Workflow").Single().SetAttributeValue("Item", "5");
            string file = Path.GetTempFileName();
            site.Save(file);
            _host.LoadSite(_site.Url, file);
            File.Delete(file);
            var page = _host.Request(_site.Url + "_layouts/Instantiation.aspx?List=02c4ffb3-b9a2-458d-88a5-639aa52200d8&ID=5&TemplateID=65fa6f21-3755-47b7-9988-bdcd62213557");

            Assert.Equal("", Part061Pages.Error(page));
            Assert.Contains("name=\"StartButton\"", page[2]);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TaskPage_SharePointTask_AltersTheTaskOrQueuesItWhileTheWorkflowIsLocked(bool locked)
        {
            var result = _host.Task(_site.Url, locked);

            Assert.Equal("", result[0]);
            Assert.Equal(locked ? "" : "Approve", result[1]);
            Assert.Equal(locked ? "" : "Complete", result[2]);
            if (locked)
                Assert.Equal("<WorkflowData><InstanceId>" + result[4] + "</InstanceId><TaskId>" + Guid.Empty + "</TaskId><K2SPWorkItemType>MessageBus</K2SPWorkItemType><InstanceData /></WorkflowData>", result[3]);
            else
                Assert.Equal("", result[3]);
            Assert.DoesNotContain(_site.Calls, c => c.Method == "ActionWFIntegrationWorklistItem");
        }

        [Fact]
        public void CommentsHistoryPage_RendersThePostedCommentsEncoded()
        {
            var page = _host.Request(_site.Url + "_layouts/TaskCommentsHistory.aspx", new[] { "ctl00$PlaceHolderMain$K2UserControl1$allComments",
                @"<FormComments><Event EventName=""Approve""><Comment><UserName>corp\ann</UserName><DisplayName>ann</DisplayName><DateTime>2024-05-01</DateTime><Body>x &lt; y</Body><Action>Approve</Action></Comment></Event></FormComments>" });

            Assert.Contains(@"<div id=""div1""><tr><td class=""ms-vb"">Approve</td><td class=""ms-vb"">corp\ann</td><td class=""ms-vb"">2024-05-01</td><td class=""ms-vb"">Approve</td><td class=""ms-vb"">x &lt; y</td></tr></div>", page[2]);
        }
    }
}
