using System.IO;
using System.Linq;
using System.Xml.Linq;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Exchange;
using Xunit;

namespace SourceCode.Tests
{
    [Collection("ConfigurationManager")]
    public class Part057ExchangeDesignTests
    {
        static SolriVo Text(string value)
        {
            return new SolriVo(new ValueTypePart(value));
        }

        [Fact]
        public void TheActionSwapsTheStepAndKeepsTheServer()
        {
            var e = new ExchangeEvent();
            Assert.IsType<CreateMailboxEventItem>(e.EventItem);
            e.ExchangeEventItem.SmartObjectServer = Text("Host=127.0.0.1;Port=5555");

            e.Action = ExchangeEventAction.SendMeetingRequest;

            var meeting = e.GetCurrentEventItem<SendMeetingRequestEventItem>();
            Assert.Equal("Host=127.0.0.1;Port=5555", meeting.SmartObjectServer.DesignTimeValue);
            Assert.Equal(ExchangeEventAction.SendMeetingRequest, e.Action);
            Assert.Throws<System.InvalidCastException>(() => e.GetCurrentEventItem<CreateMailboxEventItem>());

            e.ExchangeEventItem.SmartObjectServer = null;
            e.Action = ExchangeEventAction.DisableMailbox;
            Assert.Equal(ExchangeEventAction.DisableMailbox, e.Action);
        }

        [Fact]
        public void AMailboxStepIsSavedLoadedAndBuilt()
        {
            var e = new ExchangeEvent();
            using (var host = new EventHost(e))
            {
                var item = e.GetCurrentEventItem<CreateMailboxEventItem>();
                item.UserName = Text("anna");
                item.ServerName = Text("EX01");
                item.SmartObjectServer = Text("Host=127.0.0.1");

                var loaded = ((ExchangeEvent)ModelPersistence.RoundTrip(host.Process).Activities["A"].Events.Single()).GetCurrentEventItem<CreateMailboxEventItem>();
                Assert.Equal("anna", loaded.UserName.DesignTimeValue);
                Assert.Equal("EX01", loaded.ServerName.DesignTimeValue);

                var build = loaded.PrepareForBuild();

                Assert.Contains("anna", BuildConfiguration.Item(build, "UserName"));
                Assert.Contains("127.0.0.1", BuildConfiguration.Item(build, "SmartObjectServer"));
                Assert.Equal(5, build.References.Length);
                Assert.All(build.References, r => Assert.Equal(host.Folder, Path.GetDirectoryName(r)));
                Assert.Equal("EventItem.cs", loaded.Extender.CodeFiles.Single().OriginalFileName);
            }
        }

        [Fact]
        public void ResourcesAreWrittenAsLookupXml()
        {
            var lookup = new ResourceLookup();
            lookup["Room"] = Text("Blue room");
            lookup["OtherAttendees"] = new SolriVo(new ValueTypePart("a@x"), new ValueTypePart("b@x"));

            var xml = XElement.Parse(lookup.BuildXmlFieldPart().DesignTimeValue);

            Assert.Equal("ResourceLookup", xml.Name.LocalName);
            Assert.Equal("Blue room", (string)xml.Element("Room"));
            Assert.Equal(new[] { "a@x", "b@x" }, xml.Element("OtherAttendees").Elements().Select(a => (string)a));
            Assert.Equal("Attendee", xml.Element("OtherAttendees").Elements().First().Name.LocalName);
        }
    }
}
