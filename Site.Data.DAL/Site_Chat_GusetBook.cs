/*
 * Reads and writes guest-book messages in the Site_Chat_GusetBook table. Add inserts a row and
 * returns its new identity. UpDate rewrites every listed column of the row that matches Id, Delete
 * removes that row, and GetModel loads it into a model or returns null. Each method builds
 * parameterized SQL and runs it through the shared SQL helper with the connection string read in
 * the constructor. No other state is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Site.Data.DAL
{ 
	/// <summary>
	/// 数据访问类:Site_Chat_GusetBook
	/// </summary>
	public class Site_Chat_GusetBook
	{
        /// <summary>
        /// Connection string used by all four operations; the constructor replaces this empty
        /// initial value.
        /// </summary>
        string Connection = string.Empty;
        public Site_Chat_GusetBook()
        {
            // This is the same MsSql key that LockIP_IP reads, so both classes use the same
            // connection string; if the key is absent, Connection becomes null.
            Connection = System.Configuration.ConfigurationManager.AppSettings["MsSql"];
        }			
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(Site.Data.Model.Site_Chat_GusetBook model)
		{
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("insert into Site_Chat_GusetBook(");
			// Chat_Date is not among the inserted columns, so Add never sets it, even though
			// GetModel reads it back.
			strSql.Append("Chat_UserName,Chat_UserID,Chat_ToUser,Chat_Tel,Chat_QQ,Chat_Email,Chat_Content,Chat_State,Chat_IpAddr,Chat_Area,Chat_ComeUrl,Chat_ComeKeyWord,Chat_CustomerID)");
			strSql.Append(" values (");
			strSql.Append("@Chat_UserName,@Chat_UserID,@Chat_ToUser,@Chat_Tel,@Chat_QQ,@Chat_Email,@Chat_Content,@Chat_State,@Chat_IpAddr,@Chat_Area,@Chat_ComeUrl,@Chat_ComeKeyWord,@Chat_CustomerID)");
			// The trailing select makes the batch's scalar result the identity created by this
			// insert.
			strSql.Append(";select @@IDENTITY");
			// The array order must match the index assignments below: most fields are varchar(50),
			// Chat_ComeUrl is varchar(256), and Chat_Content is sent as text with size
			// int.MaxValue.
			SqlParameter[] parameters = {
					new SqlParameter("@Chat_UserName", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_UserID", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_ToUser", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Tel", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_QQ", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Email", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Content", SqlDbType.Text,int.MaxValue),
					new SqlParameter("@Chat_State", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_IpAddr", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Area", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_ComeUrl", SqlDbType.VarChar,256),
					new SqlParameter("@Chat_ComeKeyWord", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_CustomerID", SqlDbType.VarChar,50)};
			parameters[0].Value = model.Chat_UserName;
			parameters[1].Value = model.Chat_UserID;
			parameters[2].Value = model.Chat_ToUser;
			parameters[3].Value = model.Chat_Tel;
			parameters[4].Value = model.Chat_QQ;
			parameters[5].Value = model.Chat_Email;
			parameters[6].Value = model.Chat_Content;
			parameters[7].Value = model.Chat_State;
			parameters[8].Value = model.Chat_IpAddr;
			parameters[9].Value = model.Chat_Area;
			parameters[10].Value = model.Chat_ComeUrl;
			parameters[11].Value = model.Chat_ComeKeyWord;
			parameters[12].Value = model.Chat_CustomerID;
            // @@IDENTITY comes back as a numeric value rather than an int, so Convert.ToInt32 is
            // used instead of a cast.
            return Convert.ToInt32(pellazo.Toolkit.Data.SQL.ExecuteScalar(Connection, CommandType.Text, strSql.ToString(), parameters));
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int UpDate(Site.Data.Model.Site_Chat_GusetBook model)
		{
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			// Every listed column is rewritten from the model, so a model filled only partly
			// overwrites stored values with its defaults; Chat_Date is left unchanged.
			strSql.Append("update Site_Chat_GusetBook set ");
			strSql.Append("Chat_UserName=@Chat_UserName,");
			strSql.Append("Chat_UserID=@Chat_UserID,");
			strSql.Append("Chat_ToUser=@Chat_ToUser,");
			strSql.Append("Chat_Tel=@Chat_Tel,");
			strSql.Append("Chat_QQ=@Chat_QQ,");
			strSql.Append("Chat_Email=@Chat_Email,");
			strSql.Append("Chat_Content=@Chat_Content,");
			strSql.Append("Chat_State=@Chat_State,");
			strSql.Append("Chat_IpAddr=@Chat_IpAddr,");
			strSql.Append("Chat_Area=@Chat_Area,");
			strSql.Append("Chat_ComeUrl=@Chat_ComeUrl,");
			strSql.Append("Chat_ComeKeyWord=@Chat_ComeKeyWord,");
			strSql.Append("Chat_CustomerID=@Chat_CustomerID");
			strSql.Append(" where Id=@Id ");
			// @Id is element 0 here, so every other field sits one index later than in Add; keep
			// the arrays and the assignments of both methods in step when adding a column.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@Chat_UserName", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_UserID", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_ToUser", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Tel", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_QQ", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Email", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Content", SqlDbType.Text,int.MaxValue),
					new SqlParameter("@Chat_State", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_IpAddr", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Area", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_ComeUrl", SqlDbType.VarChar,256),
					new SqlParameter("@Chat_ComeKeyWord", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_CustomerID", SqlDbType.VarChar,50)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.Chat_UserName;
			parameters[2].Value = model.Chat_UserID;
			parameters[3].Value = model.Chat_ToUser;
			parameters[4].Value = model.Chat_Tel;
			parameters[5].Value = model.Chat_QQ;
			parameters[6].Value = model.Chat_Email;
			parameters[7].Value = model.Chat_Content;
			parameters[8].Value = model.Chat_State;
			parameters[9].Value = model.Chat_IpAddr;
			parameters[10].Value = model.Chat_Area;
			parameters[11].Value = model.Chat_ComeUrl;
			parameters[12].Value = model.Chat_ComeKeyWord;
			parameters[13].Value = model.Chat_CustomerID;
            // Returns whatever the helper's ExecuteNonQuery reports for this single-row update.
            return pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int  Delete(int Id)
		{
			
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("delete Site_Chat_GusetBook ");
			strSql.Append(" where Id=@Id");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
			parameters[0].Value = Id;

            // The row is removed only by Id; the helper's result is passed back unchanged.
            return pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Site.Data.Model.Site_Chat_GusetBook GetModel(int Id)
		{
			
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			// Chat_Date is selected here although neither Add nor UpDate writes it.
			strSql.Append("select Id, Chat_UserName, Chat_UserID, Chat_ToUser, Chat_Tel, Chat_QQ, Chat_Email, Chat_Content, Chat_Date, Chat_State, Chat_IpAddr, Chat_Area, Chat_ComeUrl, Chat_ComeKeyWord, Chat_CustomerID from  Site_Chat_GusetBook");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
			parameters[0].Value = Id;

            Site.Data.Model.Site_Chat_GusetBook model = new Site.Data.Model.Site_Chat_GusetBook();
            // The 0, 0 arguments fill the helper's index slots; the table name only labels the
            // result.
            DataSet ds = pellazo.Toolkit.Data.SQL.ExecuteDataset(Connection, CommandType.Text, strSql.ToString(), 0, 0, "Site_Chat_GusetBook_Table", parameters);
			// When no row matches, the method returns null rather than an empty model, so callers
			// must check for null.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A DBNull column prints as an empty string, so Id and Chat_Date are only parsed
				// when non-empty, and the text columns below become empty strings.
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=int.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				model.Chat_UserName=ds.Tables[0].Rows[0]["Chat_UserName"].ToString();
				model.Chat_UserID=ds.Tables[0].Rows[0]["Chat_UserID"].ToString();
				model.Chat_ToUser=ds.Tables[0].Rows[0]["Chat_ToUser"].ToString();
				model.Chat_Tel=ds.Tables[0].Rows[0]["Chat_Tel"].ToString();
				model.Chat_QQ=ds.Tables[0].Rows[0]["Chat_QQ"].ToString();
				model.Chat_Email=ds.Tables[0].Rows[0]["Chat_Email"].ToString();
				model.Chat_Content=ds.Tables[0].Rows[0]["Chat_Content"].ToString();
                if (ds.Tables[0].Rows[0]["Chat_Date"].ToString() != "")
                {
                    // The date is turned into text and parsed back, both under the current
                    // culture.
                    model.Chat_Date = DateTime.Parse(ds.Tables[0].Rows[0]["Chat_Date"].ToString());
                }
				model.Chat_State=ds.Tables[0].Rows[0]["Chat_State"].ToString();
				model.Chat_IpAddr=ds.Tables[0].Rows[0]["Chat_IpAddr"].ToString();
				model.Chat_Area=ds.Tables[0].Rows[0]["Chat_Area"].ToString();
				model.Chat_ComeUrl=ds.Tables[0].Rows[0]["Chat_ComeUrl"].ToString();
				model.Chat_ComeKeyWord=ds.Tables[0].Rows[0]["Chat_ComeKeyWord"].ToString();
				model.Chat_CustomerID=ds.Tables[0].Rows[0]["Chat_CustomerID"].ToString();
				return model;
			}
			else
			{
				return null;
			}
		}
	
	}
}
