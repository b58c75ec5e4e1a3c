/*
 * Reads and writes rows of the Site_Chat_Customer table, one record per call, keyed by the integer
 * Id. Each method builds a fixed SQL text, binds each model value as a typed SqlParameter, and
 * passes connection string, text and parameters to the SQL helper from pellazo.Toolkit.Data. The
 * only state is the connection string, read once from the MsSql app setting when the object is
 * built, so all calls on one instance use the same database. Add and UpDate share the same
 * seventeen-column layout, and GetModel maps a result row back onto the same model type.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Configuration;
using pellazo.Toolkit.Data;


namespace Site.Data.DAL
{
	/// <summary>
	/// 数据访问类:Site_Chat_Customer
	/// </summary>
	public class Site_Chat_Customer
	{
		
		//实例化数据库连接 
		string Connection = string.Empty;
		/// <summary>
		/// 实例化操作类，并指定数据库连接
		/// </summary>
		public Site_Chat_Customer()
		{ 
            // If the MsSql key is absent, AppSettings yields null and Connection holds null;
            // nothing happens here, and that null is simply handed to each later helper call.
            Connection = ConfigurationManager.AppSettings["MsSql"];
		}
		
		   
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Site.Data.Model.Site_Chat_Customer model)
		{
			// Id is written explicitly along with the other sixteen columns, so the caller must
			// set the key in model.Id before calling; the method returns the integer that
			// SQL.ExecuteNonQuery gives back.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Site_Chat_Customer(");
			strSql.Append("Id,Chat_UserName,Chat_Job,Chat_Unit,Chat_HomeTel,Chat_Mobile,Chat_WorkTel,Chat_Email,Chat_QQ,Chat_MSN,Chat_Group,Chat_Birthday,Chat_Area,Chat_Addr,Chat_Sex,Chat_Industry,Chat_Remark)");
			strSql.Append(" values (");
			strSql.Append("@Id,@Chat_UserName,@Chat_Job,@Chat_Unit,@Chat_HomeTel,@Chat_Mobile,@Chat_WorkTel,@Chat_Email,@Chat_QQ,@Chat_MSN,@Chat_Group,@Chat_Birthday,@Chat_Area,@Chat_Addr,@Chat_Sex,@Chat_Industry,@Chat_Remark)");
			// Array position and the indexes used in the assignments below must stay in step:
			// parameters[0] is @Id and parameters[16] is @Chat_Remark. Adding a column means
			// changing the column list, the values list, this array and the assignments together.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@Chat_UserName", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Job", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Unit", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_HomeTel", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Mobile", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_WorkTel", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Email", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_QQ", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_MSN", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Group", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Birthday", SqlDbType.DateTime),
					new SqlParameter("@Chat_Area", SqlDbType.VarChar,256),
					new SqlParameter("@Chat_Addr", SqlDbType.VarChar,256),
					new SqlParameter("@Chat_Sex", SqlDbType.Int,4),
					new SqlParameter("@Chat_Industry", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Remark", SqlDbType.Text,int.MaxValue)};
			// Chat_Birthday is bound as DateTime, Chat_Sex and Id as Int and Chat_Remark as Text;
			// the remaining fields are VarChar 50, except Chat_Area and Chat_Addr at 256.
			parameters[0].Value = model.Id;
			parameters[1].Value = model.Chat_UserName;
			parameters[2].Value = model.Chat_Job;
			parameters[3].Value = model.Chat_Unit;
			parameters[4].Value = model.Chat_HomeTel;
			parameters[5].Value = model.Chat_Mobile;
			parameters[6].Value = model.Chat_WorkTel;
			parameters[7].Value = model.Chat_Email;
			parameters[8].Value = model.Chat_QQ;
			parameters[9].Value = model.Chat_MSN;
			parameters[10].Value = model.Chat_Group;
			parameters[11].Value = model.Chat_Birthday;
			parameters[12].Value = model.Chat_Area;
			parameters[13].Value = model.Chat_Addr;
			parameters[14].Value = model.Chat_Sex;
			parameters[15].Value = model.Chat_Industry;
			parameters[16].Value = model.Chat_Remark;

            return SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
		}
		/// <summary>
		/// 修改一条数据
		/// </summary>
		public int UpDate(Site.Data.Model.Site_Chat_Customer model)
		{
			// Overwrites all sixteen non-key columns of the row whose Id equals model.Id, so any
			// property the caller left unset is written too; Id itself appears only in the where
			// clause. An Id with no matching row changes nothing, and the SQL raises no error for
			// that.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Site_Chat_Customer set ");
			strSql.Append("Chat_UserName=@Chat_UserName,");
			strSql.Append("Chat_Job=@Chat_Job,");
			strSql.Append("Chat_Unit=@Chat_Unit,");
			strSql.Append("Chat_HomeTel=@Chat_HomeTel,");
			strSql.Append("Chat_Mobile=@Chat_Mobile,");
			strSql.Append("Chat_WorkTel=@Chat_WorkTel,");
			strSql.Append("Chat_Email=@Chat_Email,");
			strSql.Append("Chat_QQ=@Chat_QQ,");
			strSql.Append("Chat_MSN=@Chat_MSN,");
			strSql.Append("Chat_Group=@Chat_Group,");
			strSql.Append("Chat_Birthday=@Chat_Birthday,");
			strSql.Append("Chat_Area=@Chat_Area,");
			strSql.Append("Chat_Addr=@Chat_Addr,");
			strSql.Append("Chat_Sex=@Chat_Sex,");
			strSql.Append("Chat_Industry=@Chat_Industry,");
			strSql.Append("Chat_Remark=@Chat_Remark");
			strSql.Append(" where Id=@Id ");
			// @Id sits first in this array though it comes last in the SQL text; SqlClient binds
			// by name, so only the name and the index used below matter, not the position within
			// the statement.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@Chat_UserName", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Job", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Unit", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_HomeTel", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Mobile", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_WorkTel", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Email", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_QQ", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_MSN", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Group", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Birthday", SqlDbType.DateTime),
					new SqlParameter("@Chat_Area", SqlDbType.VarChar,256),
					new SqlParameter("@Chat_Addr", SqlDbType.VarChar,256),
					new SqlParameter("@Chat_Sex", SqlDbType.Int,4),
					new SqlParameter("@Chat_Industry", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_Remark", SqlDbType.Text,int.MaxValue)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.Chat_UserName;
			parameters[2].Value = model.Chat_Job;
			parameters[3].Value = model.Chat_Unit;
			parameters[4].Value = model.Chat_HomeTel;
			parameters[5].Value = model.Chat_Mobile;
			parameters[6].Value = model.Chat_WorkTel;
			parameters[7].Value = model.Chat_Email;
			parameters[8].Value = model.Chat_QQ;
			parameters[9].Value = model.Chat_MSN;
			parameters[10].Value = model.Chat_Group;
			parameters[11].Value = model.Chat_Birthday;
			parameters[12].Value = model.Chat_Area;
			parameters[13].Value = model.Chat_Addr;
			parameters[14].Value = model.Chat_Sex;
			parameters[15].Value = model.Chat_Industry;
			parameters[16].Value = model.Chat_Remark;

            return SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int Id)
		{
			
			// Removes each row whose Id equals the argument; an Id with no row deletes nothing and
			// the SQL itself raises no error.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete Site_Chat_Customer ");
			strSql.Append(" where Id=@Id");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
			parameters[0].Value = Id;

            return SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Site.Data.Model.Site_Chat_Customer GetModel(int Id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id, Chat_UserName, Chat_Job, Chat_Unit, Chat_HomeTel, Chat_Mobile, Chat_WorkTel, Chat_Email, Chat_QQ, Chat_MSN, Chat_Group, Chat_Birthday, Chat_Area, Chat_Addr, Chat_Sex, Chat_Industry, Chat_Remark from Site_Chat_Customer");
			strSql.Append(" where Id=@Id");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
			parameters[0].Value = Id;

			// The model is created before the query but returned only when a row comes back; with
			// no row the method returns null, so callers must check for it.
			Site.Data.Model.Site_Chat_Customer model=new Site.Data.Model.Site_Chat_Customer();
            // Only the first table and its first row are read; any further rows the query matched
            // would be ignored.
            DataSet ds = SQL.ExecuteDataset(Connection, CommandType.Text, strSql.ToString(), 0, 0, "tb_Site_Chat_Customer", parameters);
            if (ds.Tables[0].Rows.Count > 0)
			{
				// A database NULL becomes an empty string through ToString, so each non-string
				// column is tested for "" and, when empty, keeps the value the new model already
				// had instead of being parsed.
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=int.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				// String columns are copied without a check, so a NULL in the database reaches the
				// model as an empty string, not null.
				model.Chat_UserName=ds.Tables[0].Rows[0]["Chat_UserName"].ToString();
				model.Chat_Job=ds.Tables[0].Rows[0]["Chat_Job"].ToString();
				model.Chat_Unit=ds.Tables[0].Rows[0]["Chat_Unit"].ToString();
				model.Chat_HomeTel=ds.Tables[0].Rows[0]["Chat_HomeTel"].ToString();
				model.Chat_Mobile=ds.Tables[0].Rows[0]["Chat_Mobile"].ToString();
				model.Chat_WorkTel=ds.Tables[0].Rows[0]["Chat_WorkTel"].ToString();
				model.Chat_Email=ds.Tables[0].Rows[0]["Chat_Email"].ToString();
				model.Chat_QQ=ds.Tables[0].Rows[0]["Chat_QQ"].ToString();
				model.Chat_MSN=ds.Tables[0].Rows[0]["Chat_MSN"].ToString();
				model.Chat_Group=ds.Tables[0].Rows[0]["Chat_Group"].ToString();
				if(ds.Tables[0].Rows[0]["Chat_Birthday"].ToString()!="")
				{
					model.Chat_Birthday=DateTime.Parse(ds.Tables[0].Rows[0]["Chat_Birthday"].ToString());
				}
				model.Chat_Area=ds.Tables[0].Rows[0]["Chat_Area"].ToString();
				model.Chat_Addr=ds.Tables[0].Rows[0]["Chat_Addr"].ToString();
				if(ds.Tables[0].Rows[0]["Chat_Sex"].ToString()!="")
				{
					model.Chat_Sex=int.Parse(ds.Tables[0].Rows[0]["Chat_Sex"].ToString());
				}
				model.Chat_Industry=ds.Tables[0].Rows[0]["Chat_Industry"].ToString();
				model.Chat_Remark=ds.Tables[0].Rows[0]["Chat_Remark"].ToString();

				return model;
			}
			else
			{
				return null;
			}
		}

		#endregion  Method
	}
}
