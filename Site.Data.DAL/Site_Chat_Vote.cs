/*
 * Maps rows of the Site_Chat_Vote table to and from Site.Data.Model.Site_Chat_Vote objects using
 * parameterised SQL text run through the pellazo toolkit. Each method builds its statement in a
 * StringBuilder, binds values by position into a SqlParameter array, and runs it on the connection
 * string read once in the constructor. Add yields the new Id, UpDate and Delete pass on the
 * toolkit's ExecuteNonQuery result, and GetModel returns a filled model or null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
namespace Site.Data.DAL{
	/// <summary>
	/// 数据访问类:Site_Chat_Vote
	/// </summary>
	public class Site_Chat_Vote
	{
		/// <summary>
		/// Set from the "MsSql" app setting in the constructor; if that key is missing, AppSettings
		/// gives null and every call here gets a null connection string.
		/// </summary>
		private string Connection=string.Empty;
		public Site_Chat_Vote()
		{Connection=System.Configuration.ConfigurationManager.AppSettings["MsSql"];}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Site.Data.Model.Site_Chat_Vote model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Site_Chat_Vote(");
			strSql.Append("Chat_FromUser,Chat_ToUser,Chat_Vote_Value,Chat_Vote_Text)");
			strSql.Append(" values (");
			strSql.Append("@Chat_FromUser,@Chat_ToUser,@Chat_Vote_Value,@Chat_Vote_Text)");
			// The identity select's value, read by ExecuteScalar, is Add's return value: the new Id.
			strSql.Append(";select @@IDENTITY");
			// Parameters are filled by array index, so this order must match the assignments
			// below; Chat_Date is not among them, so Add leaves that column to whatever the table
			// supplies.
			SqlParameter[] parameters = {
					new SqlParameter("@Chat_FromUser", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_ToUser", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Vote_Value", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Vote_Text", SqlDbType.VarChar,1024)};
			parameters[0].Value = model.Chat_FromUser;
			parameters[1].Value = model.Chat_ToUser;
			parameters[2].Value = model.Chat_Vote_Value;
			parameters[3].Value = model.Chat_Vote_Text;
			return Convert.ToInt32(pellazo.Toolkit.Data.SQL.ExecuteScalar(Connection,CommandType.Text,strSql.ToString(),parameters));
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int UpDate(Site.Data.Model.Site_Chat_Vote model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Site_Chat_Vote set ");
			strSql.Append("Chat_FromUser=@Chat_FromUser,");
			strSql.Append("Chat_ToUser=@Chat_ToUser,");
			strSql.Append("Chat_Vote_Value=@Chat_Vote_Value,");
			strSql.Append("Chat_Vote_Text=@Chat_Vote_Text");
			strSql.Append(" where Id=@Id ");
			// @Id comes first here, so every field sits one index higher than in Add; an Id that
			// matches no row updates nothing rather than raising an SQL error.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@Chat_FromUser", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_ToUser", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Vote_Value", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Vote_Text", SqlDbType.VarChar,1024)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.Chat_FromUser;
			parameters[2].Value = model.Chat_ToUser;
			parameters[3].Value = model.Chat_Vote_Value;
			parameters[4].Value = model.Chat_Vote_Text;
			 return pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection,CommandType.Text,strSql.ToString(),parameters);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int Id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete Site_Chat_Vote ");
			strSql.Append(" where Id=@Id");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
			parameters[0].Value = Id;
			
			// An Id with no matching row deletes nothing and raises no SQL error.
			return pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection,CommandType.Text,strSql.ToString(),parameters);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Site.Data.Model.Site_Chat_Vote GetModel(int Id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id, Chat_FromUser, Chat_ToUser, Chat_Vote_Value, Chat_Vote_Text, Chat_Date from Site_Chat_Vote");
			strSql.Append(" where Id=@Id");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
			parameters[0].Value = Id;
			
			Site.Data.Model.Site_Chat_Vote model=new Site.Data.Model.Site_Chat_Vote();
			DataSet ds=pellazo.Toolkit.Data.SQL.ExecuteDataset(Connection,CommandType.Text,strSql.ToString(),0,0,"Site_Chat_Vote_Table",parameters);
			// No matching row leaves the first table empty and the method returns null, so callers
			// must check for null before using the result.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A NULL column becomes "" through ToString, so the Id and date are parsed only
				// when non-empty and otherwise keep the model's defaults, while the string fields
				// get "" rather than null.
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=int.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				model.Chat_FromUser=ds.Tables[0].Rows[0]["Chat_FromUser"].ToString();
				model.Chat_ToUser=ds.Tables[0].Rows[0]["Chat_ToUser"].ToString();
				model.Chat_Vote_Value=ds.Tables[0].Rows[0]["Chat_Vote_Value"].ToString();
				model.Chat_Vote_Text=ds.Tables[0].Rows[0]["Chat_Vote_Text"].ToString();
				if(ds.Tables[0].Rows[0]["Chat_Date"].ToString()!="")
				{
					// The date makes a round trip through text, so DateTime.Parse depends on the
					// current culture reading back the format that ToString wrote under that same
					// culture.
					model.Chat_Date=DateTime.Parse(ds.Tables[0].Rows[0]["Chat_Date"].ToString());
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
