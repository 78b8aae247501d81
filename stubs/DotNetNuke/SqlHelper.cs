// Stand-in for Microsoft.ApplicationBlocks.Data.SqlHelper: runs the named stored procedure on MariaDB
// through MySqlConnector, since SQL Server can't be had here. Each SqlParameter's name and value carry over.
namespace Microsoft.ApplicationBlocks.Data
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using MySqlConnector;

    public sealed class SqlHelper
    {
        /// <summary>
        /// The reader closes its connection when it is closed.
        /// </summary>
        public static IDataReader ExecuteReader(string connectionString, string spName, params object[] parameterValues)
        {
            return OpenCommand(new MySqlConnection(connectionString), spName, parameterValues).ExecuteReader(CommandBehavior.CloseConnection);
        }

        public static int ExecuteNonQuery(string connectionString, string spName, params object[] parameterValues)
        {
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            {
                return OpenCommand(connection, spName, parameterValues).ExecuteNonQuery();
            }
        }

        public static object ExecuteScalar(string connectionString, string spName, params object[] parameterValues)
        {
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            {
                return OpenCommand(connection, spName, parameterValues).ExecuteScalar();
            }
        }

        private static MySqlCommand OpenCommand(MySqlConnection connection, string spName, object[] parameterValues)
        {
            MySqlCommand command = new MySqlCommand(spName, connection);
            command.CommandType = CommandType.StoredProcedure;
            foreach (SqlParameter parameter in parameterValues)
            {
                command.Parameters.AddWithValue(parameter.ParameterName, parameter.Value ?? DBNull.Value);
            }

            connection.Open();
            return command;
        }
    }
}
