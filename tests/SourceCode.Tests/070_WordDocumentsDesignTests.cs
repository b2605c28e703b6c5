using System;
using System.Linq;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.WordDocuments;
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.Design.WordDocuments.Validation;
using Xunit;

namespace SourceCode.Tests
{
    [Collection("ConfigurationManager")]
    public class Part070WordDocumentsDesignTests
    {
        [Fact]
        public void TheActionGivesItsStepWhichIsSavedAndBuilt()
        {
            var e = new WordDocumentsEvent();
            Assert.IsType<CreateDocumentEventItem>(e.EventItem);
            e.Action = WordDocumentsEventAction.UpdateDocumentContentControlFromText;
            Assert.IsType<UpdateDocContentControlTextEventItem>(e.EventItem);
            e.Action = WordDocumentsEventAction.CreateDocument;
            using (var host = new EventHost(e))
            {
                var item = (CreateDocumentEventItem)e.EventItem;
                item.OutputFileName = new SolriVo(new ValueTypePart("Offer.docx"));
                item.ContentType = new SolriVo(new ValueTypePart("Offer"));

                var loaded = (WordDocumentsEvent)ModelPersistence.RoundTrip(host.Process).Activities["A"].Events.Single();
                Assert.Equal(WordDocumentsEventAction.CreateDocument, loaded.Action);
                var loadedItem = (CreateDocumentEventItem)loaded.EventItem;
                Assert.Equal("Offer.docx", loadedItem.OutputFileName.DesignTimeValue);

                var build = loadedItem.PrepareForBuild();

                Assert.Contains("Offer.docx", BuildConfiguration.Item(build, "OutputFileName"));
                Assert.Contains("Offer", BuildConfiguration.Item(build, "ContentType"));
                Assert.NotNull(BuildConfiguration.Item(build, "ServerConnectionString"));
                Assert.Equal(new[] { "SourceCode.OpenXML.dll", "SourceCode.SharePoint.WebServices.Client.dll" }, build.References);
                Assert.Equal("EventItem.cs", loadedItem.Extender.CodeFiles.Single().OriginalFileName);
            }
        }

        [Fact]
        public void TheSaveFormatsAreListedWithTheirTexts()
        {
            var types = SaveDocumentType.GetSaveDocumentTypes();

            Assert.Equal(new[] { "pdf", "xps", "docx", "docm", "doc", "dotx", "dotm", "dot", "mhtml", "RTF", "xml" }, types.Select(t => t.Extension));
            Assert.All(types, t => Assert.False(string.IsNullOrEmpty(t.DisplayName)));
            Assert.Equal("PDF", types[0].DisplayName);
        }

        [Theory]
        [InlineData("SourceCode.Workflow.Design.WordDocuments.Validation.UrlValidator", "http://site/lib", true)]
        [InlineData("SourceCode.Workflow.Design.WordDocuments.Validation.UrlValidator", "ftp://site/lib", false)]
        [InlineData("SourceCode.Workflow.Design.WordDocuments.Validation.UrlValidator", "not a url", false)]
        [InlineData("SourceCode.Workflow.Design.WordDocuments.Validation.XmlBoolValidator", "1", true)]
        [InlineData("SourceCode.Workflow.Design.WordDocuments.Validation.XmlBoolValidator", "yes", false)]
        [InlineData("SourceCode.Workflow.Design.WordDocuments.Validation.RequiredFieldValidator", "", false)]
        public void ValidatorsAreMadeByNameAndCheckValues(string className, string value, bool valid)
        {
            Assert.Equal(valid, ValidatorFactory.MakeValidator(className).Validate(value).Succeeded);
        }

        [Fact]
        public void AnUnknownValidatorFails()
        {
            Assert.ThrowsAny<TypeLoadException>(() => ValidatorFactory.MakeValidator("SourceCode.Workflow.Design.WordDocuments.Validation.None"));
        }
    }
}
