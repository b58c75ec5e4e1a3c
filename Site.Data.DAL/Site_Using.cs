/*
 * Persists site records in the Site_Using table as Site.Data.Model.Site_Using objects, using
 * parameterized SQL text through the pellazo.Toolkit.Data.SQL helpers and the MsSql connection
 * string read by the constructor. UpDate, Delete and GetModel find rows by ID, while
 * UpdateByDomain finds rows by WebDomain instead. GetModel streams the row through a SqlDataReader
 * and lets DataHelper.FillModel copy it into the model, rather than reading columns one by one.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using pellazo.Toolkit.Data;
using Site.Data.Model;

namespace Site.Data.DAL
{
	/// <summary>
	/// 数据访问类:Site_Using
	/// </summary>
	public class Site_Using
	{
        private string Connection = string.Empty;
        /// <summary>
        /// 初始化数据库连接字符串。
        /// </summary>
        public Site_Using()
		{
            Connection = System.Configuration.ConfigurationManager.AppSettings["MsSql"];
        }
		

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Site.Data.Model.Site_Using model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Site_Using(");
			// WebUseDate is not inserted, so its value comes from the table; GetModel reads it
			// back.
			strSql.Append("WebName,WebDomain,WebEmail,WebUserName,WebType,WebRemake)");
			strSql.Append(" values (");
			strSql.Append("@WebName,@WebDomain,@WebEmail,@WebUserName,@WebType,@WebRemake)");
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@WebName", SqlDbType.VarChar,512),
					new SqlParameter("@WebDomain", SqlDbType.VarChar,512),
					new SqlParameter("@WebEmail", SqlDbType.VarChar,512),
					new SqlParameter("@WebUserName", SqlDbType.VarChar,50),
					new SqlParameter("@WebType", SqlDbType.VarChar,50),
					new SqlParameter("@WebRemake", SqlDbType.VarChar,1024)};
			parameters[0].Value = model.WebName;
			parameters[1].Value = model.WebDomain;
			parameters[2].Value = model.WebEmail;
			parameters[3].Value = model.WebUserName;
			parameters[4].Value = model.WebType;
			parameters[5].Value = model.WebRemake;

			// The trailing select @@IDENTITY is the single value ExecuteScalar returns, and it is
			// converted to int as the new ID.
			return System.Convert.ToInt32(pellazo.Toolkit.Data.SQL.ExecuteScalar(Connection,CommandType.Text, strSql.ToString(),parameters));
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int UpDate(Site.Data.Model.Site_Using model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Site_Using set ");
			strSql.Append("WebName=@WebName,");
			strSql.Append("WebDomain=@WebDomain,");
			strSql.Append("WebEmail=@WebEmail,");
			strSql.Append("WebUserName=@WebUserName,");
			strSql.Append("WebType=@WebType,");
			strSql.Append("WebRemake=@WebRemake");
			// Matches on ID and overwrites all six other columns, including WebDomain.
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4),
					new SqlParameter("@WebName", SqlDbType.VarChar,512),
					new SqlParameter("@WebDomain", SqlDbType.VarChar,512),
					new SqlParameter("@WebEmail", SqlDbType.VarChar,512),
					new SqlParameter("@WebUserName", SqlDbType.VarChar,50),
					new SqlParameter("@WebType", SqlDbType.VarChar,50),
					new SqlParameter("@WebRemake", SqlDbType.VarChar,1024)};
			parameters[0].Value = model.ID;
			parameters[1].Value = model.WebName;
			parameters[2].Value = model.WebDomain;
			parameters[3].Value = model.WebEmail;
			parameters[4].Value = model.WebUserName;
			parameters[5].Value = model.WebType;
			parameters[6].Value = model.WebRemake;

			return pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection,CommandType.Text, strSql.ToString(),parameters);
		}

        /// <summary>
        /// Updates by domain instead of by ID. Every row whose WebDomain equals model.WebDomain
        /// gets the model's name, email, user name, type and remark, while ID and WebDomain stay as
        /// they are. If no row has that domain, nothing is written.
        /// </summary>
        public int UpdateByDomain(Site.Data.Model.Site_Using model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Site_Using set ");
            strSql.Append("WebName=@WebName,");
            strSql.Append("WebEmail=@WebEmail,");
            strSql.Append("WebUserName=@WebUserName,");
            strSql.Append("WebType=@WebType,");
            strSql.Append("WebRemake=@WebRemake");
            strSql.Append(" where WebDomain=@WebDomain ");
            // @WebDomain is used only in the where clause. Its place in this array differs from
            // its place in the SQL text, which works because parameters bind by name.
            SqlParameter[] parameters = {
					new SqlParameter("@WebName", SqlDbType.VarChar,512),
					new SqlParameter("@WebDomain", SqlDbType.VarChar,512),
					new SqlParameter("@WebEmail", SqlDbType.VarChar,512),
					new SqlParameter("@WebUserName", SqlDbType.VarChar,50),
					new SqlParameter("@WebType", SqlDbType.VarChar,50),
					new SqlParameter("@WebRemake", SqlDbType.VarChar,1024)};
            parameters[0].Value = model.WebName;
            parameters[1].Value = model.WebDomain;
            parameters[2].Value = model.WebEmail;
            parameters[3].Value = model.WebUserName;
            parameters[4].Value = model.WebType;
            parameters[5].Value = model.WebRemake;

            return pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>		
		public int Delete(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete Site_Using ");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)
			};
			parameters[0].Value = ID;

			return pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection,CommandType.Text, strSql.ToString(),parameters);
		}
	
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Site.Data.Model.Site_Using GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID, WebName, WebDomain, WebEmail, WebUserName, WebType, WebRemake,WebUseDate from  Site_Using");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			// Stays null unless the reader yields a row, so a missing ID returns null.
			Site.Data.Model.Site_Using model=null;
            using (SqlDataReader reader = SQL.ExecuteReader(Connection, CommandType.Text, strSql.ToString(), parameters))
            {
                 // Only the first row is read; any further rows with the same ID would be ignored.
                 if(reader.Read())
                {
				    model=new Site.Data.Model.Site_Using();
				    // FillModel copies the reader's current row into the model, so it must run
				    // while the reader is positioned on that row and before the reader is closed.
				    DataHelper.FillModel(model,reader);
			    }
                 // The using block disposes the reader when it ends; this explicit Close only
                 // shuts it a little earlier.
                 reader.Close();
            }
			return model;
		}
	}
}
