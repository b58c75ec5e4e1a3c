/*
 * Reads and writes visit records in the Site_Chat_Visit SQL Server table. It can insert a row with
 * a caller-chosen Id, overwrite a row by Id, delete by Id, and load one row into a
 * Site.Data.Model.Site_Chat_Visit either by Id or by visitor user id. Each method builds
 * parameterized T-SQL, fills SqlParameters by position, and runs it through the static SQL helper.
 * The connection string comes from the MsSql app setting read in the constructor, and no call
 * order is needed beyond construction.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using pellazo.Toolkit.Data;
using System.Data.Common;
using Site.Data.Model;
namespace Site.Data.DAL
{
	/// <summary>
    /// 数据访问类:Site_Chat_Visit
	/// </summary>
	public class Site_Chat_Visit
	{
        string Connection = string.Empty;

        public Site_Chat_Visit()
        {
            Connection = System.Configuration.ConfigurationManager.AppSettings["MsSql"];
        }
        #region  BasicMethod

        #region  ExtensionMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Site.Data.Model.Site_Chat_Visit model)
        {
            // Unlike Ads.Add, this takes Id from the model instead of reading an identity back, so
            // the caller chooses the key. Chat_Date is left out of the column list for the table
            // to supply, and the helper's result is returned as is.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Site_Chat_Visit(");
            strSql.Append("Id,Chat_VisitUserID,Chat_IpAddr,Chat_VisitUrl,Chat_VisitKeyWord,Chat_Type)");
            strSql.Append(" values (");
            strSql.Append("@Id,@Chat_VisitUserID,@Chat_IpAddr,@Chat_VisitUrl,@Chat_VisitKeyWord,@Chat_Type)");
            // Id is declared first, and the order of this array must match parameters[0] to
            // parameters[5] in the assignments below.
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@Chat_VisitUserID", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_IpAddr", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_VisitUrl", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_VisitKeyWord", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Type", SqlDbType.VarChar,50)};
            parameters[0].Value = model.Id;
            parameters[1].Value = model.Chat_VisitUserID;
            parameters[2].Value = model.Chat_IpAddr;
            parameters[3].Value = model.Chat_VisitUrl;
            parameters[4].Value = model.Chat_VisitKeyWord;
            parameters[5].Value = model.Chat_Type;
            return SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void UpDate(Site.Data.Model.Site_Chat_Visit model)
        {
            // Rewrites the five data columns of the row matching Id, leaving Id and Chat_Date
            // unchanged. Unlike Delete, this method returns nothing to the caller.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Site_Chat_Visit set ");
            strSql.Append("Chat_VisitUserID=@Chat_VisitUserID,");
            strSql.Append("Chat_IpAddr=@Chat_IpAddr,");
            strSql.Append("Chat_VisitUrl=@Chat_VisitUrl,");
            strSql.Append("Chat_VisitKeyWord=@Chat_VisitKeyWord,");
            strSql.Append("Chat_Type=@Chat_Type");
            strSql.Append(" where Id=@Id ");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@Chat_VisitUserID", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_IpAddr", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_VisitUrl", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_VisitKeyWord", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Type", SqlDbType.VarChar,50)};
            parameters[0].Value = model.Id;
            parameters[1].Value = model.Chat_VisitUserID;
            parameters[2].Value = model.Chat_IpAddr;
            parameters[3].Value = model.Chat_VisitUrl;
            parameters[4].Value = model.Chat_VisitKeyWord;
            parameters[5].Value = model.Chat_Type;
            SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
        }


        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int Id)
        {
            // Deletes by Id; an Id with no row matches nothing.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete Site_Chat_Visit ");
            strSql.Append(" where Id=@Id");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)
			};
            parameters[0].Value = Id;
            return SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Site.Data.Model.Site_Chat_Visit GetModel(int Id)
        {
            StringBuilder strSql = new StringBuilder();
            // Reads the six columns that Add writes, plus Chat_Date.
            strSql.Append("select Id, Chat_VisitUserID, Chat_IpAddr, Chat_VisitUrl, Chat_VisitKeyWord, Chat_Type, Chat_Date from  Site_Chat_Visit");
            strSql.Append(" where Id=@Id ");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
            parameters[0].Value = Id;

            // The model is returned only when a row exists; otherwise the method returns null.
            Site.Data.Model.Site_Chat_Visit model = new Site.Data.Model.Site_Chat_Visit();
            // Only the first row of Tables[0] is mapped below.
            DataSet ds = SQL.ExecuteDataset(Connection, CommandType.Text, strSql.ToString(), 0, 0, "Site_Chat_Visit_Table", parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Id and Chat_Date are set only when their text is non-empty, so NULL values leave
                // the model's defaults. The text columns take "" for NULL.
                if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                {
                    model.Id = int.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                }
                model.Chat_VisitUserID = ds.Tables[0].Rows[0]["Chat_VisitUserID"].ToString();
                model.Chat_IpAddr = ds.Tables[0].Rows[0]["Chat_IpAddr"].ToString();
                model.Chat_VisitUrl = ds.Tables[0].Rows[0]["Chat_VisitUrl"].ToString();
                model.Chat_VisitKeyWord = ds.Tables[0].Rows[0]["Chat_VisitKeyWord"].ToString();
                model.Chat_Type = ds.Tables[0].Rows[0]["Chat_Type"].ToString();
                if (ds.Tables[0].Rows[0]["Chat_Date"].ToString() != "")
                {
                    // DateTime.Parse reads the text that DateTime.ToString produced under the same
                    // culture, so fractional seconds are not carried over.
                    model.Chat_Date = DateTime.Parse(ds.Tables[0].Rows[0]["Chat_Date"].ToString());
                }
                return model;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Site.Data.Model.Site_Chat_Visit GetModel(string UserID)
        {
            // Uses the same mapping as GetModel(int) but filters on Chat_VisitUserID, a
            // VarChar(50) value. Several rows may share a user id, and only the first row returned
            // is mapped; no ORDER BY fixes which one that is.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Id, Chat_VisitUserID, Chat_IpAddr, Chat_VisitUrl, Chat_VisitKeyWord, Chat_Type, Chat_Date from  Site_Chat_Visit");
            strSql.Append(" where Chat_VisitUserID=@Chat_VisitUserID");
            SqlParameter[] parameters = {
					new SqlParameter("@Chat_VisitUserID", SqlDbType.VarChar,50)			};
            // The string is sent as a VarChar parameter, so the user id is never pasted into the
            // SQL text.
            parameters[0].Value = UserID;

            Site.Data.Model.Site_Chat_Visit model = new Site.Data.Model.Site_Chat_Visit();
            DataSet ds = SQL.ExecuteDataset(Connection, CommandType.Text, strSql.ToString(), 0, 0, "Site_Chat_Visit_Table", parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                {
                    model.Id = int.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                }
                model.Chat_VisitUserID = ds.Tables[0].Rows[0]["Chat_VisitUserID"].ToString();
                model.Chat_IpAddr = ds.Tables[0].Rows[0]["Chat_IpAddr"].ToString();
                model.Chat_VisitUrl = ds.Tables[0].Rows[0]["Chat_VisitUrl"].ToString();
                model.Chat_VisitKeyWord = ds.Tables[0].Rows[0]["Chat_VisitKeyWord"].ToString();
                model.Chat_Type = ds.Tables[0].Rows[0]["Chat_Type"].ToString();
                if (ds.Tables[0].Rows[0]["Chat_Date"].ToString() != "")
                {
                    model.Chat_Date = DateTime.Parse(ds.Tables[0].Rows[0]["Chat_Date"].ToString());
                }
                return model;
            }
            else
            {
                return null;
            }
        }
        #endregion  ExtensionMethod
        #endregion  BasicMethod
    }
}
