using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using SourceCode.Hosting.Client.BaseAPI;

namespace SourceCode.SmartObjects.Client
{
    /// <summary>
    /// Loads SmartObjects and runs their methods on the host server. Method calls send the
    /// SmartObject name, the method, the input values, filter, order and paging; the server
    /// answers with the result rows (object[] { List of name/value rows, total count }).
    /// </summary>
    public class SmartObjectClientServer : BaseAPI
    {
        public const string ServerName = "SourceCode.SmartObjects.Runtime.SmartObjectClientServer";

        public SmartObject GetSmartObject(string smartObjectName)
        {
            return SmartObject.Create((string)RemoteSessionCall(ServerName, "GetSmartObject", smartObjectName));
        }

        public SmartObject GetSmartObject(Guid smartObjectGuid)
        {
            return SmartObject.Create((string)RemoteSessionCall(ServerName, "GetSmartObject", smartObjectGuid));
        }

        public SmartObject GetSmartObject(Guid smartObjectGuid, long version)
        {
            return SmartObject.Create((string)RemoteSessionCall(ServerName, "GetSmartObject", smartObjectGuid, version));
        }

        public SmartObject ExecuteScalar(SmartObject smartObject)
        {
            var rows = Execute(smartObject, 0, 0, false).Item1;
            var result = smartObject.CreateResult(rows.Count > 0 ? rows[0] : new Dictionary<string, string>());
            result.MethodToExecute = smartObject.MethodToExecute;
            return result;
        }

        public SmartObjectList ExecuteList(SmartObject smartObject)
        {
            return ExecuteList(smartObject, 0, 0);
        }

        public SmartObjectList ExecuteList(SmartObject smartObject, int pageNumber, int pageSize)
        {
            var result = Execute(smartObject, pageNumber, pageSize, false);
            return new SmartObjectList(smartObject, result.Item1.Select(smartObject.CreateResult));
        }

        public SmartObjectReader ExecuteListReader(SmartObject smartObject, ExecuteListReaderOptions options)
        {
            var result = Execute(smartObject, options.PageNumber, options.PageSize, options.IncludeTotalRecordCount);
            var method = smartObject.GetMethodToExecute();
            return new SmartObjectReader(ToTable(method.ReturnProperties.Select(p => p.Name), result.Item1), options.IncludeTotalRecordCount ? result.Item2 : -1);
        }

        public DataTable ExecuteListDataTable(SmartObject smartObject)
        {
            return ExecuteListDataTable(smartObject, 0, 0);
        }

        public DataTable ExecuteListDataTable(SmartObject smartObject, int pageNumber, int pageSize)
        {
            var method = smartObject.GetMethodToExecute();
            return ToTable(method.ReturnProperties.Select(p => p.Name), Execute(smartObject, pageNumber, pageSize, false).Item1);
        }

        public string ExecuteListCSV(SmartObject smartObject, int pageNumber, int pageSize)
        {
            return ToCsv(ExecuteListDataTable(smartObject, pageNumber, pageSize));
        }

        public SmartListMethod GetListMethod(SmartObject smartObject, string methodName)
        {
            smartObject.MethodToExecute = methodName;
            return smartObject.ListMethods[methodName];
        }

        public SmartObjectList ExecuteListMethod(SmartListMethod listMethod)
        {
            listMethod.ParentObject.MethodToExecute = listMethod.Name;
            return ExecuteList(listMethod.ParentObject);
        }

        public PropertyReferenceCollection GetListMethodReturnProperties(SmartListMethod listMethod)
        {
            return listMethod.ReturnProperties;
        }

        public int GetNumberOfRecords(JoinDetails joinDetails)
        {
            return (int)((object[])RemoteSessionCall(ServerName, "ExecuteJoin", joinDetails, 0, 0))[1];
        }

        public SmartObjectList ExecuteList(JoinDetails joinDetails, string methodName, int pageNumber, int pageSize)
        {
            var result = (object[])RemoteSessionCall(ServerName, "ExecuteJoin", joinDetails, pageNumber, pageSize);
            return new SmartObjectList(joinDetails.From, ((List<Dictionary<string, string>>)result[0]).Select(joinDetails.CreateResult));
        }

        public SmartObjectReader ExecuteListReader(JoinDetails joinDetails, string methodName, int pageNumber, int pageSize)
        {
            var result = (object[])RemoteSessionCall(ServerName, "ExecuteJoin", joinDetails, pageNumber, pageSize);
            return new SmartObjectReader(ToTable(joinDetails.GetColumnNames(), (List<Dictionary<string, string>>)result[0]), (int)result[1]);
        }

        public DataTable ExecuteListDataTable(JoinDetails joinDetails, string methodName, int pageNumber, int pageSize)
        {
            var result = (object[])RemoteSessionCall(ServerName, "ExecuteJoin", joinDetails, pageNumber, pageSize);
            return ToTable(joinDetails.GetColumnNames(), (List<Dictionary<string, string>>)result[0]);
        }

        public string ExecuteListCSV(JoinDetails joinDetails, string methodName, int pageNumber, int pageSize)
        {
            return ToCsv(ExecuteListDataTable(joinDetails, methodName, pageNumber, pageSize));
        }

