using System;
using System.Linq;
using System.Xml.Linq;
using SourceCode.EnvironmentServices;
using Xunit;

namespace SourceCode.Tests
{
    public class EnvironmentServicesTests : IDisposable
    {
        private readonly HostServer.HostServer _server = HostServer.HostServer.Start(0);
        private readonly SettingClient _client = new SettingClient();

        public EnvironmentServicesTests()
        {
            _client.CreateConnection();
            _client.Connection.Open("Host=localhost;Port=" + _server.Port + ";Integrated=True;IsPrimaryLogin=True");
        }

        public void Dispose()
        {
            _client.Dispose();
            _server.Dispose();
        }

        [Fact]
        public void SetSetting_KeepsOneValueAndMetadataPerPlatform()
        {
            _client.SetSetting("Timeout", "Web", 30, XDocument.Parse("<unit>s</unit>"));
            _client.SetSetting("Timeout", "Studio", 60);

            var setting = _client.GetSetting<int>("Timeout");
            int web;
            Assert.True(setting.TryGetValue("WEB", out web));
            Assert.Equal(30, web);
            Assert.Equal(60, setting["Studio"]);
            Assert.Equal("s", setting.GetMetadata("Web").Root.Value);
            Assert.Null(setting.GetMetadata("Studio"));
        }

        [Fact]
        public void AddSetting_ListsKeyedXmlEntries_UntilDeleted()
        {
            _client.AddSetting("Parts", "First", "VS", XDocument.Parse("<part>1</part>"));
            _client.AddSetting("Parts", "Second", "VS", XDocument.Parse("<part>2</part>"));

            var list = _client.GetSetting<XDocument>("Parts", true);
            Assert.Equal(new[] { "1", "2" }, list.Select(s => s["VS"].Root.Value).OrderBy(v => v));
            Assert.Equal("2", _client.GetSetting<XDocument>("Parts", "Second")["VS"].Root.Value);

            _client.DeleteSetting("Parts", "First");
            Assert.False(_client.SettingExists("Parts", "First"));
            Assert.True(_client.SettingExists("Parts"));
            _client.DeleteSetting("Parts");
            Assert.False(_client.SettingExists("Parts"));
        }

        [Fact]
        public void GetSetting_ListWithData_ReportsThatItsEntriesHaveData()
        {
            _client.AddSetting("Hosts", "First", "Web", "alpha");

            Assert.True(_client.GetSetting<string>("Hosts", true).Single().HasData);
            Assert.False(_client.GetSetting<string>("Hosts", false).Single().HasData);
        }

        [Fact]
        public void Impersonate_WorksOnTheOtherUsersSettings_UntilReverted()
        {
            _client.SetSetting("Theme", "Web", "dark");

            _client.Impersonate("bob");
            Assert.False(_client.SettingExists("Theme"));
            _client.SetSetting("Theme", "Web", "light");

            _client.RevertToSelf();
            Assert.Equal("dark", _client.GetSetting<string>("Theme")["Web"]);
        }

        [Fact]
        public void SetSetting_NullXmlDocument_KeepsThePlatformWithNoDocument()
        {
            _client.SetSetting<XDocument>("Layout", "Web", null);

            var setting = _client.GetSetting<XDocument>("Layout");
            Assert.True(setting.HasPlatform("Web"));
            Assert.Null(setting["Web"]);
        }
    }
}
