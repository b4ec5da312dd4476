/*
 * Gives each test instance a uniquely named temp database file, applies the Chat.sql schema to it
 * in the constructor, and deletes the file in Dispose.
 */
using System;
using System.IO;
using Solredex.CC.SQLite;

namespace Solredex.CC.ChatService.Tests
{
    /// <summary>
    /// 每个测试一个临时数据库文件，已执行Chat.sql
    /// </summary>
    public abstract class DatabaseTest : IDisposable
    {
        protected string m_Path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

        protected DatabaseTest()
        {
            string sql = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Chat.sql"));
            new SQLiteProvider("Data Source=" + m_Path).ExecuteNonQuery(sql, null);
        }

        public void Dispose()
        {
            File.Delete(m_Path);
        }
    }
}
