using System;
using System.IO;
using System.Net;
using ClosedXML.Excel;
using SourceCode.Workflow.Functions.ExcelServices;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>A workbook that doubles each of A1:A3 into B1:B3 and sums them in B4.</summary>
    public class Part044ExcelServicesFunctionsTests : IDisposable
    {
        readonly string _path = Path.Combine(Path.GetTempPath(), "p044-" + Guid.NewGuid().ToString("N") + ".xlsx");
        readonly string _location;

        public Part044ExcelServicesFunctionsTests()
        {
            using (var workbook = new XLWorkbook())
            {
                var sheet = workbook.AddWorksheet("Prices");
                for (int row = 1; row <= 3; row++)
                {
                    sheet.Cell(row, 1).Value = row;
                    sheet.Cell(row, 2).FormulaA1 = "A" + row + "*2";
                }
                sheet.Cell(4, 2).FormulaA1 = "SUM(B1:B3)";
                sheet.Cell(4, 2).Style.NumberFormat.Format = "0.00";
                workbook.SaveAs(_path);
            }
            _location = new Uri(_path).AbsoluteUri;
        }

        public void Dispose()
        {
            File.Delete(_path);
        }

        [Fact]
        public void ACellIsReadAfterTheInputIsWrittenAndTheWorkbookCalculated()
        {
            Assert.Equal("12.00", ExcelServicesFunctions.GetCell(_location, "Prices", "B4", false));
            Assert.Equal("12", ExcelServicesFunctions.GetCell(_location, "Prices", "B4", true));
            Assert.Equal("42", ExcelServicesFunctions.GetCellWithInput(_location, "Prices", "A1", 21, "B1", true));
        }

        [Fact]
        public void ARangeIsReadAfterAListIsWrittenDownTheInputRange()
        {
            Assert.Equal(new[] { "2", "4", "6" }, ExcelServicesFunctions.GetRange(_location, null, "B1:B3", true));
            // the two values are padded with an empty value to the three rows of the range
            Assert.Equal(new[] { "10", "20", "0", "30.00" },
                ExcelServicesFunctions.GetRangeWithInput(_location, "Prices", "A1:A3", new[] { 5, 10 }, "B1:B4", false));
        }

        [Fact]
        public void NoInputValueIsRefusedBeforeTheWorkbookIsOpened()
        {
            var error = Assert.Throws<ArgumentNullException>(() => ExcelServicesFunctions.GetCellWithInput("http://127.0.0.1:1/book.xlsx", "", "A1", null, "B1", false));
            Assert.Equal("The input value cannot be null.", error.ParamName);
        }

        [Fact]
        public void AWorkbookStoredInTheSharePointSiteIsRead()
        {
            using (var site = new SharePointSite.SharePointSite("http://127.0.0.1:" + SharePointSite.SharePointSite.FreePort() + "/"))
            {
                site.Load(Path.Combine(Part061SharePointWorkflowWebControlsTests.Root(), "stubs", "SharePointSite", "site.xml"));
                site.AddFile(site.RootWeb, "Shared Documents", "", "Prices.xlsx", File.ReadAllBytes(_path));
                site.Start();

                Assert.Equal("12.00", ExcelServicesFunctions.GetCell(site.Url + "Shared Documents/Prices.xlsx", "Prices", "B4", false));
            }
        }

        [Fact]
        public void AWorkbookMissingFromTheSharePointSiteIsReportedNotFound()
        {
            using (var site = new SharePointSite.SharePointSite("http://127.0.0.1:" + SharePointSite.SharePointSite.FreePort() + "/"))
            {
                site.Load(Path.Combine(Part061SharePointWorkflowWebControlsTests.Root(), "stubs", "SharePointSite", "site.xml"));
                site.Start();

                var error = Assert.Throws<WebException>(() => ExcelServicesFunctions.GetCell(site.Url + "Shared Documents/Missing.xlsx", "Prices", "B4", false));
                Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)error.Response).StatusCode);
            }
        }
    }
}
