using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Workflow;
using SourceCode.SharePoint.Common;
using SourceCode.SharePoint.Workflow.WebControls;
using SourceCode.Workflow.RuntimeServices.Objects;
using Xunit;

namespace SourceCode.Tests
{
    // The plainest _layouts pages for the controls, as their .aspx/.ascx would build them.
    public class Part061AssociationPage : K2AssociationWebPage
    {
        public readonly Part061AssociationControl Control;
        public Part061AssociationPage(string comments) { Control = new Part061AssociationControl(comments); }
        protected override void OnInit(EventArgs e) { var form = new HtmlForm(); Controls.Add(form); form.Controls.Add(Control); base.OnInit(e); }
    }

    public class Part061AssociationControl : K2AssociationWebUserControl
    {
        public Part061AssociationControl(string comments)
        {
            K2AssociationPanel = new K2AssociationPanel(); divSolriVos = new HtmlGenericControl("div"); txtWorkflowName = new TextBox(); txtComments = new TextBox { Text = comments }; lblError = new Label();
        }
        public string Error { get { return lblError.Text; } }
        protected override void OnInit(EventArgs e) { foreach (Control c in new Control[] { K2AssociationPanel, divSolriVos, txtWorkflowName, txtComments, lblError }) Controls.Add(c); base.OnInit(e); }
    }

    public class Part061InstantiationPage : K2InstantiationWebPage
    {
        public readonly Part061InstantiationControl Control;
        public Part061InstantiationPage(string comments) { Control = new Part061InstantiationControl(comments); }
        protected override void OnInit(EventArgs e) { var form = new HtmlForm(); Controls.Add(form); form.Controls.Add(Control); base.OnInit(e); }
    }

    public class Part061InstantiationControl : K2InstantiationWebUserControl
    {
        public Part061InstantiationControl(string comments)
        {
            _k2InstantiationPanel = new K2InstantiationPanel(); divSolriVos = new HtmlGenericControl("div"); lblError = new Label(); txtComments = new TextBox { Text = comments }; txtProcessName = new TextBox();
        }
        public string Error { get { return lblError.Text; } }
        protected override void OnInit(EventArgs e) { foreach (Control c in new Control[] { _k2InstantiationPanel, divSolriVos, lblError, txtComments, txtProcessName }) Controls.Add(c); base.OnInit(e); }
    }

    /// <summary>The task form: loads the task and actions it with the Action parameter.</summary>
    public class Part061TaskPage : K2TaskWebPage
    {
        public readonly K2TaskPanel Panel = new K2TaskPanel();
        public string Error = "";
        protected override void OnInit(EventArgs e) { var form = new HtmlForm(); Controls.Add(form); form.Controls.Add(Panel); base.OnInit(e); }
        // The page class's own OnLoad is empty, so the form does its work here.
        protected override void OnLoad(EventArgs e)
        {
            try { Panel.OnLoad(); Panel.ActionWorkListItem(Request.Params["Action"], true); }
            catch (Exception ex) { Error = ex.ToString(); }
        }
    }

    /// <summary>Runs the pages in an ASP.NET application domain of their own, against the server object model stand-in there.</summary>
    public class Part061PageHost : MarshalByRefObject
    {
        public const string Process = @"Orders\Approval";

        private static HttpContext Request(Page page, string url)
        {
            var uri = new Uri(url);
            var context = new HttpContext(new HttpRequest("", uri.GetLeftPart(UriPartial.Path), uri.Query.TrimStart('?')), new HttpResponse(new StringWriter()));
            HttpContext.Current = context;
            try { ((IHttpHandler)page).ProcessRequest(context); }
            finally { HttpContext.Current = null; }
            return context;
        }

