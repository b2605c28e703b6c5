using System;
using System.Xml;
using SourceCode.Framework.Data;
using SourceCode.SharePoint15.EventBus.ProcessStarterXmlResolver;
using Xunit;

namespace SourceCode.Tests
{
    public class Part021ProcessStarterXmlResolverTests
    {
        const string Starter = "<processStarter folio=\"\"><processData Customer=\"Ann\" Amount=\"12\" /></processStarter>";

        static ResolverManager Manager()
        {
            var manager = new ResolverManager(Starter);
            manager.RequestResolver += ResolverRegistry.AssemblyLookup(typeof(DataResolver).Assembly);
            return manager;
        }

        static IRuntimeDataProvider Field(string name, string scope = "") => new DataProvider { DataFieldName = name, Scope = scope };

        [Fact]
        public void RegisteredResolver_ReadsProcessData()
        {
            using (var manager = Manager())
            {
                Assert.Equal("Ann", manager.GetValue(Field("Customer").GetGetRuntimeData()));
                Assert.Null(manager.GetValue(Field("Missing").GetGetRuntimeData()));
                Assert.IsType<DataResolver>(manager.Resolvers[Constants.DataResolverId]);
            }
        }

        [Fact]
        public void Write_GoesToProcessDataWhereReadsFindIt()
        {
            using (var manager = Manager())
            {
                manager.SetValue(Field("folio").GetSetRuntimeData(), 7);
                manager.SetValue(Field("Customer").GetSetRuntimeData(), "Bo");
                var resolver = (DataResolver)manager.Resolvers[Constants.DataResolverId];
                Assert.Equal(new object[] { "7", "Bo" }, new[] { resolver.OnGetValue("folio"), resolver.OnGetValue("Customer") });
                Assert.Throws<NullReferenceException>(() => manager.SetValue(Field("folio").GetSetRuntimeData(), null));
                manager.Commit();
            }
        }

        [Theory]
        [InlineData("", "Customer")]
        [InlineData("Start", "Start,Customer")]
        public void Provider_ReferencesTheFieldInItsScope(string scope, string reference)
        {
            var xml = new XmlDocument();
            xml.LoadXml(Field("Customer", scope).GetSetRuntimeData());
            Assert.Equal((Constants.DataResolverId, reference), (xml.DocumentElement.GetAttribute("id"), xml.DocumentElement.InnerText));
        }
    }
}
