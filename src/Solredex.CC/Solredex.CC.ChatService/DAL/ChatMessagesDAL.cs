/*
 * Writes and reads chat messages, each an account, a binary message body and a send time, in the
 * ChatMessages table of a SQLite file. Inserts and updates pass the account and body as
 * parameters, while the reads run a select and turn each row into a ChatMessageModel through
 * ReaderBind. Every select here also returns a column aliased count, because ReaderBind copies it
 * into SunCount. GetMesCountPage fills that column with an account's total message count, which
 * supports paging by page index.
 */
using Solredex.CC.ChatModel;
using Solredex.CC.DigitalHelper;
using Solredex.CC.SQLite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace Solredex.CC.ChatService
{
    /// <summary>
    /// 对表：ChatMessages的操作类!
    /// </summary>
    public class ChatMessagesDAL
    {
        /// <summary>
        /// Opened from the constructor's path; FailIfMissing=false lets System.Data.SQLite create
        /// the file if it is missing.
        /// </summary>
        private SQLiteProvider m_SqlProvider;

        public ChatMessagesDAL(string path)
        {
            m_SqlProvider = new SQLiteProvider("Data Source=" + path + ";FailIfMissing=false; ");
        }

        #region 基本方法

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(ChatMessageModel model)
        {
            // SendTime is written as 24-hour yyyy-MM-dd HH:mm:ss text, which drops fractions of a
            // second; DateTime.Parse in ReaderBind reads it back.
            string SqlText = " insert into ChatMessages(Account,Message,SendTime) values (@account,@data,'" + model.SendTime.ToString("yyyy-MM-dd HH:mm:ss") + "') ";

            SQLiteParameter paras = new SQLiteParameter("@data", DbType.Binary);
            paras.Value = model.Message;
            SQLiteParameter accountParam = new SQLiteParameter("@account", DbType.String);
            accountParam.Value = model.Account ?? "";
            int iResult;
            object obj = m_SqlProvider.ExecuteNonQuery(SqlText, new SQLiteParameter[] { accountParam, paras });
            // Returns the ExecuteNonQuery result parsed as an integer, or 0 when it does not
            // parse.
            if (!int.TryParse(obj.ToString(), out iResult))
            {
                return 0;
            }
            return iResult;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(ChatMessageModel model)
        {
            // Here SendTime goes in through DateTime's default ToString, which follows the current
            // culture rather than the fixed format Add uses; the row is matched on ID.
            string SqlText = " update ChatMessages set Account=@account,Message=@data,SendTime='" + model.SendTime + "'  WHERE ID='" + model.ID + "' ";
            SQLiteParameter paras = new SQLiteParameter("@data", DbType.Binary);
            paras.Value = model.Message;
            SQLiteParameter accountParam = new SQLiteParameter("@account", DbType.String);
            accountParam.Value = model.Account ?? "";
            m_SqlProvider.ExecuteNonQuery(SqlText, new SQLiteParameter[] { accountParam, paras });
        }

        /// <summary>
        /// 删除指定的对象
        /// </summary>
        public void Delete(int WM_ID)
        {
            // Deletes the message with that ID; an ID with no row deletes nothing.
            string SqlText = "  delete from ChatMessages where ID='" + WM_ID + "' ";
            m_SqlProvider.ExecuteNonQuery(SqlText, null);
        }

        /// <summary>
        /// 获取一个对象实体
        /// </summary>
        public ChatMessageModel GetModel(int WM_ID)
        {
            // The window count is 1 when the ID exists and is selected so that ReaderBind finds
            // its count column; a missing ID returns null.
            string SqlText = "select Id,Account,Message,SendTime,count(*) over () count  FROM  ChatMessages where ID=" + WM_ID + " ";
            ChatMessageModel model = null;
            using (var reader = m_SqlProvider.ExecuteReader(SqlText, null))
            {
                if (reader.Read())
                {
                    model = ReaderBind(reader);
                }
            }
            return model;
        }

        /// <summary>
        /// 获取对象列表
        /// </summary>
        public List<ChatMessageModel> GetListArray(string strWhere)
        {
            string SqlText = " select ID,Account,Message,SendTime,count(*) over () count  FROM  ChatMessages ";
            if (strWhere.Trim() != "")
            {
                // No where keyword is added here, so strWhere is appended as is and must carry its
                // own clause, such as where Account='a' order by ID; the window count then equals
                // the number of rows matching that clause.
                SqlText += strWhere;
            }
            List<ChatMessageModel> modelList = new List<ChatMessageModel>();

            using (var reader = m_SqlProvider.ExecuteReader(SqlText, null))
            {
                while (reader.Read())
                {
                    modelList.Add(ReaderBind(reader));
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获取对象列表
        /// </summary>
        public List<ChatMessageModel> GetListArray()
        {
            // Returns at most the 50 rows with the lowest IDs; window functions run before LIMIT,
            // so with 120 rows in the table each of the 50 models gets SunCount 120.
            string SqlText = " select ID,Account,Message,SendTime,count(*) over () count FROM  ChatMessages  ORDER BY ID ASC LIMIT 0,50 ";
            List<ChatMessageModel> modelList = new List<ChatMessageModel>();

            using (var reader = m_SqlProvider.ExecuteReader(SqlText, null))
            {
                while (reader.Read())
                {
                    modelList.Add(ReaderBind(reader));
                }
            }
            return modelList;
        }

        /// <summary>
        /// 分页获取对象列表
        /// </summary>
        /// <returns>List</returns>
        public List<ChatMessageModel> GetMesCountPage(int index, int pageSize, string account)
        {
            // Pages newest first for one account, with offset index*pageSize and pageSize rows, so
            // index 0 is the first page; index 2 with pageSize 20 gives offset 40, rows 41 to 60
            // counting down from the highest ID. The subquery counts the account's whole history,
            // so 45 messages give SunCount 45 on every page.
            string SqlText = "" +
                " SELECT" +
                  " (SELECT count(*) FROM ChatMessages Where Account=@account ) count," +
                  "*" +
                " FROM ChatMessages  Where Account=@account ORDER BY ID DESC LIMIT ('" + index + "'*'" + pageSize + "'),'" + pageSize + "'";
            SQLiteParameter accountParam = new SQLiteParameter("@account", DbType.String);
            // A null account is matched as an empty string.
            accountParam.Value = account ?? "";
            List<ChatMessageModel> modelList = new List<ChatMessageModel>();
            using (IDataReader reader = m_SqlProvider.ExecuteReader(SqlText, new SQLiteParameter[] { accountParam }))
            {
                while (reader.Read())
                {
                    modelList.Add(this.ReaderBind(reader));
                }
            }
            return modelList;
        }

        #endregion 基本方法
        public ChatMessageModel ReaderBind(System.Data.IDataReader dataReader)
        {
            ChatMessageModel model = new ChatMessageModel();
            // Every query that feeds this method must supply a column named count; its value goes
            // to SunCount.
            model.SunCount = DigitalConvert.ToInt(dataReader["count"], 0);
            object ID = dataReader["ID"];
            if (ID != null && ID != DBNull.Value)
            {
                model.ID = int.Parse(ID.ToString());
            }
            model.Account = dataReader["Account"].ToString();
            // Message is cast straight to byte[] and SendTime is parsed from its text, so both
            // columns must hold values of those kinds.
            model.Message = (byte[])dataReader["Message"];
            model.SendTime = DateTime.Parse(dataReader["SendTime"].ToString());
            return model;
        }
    }
}