        /// <summary>A site with the process's (legacy) workflow template, an Orders list with one item, and the integration item.</summary>
        private static SPWeb Prepare(string siteUrl, bool formsInstalled, out SPWorkflowTemplate template)
        {
            var web = new SPSite(siteUrl).RootWeb;
            web.WorkflowTemplates.Add(template = new SPWorkflowTemplate(Guid.NewGuid(), Process));
            if (formsInstalled) web.ContentTypes.Add(new SPContentType(new SPContentTypeId("0x010801"), "K2 Default Task Form (Basic)", web, null));
            var orders = web.Lists[web.Lists.Add("Orders", "", SPListTemplateType.GenericList)];
            var item = orders.AddItem();
            item["Title"] = "Order 7";
            item.Update();
            using (var spObject = new SPObject { SPSite = web.Site, SPWeb = web })
            using (var integration = new K2IntegrationList(spObject))
                integration.AddOrUpdateItem(new K2IntegrationItem { Title = "Workflow Integration", Folder = Process, ProcFullName = Process, K2ServerName = "localhost:5252", K2ManagementServerName = "localhost:5555", FormsTechnology = "ASPX" });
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

        public string[] Association(string siteUrl, bool existing)
        {
            SPWorkflowTemplate template;
            var web = Prepare(siteUrl, true, out template);
            if (existing) Associate(web, template, "Approval");
            var page = new Part061AssociationPage("Check the amount");
            var context = Request(page, siteUrl + "_layouts/K2/Associate.aspx?List=" + web.Lists["Orders"].ID + "&WorkflowDefinition=" + template.Id
                + "&WorkflowName=Approval&TaskList=zApproval%20Tasks&HistoryList=zApproval%20History&AllowManual=ON&OkButton=ok&Amount_datafield=250");
            var associations = web.Lists["Orders"].WorkflowAssociations;
            var association = associations.Last();
            return new[] { page.Control.Error, associations.Count.ToString(), association.Name, association.AllowManual.ToString(), association.AssociationData ?? "",
                web.Lists["Approval Tasks"].ID == association.TaskListId ? "task list set" : "", context.Response.RedirectLocation ?? "" };
        }

        public string[] Instantiation(string siteUrl, bool formsInstalled)
        {
            SPWorkflowTemplate template;
            var web = Prepare(siteUrl, formsInstalled, out template);
            var association = Associate(web, template, "Approval");
            var page = new Part061InstantiationPage("Urgent <today>");
            var context = Request(page, siteUrl + "_layouts/K2/Start.aspx?List=" + web.Lists["Orders"].ID + "&ID=1&TemplateID=" + association.Id + "&StartButton=Start&Amount_datafield=250");
            var workflows = web.Lists["Orders"].GetItemById(1).Workflows;
            return new[] { page.Control.Error, workflows.Count.ToString(), workflows.Select(w => w.EventData).FirstOrDefault() ?? "", context.Response.RedirectLocation ?? "" };
        }

        public string[] Task(string siteUrl, bool clientEvent, bool locked)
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
            task["ExtendedProperties"] = "ows_SerialNr='1_1' ows_ActivityInstanceType='MultiInstance'" + (clientEvent ? " ows_ClientEventScheduleVersion='1'" : "");
            task.Update();
            var page = new Part061TaskPage();
            Request(page, siteUrl + "_layouts/K2/Task.aspx?List=" + tasks.ID + "&ID=" + task.ID + "&Action=Approve");
            Hashtable properties = SPWorkflowTask.GetExtendedPropertiesAsHashtable(task);
            return new[] { page.Error, (string)properties["ActionResult"] ?? "", (string)properties["TaskStatus"] ?? "", string.Join("|", web.Site.WorkItems.Select(w => w.TextPayload)), workflow.InstanceId.ToString() };
        }
    }

    public class Part061SharePointWorkflowWebControlsTests : IDisposable
    {
        private readonly SharePointSite.SharePointSite _site = new SharePointSite.SharePointSite("http://127.0.0.1:" + SharePointSite.SharePointSite.FreePort() + "/");
        private readonly string _appPath = Path.Combine(Path.GetTempPath(), "061-" + Guid.NewGuid().ToString("N"));
        private readonly AppDomain _domain;
        private readonly Part061PageHost _host;

