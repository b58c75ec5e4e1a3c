/*
 * Keeps and reads site-wide download and new-user counters in Site_Cms, each with a running total
 * and a per-day count. Every method first zeroes any daily count whose stamp falls on an earlier
 * calendar day and restamps it, so the daily values roll over on the first call of each day rather
 * than at a fixed time. DownUpDate and NewUserUpDate then increment their pair of counters, and
 * GetModel reads the row back after the same rollover.
 */
using System.Data;
using System.Data.SqlClient;
using System.Text;
namespace Site.Data.DAL{
	/// <summary>
	/// 数据访问类:Site_Cms
	/// </summary>
	public class Site_Cms
	{
		private string Connection=string.Empty;
		public Site_Cms()
		{Connection=System.Configuration.ConfigurationManager.AppSettings["MsSql"];}
		#region  BasicMethod

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int DownUpDate()
		{
			StringBuilder strSql=new StringBuilder();
			// DATEDIFF(d, ...) counts midnight boundaries, so a stamp at 23:59 yesterday gives 1
			// at 00:01 today and triggers the reset, while a stamp at 00:01 today gives 0 and
			// keeps the count. Because the reset runs before the increment, the day's first
			// download ends at 1 instead of being wiped.
			strSql.Append("update Site_Cms set CMS_Today_Down=0 ,CMS_Today_Time1=getdate() where DATEDIFF(d,CMS_Today_Time1, getdate())>0 ;");
			// This update has no WHERE clause, so it increments the counters on every row of
			// Site_Cms.
			strSql.Append("update Site_Cms set ");
			strSql.Append(" CMS_Down=CMS_Down+1,");
			strSql.Append("CMS_Today_Down=CMS_Today_Down+1 ");
			return pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection,CommandType.Text,strSql.ToString());
		}
		public int NewUserUpDate()
		{
			StringBuilder strSql=new StringBuilder();
			// Same rollover as DownUpDate but on CMS_Today_Num with its own stamp CMS_Today_Time2,
			// so the download and new-user daily counts reset independently.
			strSql.Append("update Site_Cms set CMS_Today_Num=0 ,CMS_Today_Time2=getdate() where DATEDIFF(d,CMS_Today_Time2, getdate())>0 ;");
			strSql.Append("update Site_Cms set ");
			strSql.Append(" CMS_Num=CMS_Num+1,");
			strSql.Append("CMS_Today_Num=CMS_Today_Num+1");
			return pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection,CommandType.Text,strSql.ToString());
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Site.Data.Model.Site_Cms GetModel(int id)
		{
			StringBuilder strSql=new StringBuilder();
			// Reset before the read so a day with no activity yet shows 0 instead of yesterday's
			// totals; each daily counter is reset on its own date, as DownUpDate and NewUserUpDate do.
			strSql.Append("update Site_Cms set CMS_Today_Down=0 ,CMS_Today_Time1=getdate() where DATEDIFF(d,CMS_Today_Time1, getdate())>0 ;");
			strSql.Append("update Site_Cms set CMS_Today_Num=0 ,CMS_Today_Time2=getdate() where DATEDIFF(d,CMS_Today_Time2, getdate())>0 ;");
			strSql.Append("select id, CMS_Down, CMS_Today_Down, CMS_Num, CMS_Today_Num from  Site_Cms");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;
			
			Site.Data.Model.Site_Cms model=new Site.Data.Model.Site_Cms();
			DataSet ds=pellazo.Toolkit.Data.SQL.ExecuteDataset(Connection,CommandType.Text,strSql.ToString(),0,0,"Site_CmsTable",parameters);
			// The first table holds the select's rows, because the updates before it return no
			// result set.
			if(ds.Tables[0].Rows.Count>0)
			{
				// Each column is parsed only when non-empty, because a NULL reads as "" and
				// int.Parse would throw on it; NULL columns keep the model's defaults.
				if(ds.Tables[0].Rows[0]["id"].ToString()!="")
				{
					model.Id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
				}
				if(ds.Tables[0].Rows[0]["CMS_Down"].ToString()!="")
				{
					model.CMS_Down=int.Parse(ds.Tables[0].Rows[0]["CMS_Down"].ToString());
				}
				if(ds.Tables[0].Rows[0]["CMS_Today_Down"].ToString()!="")
				{
					model.CMS_Today_Down=int.Parse(ds.Tables[0].Rows[0]["CMS_Today_Down"].ToString());
				}
				if(ds.Tables[0].Rows[0]["CMS_Num"].ToString()!="")
				{
					model.CMS_Num=int.Parse(ds.Tables[0].Rows[0]["CMS_Num"].ToString());
				}
				if(ds.Tables[0].Rows[0]["CMS_Today_Num"].ToString()!="")
				{
					model.CMS_Today_Num=int.Parse(ds.Tables[0].Rows[0]["CMS_Today_Num"].ToString());
				}
				return model;
			}
			else
			{
				return null;
			}
		}

		#endregion  BasicMethod
	}
}
