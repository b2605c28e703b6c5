using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml.Linq;
using HostServer;
using SourceCode.Workflow.Functions.SharePoint;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>
    /// The functions ask the host server's "SharePoint_Integration_Workflow_Helper_Methods"
    /// SmartObject; the stand-in host answers its list methods from the rows of the service
    /// objects behind them.
    /// </summary>
    public class Part059SharePointFunctionsTests : IDisposable
    {
        const string Site = "http://127.0.0.1/sites/hr";
        readonly HostServer.HostServer _server = HostServer.HostServer.Start(0);

        public Part059SharePointFunctionsTests()
        {
            ConfigurationManager.ConnectionStrings.Add(new ConnectionStringSettings("HostServer", "Host=localhost;Port=" + _server.Port + ";Integrated=True;IsPrimaryLogin=True"));
            var instance = Guid.NewGuid();
            Func<string, string, string, XElement> method = (name, serviceObject, result) => new XElement("method",
                new XAttribute("name", name), new XAttribute("type", "list"),
                new XElement("input", new[] { "K2_Int_SiteUrl", "HostServerConnectionString", "K2Label", serviceObject == "Users" ? "UserIds" : "GroupIds" }
                    .Select(p => new XElement("property", new XAttribute("name", p)))),
                new XElement("return", new XElement("property", new XAttribute("name", result))), new XElement("parameters"),
                new XElement("executionblocks", new XElement("executionblock", new XAttribute("serviceobject", serviceObject),
                    new XElement("serviceinstance", new XAttribute("guid", instance), new XElement("serviceobjects", new XElement("serviceobject", new XAttribute("name", serviceObject)))))));
            _server.Store.SmartObjects.Add(new SmartObjectRecord
            {
                Guid = Guid.NewGuid(),
                Name = "SharePoint_Integration_Workflow_Helper_Methods",
                Versions = { new XElement("smartobject", new XAttribute("name", "SharePoint_Integration_Workflow_Helper_Methods"), new XAttribute("guid", Guid.NewGuid()),
                    new XElement("properties", new[] { "K2_Int_SiteUrl", "HostServerConnectionString", "K2Label", "UserIds", "GroupIds", "K2FQN", "Email" }
                        .Select(p => new XElement("property", new XAttribute("name", p), new XAttribute("type", "Text")))),
                    new XElement("methods", method("GetK2FQNForSharePointUsers", "Users", "K2FQN"), method("GetK2EmailsForSharePointUsers", "Users", "Email"),
                        method("GetK2FQNForSharePointGroups", "Groups", "K2FQN"), method("GetK2EmailsForSharePointGroupMembers", "Members", "Email"))) }
            });
            Func<string, string, string, Dictionary<string, string>> row = (ids, fqn, email) => new Dictionary<string, string>
                { ["K2_Int_SiteUrl"] = Site, ["K2Label"] = "K2", ["UserIds"] = ids, ["GroupIds"] = ids, ["K2FQN"] = fqn, ["Email"] = email };
            _server.Store.GetRows(instance, "Users").AddRange(new[] { row("7", @"K2:HR\ann", "ann@hr.test"), row("9", @"K2:HR\cy", "cy@hr.test") });
            _server.Store.GetRows(instance, "Groups").AddRange(new[] { row("3", "K2:Approvers", null), row("4", "K2:Readers", null) });
            _server.Store.GetRows(instance, "Members").AddRange(new[] { row("3", null, "ann@hr.test"), row("3", null, ""), row("4", null, "cy@hr.test") });
        }

        public void Dispose()
        {
            ConfigurationManager.ConnectionStrings.Remove("HostServer");
            _server.Dispose();
        }

        [Fact]
        public void SharePointUserAndGroupIdsBecomeFqns()
        {
            Assert.Equal(new[] { @"K2:HR\ann", @"K2:HR\cy" }, UserGroup.GetK2FQNForSharePointUsers(Site, new[] { 7, 9 }, null, "K2"));
            Assert.Equal(new[] { "K2:Approvers", "K2:Readers" }, UserGroup.GetK2FQNForSharePointGroups(Site, "3;;4;", null, "K2"));
        }

        [Fact]
        public void EmailsOfSharePointUsersAndGroupMembersAreJoined()
        {
            Assert.Equal("ann@hr.test; cy@hr.test", UserGroup.GetK2EmailsForSharePointUsers(Site, new[] { "7", "9" }, "K2"));
            Assert.Equal("ann@hr.test; cy@hr.test", UserGroup.GetK2EmailsForSharePointGroupMembers(Site, "3;4", "K2"));
        }

        [Theory]
        [InlineData("7", new[] { @"K2:HR\ann" })]
        [InlineData("7;9", new string[0])]
        [InlineData("", new string[0])]
        public void AUserIdTextIsOneIdWhileGroupIdTextsAreSplit(string userIds, string[] expected)
        {
            Assert.Equal(expected, UserGroup.GetK2FQNForSharePointUsers(Site, userIds, null, "K2"));
        }
    }
}
