using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Services.Protocols;
using SharePointSite;
using SourceCode.SharePoint.WebServices;
using SourceCode.Workflow.SharePoint.Common;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>The designer's SharePoint wrappers against the site stand-in on a free loopback port.</summary>
    public class Part031SharePointCommonTests : IDisposable
    {
        readonly SharePointSite.SharePointSite _site;
        readonly string _temp = Path.Combine(Path.GetTempPath(), "sp031_" + Guid.NewGuid().ToString("N"));

        public Part031SharePointCommonTests()
        {
            _site = NewSite();
            _site.Start();
            Directory.CreateDirectory(_temp);
        }

        public void Dispose()
        {
            _site.Dispose();
            Directory.Delete(_temp, true);
        }

        /// <summary>A team site with a team sub-web (and its projects web) and a records center, a task list, a library with folders, the galleries, content types, a group and role definitions.</summary>
        internal static SharePointSite.SharePointSite NewSite()
        {
            var site = new SharePointSite.SharePointSite("http://127.0.0.1:" + SharePointSite.SharePointSite.FreePort() + "/");
            site.Load(new K2SPWeb
            {
                Title = "Home", WebTemplate = "STS",
                Webs = new[] { new K2SPWeb { Name = "team", Title = "Team", Webs = new[] { new K2SPWeb { Name = "projects", Title = "Projects" } } }, new K2SPWeb { Name = "records", Title = "Records", WebTemplate = "OFFILE" } },
                Lists = new K2SPList[]
                {
                    new K2SPList { Title = "Tasks", BaseTemplate = K2SPListTemplateType.Tasks, BaseType = K2SPBaseType.GenericList, RootFolder = new K2SPFolder { Name = "Lists/Tasks" },
                        Fields = new[] { new K2SPField { InternalName = "Title", Title = "Title", Type = "Text" }, new K2SPField { InternalName = "Status", Title = "Status", Type = "Choice" }, new K2SPField { InternalName = "ID", Title = "ID", Type = "Counter", ReadOnlyField = true } } },
                    new K2SPDocumentLibrary { Title = "Shared Documents", BaseTemplate = K2SPListTemplateType.DocumentLibrary, BaseType = K2SPBaseType.DocumentLibrary,
                        RootFolder = new K2SPFolder { Name = "Shared Documents", SubFolders = new[] { new K2SPFolder { Name = "Specs", SubFolders = new[] { new K2SPFolder { Name = "Drafts" } } } } } },
                    new K2SPList { Title = "Hidden Settings", BaseTemplate = K2SPListTemplateType.GenericList, Hidden = true },
                    new K2SPList { Title = "Master Page Gallery", BaseTemplate = K2SPListTemplateType.MasterPageCatalog, Hidden = true, RootFolder = new K2SPFolder { Name = "_catalogs/masterpage" } },
                    new K2SPList { Title = "Web Part Gallery", BaseTemplate = K2SPListTemplateType.WebPartCatalog, Hidden = true, RootFolder = new K2SPFolder { Name = "_catalogs/wp" } },
                },
                ContentTypes = new[] { new K2SPContentType { Name = "Item", ID = "0x01" }, new K2SPContentType { Name = "Document", ID = "0x0101" } },
                SiteGroups = new[] { new K2SPGroup { Name = "Owners", Users = new[] { new K2SPUser { Name = "Ann", LoginName = @"corp\ann" }, new K2SPUser { Name = "Bob", LoginName = @"corp\bob" } } } },
                RoleDefinitions = new[] { new K2SPRoleDefinition { Name = "Full Control", Description = "Has full control." }, new K2SPRoleDefinition { Name = "Read" }, new K2SPRoleDefinition { Name = "Limited Access", Hidden = true } },
            });
            return site;
        }

        [Fact]
        public void Browse_ReadsVersionWebsListsFoldersFieldsAndContentTypes()
        {
            var browser = new Browser(_site.Url);

            Assert.Equal(new System.Version(14, 0, 0, 0), browser.GetSPVersion());
            Assert.Equal(new[] { "Team", "Records" }, browser.GetSubWebs().Select(w => w.Title));
            Assert.Equal(new[] { "Projects" }, new Browser(_site.Url + "team").GetSubWebs().Select(w => w.Title));
            Assert.Equal(new[] { "Tasks", "Shared Documents" }, browser.GetAllLists().Select(l => l.Title));
            K2SPDocumentLibrary library = Assert.Single(browser.GetDocumentLibraries(new[] { K2SPListTemplateType.DocumentLibrary }));
            K2SPFolder specs = Assert.Single(browser.GetListFolders(library.Title, null));
            Assert.Equal(_site.Url + "Shared Documents/Specs", specs.Url);
            Assert.Equal(new[] { "Drafts" }, browser.GetSubFolders(library.Title, specs.Url).Select(f => f.Name));
            using (var lists = new Lists(_site.Url))
                Assert.Equal(new[] { "Title", "Status" }, lists.GetListFields("Tasks", false, false, null).Select(f => f.InternalName));
            Assert.Equal(new[] { "Item", "Document" }, browser.GetContentTypes().Select(c => c.Name));
        }

        [Fact]
        public void AllListsExcludeTemplateTypes_LeavesOutTheTypesAndHiddenLists()
        {
            using (var lists = new Lists(_site.Url))
                Assert.Equal(new[] { "Shared Documents" }, lists.GetAllListsExcludeTemplateTypes(false, false, false, new[] { K2SPListTemplateType.Tasks }, null).Select(l => l.Title));
        }

        [Fact]
        public void CreateAndDelete_ListItemContentTypeEventsFeatureFormTemplateAndTaskPage_AreSeenInTheNextBrowse()
        {
            var browser = new Browser(_site.Url);
            string page = Path.Combine(_temp, "ApprovalTask.aspx"), assembly = Path.Combine(_temp, "Approval.dll"), form = Path.Combine(_temp, "Order.xsn");
            File.WriteAllText(page, "<%@ Page %>");
            File.WriteAllBytes(assembly, new byte[] { 77, 90 });
            File.WriteAllBytes(form, new byte[] { 1, 2, 3 });

            Guid listId;
            using (var lists = new Lists(_site.Url))
                listId = lists.CreateList("Orders", "Customer orders", K2SPListTemplateType.GenericList, true, false, null);
            using (var items = new ListItems(_site.Url))
                items.CreateListItem(listId, new[] { new K2SPField { InternalName = "Title", Value = "Order 1" } }, null);
            K2SPList orders = browser.GetAllLists().Single(l => l.Title == "Orders");
            Assert.Equal(listId, orders.ID);
            K2SPListItem item = Assert.Single(orders.Items);
            Assert.Equal("Order 1", item.Title);

            using (var events = new Events(_site.Url))
                events.AddEventsToList(@"Orders\Approval", "Orders", K2SPObjectType.List, new[] { K2SPEventReceiverType.ItemAdded, K2SPEventReceiverType.ItemUpdated }, false, null);
            Assert.Equal(new[] { @"Orders|ItemAdded|Orders\Approval", @"Orders|ItemUpdated|Orders\Approval" }, _site.EventReceivers);

            Guid featureId;
            using (var features = new Features(_site.Url))
                featureId = features.AddWorkflowFeature("Order Approval", true, "Approves orders", new K2SPStartForms(), new List<K2SPTaskForm>(), new List<K2SPModificationForm>(), null);
            using (var webs = new Webs(_site.Url))
                Assert.Contains(webs.GetWeb(null).Features, f => f.DefinitionId == featureId && f.Definition.Title == "Order Approval");

            using (var formsServices = new FormsServices(_site.Url))
                formsServices.RegisterTemplate(form, "urn:orders", featureId, null);
            Assert.Equal(new[] { "Order.xsn" }, browser.GetFormTemplates().Select(t => t.Name));

            using (var associations = new WorkflowAssociations(_site.Url))
                associations.UploadASPXFile(page, assembly, null);
            Assert.Equal(File.ReadAllBytes(page), _site.Files["ApprovalTask.aspx"]);

            using (var contentTypes = new ContentTypes(_site.Url))
                Assert.StartsWith("0x0108", contentTypes.UpdateFeatureWithAspxTaskFormContentType("Order Task", _site.Url, page, assembly, null));
            Assert.Contains("Order Task", browser.GetContentTypes().Select(c => c.Name));

            using (var contentTypes = new ContentTypes(_site.Url))
                contentTypes.DeleteContentType("Order Task", null);
            Assert.DoesNotContain("Order Task", browser.GetContentTypes().Select(c => c.Name));
            using (var items = new ListItems(_site.Url))
                items.DeleteListItem("Orders", item.ID, null);
            Assert.Equal(0, browser.GetAllLists().Single(l => l.Title == "Orders").ItemCount);
            using (var lists = new Lists(_site.Url))
                lists.DeleteList("Orders", null);
            Assert.DoesNotContain("Orders", browser.GetAllLists().Select(l => l.Title));
        }

        [Fact]
        public void Create_RefusedBySite_ReachesTheCallerAsSoapFault()
        {
            using (var lists = new Lists(_site.Url))
                Assert.Contains("already exists", Assert.Throws<SoapException>(() => lists.CreateList("Tasks", "", K2SPListTemplateType.GenericList, true, false, null)).Message);
            using (var items = new ListItems(_site.Url))
                Assert.Throws<SoapException>(() => items.DeleteListItem("Tasks", 42, null));
        }

        [Fact]
        public void Calls_ToASiteThatDoesNotAnswer_ReachTheCallerAsWebException()
        {
            string down = "http://127.0.0.1:" + SharePointSite.SharePointSite.FreePort() + "/";
            using (var forms = new FormsServices(down))
                Assert.Throws<System.Net.WebException>(() => forms.CheckIfFormTemplateExists("urn:orders", true, null));
            using (var lists = new Lists(down))
                Assert.Throws<System.Net.WebException>(() => lists.DeleteList("Orders", null));
            using (var features = new Features(down, false))
                Assert.Throws<System.Net.WebException>(() => features.UpdateSiteFeature(Guid.NewGuid(), false, new K2SPStartForms(), new List<K2SPTaskForm>(), new List<K2SPModificationForm>(), null));
        }

        [Fact]
        public void UsersGroupsAndPermissions_OfTheSite()
        {
            var browser = new Browser(_site.Url);
            Assert.Equal(new[] { "Owners" }, browser.GetSPGroups().Select(g => g.Name));
            Assert.Equal(new[] { @"corp\ann", @"corp\bob" }, browser.GetUsersOfGroup("Owners").Select(u => u.LoginName));
            using (var permissions = new Permissions(_site.Url))
                Assert.Equal(new[] { "Full Control", "Read" }, permissions.GetPermissions(null).Select(p => p.Name));
            Assert.Throws<SoapException>(() => browser.GetUsersOfGroup("Nobody"));
        }

        [Fact]
        public void Browse_GalleriesTemplatesRecordsCenterAndLibraryFiles()
        {
            _site.AddFile(_site.RootWeb, "Master Page Gallery", "", "Article.aspx", new byte[1]);
            _site.AddFile(_site.RootWeb, "Master Page Gallery", "", "default.master", new byte[1]);
            _site.AddFile(_site.RootWeb, "Web Part Gallery", "", "Search.webpart", new byte[1]);
            _site.AddFile(_site.RootWeb, "Shared Documents", "Specs", "Spec.docx", new byte[1]);
            var browser = new Browser(_site.Url);

            Assert.Equal(new[] { "Article.aspx" }, browser.GetPageLayouts().Select(l => l.Name));
            Assert.Equal(new[] { "Search.webpart" }, browser.GetWebParts().Select(p => p.Name));
            Assert.Equal(new[] { "STS", "OFFILE" }, browser.GetWebTemplates().Select(t => t.Name));
            Assert.Contains(browser.GetListtemplates(false), t => t.Type == K2SPListTemplateType.Tasks);
            using (var lists = new Lists(_site.Url))
                Assert.True(lists.FolderExists("Shared Documents", "Specs/Drafts", null));
            using (var files = new Files(_site.Url))
                Assert.Equal(new[] { "Spec.docx" }, files.GetDocLibFiles(_site.Url + "Shared Documents/Specs", null).Select(f => f.Name));
            using (var records = new OfficialFiles(_site.Url + "records"))
                Assert.True(records.IsValidRecordCenter(null));
        }

        [Fact]
        public void DeployWorkflow_FeatureFormsIntegrationItemAssociationsEventsAndDataConnection_AreKeptBySite()
        {
            Guid featureId, listAssociation, typeAssociation;
            using (var features = new Features(_site.Url))
            {
                featureId = features.AddWorkflowFeature("Order Approval", true, "Approves orders", new K2SPStartForms(), new List<K2SPTaskForm>(), new List<K2SPModificationForm>(), null);
                features.UpdateSiteFeature(featureId, false, new K2SPStartForms { AssociationFormASPXPage = "Association.aspx" }, new List<K2SPTaskForm>(), new List<K2SPModificationForm>(), null);
            }
            using (var integration = new WorkflowIntegration(_site.Url))
                integration.AddK2WorkflowListItem(_site.Url, @"Orders\Approval", "localhost:5252", "localhost:5555", "Tasks", _site.Url, "Order", "ItemAdded", "", "", "ASPX", true, null);
            using (var associations = new WorkflowAssociations(_site.Url))
            {
                listAssociation = associations.AssociateWorkflowWithList(featureId, "Tasks", "Approval Tasks", "Approval History", "Approval", @"Orders\Approval", "ASPX", new K2SPWorkflowStartOptions { AllowStartManually = true }, null);
                typeAssociation = associations.AssociateWorkflowWithContentType(featureId, "Tasks", "Approval Tasks", "Approval History", "Document", @"Orders\Approval", "ASPX", false, new K2SPWorkflowStartOptions(), null);
            }
            using (var events = new Events(_site.Url))
                events.AddEventsToContentType(@"Orders\Approval", "Document", K2SPObjectType.ContentType, new[] { K2SPEventReceiverType.ItemAdded }, false, null);
            using (var forms = new FormsServices(_site.Url))
                forms.AddUDCXFilesForIPTaskForm(_site.Url + "_vti_bin/SharePointService.asmx", null);

            Assert.Equal("Association.aspx", ((K2SPStartForms)_site.WorkflowForms[featureId]["StartForms"]).AssociationFormASPXPage);
            Assert.Equal("Tasks", _site.RootWeb.Lists.Single(l => l.Title == "_" + _site.RootWeb.ID).Items.Single().Title);
            Assert.Equal(new[] { listAssociation + " Tasks", typeAssociation + " Document" }, _site.Associations.Select(a => a.ID + " " + a.Target));
            Assert.Contains(new Browser(_site.Url).GetAllLists(), l => l.Title == "Approval Tasks");
            Assert.Equal(new[] { @"Document|ItemAdded|Orders\Approval" }, _site.EventReceivers);
            Assert.Contains(_site.Url + "_vti_bin/SharePointService.asmx", System.Text.Encoding.UTF8.GetString(_site.Files["SharePointService.udcx"]));
        }

        [Fact]
        public void AddK2WorkflowListItem_OnTheSiteFile_NumbersTheItemAfterTheItemsLoaded()
        {
            using (var site = new SharePointSite.SharePointSite("http://127.0.0.1:" + SharePointSite.SharePointSite.FreePort() + "/"))
            {
                site.Load(Path.Combine(Part061SharePointWorkflowWebControlsTests.Root(), "stubs", "SharePointSite", "site.xml"));
                site.Start();
                using (var integration = new WorkflowIntegration(site.Url))
                    integration.AddK2WorkflowListItem(site.Url, @"Orders\Approval", "localhost:5252", "localhost:5555", "Orders", site.Url, "Order", "ItemAdded", "", "", "ASPX", true, null);

                Assert.Equal(new[] { 1, 2 }, site.RootWeb.Lists.Single(l => l.Title == "_" + site.RootWeb.ID).Items.Select(i => i.ID));
            }
        }

        [Fact]
        public void AddK2WorkflowListItem_WritesToTheSiteItIsGiven()
        {
            using (var integration = new WorkflowIntegration(_site.Url + "team"))
                integration.AddK2WorkflowListItem(_site.Url, @"Orders\Approval", "localhost:5252", "localhost:5555", "Tasks", _site.Url, "Order", "ItemAdded", "", "", "ASPX", true, null);

            Assert.Equal("Tasks", _site.RootWeb.Lists.Single(l => l.Title == "_" + _site.RootWeb.ID).Items.Single().Title);
        }

        [Fact]
        public void ExternalListAndFolderDelete_ReachTheSite()
        {
            var browser = new Browser(_site.Url);
            using (var lists = new Lists(_site.Url))
                lists.CreateExternalList("Customers", "From CRM", "Customer", false, false, null);
            browser.DeleteListFolder(_site.Url + "Shared Documents/Specs");

            Assert.Equal(K2SPListTemplateType.ExternalList, browser.GetAllLists().Single(l => l.Title == "Customers").BaseTemplate);
            Assert.Empty(browser.GetListFolders("Shared Documents", null));
        }
    }
}
