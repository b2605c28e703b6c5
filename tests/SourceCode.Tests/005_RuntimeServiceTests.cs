using System.Web.Services.Protocols;
using SourceCode.Workflow.RuntimeServices.Client;
using Xunit;

namespace SourceCode.Tests
{
    public class Part005RuntimeServiceTests
    {
        [Fact]
        public void StartProcessAndActionWorklistItem_ReachTheSiteThatRecordsThem()
        {
            using (var site = new SharePointSite.SharePointSite("http://127.0.0.1:" + SharePointSite.SharePointSite.FreePort() + "/"))
            using (var service = new SharePointService())
            {
                site.Start();
                service.Url = site.Url + "_vti_bin/SharePointService.asmx";
                int id = service.StartProcess("localhost", "Order 7", "", @"Orders\Approval", "<Data/>", "<Process/>", "<K2Process/>", @"corp\ann");
                Assert.Equal(1, id);
                service.ActionWFIntegrationWorklistItem("localhost", id + "_1", "Approve", "", "<Data/>", true, "", "", @"corp\ann");

                var process = Assert.Single(site.Processes);
                Assert.Equal(@"Orders\Approval", process.Name);
                Assert.Equal("Order 7", process.Folio);
                Assert.Equal("Approve", process.ActionResult);
                Assert.True(process.Finished);
                Assert.Equal(new[] { "StartProcess", "ActionWFIntegrationWorklistItem" }, site.Calls.ConvertAll(c => c.Method));
                // A finished item can no longer be actioned.
                Assert.Throws<SoapException>(() => service.FinishWFIntegrationWorklistItem("localhost", id + "_1", "SharePoint", "Approve", @"corp\ann"));
            }
        }
    }
}
