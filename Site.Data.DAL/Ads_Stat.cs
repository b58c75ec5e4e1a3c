/*
 * Stores and reads single Site_Ads_Stat rows, built from and returned as Site.Data.Model.Ads_Stat,
 * using parameterized SQL run through the pellazo.Toolkit.Data.SQL helpers with the MsSql
 * connection string read in the constructor. Rows can be added, deleted by id or fetched by id;
 * there is no update, and GetModel returns null when the id is not found.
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
	/// 数据访问类:Ads_Stat
	/// </summary>
	public class Ads_Stat
	{

        private string Connection = string.Empty;
        /// <summary>
        /// 初始化数据库连接字符串。
        /// </summary>
        public Ads_Stat()
		{
            Connection = System.Configuration.ConfigurationManager.AppSettings["MsSql"];
        }
		

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Site.Data.Model.Ads_Stat model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Site_Ads_Stat(");
			// View_Time is left out of the insert, so its stored value comes from the table
			// itself; GetModel still reads it back.
			strSql.Append("GroupID,Ads_ID,View_IP,View_Addr)");
			strSql.Append(" values (");
			strSql.Append("@GroupID,@Ads_ID,@View_IP,@View_Addr)");
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.Int,4),
					new SqlParameter("@Ads_ID", SqlDbType.Int,4),
					new SqlParameter("@View_IP", SqlDbType.VarChar,50),
					new SqlParameter("@View_Addr", SqlDbType.VarChar,256)};
			parameters[0].Value = model.GroupID;
			parameters[1].Value = model.Ads_ID;
			parameters[2].Value = model.View_IP;
			parameters[3].Value = model.View_Addr;

			// The trailing select @@IDENTITY makes ExecuteScalar yield the new row's id, which is
			// converted to int and returned.
			return Convert.ToInt32(pellazo.Toolkit.Data.SQL.ExecuteScalar(Connection,CommandType.Text, strSql.ToString(),parameters));
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>		
		public int Delete(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete Site_Ads_Stat ");
			strSql.Append(" where id=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)
			};
			parameters[0].Value = id;

			return pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection,CommandType.Text, strSql.ToString(),parameters);
		}
	
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Site.Data.Model.Ads_Stat GetModel(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id, GroupID, Ads_ID, View_Time, View_IP, View_Addr from  Site_Ads_Stat");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			Site.Data.Model.Ads_Stat model=new Site.Data.Model.Ads_Stat();
			DataSet ds=pellazo.Toolkit.Data.SQL.ExecuteDataset(Connection,CommandType.Text,strSql.ToString(),0,0,"Site_Ads_StatTable",parameters);
			// When no row matches, the method returns null rather than an empty model.
			if(ds.Tables[0].Rows.Count>0)
			{
				if(ds.Tables[0].Rows[0]["id"].ToString()!="")
				{
					model.Id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
				}
				if(ds.Tables[0].Rows[0]["GroupID"].ToString()!="")
				{
					model.GroupID=int.Parse(ds.Tables[0].Rows[0]["GroupID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Ads_ID"].ToString()!="")
				{
					model.Ads_ID=int.Parse(ds.Tables[0].Rows[0]["Ads_ID"].ToString());
				}
				// Non-empty text is parsed with DateTime.Parse in the current culture, the same
				// culture that formatted it; a NULL View_Time shows as empty and keeps the model's
				// default.
				if(ds.Tables[0].Rows[0]["View_Time"].ToString()!="")
				{
					model.View_Time=DateTime.Parse(ds.Tables[0].Rows[0]["View_Time"].ToString());
				}
				// The IP and address are copied as text, so a NULL becomes an empty string.
				model.View_IP=ds.Tables[0].Rows[0]["View_IP"].ToString();
				model.View_Addr=ds.Tables[0].Rows[0]["View_Addr"].ToString();
				return model;
			}
			else
			{
				return null;
			}
		}
	
	}
}
