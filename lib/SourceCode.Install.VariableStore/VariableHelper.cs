using System.Collections.Generic;
using System.Data.SqlClient;
using SourceCode.Install.Logging;

namespace SourceCode.Install.VariableStore
{
    /// <summary>
    /// The install variables kept in the host server database, table [Install].[Variables]
    /// ([Name] with brackets, [Value]).
    /// </summary>
    public static class VariableHelper
    {
        public static Dictionary<string, string> GetAllVariablesFromDatabase(string connectionString)
        {
            var variables = new Dictionary<string, string>();
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand("SELECT [Name], [Value] FROM [Install].[Variables]", connection))
            {
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        variables[reader.GetString(0)] = reader.IsDBNull(1) ? string.Empty : reader.GetString(1);
                    }
                }
            }

            Log.Write("Loaded {0} variables from the database", variables.Count);
            return variables;
        }

        /// <summary>The value, or null when the variable is not in the database.</summary>
        public static string GetVariableFromDb(string name, string connectionString)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand("SELECT [Value] FROM [Install].[Variables] WHERE [Name] = @name", connection))
            {
                command.Parameters.AddWithValue("@name", name);
                connection.Open();
                return command.ExecuteScalar() as string;
            }
        }

        /// <summary>Updates the variable, adding it when the database does not have it yet.</summary>
        public static void UpdateVariableInHostServerDb(string name, string value, string connectionString)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand(
                "UPDATE [Install].[Variables] SET [Value] = @value WHERE [Name] = @name; " +
                "IF @@ROWCOUNT = 0 INSERT INTO [Install].[Variables] ([Name], [Value]) VALUES (@name, @value);", connection))
            {
                command.Parameters.AddWithValue("@name", name);
                command.Parameters.AddWithValue("@value", value);
                connection.Open();
                command.ExecuteNonQuery();
            }

            Log.Write("Updated variable {0} in the database", name);
        }
    }
}
