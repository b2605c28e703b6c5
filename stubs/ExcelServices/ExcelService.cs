// Stands in for the Excel Services SOAP proxy (ExcelServiceReference, the service reference to
// _vti_bin/ExcelService.asmx): instead of calling the server, each session opens the workbook at
// its location (a file path or URL), reads, writes and calculates it with ClosedXML and formats
// values with ExcelNumberFormat.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using ClosedXML.Excel;
using ExcelNumberFormat;

namespace SourceCode.Workflow.Functions.ExcelServices.ExcelServiceReference
{
    /// <summary>A message about a call; the stand-in reports none.</summary>
    public class Status
    {
        public string Message { get; set; }
    }

    public class ExcelService
    {
        // The number formats a workbook names by id only (ECMA-376 part 1, 18.8.30).
        private static readonly Dictionary<int, string> BuiltInFormats = new Dictionary<int, string>
        {
            { 0, "General" }, { 1, "0" }, { 2, "0.00" }, { 3, "#,##0" }, { 4, "#,##0.00" }, { 9, "0%" }, { 10, "0.00%" },
            { 11, "0.00E+00" }, { 12, "# ?/?" }, { 13, "# ??/??" }, { 14, "mm-dd-yy" }, { 15, "d-mmm-yy" }, { 16, "d-mmm" },
            { 17, "mmm-yy" }, { 18, "h:mm AM/PM" }, { 19, "h:mm:ss AM/PM" }, { 20, "h:mm" }, { 21, "h:mm:ss" },
            { 22, "m/d/yy h:mm" }, { 37, "#,##0 ;(#,##0)" }, { 38, "#,##0 ;[Red](#,##0)" }, { 39, "#,##0.00;(#,##0.00)" },
            { 40, "#,##0.00;[Red](#,##0.00)" }, { 45, "mm:ss" }, { 46, "[h]:mm:ss" }, { 47, "mmss.0" }, { 48, "##0.0E+0" }, { 49, "@" },
        };
        private readonly Dictionary<string, XLWorkbook> _sessions = new Dictionary<string, XLWorkbook>();

        public string Url { get; set; }
        public ICredentials Credentials { get; set; }

        /// <summary>Opens the workbook at workbookPath in a new session and returns the session id.</summary>
        public string OpenWorkbook(string workbookPath, string uiCultureName, string dataCultureName, out Status[] status)
        {
            Uri location = new Uri(workbookPath);
            byte[] content;
            if (location.IsFile)
                content = File.ReadAllBytes(location.LocalPath);
            else
                using (WebClient client = new WebClient { Credentials = Credentials })
                    content = client.DownloadData(location);
            string sessionId = Guid.NewGuid().ToString("N");
            _sessions.Add(sessionId, new XLWorkbook(new MemoryStream(content)));
            status = new Status[0];
            return sessionId;
        }

        /// <summary>The rows of the range, each an object[] of its cells: their text when formatted, else their values.</summary>
        public object GetRangeA1(string sessionId, string sheetName, string rangeName, bool formatted, out Status[] status)
        {
            status = new Status[0];
            return Range(sessionId, sheetName, rangeName).Rows()
                .Select(row => (object)row.Cells().Select(cell => formatted ? Formatted(cell) : cell.Value).ToArray())
                .ToArray();
        }

        /// <summary>Writes the rows (each an object[] of cell values) into the range, from its top left cell.</summary>
        public void SetRangeA1(string sessionId, string sheetName, string rangeName, object[] rangeValues)
        {
            IXLCell first = Range(sessionId, sheetName, rangeName).FirstCell();
            for (int row = 0; row < rangeValues.Length; row++)
            {
                object[] cells = (object[])rangeValues[row];
                for (int column = 0; column < cells.Length; column++)
                    first.CellBelow(row).CellRight(column).Value = cells[column];
            }
        }

        /// <summary>Calculates the workbook again; the workbook's data connections are not reached.</summary>
        public void Refresh(string sessionId, string connectionName)
        {
            Session(sessionId).RecalculateAllFormulas();
        }

        public void CloseWorkbook(string sessionId)
        {
            Session(sessionId).Dispose();
            _sessions.Remove(sessionId);
        }

        /// <summary>The cell's value (a formula calculated) as its number format shows it.</summary>
        private static string Formatted(IXLCell cell)
        {
            string format = cell.Style.NumberFormat.Format;
            if (string.IsNullOrWhiteSpace(format) && !BuiltInFormats.TryGetValue(cell.Style.NumberFormat.NumberFormatId, out format))
                format = "General";
            return new NumberFormat(format).Format(cell.Value, CultureInfo.CurrentCulture);
        }

        private XLWorkbook Session(string sessionId)
        {
            XLWorkbook workbook;
            if (sessionId == null || !_sessions.TryGetValue(sessionId, out workbook))
                throw new InvalidOperationException("The session " + sessionId + " is not open.");
            return workbook;
        }

        /// <summary>A range of the named sheet; without a sheet name, the sheet the range names or else the first sheet.</summary>
        private IXLRange Range(string sessionId, string sheetName, string rangeName)
        {
            XLWorkbook workbook = Session(sessionId);
            if (string.IsNullOrEmpty(sheetName) && rangeName.Contains("!"))
            {
                sheetName = rangeName.Substring(0, rangeName.IndexOf('!')).Trim('\'');
                rangeName = rangeName.Substring(rangeName.IndexOf('!') + 1);
            }
            IXLWorksheet sheet = string.IsNullOrEmpty(sheetName) ? workbook.Worksheet(1) : workbook.Worksheet(sheetName);
            return sheet.Range(rangeName);
        }
    }
}
