using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace Valdavia.Framework.Utility
{
    /// <summary>
    /// SQLite 数据库访问 (Mono's provider over the system SQLite library).
    /// </summary>
    public class SQLiteHelper
    {
        /// <summary>
        /// "Data Source=path"; a path written with backslashes is used with this system's separator.
        /// </summary>
        public string connectionString;

        private SqliteConnection Open()
        {
            string conn = Path.DirectorySeparatorChar == '\\' ? connectionString : connectionString.Replace('\\', Path.DirectorySeparatorChar);
            SqliteConnection connection = new SqliteConnection(conn);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Runs a query; its rows in one table.
        /// </summary>
        public DataSet Query(string sql)
        {
            using (SqliteConnection connection = Open())
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(sql, connection))
            {
                DataSet ds = new DataSet();
                adapter.Fill(ds, "ds");
                return ds;
            }
        }

        /// <summary>
        /// Runs a statement; the number of rows it changed.
        /// </summary>
        public int ExecuteSql(string sql)
        {
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = new SqliteCommand(sql, connection))
            {
                return command.ExecuteNonQuery();
            }
        }
    }
}
