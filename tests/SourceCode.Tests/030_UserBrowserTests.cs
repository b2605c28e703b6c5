using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using SourceCode.Configuration;
using SourceCode.MelneLin;
using SourceCode.MelneLin.Common;
using SourceCode.MelneLin.UserBrowser;
using SourceCode.SharePoint.WebServices;
using SourceCode.Workflow.Plugins.ObjectBrowser;
using SourceCode.Workflow.Plugins.SharePointBrowser;
using SourceCode.Workflow.Plugins.UserBrowser;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>Keeps the errors the studio's exception manager traces.</summary>
    public class TracedErrors : TraceListener
    {
        public readonly List<string> Messages = new List<string>();

        public TracedErrors() { Trace.Listeners.Add(this); }
        public override void Write(string message) { }
        public override void WriteLine(string message) { }
        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message) { Messages.Add(message); }
        protected override void Dispose(bool disposing) { Trace.Listeners.Remove(this); base.Dispose(disposing); }
    }

    [Collection("ConfigurationManager")]
    public class Part030UserBrowserTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "userbrowser-" + Guid.NewGuid().ToString("N"));
        private readonly string _oldFilePath = ConfigurationManager.FilePath;
        private readonly string _oldProfilePath = Shared.ProfileConfigurationPath;

        public Part030UserBrowserTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            ConfigurationManager.FilePath = _oldFilePath;
            Shared.ProfileConfigurationPath = _oldProfilePath;
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void StudioShowsTheUserBrowserPageWithItsUsersAndSitesAndReportsOnlyItsWpfTree()
        {
            using (HostServer.HostServer server = HostServer.HostServer.Start(0))
            using (TracedErrors errors = new TracedErrors())
            {
                server.Store.SecurityLabels.Add("K2");
                // SharePoint sites: the environment library's site fields, then the user's site history.
                Part083CrmPluginTests.AddEnvironmentField(server, "SourceCode.Workflow.Design.EnvironmentSettings.SharePointURL, SourceCode.Workflow.Authoring", "Intranet", "http://127.0.0.1:9/");
                Shared.ProfileConfigurationPath = Path.Combine(_folder, "profile", "MelneLinProfile.xml");
                Shared.SaveConfig(new MelneLinProfileConfiguration { URLHistory = { "http://127.0.0.1:9/", "http://127.0.0.1:10/" } });
                using (frmMelneLin form = TestProcessLoader.StartStudio(_folder, "<configuration><appSettings><add key='HostServer' value='Host=127.0.0.1;Port=" + server.Port + ";Integrated=True;IsPrimaryLogin=True'/></appSettings>" +
                    "<environments><environment name='K2Environment'><plugins><plugin name='UserBrowser' text='User Browser' type='SourceCode.MelneLin.UserBrowser.UserBrowser, SourceCode.MelneLin.UserBrowser'/></plugins></environment></environments>" +
                    "<plugins><plugin name='UserBrowser' type='SourceCode.Workflow.Plugins.UserBrowser.UserBrowserPlugin, SourceCode.Workflow.Plugins.UserBrowser'/></plugins></configuration>"))
                {
                    Assert.IsType<UserBrowser>(Assert.Single(form.K2Env.ApplicationManager.Plugins));
                    KryptonNavigator navigator = ((IToolBoxContainer)form.K2Env.ApplicationManager.GetService(typeof(IToolBoxContainer))).KryptonNavigator;
                    Assert.Contains(navigator.Pages.Cast<KryptonPage>(), p => p.Text == "UserBrowser");
                    IObjectBrowser browser = (IObjectBrowser)form.K2Env.ApplicationManager.GetService(typeof(IObjectBrowser));
                    Assert.Equal(new[] { "K2", "SharePoint Users" }, Assert.Single(browser.ObjectBrowserTreeView.Items).Plugin.RootItem.Items.Select(i => i.Text));

                    // Loaded while the studio started, the root's items show when it is expanded.
                    TreeNode users = Assert.Single(browser.TreeView.Nodes.Cast<TreeNode>());
                    users.Expand();
                    Assert.Equal(new[] { "K2", "SharePoint Users" }, users.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    users.Nodes[1].Expand();
                    Assert.Equal(new[] { "Intranet", "http://127.0.0.1:10/" }, users.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text));
                    Assert.All(users.Nodes[1].Nodes.Cast<TreeNode>(), n => Assert.IsType<UserBrowserSharepointUserServerItem>(n.Tag));

                    // WPF does not run under Mono: the page's tree alone is reported.
                    Assert.Contains(errors.Messages, m => m.Contains("WindowsFormsIntegration") || m.Contains("PresentationFramework"));
                    Assert.DoesNotContain(errors.Messages, m => m.Contains("User Browser: "));
                }
            }
        }

        [Fact]
        public void SharePointServerItemListsTheSitesGroupsAndTheirUsers()
        {
            using (SharePointSite.SharePointSite site = new SharePointSite.SharePointSite("http://127.0.0.1:" + SharePointSite.SharePointSite.FreePort() + "/"))
            {
                site.Load(new K2SPWeb { Title = "Home", SiteGroups = new[] { new K2SPGroup { Name = "Approvers", Users = new[] { new K2SPUser { Name = "Ann", LoginName = @"corp\ann" } } } } });
                site.Start();
                UserBrowserPlugin plugin = new UserBrowserPlugin();
                plugin.Images.Add("SharePoint Server", new ObjectBrowserImage(new Bitmap(16, 16)));
                UserBrowserSharepointUserServerItem server = new UserBrowserSharepointUserServerItem(plugin, "Intranet", site.Url);

                server.LoadItems();

                PeopleGroupRoot people = Assert.IsType<PeopleGroupRoot>(Assert.Single(server.Items));
                people.LoadItems();
                PeopleGroupItem group = Assert.IsType<PeopleGroupItem>(Assert.Single(people.Items));
                Assert.Equal("Approvers", group.Text);
                Assert.Null(group.K2SPUser);
                group.LoadItems();
                PeopleGroupItem user = Assert.IsType<PeopleGroupItem>(Assert.Single(group.Items));
                Assert.Equal("Ann", user.K2SPUser.Name);
                Assert.Equal(@"corp\ann", user.DragData);
            }
        }

        [Fact]
        public void FoundUserIsAddedUnderTheRootOnceAndKeptWhenTheRootReloads()
        {
            ConfigurationManager.FilePath = Path.Combine(_folder, "none.config");
            UserBrowserPlugin plugin = new UserBrowserPlugin();
            plugin.RootItem.LoadItems();

            Assert.True(UserBrowserHelper.AddUser(plugin, " K2:corp\\ann "));
            Assert.False(UserBrowserHelper.AddUser(plugin, "k2:CORP\\ann"));
            Assert.False(UserBrowserHelper.AddUser(plugin, " "));

            UserBrowserUserItem user = Assert.IsType<UserBrowserUserItem>(Assert.Single(plugin.RootItem.Items));
            Assert.Equal("K2:corp\\ann", user.DragData);
        }
    }
}
