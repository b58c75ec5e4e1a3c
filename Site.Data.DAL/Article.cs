/*
 * Reads and writes rows of the Site_Article table as Site.Data.Model.Article objects; each method
 * builds one SQL command and passes it, usually with SqlParameter values, to the SQL helper's
 * ExecuteScalar, ExecuteNonQuery or ExecuteReader. The only instance state is the connection
 * string loaded in the constructor. Add, UpDate, Delete, GetModel and cheack pass that string,
 * while GetIndexData, CountByPath and Created pass an empty string as the connection argument
 * instead. Add returns the new identity, the update, review and delete methods return affected-row
 * counts, and the read methods map reader rows onto model objects.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using pellazo.Toolkit.Data;
using Site.Data.Model;
using System.Collections;
using System.Configuration;

namespace  Site.Data.DAL
{
	/// <summary>
	/// 数据访问类:Article
	/// </summary>
	public class Article
	{
        /// <summary>
        /// Set once per instance by the constructor; if the MsSql key is absent, AppSettings
        /// returns null, so this field holds null rather than an empty string.
        /// </summary>
        private string Connection = string.Empty;
        public Article()
        {
            Connection = ConfigurationManager.AppSettings["MsSql"];
        }
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(Site.Data.Model.Article model)
		{
			// Inserts one row from the model and returns its new id, or 0 when the scalar comes
			// back empty; Id, Article_Addtime and any column not listed are left to the table's
			// defaults.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Site_Article(");
			strSql.Append("ChannelID,Article_Title,Article_SubTitle,Article_Color,Article_Size,Article_Family,Article_AuthorId,Article_MemberID,Article_AuthorName,Article_Keyword,Article_Metakeywords,Article_Metadescription,Article_CheckManId,Article_Hits,Article_IsOnTop,Article_IsElite,Article_Intro,Article_Content,Article_TitlePicUrl,Article_Status,Article_Template,Article_Source,Channel_Path,Article_Create)");
			strSql.Append(" values (");
			strSql.Append("@ChannelID,@Article_Title,@Article_SubTitle,@Article_Color,@Article_Size,@Article_Family,@Article_AuthorId,@Article_MemberID,@Article_AuthorName,@Article_Keyword,@Article_Metakeywords,@Article_Metadescription,@Article_CheckManId,@Article_Hits,@Article_IsOnTop,@Article_IsElite,@Article_Intro,@Article_Content,@Article_TitlePicUrl,@Article_Status,@Article_Template,@Article_Source,@Channel_Path,@Article_Create)");
            // Appending the select to the same batch makes the insert's identity value the
            // command's first result, which ExecuteScalar then returns.
            strSql.Append(";select @@IDENTITY");//数据自增
			// The array order must match the index assignments below, because values are set by
			// position while SQL Server binds each parameter by its @name; the Text parameters
			// take int.MaxValue as their size.
			SqlParameter[] parameters = {
					new SqlParameter("@ChannelID", SqlDbType.Int,4),
					new SqlParameter("@Article_Title", SqlDbType.VarChar,1024),
					new SqlParameter("@Article_SubTitle", SqlDbType.VarChar,1024),
					new SqlParameter("@Article_Color", SqlDbType.VarChar,50),
					new SqlParameter("@Article_Size", SqlDbType.Int,4),
					new SqlParameter("@Article_Family", SqlDbType.VarChar,50),
					new SqlParameter("@Article_AuthorId", SqlDbType.Int,4),
					new SqlParameter("@Article_MemberID", SqlDbType.Int,4),
					new SqlParameter("@Article_AuthorName", SqlDbType.VarChar,50),
					new SqlParameter("@Article_Keyword", SqlDbType.VarChar,1024),
					new SqlParameter("@Article_Metakeywords", SqlDbType.VarChar,1024),
					new SqlParameter("@Article_Metadescription", SqlDbType.Text,int.MaxValue),
					new SqlParameter("@Article_CheckManId", SqlDbType.Int,4),
					new SqlParameter("@Article_Hits", SqlDbType.Int,4),
					new SqlParameter("@Article_IsOnTop", SqlDbType.Bit,1),
					new SqlParameter("@Article_IsElite", SqlDbType.Bit,1),
					new SqlParameter("@Article_Intro", SqlDbType.Text,int.MaxValue),
					new SqlParameter("@Article_Content", SqlDbType.Text,int.MaxValue),
					new SqlParameter("@Article_TitlePicUrl", SqlDbType.VarChar,128),
					new SqlParameter("@Article_Status", SqlDbType.Int,4),
					new SqlParameter("@Article_Template", SqlDbType.VarChar,50),
					new SqlParameter("@Article_Source", SqlDbType.VarChar,50),
					new SqlParameter("@Channel_Path", SqlDbType.VarChar,50),
					new SqlParameter("@Article_Create", SqlDbType.Int,4)};
			// Model values are assigned as they stand, with no conversion or length check against
			// the sizes declared above.
			parameters[0].Value = model.ChannelID;
			parameters[1].Value = model.Article_Title;
			parameters[2].Value = model.Article_SubTitle;
			parameters[3].Value = model.Article_Color;
			parameters[4].Value = model.Article_Size;
			parameters[5].Value = model.Article_Family;
			parameters[6].Value = model.Article_AuthorId;
			parameters[7].Value = model.Article_MemberID;
			parameters[8].Value = model.Article_AuthorName;
			parameters[9].Value = model.Article_Keyword;
			parameters[10].Value = model.Article_Metakeywords;
			parameters[11].Value = model.Article_Metadescription;
			parameters[12].Value = model.Article_CheckManId;
			parameters[13].Value = model.Article_Hits;
			parameters[14].Value = model.Article_IsOnTop;
			parameters[15].Value = model.Article_IsElite;
			parameters[16].Value = model.Article_Intro;
			parameters[17].Value = model.Article_Content;
			parameters[18].Value = model.Article_TitlePicUrl;
			parameters[19].Value = model.Article_Status;
			parameters[20].Value = model.Article_Template;
			parameters[21].Value = model.Article_Source;
			parameters[22].Value = model.Channel_Path;
			parameters[23].Value = model.Article_Create;
			object obj = SQL.ExecuteScalar(Connection, CommandType.Text, strSql.ToString(), parameters);
            // A DBNull scalar turns into an empty string and yields 0; otherwise @@IDENTITY
            // arrives as a decimal, so a value of 1234 converts to the int 1234.
            if (obj.ToString() == "") return 0;
            return Convert.ToInt32(obj);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int  UpDate(Site.Data.Model.Article model)
		{
			// Overwrites every editable column of the row whose id equals model.Id, so the caller
			// should pass a fully loaded model, for example one from GetModel, or unset fields are
			// written as they are. Article_Create is not in the SET list, so the flag that Created
			// sets survives an update.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Site_Article set ");
			strSql.Append("ChannelID=@ChannelID,");
			strSql.Append("Article_Title=@Article_Title,");
			strSql.Append("Article_SubTitle=@Article_SubTitle,");
			strSql.Append("Article_Color=@Article_Color,");
			strSql.Append("Article_Size=@Article_Size,");
			strSql.Append("Article_Family=@Article_Family,");
			strSql.Append("Article_AuthorId=@Article_AuthorId,");
			strSql.Append("Article_MemberID=@Article_MemberID,");
			strSql.Append("Article_AuthorName=@Article_AuthorName,");
			strSql.Append("Article_Keyword=@Article_Keyword,");
			strSql.Append("Article_Metakeywords=@Article_Metakeywords,");
			strSql.Append("Article_Metadescription=@Article_Metadescription,");
			strSql.Append("Article_CheckManId=@Article_CheckManId,");
			strSql.Append("Article_Hits=@Article_Hits,");
			strSql.Append("Article_IsOnTop=@Article_IsOnTop,");
			strSql.Append("Article_IsElite=@Article_IsElite,");
			strSql.Append("Article_Intro=@Article_Intro,");
			strSql.Append("Article_Content=@Article_Content,");
			strSql.Append("Article_TitlePicUrl=@Article_TitlePicUrl,");
			strSql.Append("Article_Status=@Article_Status,");
			strSql.Append("Article_Template=@Article_Template,");
			strSql.Append("Article_Source=@Article_Source,");
			strSql.Append("Channel_Path=@Channel_Path");
			strSql.Append(" where id=@id ");
			// @id comes first here, so every field sits one index later than in Add, and the
			// assignments below follow that shift.
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@ChannelID", SqlDbType.Int,4),
					new SqlParameter("@Article_Title", SqlDbType.VarChar,1024),
					new SqlParameter("@Article_SubTitle", SqlDbType.VarChar,1024),
					new SqlParameter("@Article_Color", SqlDbType.VarChar,50),
					new SqlParameter("@Article_Size", SqlDbType.Int,4),
					new SqlParameter("@Article_Family", SqlDbType.VarChar,50),
					new SqlParameter("@Article_AuthorId", SqlDbType.Int,4),
					new SqlParameter("@Article_MemberID", SqlDbType.Int,4),
					new SqlParameter("@Article_AuthorName", SqlDbType.VarChar,50),
					new SqlParameter("@Article_Keyword", SqlDbType.VarChar,1024),
					new SqlParameter("@Article_Metakeywords", SqlDbType.VarChar,1024),
					new SqlParameter("@Article_Metadescription", SqlDbType.Text,int.MaxValue),
					new SqlParameter("@Article_CheckManId", SqlDbType.Int,4),
					new SqlParameter("@Article_Hits", SqlDbType.Int,4),
					new SqlParameter("@Article_IsOnTop", SqlDbType.Bit,1),
					new SqlParameter("@Article_IsElite", SqlDbType.Bit,1),
					new SqlParameter("@Article_Intro", SqlDbType.Text,int.MaxValue),
					new SqlParameter("@Article_Content", SqlDbType.Text,int.MaxValue),
					new SqlParameter("@Article_TitlePicUrl", SqlDbType.VarChar,128),
					new SqlParameter("@Article_Status", SqlDbType.Int,4),
					new SqlParameter("@Article_Template", SqlDbType.VarChar,50),
					new SqlParameter("@Article_Source", SqlDbType.VarChar,50),
					new SqlParameter("@Channel_Path", SqlDbType.VarChar,50)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.ChannelID;
			parameters[2].Value = model.Article_Title;
			parameters[3].Value = model.Article_SubTitle;
			parameters[4].Value = model.Article_Color;
			parameters[5].Value = model.Article_Size;
			parameters[6].Value = model.Article_Family;
			parameters[7].Value = model.Article_AuthorId;
			parameters[8].Value = model.Article_MemberID;
			parameters[9].Value = model.Article_AuthorName;
			parameters[10].Value = model.Article_Keyword;
			parameters[11].Value = model.Article_Metakeywords;
			parameters[12].Value = model.Article_Metadescription;
			parameters[13].Value = model.Article_CheckManId;
			parameters[14].Value = model.Article_Hits;
			parameters[15].Value = model.Article_IsOnTop;
			parameters[16].Value = model.Article_IsElite;
			parameters[17].Value = model.Article_Intro;
			parameters[18].Value = model.Article_Content;
			parameters[19].Value = model.Article_TitlePicUrl;
			parameters[20].Value = model.Article_Status;
			parameters[21].Value = model.Article_Template;
			parameters[22].Value = model.Article_Source;
			parameters[23].Value = model.Channel_Path;
			
			// The result is the affected-row count, so 0 means no row had that id.
			return SQL.ExecuteNonQuery(Connection,CommandType.Text, strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int id)
		{
			
			// Deletes the row with the given id and returns the number of rows removed, 0 when
			// none matched.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete Site_Article ");
			strSql.Append(" where id=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			return SQL.ExecuteNonQuery(Connection,CommandType.Text, strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Site.Data.Model.Article GetModel(int id)
		{
			
			// Selects the editable columns plus Id; Article_Addtime and Article_Create are not
			// read, so the returned model does not carry them.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id, ChannelID, Article_Title, Article_SubTitle, Article_Color, Article_Size, Article_Family, Article_AuthorId, Article_MemberID, Article_AuthorName, Article_Keyword, Article_Metakeywords, Article_Metadescription, Article_CheckManId, Article_Hits, Article_IsOnTop, Article_IsElite, Article_Intro, Article_Content, Article_TitlePicUrl, Article_Status, Article_Template, Article_Source, Channel_Path from  Site_Article");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			// Stays null when no row matches, which is how callers learn that the id does not
			// exist.
			Site.Data.Model.Article model=null;
			using (SqlDataReader dr=SQL.ExecuteReader(Connection,CommandType.Text,strSql.ToString(),parameters))
			{
				if(dr.Read())
				{
					
					model=new Site.Data.Model.Article();
					// Only the first row is read; the open reader and the new model are handed to
					// DataHelper.FillModel to populate it.
					DataHelper.FillModel(model,dr);

				}
				dr.Close();
			}
			return model;
		}
        /// <summary>
        /// 新闻审核
        /// </summary>
        public int cheack(int id, int value,int chk)
        {
            // Records a review result: value becomes Article_Status and chk becomes
            // Article_CheckManId. For example cheack(42, 1, 7) gives row 42 status 1 and checker
            // 7, and status 1 is the value GetIndexData and CountByPath filter on. Returns the
            // affected-row count.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Site_Article set ");
            strSql.Append("Article_Status=@Status,Article_CheckManId=@Article_CheckManId");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@Article_CheckManId", SqlDbType.Int,4)
                                        };
            parameters[0].Value = id;
            parameters[1].Value = value;
            parameters[2].Value = chk;

            return SQL.ExecuteNonQuery(Connection,CommandType.Text, strSql.ToString(), parameters);
        }

		#endregion  BasicMethod
        /// <summary>
        /// 取得索引需要的数据
        /// </summary>
        public ArrayList GetIndexData()
        {
            // Only rows with Article_Status 1 are read, and Article_Addtime is selected here
            // although GetModel does not read it.
            string strsql = "select id,ChannelID,Article_Title,Article_Intro,Article_Content,Article_Source,Article_Addtime from Site_Article where Article_Status=1";
            Site.Data.Model.Article m = null;
            ArrayList list=new ArrayList();
            using (SqlDataReader dr = SQL.ExecuteReader("", CommandType.Text, strsql))
            {
                while (dr.Read())
                {
                    m = new Site.Data.Model.Article();
                    // Each column is read through its string form, so the id is parsed back from
                    // text.
                    m.Id = int.Parse(dr["id"].ToString());
                    m.Article_Title = dr["Article_Title"].ToString();
                    // Article_Content is rebuilt as the intro, a hyphen and the content, run
                    // through NoHTML, so each entry carries both texts in one field.
                    m.Article_Content = pellazo.Toolkit.Web.StrBuilder.NoHTML(dr["Article_Intro"].ToString() + "-" + dr["Article_Content"].ToString());
                    // Article_Source is reused to hold the page path from channel and id:
                    // ChannelID 3 and id 42 give /html/3/show_42.htm.
                    m.Article_Source = "/html/" + dr["ChannelID"].ToString() + "/show_" + dr["id"].ToString() + ".htm";
                    // DateTime.Parse on the string form follows the current culture; a DBNull
                    // Article_Addtime becomes an empty string, and Parse throws on it.
                    m.Article_Addtime = DateTime.Parse(dr["Article_Addtime"].ToString());
                    list.Add(m);
                }
                dr.Close();
            }
            return list;
        }
        /// <summary>
        /// 获取数量
        /// </summary>
        public int CountByPath(string m_Path)
        {
            // Appending '%' to @Path makes a prefix match, so a path of /news counts rows under
            // /news/sport as well as /news; Count(-1) counts each matching row, and only status 1
            // rows are counted.
            string strsql = "select Count(-1) from Site_Article where Channel_Path like @Path+'%' and Article_Status=1 ";
            SqlParameter[] parameters = {
					new SqlParameter("@Path", SqlDbType.VarChar,50)			};
            // A null path is replaced by an empty string because in SQL, NULL concatenated with
            // '%' yields NULL and the LIKE would match no row.
            parameters[0].Value = m_Path ?? "";
            // The direct cast needs the scalar to be a boxed int, which Count returns.
            return (int)SQL.ExecuteScalar("", CommandType.Text, strsql, parameters);
        }
        /// <summary>
        /// 生成
        /// </summary>
        public void Created(int m_ID)
        {
            // Sets Article_Create to 1 for one article; the id is written into the command text
            // rather than passed as a parameter.
            string strsql = "update Site_Article set Article_Create=1 where id=" + m_ID;
            // The scalar result is discarded, so the caller gets no sign of whether a row was
            // updated.
            SQL.ExecuteScalar("", CommandType.Text, strsql);
        }
	}
}
