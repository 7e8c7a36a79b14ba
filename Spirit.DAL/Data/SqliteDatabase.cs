/*
 * Implements IExecuteable over Mono.Data.Sqlite and holds nothing but a connection string. Each
 * call opens its own connection, builds its command through CreateCommand, runs it and disposes
 * the connection on return. No connection or transaction state carries over from one call to the
 * next.
 */
using System.Data;
using Mono.Data.Sqlite;

namespace Spirit.Data
{
    /// <summary>
    /// SQLite数据库，每次执行打开一个连接
    /// </summary>
    public class SqliteDatabase : IExecuteable
    {
        private readonly string connectionString;

        public SqliteDatabase(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public object ExecuteScalar(string sql, ParameterCollection pc = null)
        {
            using (SqliteConnection conn = new SqliteConnection(connectionString))
            {
                conn.Open();
                // The scalar is read while the connection is still open, before the using block
                // disposes it.
                return CreateCommand(conn, sql, pc).ExecuteScalar();
            }
        }

        public int ExecuteNonQuery(string sql, ParameterCollection pc = null)
        {
            using (SqliteConnection conn = new SqliteConnection(connectionString))
            {
                conn.Open();
                // Returns the affected-row count that the provider reports for the statement.
                return CreateCommand(conn, sql, pc).ExecuteNonQuery();
            }
        }

        public DataTable ExecuteDataTable(string sql, ParameterCollection pc = null)
        {
            using (SqliteConnection conn = new SqliteConnection(connectionString))
            {
                conn.Open();
                DataTable dt = new DataTable();
                // The adapter fills dt while the connection is open; the DataTable holds its own
                // rows and can still be used after the connection is disposed.
                new SqliteDataAdapter(CreateCommand(conn, sql, pc)).Fill(dt);
                return dt;
            }
        }

        private static SqliteCommand CreateCommand(SqliteConnection conn, string sql, ParameterCollection pc)
        {
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            if (pc != null)
            {
                foreach (var p in pc)
                {
                    cmd.Parameters.AddWithValue(p.Key, p.Value);
                }
            }
            return cmd;
        }
    }
}
