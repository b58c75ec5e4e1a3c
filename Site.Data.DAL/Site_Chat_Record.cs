/*
 * Reads and writes rows of the Site_Chat_Record table through the SQL helper, running
 * parameterized commands on the connection string read from the MsSql app setting when the object
 * is created. Add stores one message row and returns its new identity, and UpDate overwrites the
 * same nine columns for one Id. Delete removes one Id, and GetModel loads one Id back into a model
 * or returns null. Chat_Date is read by GetModel but is in neither the insert nor the update
 * column list, so its value is whatever the table itself holds.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Site.Data.Model;
using pellazo.Toolkit.Data;
using System.Configuration;
namespace Site.Data.DAL
{
    //Site_Chat_Record
    public class Site_Chat_Record
    {
        /// <summary>
        /// Filled by the constructor and shared by all four methods; each call opens its work
        /// through the SQL helper with this string rather than keeping a connection object.
        /// </summary>
        private string Connection = string.Empty;
        public Site_Chat_Record()
        {
            Connection = ConfigurationManager.AppSettings["MsSql"];
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Site.Data.Model.Site_Chat_Record model)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into Site_Chat_Record(");
            strSql.Append("Chat_FromUser,Chat_ToUser,Chat_Msg,Chat_IpAddr,Chat_Area,Chat_ComeUrl,Chat_ComeKeyWord,Chat_CustomerID,Chat_Type)");
            strSql.Append(" values (");
            strSql.Append("@Chat_FromUser,@Chat_ToUser,@Chat_Msg,@Chat_IpAddr,@Chat_Area,@Chat_ComeUrl,@Chat_ComeKeyWord,@Chat_CustomerID,@Chat_Type)");
            // Runs in the same batch as the insert, so the scalar returned is the identity of the
            // new row, converted to int as Add's result.
            strSql.Append(";select @@IDENTITY");
            // Declared types: Text of int.MaxValue length for the message, VarChar 50 for the
            // other string fields, and Int for Chat_Type. The order here fixes the indexes used
            // below.
            SqlParameter[] parameters = {
					new SqlParameter("@Chat_FromUser", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_ToUser", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Msg", SqlDbType.Text,int.MaxValue),
					new SqlParameter("@Chat_IpAddr", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Area", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_ComeUrl", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_ComeKeyWord", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_CustomerID", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Type", SqlDbType.Int,4)};

            parameters[0].Value = model.Chat_FromUser;
            parameters[1].Value = model.Chat_ToUser;
            parameters[2].Value = model.Chat_Msg;
            parameters[3].Value = model.Chat_IpAddr;
            parameters[4].Value = model.Chat_Area;
            parameters[5].Value = model.Chat_ComeUrl;
            parameters[6].Value = model.Chat_ComeKeyWord;
            parameters[7].Value = model.Chat_CustomerID;
            parameters[8].Value = model.Chat_Type;

            return Convert.ToInt32(SQL.ExecuteScalar(Connection, CommandType.Text, strSql.ToString(), parameters));
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int UpDate(Site.Data.Model.Site_Chat_Record model)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("update Site_Chat_Record set ");
            strSql.Append("Chat_FromUser=@Chat_FromUser,");
            strSql.Append("Chat_ToUser=@Chat_ToUser,");
            strSql.Append("Chat_Msg=@Chat_Msg,");
            strSql.Append("Chat_IpAddr=@Chat_IpAddr,");
            strSql.Append("Chat_Area=@Chat_Area,");
            strSql.Append("Chat_ComeUrl=@Chat_ComeUrl,");
            strSql.Append("Chat_ComeKeyWord=@Chat_ComeKeyWord,");
            strSql.Append("Chat_CustomerID=@Chat_CustomerID,");
            strSql.Append("Chat_Type=@Chat_Type");
            strSql.Append(" where Id=@Id ");
            // @Id comes first in this array but last in the SQL text. That works because SqlClient
            // matches parameters by name, but the index assignments below must follow this array's
            // order, not the SET clause's.
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@Chat_FromUser", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_ToUser", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Msg", SqlDbType.Text,int.MaxValue),
					new SqlParameter("@Chat_IpAddr", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Area", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_ComeUrl", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_ComeKeyWord", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_CustomerID", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Type", SqlDbType.Int,4)};

            // Index 0 is Id here, so every model field sits one index higher than in Add:
            // Chat_FromUser is parameters[1], and Chat_Type is parameters[9].
            parameters[0].Value = model.Id;
            parameters[1].Value = model.Chat_FromUser;
            parameters[2].Value = model.Chat_ToUser;
            parameters[3].Value = model.Chat_Msg;
            parameters[4].Value = model.Chat_IpAddr;
            parameters[5].Value = model.Chat_Area;
            parameters[6].Value = model.Chat_ComeUrl;
            parameters[7].Value = model.Chat_ComeKeyWord;
            parameters[8].Value = model.Chat_CustomerID;
            parameters[9].Value = model.Chat_Type;

            return SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int Id)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete Site_Chat_Record ");
            strSql.Append(" where Id=@Id");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
            parameters[0].Value = Id;

            return SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Site.Data.Model.Site_Chat_Record GetModel(int Id)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select Id, Chat_FromUser, Chat_ToUser, Chat_Msg, Chat_Date, Chat_IpAddr, Chat_Area, Chat_ComeUrl, Chat_ComeKeyWord, Chat_CustomerID, Chat_Type from ");
            strSql.Append(" Site_Chat_Record");
            strSql.Append(" where Id=@Id ");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
            parameters[0].Value = Id;

            Site.Data.Model.Site_Chat_Record model=new Site.Data.Model.Site_Chat_Record();
            // The result table is named Site_Chat_Record_Table, but it is read by position as
            // Tables[0], and only its first row is used.
            DataSet ds = SQL.ExecuteDataset(Connection, CommandType.Text, strSql.ToString(), 0, 0, "Site_Chat_Record_Table", parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // NULL columns come back as DBNull, whose ToString is empty, so numeric and date
                // fields are parsed only when non-empty and otherwise keep the model's defaults.
                if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                {
                    model.Id = int.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                }
                // String columns are copied through ToString, so a NULL here becomes an empty
                // string in the model rather than null.
                model.Chat_FromUser = ds.Tables[0].Rows[0]["Chat_FromUser"].ToString();
                model.Chat_ToUser = ds.Tables[0].Rows[0]["Chat_ToUser"].ToString();
                model.Chat_Msg = ds.Tables[0].Rows[0]["Chat_Msg"].ToString();
                if (ds.Tables[0].Rows[0]["Chat_Date"].ToString() != "")
                {
                    // The date is formatted as text and parsed back with Convert.ToDateTime, both
                    // under the current culture.
                    model.Chat_Date = Convert.ToDateTime(ds.Tables[0].Rows[0]["Chat_Date"].ToString());
                }
                model.Chat_IpAddr = ds.Tables[0].Rows[0]["Chat_IpAddr"].ToString();
                model.Chat_Area = ds.Tables[0].Rows[0]["Chat_Area"].ToString();
                model.Chat_ComeUrl = ds.Tables[0].Rows[0]["Chat_ComeUrl"].ToString();
                model.Chat_ComeKeyWord = ds.Tables[0].Rows[0]["Chat_ComeKeyWord"].ToString();
                model.Chat_CustomerID = ds.Tables[0].Rows[0]["Chat_CustomerID"].ToString();
                if (ds.Tables[0].Rows[0]["Chat_Type"].ToString() != "")
                {
                    // Chat_Type is stored as Int, so its text form is plain digits that int.Parse
                    // reads back, for example "2" gives 2.
                    model.Chat_Type = int.Parse(ds.Tables[0].Rows[0]["Chat_Type"].ToString());
                }
                return model;
            }
            else
            {
                // No row carries this Id, and null is returned rather than an empty model, so
                // callers must check before reading fields.
                return null;
            }
        }


    }
}
