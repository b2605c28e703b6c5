using System;
using System.IO;
using SourceCode.SharePoint.WebServices;
using SourceCode.Workflow.SharePoint.Offline;
using Xunit;

namespace SourceCode.Tests
{
    public class Part019SharePointOfflineTests
    {
        /// <summary>A site with a team sub-web and a library with nested folders.</summary>
        static SharePointSite.SharePointSite NewSite()
        {
            var site = new SharePointSite.SharePointSite("http://127.0.0.1:" + SharePointSite.SharePointSite.FreePort() + "/");
            site.Load(new K2SPWeb
            {
                Title = "Home",
                Webs = new[] { new K2SPWeb { Name = "team", Title = "Team" } },
                Lists = new K2SPList[]
                {
                    new K2SPList { Title = "Tasks", BaseTemplate = K2SPListTemplateType.Tasks, RootFolder = new K2SPFolder { Name = "Lists/Tasks" } },
                    new K2SPDocumentLibrary { Title = "Shared Documents", BaseTemplate = K2SPListTemplateType.DocumentLibrary, BaseType = K2SPBaseType.DocumentLibrary,
                        RootFolder = new K2SPFolder { Name = "Shared Documents", SubFolders = new[] { new K2SPFolder { Name = "Specs", SubFolders = new[] { new K2SPFolder { Name = "Drafts" } } } } } },
                },
            });
            return site;
        }

        [Fact]
        public void TakeSiteOfflineAndOnline_WritesTheCachedCopyThatFindsWebListAndFolder()
        {
            string data = Path.Combine(Path.GetTempPath(), "sp019_" + Guid.NewGuid().ToString("N"));
            string previousData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
            using (var site = NewSite())
            {
                site.Start();
                string cacheFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), site.Url.Replace("http://", "").Replace('/', '_') + ".dat");
                try
                {
                    K2SPSite spSite;
                    using (var sites = new K2SPSites { Url = site.Url + "_vti_bin/K2SPSites.asmx" })
                        spSite = sites.GetSiteContext();
                    var cache = new Cache(site.Url);
                    cache.TakeSiteOffline(spSite);
                    Assert.True(File.Exists(cacheFile));
                    Assert.False(cache.IsOnline());

                    var cached = new Cache(site.Url);
                    Assert.Equal("Team", cached.GetWeb(site.Url + "team").Title);
                    Assert.Equal(spSite.RootWeb.Lists[1].ID, cached.GetList("Shared Documents").ID);
                    Assert.Equal("Drafts", cached.GetFolder(site.Url + "Shared Documents/Specs/Drafts").Name);
                    Assert.Null(cached.GetList("Orders"));

                    cache.TakeSiteOnline(spSite);
                    Assert.False(File.Exists(cacheFile));
                    Assert.True(new Cache(site.Url).IsOnline());
                    Assert.Throws<Exception>(() => new Cache(site.Url).GetCachedSite());
                }
                finally
                {
                    File.Delete(cacheFile);
                    Environment.SetEnvironmentVariable("XDG_DATA_HOME", previousData);
                    if (Directory.Exists(data)) Directory.Delete(data, true);
                }
            }
        }
    }
}
