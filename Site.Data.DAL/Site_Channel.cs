/*
 * Manages channel rows in Site_Channel, using a connection string taken from the MsSql app
 * setting. Add and UpDate write every channel column through parameterized SQL, and Delete only
 * sets flag to 1. GetModel hands a data reader to DataHelper.FillModel to build the model. The
 * remaining methods change a channel's sort value, look up its title, or count rows whose fid
 * equals a given id.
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
	/// 数据访问类:Site_Channel
	/// </summary>
    public class Site_Channel
    {
        /// <summary>
        /// Set once by the constructor and passed to the SQL helper by every method. It is null
        /// when the MsSql key is absent.
        /// </summary>
        private string Connection = string.Empty;
         public Site_Channel()
		{
            Connection = System.Configuration.ConfigurationManager.AppSettings["MsSql"];
		}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Site.Data.Model.Site_Channel model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Site_Channel(");
			// Fifteen columns, matching parameter positions 0 to 14 in the same order.
			strSql.Append("fid,Channel_Path,Channel_Title,Channel_Type,Channel_Target,Channel_Orderby,Channel_Display,Channel_MetaKeywords,Channel_MetaDescription,Channel_IndexTemplate,Channel_ListTemplate,Channel_ContentTemplate,Channel_IsAuth,Channel_PageSize,flag)");
			strSql.Append(" values (");
			strSql.Append("@fid,@Channel_Path,@Channel_Title,@Channel_Type,@Channel_Target,@Channel_Orderby,@Channel_Display,@Channel_MetaKeywords,@Channel_MetaDescription,@Channel_IndexTemplate,@Channel_ListTemplate,@Channel_ContentTemplate,@Channel_IsAuth,@Channel_PageSize,@flag)");
			// Appends an identity select so that ExecuteScalar returns the new channel id.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@fid", SqlDbType.Int,4),
					new SqlParameter("@Channel_Path", SqlDbType.VarChar,50),
					new SqlParameter("@Channel_Title", SqlDbType.VarChar,256),
					new SqlParameter("@Channel_Type", SqlDbType.VarChar,50),
					new SqlParameter("@Channel_Target", SqlDbType.VarChar,32),
					new SqlParameter("@Channel_Orderby", SqlDbType.Int,4),
					new SqlParameter("@Channel_Display", SqlDbType.Bit,1),
					new SqlParameter("@Channel_MetaKeywords", SqlDbType.VarChar,512),
					new SqlParameter("@Channel_MetaDescription", SqlDbType.VarChar,1024),
					new SqlParameter("@Channel_IndexTemplate", SqlDbType.VarChar,256),
					new SqlParameter("@Channel_ListTemplate", SqlDbType.VarChar,256),
					new SqlParameter("@Channel_ContentTemplate", SqlDbType.VarChar,256),
					new SqlParameter("@Channel_IsAuth", SqlDbType.Bit,1),
					new SqlParameter("@Channel_PageSize", SqlDbType.Int,4),
					new SqlParameter("@flag", SqlDbType.Int,4)};
			parameters[0].Value = model.Fid;
			parameters[1].Value = model.Channel_Path;
			parameters[2].Value = model.Channel_Title;
			parameters[3].Value = model.Channel_Type;
			parameters[4].Value = model.Channel_Target;
			parameters[5].Value = model.Channel_Orderby;
			parameters[6].Value = model.Channel_Display;
			parameters[7].Value = model.Channel_MetaKeywords;
			parameters[8].Value = model.Channel_MetaDescription;
			parameters[9].Value = model.Channel_IndexTemplate;
			parameters[10].Value = model.Channel_ListTemplate;
			parameters[11].Value = model.Channel_ContentTemplate;
			parameters[12].Value = model.Channel_IsAuth;
			parameters[13].Value = model.Channel_PageSize;
			parameters[14].Value = model.Flag;

            // The null check returns 0 when the scalar yields nothing. Otherwise Convert.ToInt32
            // turns the decimal identity value into an int.
            object obj = pellazo.Toolkit.Data.SQL.ExecuteScalar(Connection, CommandType.Text, strSql.ToString(), parameters);
			if (obj == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt32(obj);
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int UpDate(Site.Data.Model.Site_Channel model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Site_Channel set ");
			strSql.Append("fid=@fid,");
			strSql.Append("Channel_Path=@Channel_Path,");
			strSql.Append("Channel_Title=@Channel_Title,");
			strSql.Append("Channel_Type=@Channel_Type,");
			strSql.Append("Channel_Target=@Channel_Target,");
			strSql.Append("Channel_Orderby=@Channel_Orderby,");
			strSql.Append("Channel_Display=@Channel_Display,");
			strSql.Append("Channel_MetaKeywords=@Channel_MetaKeywords,");
			strSql.Append("Channel_MetaDescription=@Channel_MetaDescription,");
			strSql.Append("Channel_IndexTemplate=@Channel_IndexTemplate,");
			strSql.Append("Channel_ListTemplate=@Channel_ListTemplate,");
			strSql.Append("Channel_ContentTemplate=@Channel_ContentTemplate,");
			strSql.Append("Channel_IsAuth=@Channel_IsAuth,");
			strSql.Append("Channel_PageSize=@Channel_PageSize,");
			strSql.Append("flag=@flag");
			// Matches on id. @id sits at position 0, so each field is one index higher than in
			// Add.
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@fid", SqlDbType.Int,4),
					new SqlParameter("@Channel_Path", SqlDbType.VarChar,50),
					new SqlParameter("@Channel_Title", SqlDbType.VarChar,256),
					new SqlParameter("@Channel_Type", SqlDbType.VarChar,50),
					new SqlParameter("@Channel_Target", SqlDbType.VarChar,32),
					new SqlParameter("@Channel_Orderby", SqlDbType.Int,4),
					new SqlParameter("@Channel_Display", SqlDbType.Bit,1),
					new SqlParameter("@Channel_MetaKeywords", SqlDbType.VarChar,512),
					new SqlParameter("@Channel_MetaDescription", SqlDbType.VarChar,1024),
					new SqlParameter("@Channel_IndexTemplate", SqlDbType.VarChar,256),
					new SqlParameter("@Channel_ListTemplate", SqlDbType.VarChar,256),
					new SqlParameter("@Channel_ContentTemplate", SqlDbType.VarChar,256),
					new SqlParameter("@Channel_IsAuth", SqlDbType.Bit,1),
					new SqlParameter("@Channel_PageSize", SqlDbType.Int,4),
					new SqlParameter("@flag", SqlDbType.Int,4)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.Fid;
			parameters[2].Value = model.Channel_Path;
			parameters[3].Value = model.Channel_Title;
			parameters[4].Value = model.Channel_Type;
			parameters[5].Value = model.Channel_Target;
			parameters[6].Value = model.Channel_Orderby;
			parameters[7].Value = model.Channel_Display;
			parameters[8].Value = model.Channel_MetaKeywords;
			parameters[9].Value = model.Channel_MetaDescription;
			parameters[10].Value = model.Channel_IndexTemplate;
			parameters[11].Value = model.Channel_ListTemplate;
			parameters[12].Value = model.Channel_ContentTemplate;
			parameters[13].Value = model.Channel_IsAuth;
			parameters[14].Value = model.Channel_PageSize;
			parameters[15].Value = model.Flag;
            // Returns the affected row count, which is 0 when no channel has that id.
            return pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			// Soft delete: the row stays and flag becomes 1. GetModel has no flag condition, so it
			// still returns such rows.
			strSql.Append("update Site_Channel  set flag=1 ");
			strSql.Append(" where id=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)
};
			parameters[0].Value = id;
            return pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Site.Data.Model.Site_Channel GetModel(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
            // Channel_Createtime is read here but is never written by Add or UpDate.
            strSql.Append("select Id, Fid, Channel_Path, Channel_Title, Channel_Type, Channel_Target, Channel_Orderby, Channel_Display, Channel_MetaKeywords, Channel_MetaDescription, Channel_IndexTemplate, Channel_ListTemplate, Channel_ContentTemplate, Channel_Createtime, Channel_IsAuth, Channel_PageSize, Flag from  Site_Channel");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)
			};
			parameters[0].Value = id;
			
			// Stays null when the reader finds no row, so null means the id was not found.
			Site.Data.Model.Site_Channel model=null;
            using (SqlDataReader dr = pellazo.Toolkit.Data.SQL.ExecuteReader(Connection, CommandType.Text, strSql.ToString(), parameters))
			{
				if(dr.Read())
				{
					model = new Site.Data.Model.Site_Channel();
                    // The reader is positioned on the first matching row when it is handed to
                    // FillModel. Only that row is used.
                    DataHelper.FillModel(model,dr);
				} 
				// The using block disposes the reader even if FillModel throws before this Close
				// runs.
				dr.Close();	
			}
            return model;
        }

        /// <summary>
        /// Updates only Channel_Orderby for the given id and discards the affected row count.
        /// </summary>
        public void OrderBy(int id, int order) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Site_Channel set ");
            strSql.Append("Channel_Orderby=@OrderBy ");
            strSql.Append(" where id=@Id " );
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
                    new SqlParameter("@OrderBy", SqlDbType.Int,4)
            };
            parameters[0].Value = id;
            parameters[1].Value = order;
            pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
        }

        public string GetChannelNameByID(int ID)
        {
            string res = string.Empty;
            // The id is formatted into the SQL text. Because it is an int, only digits and an
            // optional minus sign can appear there.
            string strSql = string.Format("select Channel_Title from Site_Channel where id={0}", ID);
            // This reader is not in a using block, so it is closed explicitly below.
            SqlDataReader dr = pellazo.Toolkit.Data.SQL.ExecuteReader(Connection, CommandType.Text, strSql);
            // Returns "" when no row has that id. A NULL title also becomes "".
            if (dr.Read())
            {
                res = dr[0].ToString();
            }
            dr.Close();
            return res;
        }

        public int CountChildByParentID(int id)
        {
            StringBuilder strSql = new StringBuilder();
            // count(-1) counts rows like count(*), since -1 is a non-null constant. The direct int
            // cast works because COUNT returns int, and 0 means no children.
            strSql.Append("select count(-1) from Site_Channel");
            // Counts every row whose fid equals the id, with no condition on flag.
            strSql.Append(" where fid=@ParentID ");
            SqlParameter[] parameters = {
					new SqlParameter("@ParentID", SqlDbType.Int,4)
			};
            parameters[0].Value = id;
            return (int)pellazo.Toolkit.Data.SQL.ExecuteScalar(Connection, CommandType.Text, strSql.ToString(), parameters);
        }

		#endregion  BasicMethod
	}
}
