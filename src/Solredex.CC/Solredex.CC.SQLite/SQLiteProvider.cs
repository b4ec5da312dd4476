/*
 * Runs SQL against one SQLite connection string and opens a new connection for each call.
 * ExecuteNonQuery and ExecuteScalar dispose their connection and command before returning.
 * ExecuteReader hands the open connection to the reader it returns, so the caller must dispose
 * that reader to release it.
 */
using System.Data;
using System.Data.SQLite;

namespace Solredex.CC.SQLite
{
    /// <summary>
    /// SQLite数据库的访问类，每次调用打开一个连接
    /// </summary>
    public class SQLiteProvider
    {
        private string m_ConnectionString;

        public SQLiteProvider(string connectionString)
        {
            m_ConnectionString = connectionString;
        }

        /// <summary>
        /// 执行SQL语句，返回影响的行数
        /// </summary>
        public int ExecuteNonQuery(string sqlText, SQLiteParameter[] paras)
        {
            using (SQLiteConnection conn = new SQLiteConnection(m_ConnectionString))
            using (SQLiteCommand cmd = CreateCommand(conn, sqlText, paras))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 执行SQL语句，返回第一行第一列
        /// </summary>
        public object ExecuteScalar(string sqlText, SQLiteParameter[] paras)
        {
            using (SQLiteConnection conn = new SQLiteConnection(m_ConnectionString))
            using (SQLiteCommand cmd = CreateCommand(conn, sqlText, paras))
            {
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// 执行查询，返回的Reader关闭时关闭连接
        /// </summary>
        public SQLiteDataReader ExecuteReader(string sqlText, SQLiteParameter[] paras)
        {
            SQLiteConnection conn = new SQLiteConnection(m_ConnectionString);
            try
            {
                // CommandBehavior.CloseConnection makes closing the reader close conn, because no
                // using block owns conn here.
                return CreateCommand(conn, sqlText, paras).ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // conn is closed here only when the call fails; on success it has to stay open for
                // the reader.
                conn.Close();
                throw;
            }
        }

        private static SQLiteCommand CreateCommand(SQLiteConnection conn, string sqlText, SQLiteParameter[] paras)
        {
            // The connection opens before the command is built, so a bad connection string fails
            // before any SQL runs; a null paras array adds no parameters.
            conn.Open();
            SQLiteCommand cmd = new SQLiteCommand(sqlText, conn);
            if (paras != null)
            {
                cmd.Parameters.AddRange(paras);
            }
            return cmd;
        }
    }
}
