using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace SourceCode.WebDesigner.ServerProvider
{
    /// <summary>
    /// A connection to the designer database. An empty connection string takes the one configured
    /// under appSettings "ConnectionString".
    /// </summary>
    public class SQLConnectionClass : IDisposable
    {
        private readonly SqlConnection connection;

        public SQLConnectionClass(string connectionString)
        {
            connection = new SqlConnection(string.IsNullOrEmpty(connectionString) ? ConfigurationManager.AppSettings["ConnectionString"] : connectionString);
        }

        /// <summary>
        /// Runs a stored procedure with the given parameters; <paramref name="closeConnection"/>
        /// closes the connection afterwards, otherwise it stays open for the next call.
        /// </summary>
        public void ExecuteStoredProcedure(bool closeConnection, string procedureName, List<SqlParameter> parameters)
        {
            try
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                using (var command = new SqlCommand(procedureName, connection) { CommandType = CommandType.StoredProcedure })
                {
                    command.Parameters.AddRange(parameters.ToArray());
                    command.ExecuteNonQuery();
                }
            }
            finally
            {
                if (closeConnection)
                {
                    connection.Close();
                }
            }
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }
}
