/*
 * Reads and writes single Site_Chat_Ads rows keyed by Id, moving data between the table and
 * Site.Data.Model.Site_Chat_Ads through parameterized SQL text. Add inserts a row and returns the
 * identity value from the same batch. UpDate rewrites every column of the row with the given Id,
 * Delete removes it, and GetModel loads it or returns null. Each method is self-contained and
 * shares only the connection string read from the MsSql app setting when the instance is built.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using pellazo.Toolkit.Data;
using Site.Data.Model;

namespace Site.Data.DAL
{
	/// <summary>
	/// 数据访问类:Site_Chat_Ads
	/// </summary>
	public class Site_Chat_Ads
	{
        /// <summary>
        /// Set by the constructor and used by every call; no connection object is kept between
        /// calls.
        /// </summary>
        private string Connection = string.Empty;
        /// <summary>
        /// 初始化数据库连接字符串。
        /// </summary>
        public Site_Chat_Ads()
		{
            Connection = System.Configuration.ConfigurationManager.AppSettings["MsSql"];
        }
		

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Site.Data.Model.Site_Chat_Ads model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Site_Chat_Ads(");
			strSql.Append("Chat_Ads_Title,Chat_Ads_Content,Chat_Ads_Begin_Time,Chat_Ads_End_Time,Chat_Ads_ClickNum,Chat_ads_Url)");
			strSql.Append(" values (");
			strSql.Append("@Chat_Ads_Title,@Chat_Ads_Content,@Chat_Ads_Begin_Time,@Chat_Ads_End_Time,@Chat_Ads_ClickNum,@Chat_ads_Url)");
			// The identity query runs in the same batch, and its value is returned as the new id.
			strSql.Append(";select @@IDENTITY");
			// The VarChar sizes cap how much of each string is sent: up to 512 characters of
			// title, 1024 of content and 50 of URL. The DateTime parameters take no size.
			SqlParameter[] parameters = {
					new SqlParameter("@Chat_Ads_Title", SqlDbType.VarChar,512),
					new SqlParameter("@Chat_Ads_Content", SqlDbType.VarChar,1024),
					new SqlParameter("@Chat_Ads_Begin_Time", SqlDbType.DateTime),
					new SqlParameter("@Chat_Ads_End_Time", SqlDbType.DateTime),
					new SqlParameter("@Chat_Ads_ClickNum", SqlDbType.Int,4),
					new SqlParameter("@Chat_ads_Url", SqlDbType.VarChar,50)};
			parameters[0].Value = model.Chat_Ads_Title;
			parameters[1].Value = model.Chat_Ads_Content;
			parameters[2].Value = model.Chat_Ads_Begin_Time;
			parameters[3].Value = model.Chat_Ads_End_Time;
			parameters[4].Value = model.Chat_Ads_ClickNum;
			// A null string property leaves its parameter with no value, which SqlClient reports
			// as a parameter that was not supplied, so every string field needs at least an empty
			// string.
			parameters[5].Value = model.Chat_ads_Url;

			return Convert.ToInt32(pellazo.Toolkit.Data.SQL.ExecuteScalar(Connection,CommandType.Text, strSql.ToString(),parameters));
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int UpDate(Site.Data.Model.Site_Chat_Ads model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Site_Chat_Ads set ");
			strSql.Append("Chat_Ads_Title=@Chat_Ads_Title,");
			strSql.Append("Chat_Ads_Content=@Chat_Ads_Content,");
			strSql.Append("Chat_Ads_Begin_Time=@Chat_Ads_Begin_Time,");
			strSql.Append("Chat_Ads_End_Time=@Chat_Ads_End_Time,");
			strSql.Append("Chat_Ads_ClickNum=@Chat_Ads_ClickNum,");
			strSql.Append("Chat_ads_Url=@Chat_ads_Url");
			// The row is matched on Id, so model.Id must be the key of an existing row; if none
			// matches, nothing changes.
			strSql.Append(" where Id=@Id ");
			// @Id comes first here, so the other values sit one index higher than in Add.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@Chat_Ads_Title", SqlDbType.VarChar,512),
					new SqlParameter("@Chat_Ads_Content", SqlDbType.VarChar,1024),
					new SqlParameter("@Chat_Ads_Begin_Time", SqlDbType.DateTime),
					new SqlParameter("@Chat_Ads_End_Time", SqlDbType.DateTime),
					new SqlParameter("@Chat_Ads_ClickNum", SqlDbType.Int,4),
					new SqlParameter("@Chat_ads_Url", SqlDbType.VarChar,50)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.Chat_Ads_Title;
			parameters[2].Value = model.Chat_Ads_Content;
			parameters[3].Value = model.Chat_Ads_Begin_Time;
			parameters[4].Value = model.Chat_Ads_End_Time;
			parameters[5].Value = model.Chat_Ads_ClickNum;
			parameters[6].Value = model.Chat_ads_Url;

			return pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection,CommandType.Text, strSql.ToString(),parameters);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>		
		public int Delete(int Id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete Site_Chat_Ads ");
			strSql.Append(" where Id=@Id");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)
			};
			parameters[0].Value = Id;

			return pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection,CommandType.Text, strSql.ToString(),parameters);
		}
	
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Site.Data.Model.Site_Chat_Ads GetModel(int Id)
		{
			
			StringBuilder strSql=new StringBuilder();
			// The select lists the columns by name, and the reads below look them up by the same
			// names, so a renamed column must be changed in both places.
			strSql.Append("select Id, Chat_Ads_Title, Chat_Ads_Content, Chat_Ads_Begin_Time, Chat_Ads_End_Time, Chat_Ads_ClickNum, Chat_ads_Url from  Site_Chat_Ads");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
			parameters[0].Value = Id;

			Site.Data.Model.Site_Chat_Ads model=new Site.Data.Model.Site_Chat_Ads();
			DataSet ds=pellazo.Toolkit.Data.SQL.ExecuteDataset(Connection,CommandType.Text,strSql.ToString(),0,0,"Site_Chat_Ads_Table",parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// Each check relies on DBNull.ToString giving an empty string: NULL columns are
				// skipped and the model keeps its defaults.
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=int.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				model.Chat_Ads_Title=ds.Tables[0].Rows[0]["Chat_Ads_Title"].ToString();
				model.Chat_Ads_Content=ds.Tables[0].Rows[0]["Chat_Ads_Content"].ToString();
				if(ds.Tables[0].Rows[0]["Chat_Ads_Begin_Time"].ToString()!="")
				{
					// The row formats the date as text and DateTime.Parse reads it back, both in
					// the current culture, so the value round-trips, but the default text form
					// drops anything below whole seconds.
					model.Chat_Ads_Begin_Time=DateTime.Parse(ds.Tables[0].Rows[0]["Chat_Ads_Begin_Time"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Chat_Ads_End_Time"].ToString()!="")
				{
					model.Chat_Ads_End_Time=DateTime.Parse(ds.Tables[0].Rows[0]["Chat_Ads_End_Time"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Chat_Ads_ClickNum"].ToString()!="")
				{
					model.Chat_Ads_ClickNum=int.Parse(ds.Tables[0].Rows[0]["Chat_Ads_ClickNum"].ToString());
				}
				model.Chat_ads_Url=ds.Tables[0].Rows[0]["Chat_ads_Url"].ToString();
				return model;
			}
			else
			{
				return null;
			}
		}
	
	}
}
