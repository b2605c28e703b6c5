using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SourceCode.Configuration;
using SourceCode.OpenXML;
using SourceCode.SharePoint.WebServices;
using SourceCode.Workflow.Functions;
using SourceCode.Workflow.Functions.Design;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>
    /// The function libraries land in the Functions folder beside the program at build time;
    /// these tests point the configuration folder at the test's own folder to find them.
    /// </summary>
    [Collection("ConfigurationManager")]
    public class Part076WorkflowFunctionsTests : IDisposable
    {
        readonly string _oldFolder = ConfigurationManager.ConfigurationFolder;

        public Part076WorkflowFunctionsTests()
        {
            ConfigurationManager.ConfigurationFolder = AppDomain.CurrentDomain.BaseDirectory;
            FunctionCache.Reload();
        }

        public void Dispose()
        {
            ConfigurationManager.ConfigurationFolder = _oldFolder;
            FunctionCache.Reload();
        }

        [Fact]
        public void TheFunctionsOfTheLibrariesInTheFunctionsFolderAreListed()
        {
            var names = FunctionCache.GetFunctions().Select(f => f.FullyQualifiedName).ToList();

            Assert.Contains("Text.Left", names);
            Assert.Contains("DateandTime.AddDays", names);
            Assert.Contains("Data.GenerateGuid", names);
            Assert.Contains("SharePoint.GetK2FQNForSharePointUsers", names);
            Assert.Contains("ExcelServicesFunctions.GetCellWithInput", names);
            Assert.Contains("ExcelServicesFunctions.GetContent", names);
            var today = FunctionCache.GetInformation("DateandTime.Today");
            Assert.Equal("Returns today's date.", today.Description);
            Assert.NotNull(today.Icon);
        }

        [Fact]
        public void AFunctionOfEachLibraryWithoutAHostRunsThroughTheCache()
        {
            Func<string, object[], object> run = (name, arguments) => FunctionCache.GetInformation(name).Execute(arguments);
            var letter = Path.Combine(Path.GetTempPath(), "p076-" + Guid.NewGuid().ToString("N") + ".docx");
            File.WriteAllBytes(letter, Part080Documents.WithControls(null, "Name", "Ann"));
            try
            {
                Assert.Equal("ab", run("Text.Left", new object[] { "abc", 2L }));
                Assert.Equal(8m, run("Mathematical.Power", new object[] { 2L, 3L }));
                Assert.Equal(new DateTime(2024, 3, 1), run("DateandTime.AddDays", new object[] { new DateTime(2024, 2, 28), 2L }));
                Assert.True(Guid.TryParse((string)run("Data.GenerateGuid", new object[0]), out _));
                Assert.Equal("Ann", run("ExcelServicesFunctions.GetContent", new object[] { letter, "Name" }));
            }
            finally
            {
                File.Delete(letter);
            }
        }

        [Fact]
        public void AFileIsTakenFromASharePointLibraryByNameAndByItemReference()
        {
            using (var site = Part080Documents.Site())
            {
                var file = XElement.Parse(Files.GetFileFromSharePoint(site.Url, "Documents", "Letters", "letter.docx")).Element("file");
                Assert.Equal("SharePoint", (string)file.Attribute("encoding"));
                Assert.Equal("letter.docx", (string)file.Element("name"));
                Assert.Equal("Ann", new WordDocumentHelper(Convert.FromBase64String((string)file.Element("content"))).GetContentControl("Name"));

                var reference = new XElement("Items", new XAttribute("Type", "Documents"), new XElement("Item",
                    new XElement("SiteURL", site.Url), new XElement("ListURL", "Shared Documents"), new XElement("FolderURL", "Letters"), new XElement("Item", "letter.docx")));
                Assert.Equal(file.ToString(), Assert.Single(XElement.Parse(Files.GetFileFromSharePointItemReference(reference.ToString())).Elements()).ToString());
            }
        }

        [Fact]
        public void FqnsBecomeTheSharePointLoginsOfTheClaimsTheSiteHolds()
        {
            Func<string, K2SPUser> user = name => new K2SPUser { LoginName = @"i:0#.w|corp\" + name, ClaimInfo = new K2SPClaimInfo { Value = @"corp\" + name, OriginalIssuer = "Windows" } };
            using (var site = Part080Documents.Site(user("ann"), user("bob")))
                Assert.Equal(@"i:0#.w|corp\ann;i:0#.w|corp\bob", Conversion.ToSharePointClaimsUser("", site.Url, @"K2:corp\ann; K2:CORP\bob;"));
        }

        [Fact]
        public void ClaimsBecomeFqnsUnderTheLabelOfTheirOriginalIssuer()
        {
            using (var server = HostServer.HostServer.Start(0))
            using (var site = Part080Documents.Site(new K2SPUser { LoginName = @"i:0#.w|corp\ann", ClaimInfo = new K2SPClaimInfo { Value = @"corp\ann", OriginalIssuer = "Windows" } }))
            {
                server.Store.LabelIssuers["K2"] = "Windows";
                Assert.Equal(@"K2:corp\ann", Conversion.ToK2FQNUser("Host=localhost;Port=" + server.Port + ";Integrated=True;IsPrimaryLogin=True", site.Url, @"i:0#.w|corp\ann"));
            }
        }

        [Theory]
        [InlineData(3, 10, "cdef")]
        [InlineData(5, -3, "cde")]
        [InlineData(-2, 5, "abc")]
        [InlineData(-2, 2, "")]
        [InlineData(7, 1, "")]
        public void MidCountsFromOneAndBackwardsForANegativeLength(int start, int length, string expected)
        {
            Assert.Equal(expected, TextManipulation.Mid("abcdef", start, length));
        }

        [Fact]
        public void PowersAndSquaresOfLongsAreExact()
        {
            Assert.Equal(4052555153018976267L, Mathematical.Power(3L, 39L));
            Assert.Equal(999999998000000001L, Mathematical.Square(999999999L));
        }

        [Fact]
        public void MidWithAStartPastTheEndGivesEmptyText()
        {
            Assert.Equal("", TextManipulation.Mid("abc", 10, 2));
        }

        [Fact]
        public void AHyperlinkCarriesAnAmpersandEncoded()
        {
            Assert.Equal("<a href=\"http://x/?a=1&amp;b=2\">Terms &amp; conditions</a>", HTMLHelper.CreateHyperlink("Terms & conditions", "http://x/?a=1&b=2"));
        }

        [Theory]
        [InlineData(1, "a")]
        [InlineData(3, "c")]
        [InlineData(4, "none")]
        [InlineData(0, "none")]
        public void IndexIsOneBasedAndFallsBackOutsideTheList(long index, string expected)
        {
            Assert.Equal(expected, Lists.Index(new[] { "a", "b", "c" }, index, "none"));
        }

        [Theory]
        [InlineData("2024-03-31T10:00:00", "2024-01-01T00:00:00", "2024-03-31T23:59:59.999")]
        [InlineData("2024-04-01T00:00:00", "2024-04-01T00:00:00", "2024-06-30T23:59:59.999")]
        [InlineData("2024-09-30T12:00:00", "2024-07-01T00:00:00", "2024-09-30T23:59:59.999")]
        [InlineData("2024-10-01T00:00:00", "2024-10-01T00:00:00", "2024-12-31T23:59:59.999")]
        public void QuartersBeginAndEndOnTheirMonthBoundaries(string date, string beginning, string end)
        {
            Assert.Equal(DateTime.Parse(beginning), DateAndTime.BeginningOfQuarter(DateTime.Parse(date)));
            Assert.Equal(DateTime.Parse(end), DateAndTime.EndOfQuarter(DateTime.Parse(date)));
        }

        [Fact]
        public void NoMatchAndAListLocatedInOneValueAnswerWithTheirResourceTexts()
        {
            Assert.Equal(new[] { "No match found" }, RegularExpressions.RegexMatchMultiValue("abc", "x", true));
            Assert.Equal(new[] { "b", "B" }, RegularExpressions.RegexMatchMultiValue("abB", "b", false));
            var error = Assert.Throws<ArgumentException>(() => Lists.Contains("a", new[] { "a" }));
            Assert.Equal("A list cannot be located in a single value.", error.Message);
        }
    }
}
