/*
 * Stores and lists rows of the Expression table in a SQLite file, each row holding a group ID, a
 * name and a binary blob. Add writes one row through the provider made in the constructor.
 * GetListArray runs a select with an optional condition written by the caller, and ReaderBind
 * turns each row it reads into an ExpressionModel.
 */
using System;
using System.Collections.Generic;
using Solredex.CC.ChatModel;
using Solredex.CC.SQLite;
using System.Data.SQLite;
using System.Data;

namespace Solredex.CC.ChatService
{
    /// <summary>
    /// 对表：Expression的操作类!
    /// </summary>
    public class ChatExpressionDAL
    {
        /// <summary>
        /// Built once per instance from the database path; FailIfMissing=false lets
        /// System.Data.SQLite create the file when it does not exist yet.
        /// </summary>
        private SQLiteProvider m_SqlProvider;

        public ChatExpressionDAL(string path)
        {
            m_SqlProvider = new SQLiteProvider("Data Source=" + path + ";FailIfMissing=false; ");
        }

        #region 基本方法

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(ExpressionModel model)
        {
            // GroupID is written into the SQL text, while Name and Binarys go in as parameters; a
            // null Name is stored as an empty string.
            string SqlText = " insert into Expression(GroupID,Name,Binarys) values ('" + model.GroupID + "',@name,@data)";
            SQLiteParameter paras = new SQLiteParameter("@data", DbType.Binary);
            paras.Value = model.Binarys;
            SQLiteParameter nameParam = new SQLiteParameter("@name", DbType.String);
            nameParam.Value = model.Name ?? "";
            int iResult;
            object obj = m_SqlProvider.ExecuteNonQuery(SqlText, new SQLiteParameter[] { nameParam, paras });
            // Returns whatever ExecuteNonQuery yields, parsed as an integer, or 0 when its text is
            // not a whole number.
            if (!int.TryParse(obj.ToString(), out iResult))
            {
                return 0;
            }
            return iResult;
        }

        /// <summary>
        /// 获取对象列表
        /// </summary>
        public List<ExpressionModel> GetListArray(string strWhere)
        {
            string SqlText = " select ID,GroupID,Name,Binarys  FROM  Expression ";
            // strWhere is a bare condition such as GroupID=3, and this method adds the where
            // keyword; a blank string lists every row, and null throws on Trim.
            if (strWhere.Trim() != "")
            {
                SqlText = SqlText + " where " + strWhere;
            }
            List<ExpressionModel> modelList = new List<ExpressionModel>();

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
        public ExpressionModel ReaderBind(System.Data.IDataReader dataReader)
        {
            ExpressionModel model = new ExpressionModel();
            object ID = dataReader["ID"];
            // A null or DBNull ID or GroupID leaves the model's default value in place.
            if (ID != null && ID != DBNull.Value)
            {
                model.ID = int.Parse(ID.ToString());
            }
            object GroupID = dataReader["GroupID"];
            if (GroupID != null && GroupID != DBNull.Value)
            {
                model.GroupID = int.Parse(GroupID.ToString());
            }
            model.Name = dataReader["Name"].ToString();
            model.Binarys = (byte[])dataReader["Binarys"];
            return model;
        }
    }
}
