/*
 * Maps rows of the Site_Ads_Class table to and from Site.Data.Model.Ads_Class objects, using
 * parameterized SQL text run by the pellazo.Toolkit.Data.SQL helpers. Each public method builds
 * its own statement and parameter array, then makes one call with the connection string the
 * constructor read, so calls can come in any order and an instance holds no other state. Add
 * returns the new identity, and UpDate and Delete return the ExecuteNonQuery result. GetModel
 * returns a filled model, or null when no row has that id.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using pellazo.Toolkit.Data;
using Site.Data.Model;

namespace Site.Data.DAL
{
	/// <summary>
	/// 数据访问类:Ads_Class
	/// </summary>
	public class Ads_Class
	{
        /// <summary>
        /// Holds the MsSql app setting, read once per instance by the constructor; a missing key
        /// leaves this null.
        /// </summary>
        private string Connection = string.Empty;
        /// <summary>
        /// 初始化数据库连接字符串。
        /// </summary>
        public Ads_Class()
		{
            Connection = System.Configuration.ConfigurationManager.AppSettings["MsSql"];
        }
		

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Site.Data.Model.Ads_Class model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Site_Ads_Class(");
			strSql.Append("ClassID,GroupName,Ads_Width,Ads_Heigth,Ads_Price,Ads_Remark)");
			strSql.Append(" values (");
			strSql.Append("@ClassID,@GroupName,@Ads_Width,@Ads_Heigth,@Ads_Price,@Ads_Remark)");
			// The identity query is appended to the batch; ExecuteScalar hands its value back as
			// the new id.
			strSql.Append(";select @@IDENTITY");
			// Values are assigned by index below, so this array's order and the index assignments
			// must change together. The SQL binds by name, so the column order in the statement
			// does not matter.
			SqlParameter[] parameters = {
					new SqlParameter("@ClassID", SqlDbType.Int,4),
					new SqlParameter("@GroupName", SqlDbType.VarChar,50),
					new SqlParameter("@Ads_Width", SqlDbType.Int,4),
					new SqlParameter("@Ads_Heigth", SqlDbType.Int,4),
					new SqlParameter("@Ads_Price", SqlDbType.Money,8),
					new SqlParameter("@Ads_Remark", SqlDbType.Text,int.MaxValue)};
			parameters[0].Value = model.ClassID;
			parameters[1].Value = model.GroupName;
			parameters[2].Value = model.Ads_Width;
			parameters[3].Value = model.Ads_Heigth;
			parameters[4].Value = model.Ads_Price;
			parameters[5].Value = model.Ads_Remark;

			return System.Convert.ToInt32(pellazo.Toolkit.Data.SQL.ExecuteScalar(Connection,CommandType.Text, strSql.ToString(),parameters));
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int UpDate(Site.Data.Model.Ads_Class model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Site_Ads_Class set ");
			strSql.Append("ClassID=@ClassID,");
			strSql.Append("GroupName=@GroupName,");
			strSql.Append("Ads_Width=@Ads_Width,");
			strSql.Append("Ads_Heigth=@Ads_Heigth,");
			strSql.Append("Ads_Price=@Ads_Price,");
			strSql.Append("Ads_Remark=@Ads_Remark");
			// Only the row whose id equals model.Id is changed, but every other column is
			// overwritten from the model, so a partly filled model writes its default values back.
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@ClassID", SqlDbType.Int,4),
					new SqlParameter("@GroupName", SqlDbType.VarChar,50),
					new SqlParameter("@Ads_Width", SqlDbType.Int,4),
					new SqlParameter("@Ads_Heigth", SqlDbType.Int,4),
					new SqlParameter("@Ads_Price", SqlDbType.Money,8),
					new SqlParameter("@Ads_Remark", SqlDbType.Text,int.MaxValue)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.ClassID;
			parameters[2].Value = model.GroupName;
			parameters[3].Value = model.Ads_Width;
			parameters[4].Value = model.Ads_Heigth;
			parameters[5].Value = model.Ads_Price;
			parameters[6].Value = model.Ads_Remark;

			return pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection,CommandType.Text, strSql.ToString(),parameters);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>		
		public int Delete(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete Site_Ads_Class ");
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
		public Site.Data.Model.Ads_Class GetModel(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id, ClassID, GroupName, Ads_Width, Ads_Heigth, Ads_Price, Ads_Remark from  Site_Ads_Class");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			Site.Data.Model.Ads_Class model=new Site.Data.Model.Ads_Class();
			DataSet ds=pellazo.Toolkit.Data.SQL.ExecuteDataset(Connection,CommandType.Text,strSql.ToString(),0,0,"Site_Ads_ClassTable",parameters);
			// An empty result means no row has this id, and null is returned instead of a blank
			// model.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A NULL column comes back as DBNull, whose ToString is empty, so this check
				// leaves the model's default in place; for example, a NULL Ads_Width keeps the
				// property's initial value.
				if(ds.Tables[0].Rows[0]["id"].ToString()!="")
				{
					model.Id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ClassID"].ToString()!="")
				{
					model.ClassID=int.Parse(ds.Tables[0].Rows[0]["ClassID"].ToString());
				}
				// String columns are copied without a check, so a NULL GroupName becomes an empty
				// string, not null.
				model.GroupName=ds.Tables[0].Rows[0]["GroupName"].ToString();
				if(ds.Tables[0].Rows[0]["Ads_Width"].ToString()!="")
				{
					model.Ads_Width=int.Parse(ds.Tables[0].Rows[0]["Ads_Width"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Ads_Heigth"].ToString()!="")
				{
					model.Ads_Heigth=int.Parse(ds.Tables[0].Rows[0]["Ads_Heigth"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Ads_Price"].ToString()!="")
				{
					// The money value is rendered and parsed in the same current culture, so a
					// stored 12.50 comes back as 12.50m.
					model.Ads_Price=decimal.Parse(ds.Tables[0].Rows[0]["Ads_Price"].ToString());
				}
				model.Ads_Remark=ds.Tables[0].Rows[0]["Ads_Remark"].ToString();
				return model;
			}
			else
			{
				return null;
			}
		}
	
	}
}
