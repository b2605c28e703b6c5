using System;
using System.IO;
using SourceCode.Workflow.Functions.OpenXML;
using Xunit;

namespace SourceCode.Tests
{
    public class Part013OpenXMLFunctionsTests
    {
        static readonly string Letter = Convert.ToBase64String(Part080Documents.WithControls(null, "Name", "Ann", "Empty", ""));

        [Fact]
        public void TheControlIsReadFromADocumentAtALocation()
        {
            var path = Path.Combine(Path.GetTempPath(), "p013-" + Guid.NewGuid().ToString("N") + ".docx");
            File.WriteAllBytes(path, Convert.FromBase64String(Letter));
            try
            {
                Assert.Equal("Ann", OpenXMLFunctions.GetWordContent(path, "Name"));
                Assert.Equal("Either the content control name is empty or the document path is empty",
                    Assert.Throws<Exception>(() => OpenXMLFunctions.GetWordContent(path, "Empty")).Message);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TheControlIsReadFromADocumentAtAnHttpLocation()
        {
            using (var site = Part080Documents.Site())
                Assert.Equal("Ann", OpenXMLFunctions.GetWordContent(site.Url + "Shared%20Documents/Letters/letter.docx", "Name"));
        }

        public static TheoryData<object, string> Contents => new TheoryData<object, string>
        {
            { Letter, null },
            { new[] { Letter }, null },
            { new object[] { Letter, Letter }, "Multiple files added. Please ensure 1 file is added" },
            { new string[] { null }, "The file passed is empty" },
            { "<w:document/>", "File content passed is not a base 64 string" },
            { 42, "Incorrect file passed as parameter. File passed is not of string type" },
            { "", "File content is empty" },
        };

        [Theory]
        [MemberData(nameof(Contents))]
        public void DocumentContentIsTakenAsBase64TextOrASingleEntryList(object content, string error)
        {
            if (error == null)
                Assert.Equal("Ann", OpenXMLFunctions.GetWordContentFromFile(content, "Name"));
            else
                Assert.Equal(error, Assert.Throws<Exception>(() => OpenXMLFunctions.GetWordContentFromFile(content, "Name")).Message);
        }
    }
}