        private Tuple<List<Dictionary<string, string>>, int> Execute(SmartObject smartObject, int pageNumber, int pageSize, bool count)
        {
            var method = smartObject.GetMethodToExecute();
            var listMethod = method as SmartListMethod;
            var result = (object[])RemoteSessionCall(ServerName, "Execute", smartObject.Name, method.Name, smartObject.GetInputValues(method),
                listMethod == null ? null : listMethod.Filter, listMethod == null ? new string[0] : listMethod.OrderBy.ToWire(), pageNumber, pageSize);
            return Tuple.Create((List<Dictionary<string, string>>)result[0], (int)result[1]);
        }

        private static DataTable ToTable(IEnumerable<string> columns, List<Dictionary<string, string>> rows)
        {
            var table = new DataTable();
            foreach (var column in columns)
                if (!table.Columns.Contains(column)) table.Columns.Add(column);
            foreach (var row in rows)
            {
                var dataRow = table.NewRow();
                foreach (DataColumn column in table.Columns)
                {
                    string value;
                    dataRow[column] = row.TryGetValue(column.ColumnName, out value) && value != null ? (object)value : DBNull.Value;
                }
                table.Rows.Add(dataRow);
            }
            return table;
        }

        private static string ToCsv(DataTable table)
        {
            var csv = new StringBuilder();
            csv.AppendLine(string.Join(",", table.Columns.Cast<DataColumn>().Select(c => Quote(c.ColumnName))));
            foreach (DataRow row in table.Rows)
                csv.AppendLine(string.Join(",", row.ItemArray.Select(v => Quote(v as string))));
            return csv.ToString();
        }

        private static string Quote(string value)
        {
            if (value == null) return string.Empty;
            return value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
        }
    }

    public class ExecuteListReaderOptions
    {
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public bool IncludeTotalRecordCount { get; set; }
    }

    /// <summary>The rows of a list method, one SmartObject each.</summary>
    public class SmartObjectList : IDisposable, IEnumerable<SmartObject>
    {
        internal SmartObjectList(SmartObject executingSmartObject, IEnumerable<SmartObject> rows)
        {
            ExecutingSmartObject = executingSmartObject;
            SmartObjectsList = new List<SmartObject>(rows);
        }

        public SmartObject ExecutingSmartObject { get; private set; }
        public List<SmartObject> SmartObjectsList { get; private set; }

        public IEnumerator<SmartObject> GetEnumerator()
        {
            return SmartObjectsList.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            SmartObjectsList.Clear();
        }
    }

    /// <summary>Forward-only reader over list results.</summary>
    public class SmartObjectReader : System.Data.Common.DbDataReader
    {
        private readonly DataTable _table;
        private readonly DataTableReader _reader;

        internal SmartObjectReader(DataTable table, int totalRecordCount)
        {
            _table = table;
            _reader = table.CreateDataReader();
            TotalRecordCount = totalRecordCount;
        }

        public int TotalRecordCount { get; private set; }
        public override int RecordsAffected { get { return _table.Rows.Count; } }
        public override int FieldCount { get { return _reader.FieldCount; } }
        public override bool HasRows { get { return _reader.HasRows; } }
        public override bool IsClosed { get { return _reader.IsClosed; } }
        public override int Depth { get { return 0; } }
        public override object this[int ordinal] { get { return _reader[ordinal]; } }
        public override object this[string name] { get { return _reader[name]; } }
        public override bool Read() { return _reader.Read(); }
        public override bool NextResult() { return _reader.NextResult(); }
        public override DataTable GetSchemaTable() { return _reader.GetSchemaTable(); }
        public override string GetName(int ordinal) { return _reader.GetName(ordinal); }
        public override int GetOrdinal(string name) { return _reader.GetOrdinal(name); }
        public override string GetDataTypeName(int ordinal) { return _reader.GetDataTypeName(ordinal); }
        public override Type GetFieldType(int ordinal) { return _reader.GetFieldType(ordinal); }
        public override object GetValue(int ordinal) { return _reader.GetValue(ordinal); }
        public override int GetValues(object[] values) { return _reader.GetValues(values); }
        public override bool IsDBNull(int ordinal) { return _reader.IsDBNull(ordinal); }
        public override bool GetBoolean(int ordinal) { return _reader.GetBoolean(ordinal); }
        public override byte GetByte(int ordinal) { return _reader.GetByte(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return _reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return _reader.GetChar(ordinal); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return _reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override Guid GetGuid(int ordinal) { return _reader.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return _reader.GetInt16(ordinal); }
        public override int GetInt32(int ordinal) { return _reader.GetInt32(ordinal); }
        public override long GetInt64(int ordinal) { return _reader.GetInt64(ordinal); }
        public override float GetFloat(int ordinal) { return _reader.GetFloat(ordinal); }
        public override double GetDouble(int ordinal) { return _reader.GetDouble(ordinal); }
        public override string GetString(int ordinal) { return _reader.GetString(ordinal); }
        public override decimal GetDecimal(int ordinal) { return _reader.GetDecimal(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return _reader.GetDateTime(ordinal); }
        public override System.Collections.IEnumerator GetEnumerator() { return ((System.Collections.IEnumerable)_reader).GetEnumerator(); }
        public override void Close() { _reader.Close(); }
    }
}
