using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using SourceCode.OpenXML;
using SourceCode.SharePoint.WebServices;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>Word documents made for the tests: one block content control per tag.</summary>
    public static class Part080Documents
    {
        public static byte[] WithControls(DocumentProtectionValues? protection, params string[] tagsAndTexts)
        {
            using (var stream = new MemoryStream())
            {
                using (var document = WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document))
                {
                    var main = document.AddMainDocumentPart();
                    var body = new Body();
                    for (int i = 0; i < tagsAndTexts.Length; i += 2)
                        body.Append(new SdtBlock(new SdtProperties(new Tag { Val = tagsAndTexts[i] }),
                            new SdtContentBlock(new Paragraph(new Run(new Text(tagsAndTexts[i + 1]))))));
                    main.Document = new Document(body);
                    main.AddNewPart<DocumentSettingsPart>().Settings = protection == null
                        ? new Settings() : new Settings(new DocumentProtection { Edit = protection.Value, Enforcement = true });
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// A started site on a free loopback port holding the users given and the library "Documents"
        /// (at "Shared Documents") with "Letters/letter.docx" (control Name = Ann) and its template "Forms/template.dotx".
        /// </summary>
        public static SharePointSite.SharePointSite Site(params K2SPUser[] users)
        {
            var site = new SharePointSite.SharePointSite("http://127.0.0.1:" + SharePointSite.SharePointSite.FreePort() + "/");
            site.Load(new K2SPWeb
            {
                Title = "Home", SiteUsers = users,
                Lists = new K2SPList[] { new K2SPDocumentLibrary { Title = "Documents", BaseTemplate = K2SPListTemplateType.DocumentLibrary, BaseType = K2SPBaseType.DocumentLibrary,
                    DocumentTemplateUrl = "Shared Documents/Forms/template.dotx", RootFolder = new K2SPFolder { Name = "Shared Documents", SubFolders = new[] { new K2SPFolder { Name = "Letters" }, new K2SPFolder { Name = "Forms" } } } } }
            });
            site.AddFile(site.RootWeb, "Documents", "Letters", "letter.docx", WithControls(null, "Name", "Ann"));
            site.AddFile(site.RootWeb, "Documents", "Forms", "template.dotx", WithControls(null, "Name", "template"));
            site.Start();
            return site;
        }
    }

    public class Part080OpenXMLTests : IDisposable
    {
        readonly string _folder = Path.Combine(Path.GetTempPath(), "p080-" + Guid.NewGuid().ToString("N"));

        public Part080OpenXMLTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void AContentControlIsReadFromAFileAndItsTextReplaced()
        {
            var path = Path.Combine(_folder, "letter.docx");
            File.WriteAllBytes(path, Part080Documents.WithControls(null, "Name", "Ann", "City", "Paris"));

            Assert.Equal("Paris", new WordDocumentHelper(path).GetContentControl("City"));
            Assert.Equal("", new WordDocumentHelper(path).GetContentControl("city"));

            var updated = new WordDocumentHelper(File.ReadAllBytes(path)).UpdateContentControl("Name", "Bob");
            Assert.Equal("Bob", new WordDocumentHelper(updated).GetContentControl("Name"));
            Assert.Equal("Paris", new WordDocumentHelper(updated).GetContentControl("City"));
        }

        [Fact]
        public void ReferencedDocumentsTakeThePlaceOfTheControlInOrder()
        {
            File.WriteAllBytes(Path.Combine(_folder, "a.docx"), Part080Documents.WithControls(null, "A", "first"));
            File.WriteAllBytes(Path.Combine(_folder, "b.docx"), Part080Documents.WithControls(null, "B", "second"));
            var references = new List<IReferenceItem> { new NetworkReferenceItem(_folder, "a.docx"), new NetworkReferenceItem(_folder, "b.docx") };

            var merged = new WordDocumentHelper(Part080Documents.WithControls(null, "Body", "x")).UpdateContentControl("Body", references);

            using (var document = WordprocessingDocument.Open(new MemoryStream(merged), false))
            {
                Assert.Empty(document.MainDocumentPart.Document.Body.Elements<SdtBlock>());
                var chunks = document.MainDocumentPart.Document.Body.Elements<AltChunk>().ToList();
                Assert.Equal(2, chunks.Count);
                var texts = chunks.Select(c => new WordDocumentHelper(ReadAll(document.MainDocumentPart.GetPartById(c.Id).GetStream()))).ToList();
                Assert.Equal("first", texts[0].GetContentControl("A"));
                Assert.Equal("second", texts[1].GetContentControl("B"));
            }
        }

        [Fact]
        public void AFolderIsListedByBareFileNames()
        {
            File.WriteAllBytes(Path.Combine(_folder, "a.docx"), Part080Documents.WithControls(null, "A", "first"));

            var reference = NetworkFileHelper.GetFilesReference(_folder, "").Single();

            Assert.Equal("a.docx", reference.Filename);
            Assert.Equal(Path.Combine(_folder, "a.docx"), reference.Location);
        }

        [Fact]
        public void ATemplateBecomesADocumentLinkedToIt()
        {
            byte[] template;
            using (var stream = new MemoryStream())
            {
                var bytes = Part080Documents.WithControls(null, "T", "t");
                stream.Write(bytes, 0, bytes.Length);
                using (var document = WordprocessingDocument.Open(stream, true))
                    document.ChangeDocumentType(WordprocessingDocumentType.Template);
                template = stream.ToArray();
            }

            var created = WordDocumentHelper.CreateDocument(template, "http://127.0.0.1/templates/letter.dotx");

            using (var document = WordprocessingDocument.Open(new MemoryStream(created), false))
            {
                Assert.Equal(WordprocessingDocumentType.Document, document.DocumentType);
                var link = Assert.Single(document.MainDocumentPart.DocumentSettingsPart.ExternalRelationships);
                Assert.Equal("http://127.0.0.1/templates/letter.dotx", link.Uri.ToString());
            }
        }

        [Theory]
        [InlineData(DocumentProtectionValues.ReadOnly, "The document is read-only. Some options might be limited.")]
        [InlineData(DocumentProtectionValues.Comments, "The document has Track Comments enabled. Some options might be limited.")]
        [InlineData(DocumentProtectionValues.Forms, "The document has Forms protection. Some options might be limited.")]
        [InlineData(DocumentProtectionValues.TrackedChanges, "The document has Track Changes enabled. Some options might be limited.")]
        [InlineData(DocumentProtectionValues.None, null)]
        public void AProtectedDocumentIsNotChanged(DocumentProtectionValues protection, string message)
        {
            var helper = new WordDocumentHelper(Part080Documents.WithControls(protection, "Name", "Ann"));

            var error = Record.Exception(() => helper.UpdateContentControl("Name", "Bob"));

            Assert.Equal(message, error?.Message);
            Assert.Equal(message == null ? "Bob" : "Ann", helper.GetContentControl("Name"));
        }

        [Theory]
        [InlineData("Shared Documents")]
        [InlineData("Documents")]
        public void ADocumentSavedToSharePointIsLoadedByItsUrlOrElseByLibraryFolderAndName(string library)
        {
            using (var site = Part080Documents.Site())
            {
                var saved = new SharePointFileHelper(site.Url, null).Save(Part080Documents.WithControls(null, "Name", "Bob"), library, "Letters", "reply.docx");

                Assert.Equal(site.Url + library + "/Letters/reply.docx", saved.Location);
                Assert.Equal("Bob", new WordDocumentHelper(SharePointFileHelper.LoadFile(site.Url, library, "Letters", "reply.docx", null)).GetContentControl("Name"));
            }
        }

        [Theory]
        [InlineData("Letters", new[] { "letter.dotx" })]
        [InlineData("", new[] { "letter.dotx", "template.dotx" })]
        public void ConvertingAFolderOrLibrarySavesEachDocumentInTheNewFormatUnderTheNewExtension(string folder, string[] names)
        {
            using (var site = Part080Documents.Site())
            {
                var converted = new SharePointFileHelper(site.Url, null).Convert(site.Url, "Documents", folder, null, "Documents", "", false, "Template", ".DOTX");

                Assert.Equal(names, converted.Select(c => c.Filename).OrderBy(n => n));
                using (var document = WordprocessingDocument.Open(new MemoryStream(SharePointFileHelper.LoadFile(site.Url, "Documents", "", "letter.dotx", null)), false))
                    Assert.Equal(WordprocessingDocumentType.Template, document.DocumentType);
            }
        }

        [Fact]
        public void TheTemplateOfALibraryWithoutContentTypesIsItsDocumentTemplate()
        {
            using (var site = Part080Documents.Site())
            {
                var template = SharePointFileHelper.LoadDocumentTemplate(site.Url, "Documents", null, out string url, null);

                Assert.Equal(site.Url + "Shared Documents/Forms/template.dotx", url);
                Assert.Equal("template", new WordDocumentHelper(template).GetContentControl("Name"));
            }
        }

        static byte[] ReadAll(Stream stream)
        {
            using (stream)
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }
    }
}
