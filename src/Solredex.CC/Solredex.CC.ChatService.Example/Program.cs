/*
 * Builds the schema from Chat.sql, found beside the executable, inside the SQLite file named by
 * the first argument. It stores every argument after the second as a UTF-8 message under the
 * second argument's account, then prints that account's total and its first page of up to ten
 * messages.
 */
using System;
using System.IO;
using System.Text;
using Solredex.CC.ChatModel;
using Solredex.CC.ChatService;
using Solredex.CC.SQLite;

namespace Solredex.CC.ChatService.Example
{
    /// <summary>
    /// 用法：&lt;数据库文件&gt; &lt;账号&gt; &lt;消息&gt;...
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            string sql = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Chat.sql"));
            new SQLiteProvider("Data Source=" + args[0]).ExecuteNonQuery(sql, null);

            ChatMessagesDAL dal = new ChatMessagesDAL(args[0]);
            for (int i = 2; i < args.Length; i++)
            {
                dal.Add(new ChatMessageModel { Account = args[1], Message = Encoding.UTF8.GetBytes(args[i]), SendTime = DateTime.Now });
            }
            var list = dal.GetMesCountPage(0, 10, args[1]);
            // SunCount is read from the first row, and an empty page prints zero.
            Console.WriteLine("SunCount: " + (list.Count > 0 ? list[0].SunCount : 0));
            foreach (ChatMessageModel model in list)
            {
                Console.WriteLine(model.ID + "\t" + model.SendTime.ToString("yyyy-MM-dd") + "\t" + Encoding.UTF8.GetString(model.Message));
            }
        }
    }
}
