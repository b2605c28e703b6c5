/*
 * Reads and writes worksheet cells of a remote workbook through the Excel Services SOAP web
 * service. Each public static function builds a fresh ExcelServicesHelper, which derives the
 * service endpoint from the workbook URL and opens a session on first use. Reads call GetRangeA1
 * and keep the first column of each returned row. The input variants first write a single-column
 * array with SetRangeA1 and call Refresh in the same session. The session ID is the state shared
 * inside the helper, and each read or write path ends by closing the session and clearing that ID.
 */
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Common.Authentication;
using SourceCode.Workflow.Functions.Design;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using SourceCode.Workflow.Functions.ExcelServices.Properties;
using SourceCode.Workflow.Functions.ExcelServices.ExcelServiceReference;
using System.Globalization;

namespace SourceCode.Workflow.Functions.ExcelServices
{
    /// <summary>
    /// Static functions whose display names and descriptions are resolved from resource keys. Each
    /// call creates its own helper, so no session or other state carries over between calls.
    /// </summary>
    [Category("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "CategoryExcelServices", typeof(ExcelServicesFunctions))]
    [ExcludeFromK2Designer]
    public class ExcelServicesFunctions
    {
        /// <summary>
        /// Returns the first value of the range read from outputCell. If outputCell names several
        /// cells, only the top-left one is returned, and an empty result makes First throw
        /// InvalidOperationException.
        /// </summary>
        [DisplayName("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "GetCellFunctionName", typeof(ExcelServicesFunctions))]
        [Description("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "GetCellFunctionDescription", typeof(ExcelServicesFunctions))]
        [K2Icon(typeof(ExcelServicesFunctions), @"Icons.Excel.png")]
        public static string GetCell([DisplayName("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramLocationName", typeof(ExcelServicesFunctions))] [Description("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramLocationDescription", typeof(ExcelServicesFunctions))] string location, [DisplayName("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramSheetNameName", typeof(ExcelServicesFunctions))] [Description("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramSheetNameDescription", typeof(ExcelServicesFunctions))] [Optional] string sheetName, [DisplayName("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramOutputCellName", typeof(ExcelServicesFunctions))] [Description("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramOutputCellDescription", typeof(ExcelServicesFunctions))] string outputCell, [DisplayName("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramRawDataName", typeof(ExcelServicesFunctions))] [Description("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramRawDataDescription", typeof(ExcelServicesFunctions))] [Optional] bool rawData)
        {
            // Constructing the helper parses location as an absolute URI, so a malformed workbook
            // URL fails here, outside the try block.
            var esh = new ExcelServicesHelper(location, sheetName, rawData);

            try
            {
                return esh.GetCellRangeValues(outputCell).First<string>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [DisplayName("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "GetCellWithInputFunctionName", typeof(ExcelServicesFunctions))]
        [Description("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "GetCellWithInputFunctionDescription", typeof(ExcelServicesFunctions))]
        [K2Icon(typeof(ExcelServicesFunctions), @"Icons.Excel.png")]
        public static string GetCellWithInput([DisplayName("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramLocationName", typeof(ExcelServicesFunctions))] [Description("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramLocationDescription", typeof(ExcelServicesFunctions))] string location, [DisplayName("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramSheetNameName", typeof(ExcelServicesFunctions))] [Description("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramSheetNameDescription", typeof(ExcelServicesFunctions))] [Optional] string sheetName, [DisplayName("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramInputRangeName", typeof(ExcelServicesFunctions))] [Description("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramInputRangeDescription", typeof(ExcelServicesFunctions))] string inputRange, [DisplayName("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramInputValueName", typeof(ExcelServicesFunctions))] [Description("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramInputValueDescription", typeof(ExcelServicesFunctions))] object inputValue, [DisplayName("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramOutputCellName", typeof(ExcelServicesFunctions))] [Description("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramOutputCellDescription", typeof(ExcelServicesFunctions))] string outputCell, [DisplayName("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramRawDataName", typeof(ExcelServicesFunctions))] [Description("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramRawDataDescription", typeof(ExcelServicesFunctions))] [Optional] bool rawData)
        {
            var esh = new ExcelServicesHelper(location, sheetName, rawData);

            try
            {
                // Null input is rejected after the helper is built but before any workbook session
                // is opened.
                if (inputValue == null)
                {
                    throw new ArgumentNullException(Resources.errorInputValueParamNotNull);
                }

                // The write and the read share one session, so the value is read after inputValue
                // is written and Refresh is called. Only the first value of outputCell's range is
                // returned.
                return esh.GetCellRangeValuesWithInput(inputRange, inputValue, outputCell).First<string>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns one string per row of outputRange, each taken from the range's first column. For
        /// B1:C3 that is three values: B1, B2 and B3.
        /// </summary>
        [DisplayName("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "GetRangeFunctionName", typeof(ExcelServicesFunctions))]
        [Description("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "GetRangeFunctionDescription", typeof(ExcelServicesFunctions))]
        [K2Icon(typeof(ExcelServicesFunctions), @"Icons.Excel.png")]
        public static string[] GetRange([DisplayName("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramLocationName", typeof(ExcelServicesFunctions))] [Description("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramLocationDescription", typeof(ExcelServicesFunctions))] string location, [DisplayName("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramSheetNameName", typeof(ExcelServicesFunctions))] [Description("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramSheetNameDescription", typeof(ExcelServicesFunctions))] [Optional] string sheetName, [DisplayName("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramOutputRangeName", typeof(ExcelServicesFunctions))] [Description("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramOutputRangeDescription", typeof(ExcelServicesFunctions))] string outputRange, [DisplayName("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramRawDataName", typeof(ExcelServicesFunctions))] [Description("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramRawDataDescription", typeof(ExcelServicesFunctions))] [Optional] bool rawData)
        {
            ExcelServicesHelper esh = new ExcelServicesHelper(location, sheetName, rawData);
            // Logs the derived web service URL and the call's arguments to the console before any
            // request is made.
            Console.WriteLine("SourceCode.Workflow.Functions.ExcelServices.ExcelServicesFunction.GetCell - Web Service URL: {0}; WorkBookURL: {1}; SheetName - {2}; ReturnRange - {3}; RawData - {4}",
                esh.WSUrl, location, sheetName, outputRange, rawData.ToString());

            try
            {
                return esh.GetCellRangeValues(outputRange);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Works like GetRange, except that inputValue is first written to inputRange. A scalar
        /// fills the first cell, and the remaining rows of a multi-row range are set to empty
        /// strings.
        /// </summary>
        [DisplayName("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "GetRangeWithIputFunctionName", typeof(ExcelServicesFunctions))]
        [Description("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "GetRangeWithInputFunctionDescription", typeof(ExcelServicesFunctions))]
        [K2Icon(typeof(ExcelServicesFunctions), @"Icons.Excel.png")]
        public static string[] GetRangeWithInput([DisplayName("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramLocationName", typeof(ExcelServicesFunctions))] [Description("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramLocationDescription", typeof(ExcelServicesFunctions))] string location, [DisplayName("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramSheetNameName", typeof(ExcelServicesFunctions))] [Description("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramSheetNameDescription", typeof(ExcelServicesFunctions))] [Optional] string sheetName, [DisplayName("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramInputRangeName", typeof(ExcelServicesFunctions))] [Description("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramInputRangeDescription", typeof(ExcelServicesFunctions))] string inputRange, [DisplayName("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramInputValueName", typeof(ExcelServicesFunctions))] [Description("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramInputValueDescription", typeof(ExcelServicesFunctions))] object inputValue, [DisplayName("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramOutputRangeName", typeof(ExcelServicesFunctions))] [Description("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramOutputRangeDescription", typeof(ExcelServicesFunctions))] string outputRange, [DisplayName("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramRawDataName", typeof(ExcelServicesFunctions))] [Description("SourceCode.Workflow.Functions.ExcelServices.Properties.Resources", "paramRawDataDescription", typeof(ExcelServicesFunctions))] [Optional] bool rawData)
        {
            ExcelServicesHelper esh = new ExcelServicesHelper(location, sheetName, rawData);

            try
            {
                if (inputValue == null)
                {
                    throw new ArgumentNullException(Resources.errorInputValueParamNotNull);
                }

                return esh.GetCellRangeValuesWithInput(inputRange, inputValue, outputRange);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

    /// <summary>
    /// Wraps one ExcelService proxy and at most one open workbook session. Each public function
    /// above creates its own instance.
    /// </summary>
    class ExcelServicesHelper
    {
        #region Private vars

        /// <summary>
        /// Appended to the workbook's scheme, host and port. The workbook's own path is dropped, so
        /// the service is addressed at the root of the host.
        /// </summary>
        private const string WS_PAGE = @"/_vti_bin/ExcelService.asmx";
        private ExcelServiceReference.ExcelService client;
        /// <summary>
        /// Receives the status array from each OpenWorkbook and GetRangeA1 call, overwriting the
        /// previous one.
        /// </summary>
        private Status[] outStatus;
        private string _location;
        private string _sheetName;
        /// <summary>
        /// Starts empty and is filled by the Location setter, which the constructor runs before it
        /// copies this value into client.Url.
        /// </summary>
        private string _wsURL = String.Empty;
        /// <summary>
        /// Null or empty means no open session. OpenWorkBook sets it and CloseWorkbook clears it,
        /// which lets nested calls detect a session that is already open.
        /// </summary>
        private string _sessionID;
        private bool _rawData;

        #endregion

        public ExcelServicesHelper(string location, string sheetName, bool rawData)
        {
            // A null sheet name becomes an empty string, which is passed unchanged as the sheet
            // argument of every service call.
            if (sheetName == null)
            {
                SheetName = String.Empty;
            }
            else
            {
                SheetName = sheetName;
            }
            // Must run before client.Url is assigned below, because setting Location is what
            // computes _wsURL.
            Location = location;
            _rawData = rawData;

            client = new ExcelService();
            // Requests authenticate with the default credentials of the context the process runs
            // under.
            client.Credentials = CredentialCache.DefaultCredentials;
            client.Url = _wsURL;
        }

        #region Public properties

        public string Location
        {
            get { return _location; }
            set
            {
                // The URL is derived before the field is stored, so a failing parse leaves both
                // _location and _wsURL unchanged. Setting Location after construction updates
                // _wsURL but not client.Url.
                _wsURL = GetWebServiceURL(value);
                _location = value;
            }
        }

        public string SheetName
        {
            get { return _sheetName; }
            set { _sheetName = value; }
        }

        public string WSUrl
        {
            get { return _wsURL; }
        }

        public bool RawData
        {
            get { return _rawData; }
            set { _rawData = value; }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Returns one string per row of the range, taken from its first column only; for example,
        /// A1:C2 gives the values of A1 and A2. Opens a session if none exists and closes it on
        /// exit, including when called from GetCellRangeValuesWithInput.
        /// </summary>
        internal string[] GetCellRangeValues(string outputCell)
        {
            List<string> results = new List<string>();

            try
            {
                if (string.IsNullOrEmpty(_sessionID))
                    OpenWorkBook();

                // The fourth argument requests formatted values unless raw data was asked for, so
                // rawData true yields unformatted values.
                object returnValue = client.GetRangeA1(_sessionID, _sheetName, outputCell, !_rawData, out outStatus);

                // The result is an array of rows, each an object array of cell values. An empty
                // result skips the loop and yields an empty array.
                if (((Array)returnValue).Length > 0)
                {
                    for (int i = 0; i < ((Array)returnValue).Length; i++)
                    {
                        // Only index 0 of each row is kept, so columns after the first are
                        // discarded.
                        object[] rangeValue = (object[])((Array)returnValue).GetValue(i);
                        results.Add(rangeValue[0].ToString());
                    }
                }
            }
            finally
            {
                // This also ends a session opened by GetCellRangeValuesWithInput, which then finds
                // _sessionID empty and does not close it again.
                CloseWorkbook();
            }

            return results.ToArray();
        }

        /// <summary>
        /// Writes inputValue into inputCell, refreshes, and reads returnCell, all within one
        /// session. The session is opened here, or reused if one is already open.
        /// </summary>
        internal string[] GetCellRangeValuesWithInput(string inputCell, object inputValue, string returnCell)
        {
            string[] results = null;
            // The jagged array is built before any session opens, so a bad inputCell reference
            // throws without contacting the service.
            object[] valueToInput = GetJaggedArrayFromInputValue(inputCell, inputValue);

            try
            {
                if (string.IsNullOrEmpty(_sessionID))
                    OpenWorkBook();

                client.SetRangeA1(_sessionID, _sheetName, inputCell, valueToInput);
                // Refreshes the data connection named "TempConnectionName" after the write and
                // before the read.
                client.Refresh(_sessionID, "TempConnectionName");
                // Reuses the open session, so the read follows the value just written. This inner
                // call closes the session in its own finally block.
                results = GetCellRangeValues(returnCell);
            }
            finally
            {
                // After a successful read the session is already closed, so this does nothing. It
                // closes the session when SetRangeA1 or Refresh throws.
                CloseWorkbook();
            }

            return results;
        }

        /// <summary>
        /// Turns inputValue into a single-column jagged array with one inner array per row. For
        /// example, inputValue "5" with inputCell "B2:B4" becomes { "5" }, is padded to { "5", "",
        /// "" }, and is returned as { {"5"}, {""}, {""} }.
        /// </summary>
        private object[] GetJaggedArrayFromInputValue(string inputCell, object inputValue)
        {
            Array valueUnwrapArrayParam = null;

            // An array argument supplies one value per row. Any other object, including a string,
            // is wrapped as a one-element array.
            if (inputValue.GetType().IsArray)
            {
                valueUnwrapArrayParam = (Array)inputValue;
            }
            else
            {
                valueUnwrapArrayParam = new object[] { inputValue };
            }

            valueUnwrapArrayParam = GetPadRows(inputCell, valueUnwrapArrayParam);

            object[] valueToInput = new object[valueUnwrapArrayParam.Length];
            for (int i = 0; i < valueUnwrapArrayParam.Length; i++)
            {
                valueToInput[i] = new object[] { valueUnwrapArrayParam.GetValue(i) };
            }

            return valueToInput;
        }

        /// <summary>
        /// Pads inputParam with empty strings up to the row count of inputCell's range. A
        /// single-cell reference leaves rowNumber at 0, so no padding is added. An input longer
        /// than the range is returned unchanged, not truncated.
        /// </summary>
        private Array GetPadRows(string inputCell, Array inputParam)
        {
            int rowNumber = 0;
            // Drops the sheet prefix but keeps the "!" itself, so "Sheet1!B2:B4" becomes "!B2:B4".
            // GetRowNumber's non-digit group absorbs the leading "!", so "!B2" still yields row 2.
            if (inputCell.Contains("!"))
                inputCell = inputCell.Remove(0, inputCell.IndexOf("!"));

            // The row count is end row minus start row plus one: B2:B4 gives 4 - 2 + 1 = 3.
            // Columns are ignored, so B2:D4 also counts 3 rows.
            if (inputCell.Contains(":"))
            {
                int rowStart = GetRowNumber(inputCell.Substring(0, inputCell.IndexOf(":")));
                rowNumber = GetRowNumber(inputCell.Substring(inputCell.IndexOf(":") + 1)) - rowStart + 1;
            }

            if (inputParam.Length < rowNumber)
            {
                object[] inputParamPad = new object[rowNumber];
                for (int i = 0; i < inputParam.Length; i++)
                {
                    inputParamPad[i] = inputParam.GetValue(i);
                }

                for (int i = inputParam.Length; i < rowNumber; i++)
                {
                    inputParamPad[i] = string.Empty;
                }

                return inputParamPad;
            }

            return inputParam;
        }

        /// <summary>
        /// Returns the digits that follow the leading non-digit characters, so "B12" and "$B$12"
        /// both give 12. A reference that begins with a digit does not match, and the Result call
        /// then throws instead of returning a row.
        /// </summary>
        private int GetRowNumber(string cell)
        {
            Regex r = new Regex(@"^(?<col>\D+)(?<row>\d+)");
            return int.Parse(r.Match(cell).Result("${row}"));
        }

        /// <summary>
        /// Works out the web service URL based on the given workbook url.
        /// </summary>
        private string GetWebServiceURL(string location)
        {
            Uri locationAsUri = new Uri(location);
            StringBuilder sb = new StringBuilder();
            sb.Append(locationAsUri.Scheme);
            sb.Append("://");
            sb.Append(locationAsUri.Host);
            sb.Append(":");
            sb.Append(locationAsUri.Port);
            sb.Append(WS_PAGE);
            return sb.ToString();
        }

        private ICredentials GetCredentials()
        {
            string siteLocation = _location.Remove(_location.LastIndexOf("/"));

            ADCredentials adCreds = new ADCredentials();
            return adCreds.GetCredentials(siteLocation);
        }

        private void OpenWorkBook()
        {
            // Passes the names of the current UI culture and the current culture as the two
            // culture arguments. Any previous session ID is overwritten without being closed;
            // callers only reach this when _sessionID is empty.
            string session = client.OpenWorkbook(_location, CultureInfo.CurrentUICulture.ToString(), CultureInfo.CurrentCulture.ToString(), out outStatus);
            _sessionID = session;
        }

        private void CloseWorkbook()
        {
            // The empty check makes a second close a no-op, which the nested close in
            // GetCellRangeValuesWithInput relies on.
            if (!string.IsNullOrEmpty(_sessionID))
            {
                client.CloseWorkbook(_sessionID);
                // Clearing the ID makes the next read or write on this helper open a new session.
                _sessionID = string.Empty;
            }
        }

        #endregion
    }
}
