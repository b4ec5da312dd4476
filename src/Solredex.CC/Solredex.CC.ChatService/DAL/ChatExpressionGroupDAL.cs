/*
 * Creates, renames, deletes and reads rows of the ExpressionGroup table, which holds an ID and a
 * group name, in a SQLite file. Each method builds its SQL text and runs it through the one
 * SQLiteProvider made in the constructor. The read methods map each row to an ExpressionGroupModel
 * through ReaderBind. Add hands back the new row's ID, the key that Update, Delete and GetModel
 * take.
 */
using Solredex.CC.ChatModel;
using Solredex.CC.SQLite;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace Solredex.CC.ChatService
{
    /// <summary>
    /// 对表：ExpressionGroup的操作类!
    /// </summary>
    public class ChatExpressionGroupDAL
    {
        /// <summary>
        /// Opened from the path given to the constructor; FailIfMissing=false makes
        /// System.Data.SQLite create a missing database file.
        /// </summary>
        private SQLiteProvider m_SqlProvider;

        public ChatExpressionGroupDAL(string path)
        {
            m_SqlProvider = new SQLiteProvider("Data Source=" + path + ";FailIfMissing=false; ");
        }

        #region 基本方法

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(ExpressionGroupModel model)
        {
            // The insert and select last_insert_rowid() go in one ExecuteScalar call, so the
            // scalar is the ID just assigned; the first group added to an empty table returns 1.
            string SqlText = " insert into ExpressionGroup(GroupName) values (@groupName); select last_insert_rowid() ";
            SQLiteParameter nameParam = new SQLiteParameter("@groupName", DbType.String);
            nameParam.Value = model.GroupName ?? "";
            int iResult;
            object obj = m_SqlProvider.ExecuteScalar(SqlText, new SQLiteParameter[] { nameParam });
            // If the scalar's text is not an integer the method returns 0, so 0 means no usable ID
            // came back.
            if (!int.TryParse(obj.ToString(), out iResult))
            {
                return 0;
            }
            return iResult;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(ExpressionGroupModel model)
        {
            // Only GroupName changes, matched on ID; a null name is saved as an empty string, and
            // an ID that matches no row changes nothing.
            string SqlText = " update ExpressionGroup set GroupName=@groupName  WHERE ID='" + model.ID + "' ";
            SQLiteParameter nameParam = new SQLiteParameter("@groupName", DbType.String);
            nameParam.Value = model.GroupName ?? "";
            m_SqlProvider.ExecuteNonQuery(SqlText, new SQLiteParameter[] { nameParam });
        }

        /// <summary>
        /// 删除指定的对象
        /// </summary>
        public void Delete(int WM_ID)
        {
            // Removes the group with that ID; an ID with no row deletes nothing.
            string SqlText = "  delete from ExpressionGroup where ID='" + WM_ID + "' ";
            m_SqlProvider.ExecuteNonQuery(SqlText, null);
        }

        /// <summary>
        /// 获取一个对象实体
        /// </summary>
        public ExpressionGroupModel GetModel(int WM_ID)
        {
            string SqlText = "select ID,GroupName  FROM  ExpressionGroup where ID=" + WM_ID + " ";
            ExpressionGroupModel model = null;
            using (var reader = m_SqlProvider.ExecuteReader(SqlText, null))
            {
                // Only the first row is read; when no group has the ID the method returns null.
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
        public List<ExpressionGroupModel> GetListArray(string strWhere)
        {
            string SqlText = " select ID,GroupName  FROM  ExpressionGroup ";
            // strWhere is a condition without the where keyword, such as GroupName='x'; a blank
            // string lists every group, and null throws on Trim.
            if (strWhere.Trim() != "")
            {
                SqlText = SqlText + " where " + strWhere;
            }
            List<ExpressionGroupModel> modelList = new List<ExpressionGroupModel>();
            using (var reader = m_SqlProvider.ExecuteReader(SqlText, null))
            {
                while (reader.Read())
                {
                    modelList.Add(ReaderBind(reader));
                }
            }
            return modelList;
        }

        #endregion 基本方法
        public ExpressionGroupModel ReaderBind(System.Data.IDataReader dataReader)
        {
            ExpressionGroupModel model = new ExpressionGroupModel();
            object ID = dataReader["ID"];
            // A null or DBNull ID keeps the model's default, and a DBNull GroupName becomes an
            // empty string through ToString.
            if (ID != null && ID != System.DBNull.Value)
            {
                model.ID = int.Parse(ID.ToString());
            }
            model.GroupName = dataReader["GroupName"].ToString();
            return model;
        }
    }
}
