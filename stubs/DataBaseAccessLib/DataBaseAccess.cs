// Stand-in for the company's DataBaseAccessLib, over SQLite through Mono.Data.Sqlite: SQLite takes
// the place of SQL Server. It holds only the members that KsSistemaLog calls.
using System;
using System.Configuration;
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace DataBaseAccessLib
{
    public class DataBaseAccess
    {
        private SqliteConnection connection;

        public string LastMessage { get; private set; }

        /// <summary>
        /// Opens the database of the config entry "defaultConnection"; the same file is attached as dbo,
        /// so that [dbo].[table] names it. On failure returns false with the reason in LastMessage.
        /// </summary>
        public bool open()
        {
            try
            {
                string connectionString = ConfigurationManager.ConnectionStrings["defaultConnection"].ConnectionString;
                connection = new SqliteConnection(connectionString);
                connection.Open();
                var file = new { file = new SqliteConnectionStringBuilder(connectionString).DataSource };
                executeNonQuery("ATTACH DATABASE @file AS dbo", file);
                return true;
            }
            catch (Exception ex)
            {
                LastMessage = ex.Message;
                close();
                return false;
            }
        }

        public void close()
        {
            if (connection != null)
                connection.Dispose();
            connection = null;
        }

        public DataTable getDataTable(string sql, object parameters)
        {
            DataTable dt = new DataTable();
            using (SqliteCommand command = Command(sql, parameters))
            using (SqliteDataReader reader = command.ExecuteReader())
                dt.Load(reader);
            return dt;
        }

        public void executeNonQuery(string sql, object parameters)
        {
            using (SqliteCommand command = Command(sql, parameters))
                command.ExecuteNonQuery();
        }

        /// <summary>
        /// Each public property of parameters whose name stands in the SQL as @name becomes that
        /// parameter, a null value as DBNull.
        /// </summary>
        private SqliteCommand Command(string sql, object parameters)
        {
            SqliteCommand command = new SqliteCommand(sql, connection);
            if (parameters != null)
                foreach (var property in parameters.GetType().GetProperties())
                    if (Regex.IsMatch(sql, "@" + property.Name + @"\b"))
                        command.Parameters.AddWithValue("@" + property.Name, property.GetValue(parameters) ?? DBNull.Value);
            return command;
        }
    }
}