        public Part061SharePointWorkflowWebControlsTests()
        {
            var process = new K2Process { FullName = Part061PageHost.Process, Name = "Approval" };
            process.DataFields.Add(new K2Field { Name = "Amount", Value = "0" });
            process.XmlFields.Add(new K2Field { Name = "WI_ProcessFields", Value = "<Fields><DataFields><DataField><Name>Amount</Name><Value>0</Value><Guid>a1</Guid><ValueType>Integer</ValueType><Text>Amount</Text><Scope>Process</Scope></DataField></DataFields><XmlFields /></Fields>" });
            _site.ProcessDefinitions[process.FullName] = process.Serialize();
            _site.Processes.Add(new SharePointSite.StartedProcess { ID = 1, Name = process.FullName, Folio = "Order 7", SerialNumber = "1_1" });
            _site.Start();

            Directory.CreateDirectory(_appPath);
            _domain = AppDomain.CreateDomain("061-pages", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            _domain.SetData(".appPath", _appPath + Path.DirectorySeparatorChar);
            _domain.SetData(".appVPath", "/");
            _domain.SetData(".appId", "061");
            _domain.SetData(".hostingVirtualPath", "/");
            _domain.SetData(".hostingInstallDir", System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory());
            _host = (Part061PageHost)_domain.CreateInstanceAndUnwrap(typeof(Part061PageHost).Assembly.FullName, typeof(Part061PageHost).FullName);
        }

        public void Dispose()
        {
            AppDomain.Unload(_domain);
            _site.Dispose();
            Directory.Delete(_appPath, true);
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
            Assert.Contains("/_layouts/K2/WrkSetng.aspx?List=", result[6]);
            Assert.Contains(_site.Calls, c => c.Method == "GetK2Process");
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

        [Fact]
        public void InstantiationPage_TaskFormsNotInstalled_RefusesToStart()
        {
            var result = _host.Instantiation(_site.Url, false);

            Assert.Equal("Not all the workflow integration task forms are installed on this site collection.", result[0]);
            Assert.Equal("0", result[1]);
        }

        [Fact]
        public void TaskPage_ClientEventTask_ActionsTheWorklistItemOnTheServer()
        {
            var result = _host.Task(_site.Url, true, false);

            Assert.Equal("", result[0]);
            var process = _site.Processes.Single();
            Assert.Equal("Approve", process.ActionResult);
            Assert.True(process.Finished);
            var action = _site.Calls.Last();
            Assert.Equal("ActionWFIntegrationWorklistItem", action.Method);
            Assert.Contains("<Action>Approve</Action>", (string)action.Args["commentsXML"]);
            Assert.StartsWith("<TaskData><WorklistItem>", (string)action.Args["instXML"]);
            Assert.Equal(new[] { "GetWorkListSharedUsers", "GetK2WorkListItem", "ActionWFIntegrationWorklistItem" }, _site.Calls.Select(c => c.Method));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TaskPage_SharePointTask_AltersTheTaskOrQueuesItWhileTheWorkflowIsLocked(bool locked)
        {
            var result = _host.Task(_site.Url, false, locked);

            Assert.Equal("", result[0]);
            Assert.Equal(locked ? "" : "Approve", result[1]);
            Assert.Equal(locked ? "" : "Complete", result[2]);
            if (locked)
                Assert.Equal("<WorkflowData><InstanceId>" + result[4] + "</InstanceId><TaskId>" + Guid.Empty + "</TaskId><K2SPWorkItemType>MessageBus</K2SPWorkItemType><InstanceData /></WorkflowData>", result[3]);
            else
                Assert.Equal("", result[3]);
            Assert.DoesNotContain(_site.Calls, c => c.Method == "ActionWFIntegrationWorklistItem");
        }

    }
}
