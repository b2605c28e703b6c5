using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using SourceCode.SmartObjects.Client;
using SourceCode.SmartObjects.Client.Filters;

namespace SourceCode.Data.SmartObjectsClient
{
    /// <summary>ADO.NET connection to the SmartObject server named by a host server connection string.</summary>
    public class SOConnection : DbConnection
    {
        private ConnectionState _state = ConnectionState.Closed;

        public SOConnection()
        {
        }

        public SOConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        internal SmartObjectClientServer Server { get; private set; }

        public override string ConnectionString { get; set; }
        public override string Database { get { return string.Empty; } }
        public override string DataSource { get { return new SourceCode.Hosting.Client.BaseAPI.SCConnectionStringBuilder(ConnectionString).Host; } }
        public override string ServerVersion { get { return "1.0"; } }
        public override ConnectionState State { get { return _state; } }

        public override void Open()
        {
            Server = new SmartObjectClientServer();
            Server.CreateConnection();
            Server.Connection.Open(ConnectionString);
            _state = ConnectionState.Open;
        }

        public override void Close()
        {
            if (Server != null)
                Server.DeleteConnection();
            Server = null;
            _state = ConnectionState.Closed;
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotSupportedException("SmartObject connections have no transactions.");
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SOCommand { Connection = this };
        }
    }

    /// <summary>
    /// A query on a SmartObject list method:
    /// SELECT * FROM SmartObject[.ListMethod] [WHERE Property = 'value' [AND ...]] [ORDER BY Property [ASC|DESC]].
    /// Without a method name the SmartObject's first list method runs.
    /// </summary>
    public class SOCommand : DbCommand
    {
        private static readonly Regex Query = new Regex(
            @"^\s*SELECT\s+\*\s+FROM\s+\[?(?<object>[^\]\s.]+)\]?(\.\[?(?<method>[^\]\s]+)\]?)?(\s+WHERE\s+(?<where>.+?))?(\s+ORDER\s+BY\s+\[?(?<order>[^\]\s]+)\]?(\s+(?<dir>ASC|DESC))?)?\s*;?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex Condition = new Regex(@"^\s*\[?(?<name>[^\]\s=]+)\]?\s*=\s*'(?<value>(?:[^']|'')*)'\s*$", RegexOptions.Singleline);

        private readonly SOParameterCollection _parameters = new SOParameterCollection();

        public SOCommand()
        {
        }

        public SOCommand(string commandText, SOConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbParameterCollection DbParameterCollection { get { return _parameters; } }
        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel()
        {
        }

        public override int ExecuteNonQuery()
        {
            using (var reader = ExecuteDbDataReader(CommandBehavior.Default))
                return reader.RecordsAffected;
        }

        public override object ExecuteScalar()
        {
            var table = Execute();
            return table.Rows.Count > 0 && table.Columns.Count > 0 ? table.Rows[0][0] : null;
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            throw new NotSupportedException("SmartObject queries take their values in the WHERE clause.");
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return Execute().CreateDataReader();
        }

        private DataTable Execute()
        {
            var connection = Connection as SOConnection;
            if (connection == null || connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The connection is not open.");
            var match = Query.Match(CommandText ?? string.Empty);
            if (!match.Success)
                throw new ArgumentException("The query is not of the form SELECT * FROM SmartObject[.Method] [WHERE Property = 'value' [AND ...]] [ORDER BY Property].");

            var smartObject = connection.Server.GetSmartObject(match.Groups["object"].Value);
            var method = match.Groups["method"].Success ? smartObject.ListMethods[match.Groups["method"].Value] : smartObject.ListMethods.First();
            smartObject.MethodToExecute = method.Name;
            if (match.Groups["where"].Success)
            {
                foreach (var part in Regex.Split(match.Groups["where"].Value, @"\s+AND\s+", RegexOptions.IgnoreCase))
                {
                    var condition = Condition.Match(part);
                    if (!condition.Success)
                        throw new ArgumentException("Unsupported condition: " + part);
                    var property = smartObject.Properties[condition.Groups["name"].Value];
                    Filter filter = new SourceCode.SmartObjects.Client.Filters.Equals
                    {
                        Left = new PropertyExpression(property.Name, property.Type),
                        Right = new ValueExpression(condition.Groups["value"].Value.Replace("''", "'"), property.Type)
                    };
                    method.Filter = method.Filter == null ? filter : new And { Left = method.Filter, Right = filter };
                }
            }
            if (match.Groups["order"].Success)
                method.OrderBy.Add(new OrderBy(smartObject.Properties[match.Groups["order"].Value],
                    string.Equals(match.Groups["dir"].Value, "DESC", StringComparison.OrdinalIgnoreCase) ? SortOrder.Descending : SortOrder.Ascending));
            return connection.Server.ExecuteListDataTable(smartObject);
        }
    }

    /// <summary>Fills DataSets and DataTables from SOCommand queries.</summary>
    public class SODataAdapter : DbDataAdapter
    {
        public SODataAdapter()
        {
        }

        public SODataAdapter(SOCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public SODataAdapter(string query, SOConnection connection)
        {
            SelectCommand = new SOCommand(query, connection);
        }
    }

    /// <summary>Queries carry no separate parameters; the collection stays empty.</summary>
    public class SOParameterCollection : DbParameterCollection
    {
        private readonly List<object> _items = new List<object>();

        public override int Count { get { return _items.Count; } }
        public override object SyncRoot { get { return _items; } }
        public override int Add(object value) { throw new NotSupportedException(); }
        public override void AddRange(Array values) { throw new NotSupportedException(); }
        public override void Clear() { _items.Clear(); }
        public override bool Contains(object value) { return _items.Contains(value); }
        public override bool Contains(string value) { return false; }
        public override void CopyTo(Array array, int index) { ((ICollection)_items).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
        public override int IndexOf(object value) { return _items.IndexOf(value); }
        public override int IndexOf(string parameterName) { return -1; }
        public override void Insert(int index, object value) { throw new NotSupportedException(); }
        public override void Remove(object value) { _items.Remove(value); }
        public override void RemoveAt(int index) { _items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { }
        protected override DbParameter GetParameter(int index) { return (DbParameter)_items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return null; }
        protected override void SetParameter(int index, DbParameter value) { throw new NotSupportedException(); }
        protected override void SetParameter(string parameterName, DbParameter value) { throw new NotSupportedException(); }
    }
}
