using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml.Linq;
using SourceCode.EnvironmentLibrary.Management;
using Xunit;

namespace SourceCode.Tests
{
    public class EnvironmentLibraryManagementTests : IDisposable
    {
        private readonly HostServer.HostServer _server = HostServer.HostServer.Start(0);
        private readonly EnvironmentLibraryManagementServer _client;

        public EnvironmentLibraryManagementTests()
        {
            _client = new EnvironmentLibraryManagementServer("Host=localhost;Port=" + _server.Port + ";Integrated=True;IsPrimaryLogin=True", true);
        }

        public void Dispose()
        {
            _client.DeleteConnection();
            _server.Dispose();
        }

        [Fact]
        public void Constructor_Connects_AndAnUnreachableServerThrows()
        {
            Assert.True(_client.IsConnected);
            Assert.Equal(EnvironmentLibraryManagementServer.ConnectionState.Online, _client.EnvironmentConnectionState);

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int freePort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Assert.Throws<SocketException>(() => new EnvironmentLibraryManagementServer("Host=localhost;Port=" + freePort, true));
        }

        [Fact]
        public void RightsLabels_ComeFromTheResources()
        {
            Assert.Equal(new[] { "Read Only", "Modify" }, _client.GetSystemManagementNames().Values);
            Assert.Equal(new[] { "ObjectAction_ReadOnly", "ObjectAction_Modify" }, _client.GetObjectManagementNames().Keys);
        }

        [Fact]
        public void SaveObjectUserMappings_AreReadBackForThatObjectOnly()
        {
            var table = new DataTable("Mappings");
            table.Columns.Add("Name");
            foreach (var action in _client.GetObjectManagementNames().Keys)
                table.Columns.Add(action, typeof(bool));
            var saved = table.Copy();
            saved.Rows.Add("DOMAIN\\ann", true, false);

            Assert.True(_client.SaveObjectUserMappings(saved, "env-1"));

            var read = _client.GetObjectUserMappings(table, "env-1");
            Assert.Equal("DOMAIN\\ann", read.Rows[0]["Name"]);
            Assert.Equal(true, read.Rows[0]["ObjectAction_ReadOnly"]);
            Assert.Empty(_client.GetObjectUserMappings(table, "env-2").Rows.Cast<DataRow>());
        }

        [Fact]
        public void ServerUpdateHistory_NewestFirst_FilteredKeepsTheLatestOfEachUpdate()
        {
            var updates = new List<ServerUpdate>
            {
                new ServerUpdate { UpdateName = "FP1", DateImplemented = new DateTime(2020, 1, 1) },
                new ServerUpdate { UpdateName = "FP2", DateImplemented = new DateTime(2021, 1, 1) },
                new ServerUpdate { UpdateName = "FP1", DateImplemented = new DateTime(2022, 1, 1) }
            };
            _server.Store.Items["ServerUpdates"] = updates;

            Assert.Equal(new[] { 2022, 2021 }, _client.GetServerUpdateHistoryInfo(2).Select(u => u.DateImplemented.Year));
            Assert.Equal(3, _client.GetServerUpdateHistoryInfo(null).Count);
            Assert.Equal(new[] { "FP1", "FP2" }, _client.GetServerUpdateHistoryInfoFiltered(null).Select(u => u.UpdateName));
        }

        [Fact]
        public void AutoDiscover_ReportsTheDefaultEnvironmentsFields_AndNoLicence()
        {
            var library = (XElement)_server.Store.Items["EnvironmentLibrary"];
            library.Element("fieldtypes").Add(new XElement("fieldtype", new XAttribute("id", "t1"), new XAttribute("name", "Miscellaneous"), new XAttribute("type", "X.Misc, X")));
            library.Descendants("fields").First().Add(new XElement("field", new XAttribute("id", "f1"), new XAttribute("name", "Mail Server"), new XAttribute("type", "t1"), new XAttribute("default", true), "mail.local"));

            var info = _client.GetAutoDiscoverServerInfo();

            var field = info.Environment.Fields.Single();
            Assert.Equal(new[] { "Mail Server", "mail.local", "Miscellaneous" }, new[] { field.Name, field.Value, field.FieldType });
            Assert.All(info.ProductLicenses.Values, Assert.False);
            Assert.Contains("mail.local", _client.GetAutoDiscoverServerInfoAsJson());
        }

        [Fact]
        public void GetOAuthResourceForAad_ReturnsTheServersResource()
        {
            Assert.Null(_client.GetOAuthResourceForAad());
            _server.Store.Items["AadOAuthResource"] = new OAuthResourceInfo { RealmId = "realm", ResourceId = "res" };
            Assert.Equal("res", _client.GetOAuthResourceForAad().ResourceId);
        }
    }
}
