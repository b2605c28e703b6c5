using System.IO;
using System.Linq;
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

        [Fact]
        public void ProcessDataActionsCommentsAndRights_ComeFromTheProcessesOfTheSiteFile()
        {
            using (var site = new SharePointSite.SharePointSite("http://127.0.0.1:" + SharePointSite.SharePointSite.FreePort() + "/"))
            using (var service = new SharePointService())
            {
                site.Load(Path.Combine(Part061SharePointWorkflowWebControlsTests.Root(), "stubs", "SharePointSite", "site.xml"));
                site.Start();
                service.Url = site.Url + "_vti_bin/SharePointService.asmx";
                service.StartSPEventProcess("localhost", @"Orders\Approval", "<Event />", "Order 8", "", "List");

                Assert.Equal("Approval", service.GetProcessData("localhost", @"Orders\Approval").SelectSingleNode("Name").InnerText);
                Assert.Equal("0", service.GetK2ProcessDataForTask("localhost", @"Orders\Approval", "1_1", @"corp\ann").SelectSingleNode("DataFields/K2Field/Value").InnerText);
                Assert.Equal("0", service.GetProcessDataField("localhost", @"Orders\Approval", "1_1", "Amount", @"corp\ann"));
                Assert.Equal("Approve|Decline", string.Join("|", service.GetK2Actions("localhost", "1_1").ChildNodes.Cast<System.Xml.XmlNode>().Select(n => n.InnerText)));
                service.ActionWFIntegrationWorklistItem("localhost", "1_1", "Approve", "", "", false, "", "<Comment><Body>Fine</Body></Comment>", @"corp\ann");
                Assert.Equal("Fine", service.GetK2ProcessComments("localhost", "1_1").SelectSingleNode("Event/Comment/Body").InnerText);
                service.ActionWFIWorklistItem("<K2Worklist><SerialNumber>1_1</SerialNumber><Actions><string>Decline</string></Actions></K2Worklist>");
                Assert.Equal("Decline", site.Processes.Single().ActionResult);
                Assert.True(service.SetUserPermissions(new[] { @"corp\ann" }, "false", "true", "true", "false", "false", @"Orders\Approval", "localhost"));
                Assert.True(service.DeleteProcessInstance("1", "localhost", 5252));
                Assert.Empty(site.Processes);
            }
        }
    }
}
