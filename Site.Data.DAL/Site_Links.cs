/*
 * Maps rows of the Site_Links table to Site.Data.Model.Site_Links objects and back, building
 * parameterized SQL text on each call. The constructor reads a connection string once, and every
 * method hands it to the SQL helper. No other state is kept, so the methods can be called in any
 * order. Add inserts a row and returns its new id, UpDate overwrites the editable columns of the
 * row matching model.Id, and Delete removes a row by id. GetModel reads one row back, including
 * Links_Time, which nothing here writes.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using pellazo.Toolkit.Data;

namespace Site.Data.DAL
{
    /// <summary>
    /// 数据访问类:Site_Links
    /// </summary>
    public class Site_Links
    {
        /// <summary>
        /// Set once by the constructor and passed unchanged to every helper call.
        /// </summary>
        string Connection = string.Empty;
        public Site_Links()
        {
            // Taken from the MsSql app setting; if that key is absent, this stores null.
            Connection = System.Configuration.ConfigurationManager.AppSettings["MsSql"];
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Site.Data.Model.Site_Links model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Site_Links(");
            // Links_Time is not listed, so its value on insert is left to the table.
            strSql.Append("Links_Name,Links_Url,Links_Logo,Links_IsPass,Links_IsElite,Links_Mark)");
            strSql.Append(" values (");
            strSql.Append("@Links_Name,@Links_Url,@Links_Logo,@Links_IsPass,@Links_IsElite,@Links_Mark)");
            // The identity query runs in the same batch, after the insert, and its value is returned
            // as the new id.
            strSql.Append(";select @@IDENTITY");
            // The index order here must match the value assignments below, since parameters are
            // filled by position.
            SqlParameter[] parameters = {
					new SqlParameter("@Links_Name", SqlDbType.VarChar,50),
					new SqlParameter("@Links_Url", SqlDbType.VarChar,50),
					new SqlParameter("@Links_Logo", SqlDbType.VarChar,50),
					new SqlParameter("@Links_IsPass", SqlDbType.Bit,1),
					new SqlParameter("@Links_IsElite", SqlDbType.Bit,1),
					new SqlParameter("@Links_Mark", SqlDbType.Text,int.MaxValue)};
            parameters[0].Value = model.Links_Name;
            parameters[1].Value = model.Links_Url;
            parameters[2].Value = model.Links_Logo;
            parameters[3].Value = model.Links_IsPass;
            parameters[4].Value = model.Links_IsElite;
            parameters[5].Value = model.Links_Mark;

            // Convert.ToInt32 turns the numeric scalar into an int; for example, 17M becomes 17.
            return Convert.ToInt32(SQL.ExecuteScalar(Connection, CommandType.Text, strSql.ToString(), parameters));
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void UpDate(Site.Data.Model.Site_Links model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Site_Links set ");
            strSql.Append("Links_Name=@Links_Name,");
            strSql.Append("Links_Url=@Links_Url,");
            strSql.Append("Links_Logo=@Links_Logo,");
            strSql.Append("Links_IsPass=@Links_IsPass,");
            strSql.Append("Links_IsElite=@Links_IsElite,");
            strSql.Append("Links_Mark=@Links_Mark");
            // Every listed column is overwritten, so a caller changing one field must pass a model
            // with all other fields already loaded, for example from GetModel.
            strSql.Append(" where id=@id ");
            // @id sits at index 0 here, unlike in Add, which shifts every later assignment by one.
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@Links_Name", SqlDbType.VarChar,50),
					new SqlParameter("@Links_Url", SqlDbType.VarChar,50),
					new SqlParameter("@Links_Logo", SqlDbType.VarChar,50),
					new SqlParameter("@Links_IsPass", SqlDbType.Bit,1),
					new SqlParameter("@Links_IsElite", SqlDbType.Bit,1),
					new SqlParameter("@Links_Mark", SqlDbType.Text,int.MaxValue)};
            parameters[0].Value = model.Id;
            parameters[1].Value = model.Links_Name;
            parameters[2].Value = model.Links_Url;
            parameters[3].Value = model.Links_Logo;
            parameters[4].Value = model.Links_IsPass;
            parameters[5].Value = model.Links_IsElite;
            parameters[6].Value = model.Links_Mark;

            // Any count the helper returns is dropped, so the caller gets no sign of whether a row
            // matched.
            SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete Site_Links ");
            strSql.Append(" where id=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)};
            parameters[0].Value = id;

            // The helper's int result is passed straight back to the caller.
            return SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Site.Data.Model.Site_Links GetModel(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id, Links_Name, Links_Url, Links_Logo, Links_IsPass, Links_IsElite, Links_Mark, Links_Time from Site_Links");
            strSql.Append(" where id=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)};
            parameters[0].Value = id;

            Site.Data.Model.Site_Links model = new Site.Data.Model.Site_Links();
            // Only Tables[0] and its first row are read, so any further rows sharing the id are
            // ignored.
            DataSet ds = SQL.ExecuteDataset(Connection, CommandType.Text, strSql.ToString(), 0, 0, "Site_Links_Table", parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A NULL column gives an empty string from ToString, so these checks skip parsing
                // and leave the model's default value.
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.Id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                // String columns are copied without a check, so a NULL becomes an empty string
                // rather than null.
                model.Links_Name = ds.Tables[0].Rows[0]["Links_Name"].ToString();
                model.Links_Url = ds.Tables[0].Rows[0]["Links_Url"].ToString();
                model.Links_Logo = ds.Tables[0].Rows[0]["Links_Logo"].ToString();
                if (ds.Tables[0].Rows[0]["Links_IsPass"].ToString() != "")
                {
                    // A bit column's boxed bool prints as True or False, which bool.Parse reads
                    // back.
                    model.Links_IsPass = bool.Parse(ds.Tables[0].Rows[0]["Links_IsPass"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Links_IsElite"].ToString() != "")
                {
                    model.Links_IsElite = bool.Parse(ds.Tables[0].Rows[0]["Links_IsElite"].ToString());
                }
                model.Links_Mark = ds.Tables[0].Rows[0]["Links_Mark"].ToString();
                if (ds.Tables[0].Rows[0]["Links_Time"].ToString() != "")
                {
                    // ToString and DateTime.Parse both use the current culture, so the value
                    // round-trips.
                    model.Links_Time = DateTime.Parse(ds.Tables[0].Rows[0]["Links_Time"].ToString());
                }
                return model;
            }
            else
            {
                // When no row matches, the method returns null rather than an empty model, so
                // callers must check before use.
                return null;
            }
        }
    }
}
