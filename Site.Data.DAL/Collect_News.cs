/*
 * Reads and writes rows of the collected news table, using a connection string taken from the
 * MsSql app setting. Insert, update and hard delete of one row go through parameterized SQL.
 * GetModel reads one row from the v_Site_Collect_News view, which also supplies CollectTime and
 * Channel_Title. The batch methods take comma-separated IDs, reduce them to integers with
 * SafeIdList and splice them into IN lists. ToStroy copies eligible rows into Site_Article and
 * then marks them as stored, in one command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using pellazo.Toolkit.Data;
using Site.Data.Model;
namespace Site.Data.DAL
{
	/// <summary>
	/// 数据访问类:Collect_News
	/// </summary>
    public class Collect_News
    {
        /// <summary>
        /// Set once by the constructor and passed to the SQL helper by every method.
        /// ConfigurationManager returns null when the MsSql key is absent.
        /// </summary>
        private string Connection = string.Empty;
         public Collect_News()
		{
            Connection = System.Configuration.ConfigurationManager.AppSettings["MsSql"];
		}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Site.Data.Model.Collect_News model)
		{
			StringBuilder strSql=new StringBuilder();
			// The column list here and the value list two lines below must keep the same order.
			// Each @name is bound by name to the parameter array that follows.
			strSql.Append("insert into Site_Collect_News(");
            strSql.Append("Title,Links,Author,Source,Content,AddDate,ImagesPath,Catched_Form,IsStorage,IsDelete,ChannelID,ISPass)");
			strSql.Append(" values (");
			strSql.Append("@Title,@Links,@Author,@Source,@Content,@AddDate,@ImagesPath,@Catched_Form,@IsStorage,@IsDelete,@ChannelID,@ISPass)");
			// The identity select's value, read by ExecuteScalar, is returned as the new ID.
			strSql.Append(";select @@IDENTITY");
			// Array positions must match the index assignments below. Position 0 is @Title, and
			// there is no @ID because the table generates it.
			SqlParameter[] parameters = {
					new SqlParameter("@Title", SqlDbType.VarChar,256),
					new SqlParameter("@Links", SqlDbType.VarChar,200),
					new SqlParameter("@Author", SqlDbType.VarChar,200),
					new SqlParameter("@Source", SqlDbType.VarChar,200),
					new SqlParameter("@Content", SqlDbType.NText,2147483646),
					new SqlParameter("@AddDate", SqlDbType.DateTime),
					new SqlParameter("@ImagesPath", SqlDbType.VarChar,256),
					new SqlParameter("@Catched_Form", SqlDbType.VarChar,50),
					new SqlParameter("@IsStorage", SqlDbType.Bit,1),
					new SqlParameter("@IsDelete", SqlDbType.Bit,1),
                    new SqlParameter("@ChannelID", SqlDbType.NVarChar,24),
                    new SqlParameter("@ISPass", SqlDbType.Bit,1)
                                        };
			// Model properties are assigned as-is, so a null string reaches the SqlParameter
			// unchanged.
			parameters[0].Value = model.Title;
			parameters[1].Value = model.Links;
			parameters[2].Value = model.Author;
			parameters[3].Value = model.Source;
			parameters[4].Value = model.Content;
			parameters[5].Value = model.AddDate;
			parameters[6].Value = model.ImagesPath;
			parameters[7].Value = model.Catched_Form;
			parameters[8].Value = model.IsStorage;
			parameters[9].Value = model.IsDelete;
            parameters[10].Value = model.ChannelID;
            parameters[11].Value = model.ISPass;
            // @@IDENTITY comes back as a SQL numeric, which arrives as a decimal. Convert.ToInt32
            // accepts that, whereas a direct (int) cast of the boxed value would throw.
            return Convert.ToInt32(pellazo.Toolkit.Data.SQL.ExecuteScalar(Connection, CommandType.Text, strSql.ToString(), parameters));
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int UpDate(Site.Data.Model.Collect_News model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Site_Collect_News set ");
			strSql.Append("Title=@Title,");
			strSql.Append("Links=@Links,");
			strSql.Append("Author=@Author,");
			strSql.Append("Source=@Source,");
			strSql.Append("Content=@Content,");
			strSql.Append("AddDate=@AddDate,");
			strSql.Append("ImagesPath=@ImagesPath,");
			strSql.Append("Catched_Form=@Catched_Form,");
			strSql.Append("IsStorage=@IsStorage,");
			strSql.Append("IsDelete=@IsDelete,");
            strSql.Append("ChannelID=@ChannelID,");
            strSql.Append("ISPass=@ISPass");
			strSql.Append(" where ID=@ID ");
			// @ID sits at position 0 here, so every other field is one index higher than in Add.
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4),
					new SqlParameter("@Title", SqlDbType.VarChar,256),
					new SqlParameter("@Links", SqlDbType.VarChar,200),
					new SqlParameter("@Author", SqlDbType.VarChar,200),
					new SqlParameter("@Source", SqlDbType.VarChar,200),
					new SqlParameter("@Content", SqlDbType.NText,2147483646),
					new SqlParameter("@AddDate", SqlDbType.DateTime),
					new SqlParameter("@ImagesPath", SqlDbType.VarChar,256),
					new SqlParameter("@Catched_Form", SqlDbType.VarChar,50),
					new SqlParameter("@IsStorage", SqlDbType.Bit,1),
                    new SqlParameter("@IsDelete", SqlDbType.Bit,1),
                    new SqlParameter("@ChannelID", SqlDbType.NVarChar,24),
                    new SqlParameter("@ISPass", SqlDbType.Bit,1)
              
              };
			parameters[0].Value = model.ID;
			parameters[1].Value = model.Title;
			parameters[2].Value = model.Links;
			parameters[3].Value = model.Author;
			parameters[4].Value = model.Source;
			parameters[5].Value = model.Content;
			parameters[6].Value = model.AddDate;
			parameters[7].Value = model.ImagesPath;
			parameters[8].Value = model.Catched_Form;
			parameters[9].Value = model.IsStorage;
			parameters[10].Value = model.IsDelete;
		    parameters[11].Value = model.ChannelID;
                parameters[12].Value = model.ISPass;
		    
            // Returns the affected row count, which is 0 when no row has that ID.
            return pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// Removes the row outright, unlike UpdateToDel, which only sets the IsDelete bit.
			strSql.Append("delete Site_Collect_News ");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)
			};
			parameters[0].Value = ID;
            return pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Site.Data.Model.Collect_News GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// Reads the view rather than the table, because CollectTime and Channel_Title are
			// never written by Add or UpDate.
			strSql.Append("select ID, Title, Links, Author, Source, Content, AddDate, ImagesPath, Catched_Form, IsStorage, IsDelete, CollectTime, ChannelID, ISPass,Channel_Title from  v_Site_Collect_News");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

            Site.Data.Model.Collect_News model = new Site.Data.Model.Collect_News();
            DataSet ds = pellazo.Toolkit.Data.SQL.ExecuteDataset(Connection, CommandType.Text, strSql.ToString(), 0, 0, "Site_Collect_NewsTable", parameters);
            // Returns null when no row matches, so callers must check before using the result.
            if (ds.Tables[0].Rows.Count > 0)
            {

                // A NULL column's value is DBNull, whose ToString() is "". The guard therefore
                // leaves the model's default for NULL columns instead of letting int.Parse throw.
                if (ds.Tables[0].Rows[0]["ID"].ToString() != "")
                {
                    model.ID = int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
                }
                // String columns are not guarded: a NULL Title becomes "" rather than null.
                model.Title = ds.Tables[0].Rows[0]["Title"].ToString();
                model.Links = ds.Tables[0].Rows[0]["Links"].ToString();
                model.Author = ds.Tables[0].Rows[0]["Author"].ToString();
                model.Source = ds.Tables[0].Rows[0]["Source"].ToString();
                model.Content = ds.Tables[0].Rows[0]["Content"].ToString();
                if (ds.Tables[0].Rows[0]["AddDate"].ToString() != "")
                {
                    model.AddDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["AddDate"].ToString());
                }
                model.ImagesPath = ds.Tables[0].Rows[0]["ImagesPath"].ToString();
                model.Catched_Form = ds.Tables[0].Rows[0]["Catched_Form"].ToString();
                if (ds.Tables[0].Rows[0]["IsStorage"].ToString() != "")
                {
                    // A bit column reads as a Boolean, whose ToString() gives "True" or "False",
                    // which bool.Parse accepts.
                    model.IsStorage = bool.Parse(ds.Tables[0].Rows[0]["IsStorage"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsDelete"].ToString() != "")
                {
                    model.IsDelete = bool.Parse(ds.Tables[0].Rows[0]["IsDelete"].ToString());
                }
                if (ds.Tables[0].Rows[0]["CollectTime"].ToString() != "")
                {
                    model.CollectTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["CollectTime"].ToString());
                }
                // ChannelID is kept as text, matching the NVarChar(24) parameter used when
                // writing.
                model.ChannelID = ds.Tables[0].Rows[0]["ChannelID"].ToString();
                if (ds.Tables[0].Rows[0]["ISPass"].ToString() != "")
                {
                    model.ISPass = bool.Parse(ds.Tables[0].Rows[0]["ISPass"].ToString());
                }
                model.Channel_Title = ds.Tables[0].Rows[0]["Channel_Title"].ToString();
                return model;
            }
            else
            {
                return null;
            }


		}

		#endregion  BasicMethod
        #region  ExtensionMethod

        /// <summary>
        /// 检查标题是否存在
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        public bool TitleExist(string title)
        {
            // Matches the stored title exactly, so any row with that title counts, including rows
            // marked deleted or stored.
            string sql = "select count(id) from Site_Collect_News where Title=@Title";

            SqlParameter parameter = new SqlParameter("@Title", title);
            // COUNT returns an int, so the direct cast of the scalar works. The result is 0 when
            // nothing matches.
            int count = (int)pellazo.Toolkit.Data.SQL.ExecuteScalar(Connection, CommandType.Text, sql, parameter);
            if (count > 0)
                return true;
            else return false;
        }

        /// <summary>
        /// 批量更新Collect_News列表，改为已删除
        /// </summary>
        /// <param name="ids">ID列表</param>
        public void UpdateToDel(string ids)
        {
            // Reduces the input to integers before it is spliced into SQL text. For example, "3,
            // 7,x,,12" becomes "3,7,12".
            ids = SafeIdList(ids);
            // With no valid IDs the method sends nothing, since "in()" would not be valid SQL.
            if (ids.Length == 0)
                return;
            // Soft delete: rows stay in the table with IsDelete set to 1.
            string sql = "update Site_Collect_News set [IsDelete]=1 where id in(" + ids + ")";
            pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection, CommandType.Text, sql);

        }

        /// <summary>
        /// 批量更新Collect_News列表进入文章库
        /// </summary>
        /// <param name="ids">ID列表</param>
        public void ToStroy(string ids)
        {
            ids = SafeIdList(ids);
            if (ids.Length == 0)
                return;
            StringBuilder strSql = new StringBuilder();
            // Inserts into the article table, with each selected view column feeding the target
            // column in the same position.
            strSql.Append("INSERT INTO [Site_Article] (");
            strSql.Append("ChannelID,Article_Title,Article_AuthorId,Article_AuthorName,Article_Content,Article_titlePicUrl,Article_Status,Article_Addtime,Article_Source,Channel_Path) ");
            strSql.Append(" SELECT ");
            // Article_AuthorId is fixed at -1 and ISPass is copied into Article_Status.
            // Channel_Path comes from the view, not from the news table.
            strSql.Append(" ChannelID,Title,-1,Author,[Content],ImagesPath,ISPass,AddDate,Source,Channel_Path");
            // IsDelete=0 and IsStorage=0 keep deleted or already stored rows from being copied
            // again.
            strSql.Append(" from V_Site_Collect_News where IsDelete=0 and IsStorage=0 and id in(" + ids + ") ");
            // Runs after the insert in the same batch. If it ran first, the IsStorage=0 filter
            // would exclude every listed row. It marks all listed IDs as stored, including ones
            // the insert skipped.
            strSql.Append(" ;update Site_Collect_News set [IsStorage]=1 where id in(" + ids + ")");
            pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 只保留ID列表中的整数
        /// </summary>
        private static string SafeIdList(string ids)
        {
            // Collects only entries that parse as int. Duplicates and negative values are kept,
            // while entries beyond the int range fail TryParse and are dropped.
            List<int> list = new List<int>();
            // A null or empty input yields "", which the callers treat as nothing to do.
            if (!string.IsNullOrEmpty(ids))
            {
                foreach (string part in ids.Split(','))
                {
                    int value;
                    if (int.TryParse(part.Trim(), out value))
                        list.Add(value);
                }
            }
            return string.Join(",", list);
        }

        #endregion  ExtensionMethod
    }
}
