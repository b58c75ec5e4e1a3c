/*
 * Fills the template for one channel page. BeforeProcess runs four loads in a fixed order and
 * hands each result to the TemplateManager. The site record goes in as "site", the channel row
 * matching the path as "channel", and the current page of published articles under that path as
 * "list". Last comes one article list per channel template label, set under the label's own name.
 * Every load reads the path, page index and page size given to the constructor, and both article
 * loads build URLs the same way.
 */
using System;
using System.Web;
using System.Text;
using pellazo.TemplateEngine;
using pellazo.Toolkit.Data;
using pellazo.Toolkit.Web;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using pellazo.Create.Entity;

namespace pellazo.Create
{
    public class Channel : Base, ITemplateHandler
    {
        /// <summary>
        /// Holds a Channel_Path value, not a single id; every query compares it with Channel_Path,
        /// and it defaults to "0".
        /// </summary>
        private string p_ChannelIDs = "0";
        private int p_PageSize = 10;
        private int p_PageIndex = 1;
        private List<ArticleModel> ListArts = null;
        private ChannelModel p_Model = null;
        private List<ListModel> p_List = null;

        #region 加载构造方法
        public Channel(string m_ChannelID, int m_PageIndex, int m_PageSize)
        {
            p_ChannelIDs = m_ChannelID;
            p_PageSize = m_PageSize;
            p_PageIndex = m_PageIndex;
        }
        #endregion

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil; null is returned as null.
        /// </summary>
        private static string SqlSafe(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region 获取栏目文章列表
        /// <summary>
        /// Reads one page of published articles through the VeldavioPage stored procedure, passing
        /// table, columns, filter, page position and sort as parameters.
        /// </summary>
        private void Lists()
        {
            ArticleModel Model = null;
            SqlParameter[] param = new SqlParameter[] { 
				new SqlParameter("@TableName",SqlDbType.NVarChar,500),
				new SqlParameter("@ReturnFields",SqlDbType.NVarChar,500),
				new SqlParameter("@Where",SqlDbType.NVarChar,500),
				new SqlParameter("@PageIndex",SqlDbType.Int),
				new SqlParameter("@PageSize",SqlDbType.Int),
				new SqlParameter("@Orderfld",SqlDbType.NVarChar,200),
				new SqlParameter("@OrderType",SqlDbType.Int)};
            param[0].Value = "Site_Article";
            param[1].Value = @"Id,Channel_Path,ChannelID,Article_Title as [Title],Article_Color as [Color],Article_AuthorName as [Author],Article_Addtime as [Date],Article_Intro as [Intro],Article_Hits as [View],Article_IsOnTop,Article_IsElite";
            // The filter is a prefix match on the path; a null path concatenates as an empty
            // string, so the pattern becomes '%' and every published article matches.
            param[2].Value = " where Article_Status=1 and Channel_Path like '" + SqlSafe(p_ChannelIDs) + "%'";
            param[3].Value = p_PageIndex;
            param[4].Value = p_PageSize;
            param[5].Value = "id";
            param[6].Value = 1;
            using( System.Data.SqlClient.SqlDataReader dr=  SQL.ExecuteReader("", System.Data.CommandType.StoredProcedure, "VeldavioPage", param))
            {
                // The list is created even when the reader has no rows, so "list" is an empty list
                // rather than null.
                ListArts = new List<ArticleModel>();

                while (dr.Read())
                {
                        Model = new ArticleModel();
                        DataHelper.FillModel(Model, dr);
                        // Links follow /html/{ChannelID}/Show_{id}.htm, so ChannelID 3 and id 42
                        // give /html/3/Show_42.htm.
                        Model.Url = "/html/" + dr["ChannelID"] + "/Show_" + dr["id"] + ".htm";
                        ListArts.Add(Model);
                }  
            }
        }
        #endregion

        private void LoadChannel()
        {
            string SqlCommand = @"select top 1 Id, Fid, Channel_Title as [Title],Channel_Target as [Target],Channel_MetaKeywords as [MetaKeywords] , Channel_MetaDescription as [MetaDescription] from  Site_Channel where flag=0 and  Channel_Path =@ChannelPath order by id desc";
            SqlParameter[] param = new SqlParameter[] { new SqlParameter("@ChannelPath", SqlDbType.NVarChar, 500) };
            // A null path is sent as an empty string, because a parameter whose Value is null is
            // not sent to the server at all.
            param[0].Value = p_ChannelIDs ?? "";

            using (System.Data.SqlClient.SqlDataReader dr = SQL.ExecuteReader("", System.Data.CommandType.Text, SqlCommand, param))
            {
                if (dr.Read())
                {
                    p_Model = new ChannelModel();
                    DataHelper.FillModel(p_Model, dr);
                }

                dr.Close();
            }
        }

        /// <summary>
        /// Builds one article list for every template row with PageType 2 and Flag 0, the rows this
        /// handler reads, and names each list after the row's LableName.
        /// </summary>
        private void ChannelLists()
        {
            SqlParam param = new SqlParam();
            param.TableName = "Site_Template";
            param.ReturnFields = "ID,LableName, IdValues, ListNum, SelectItem, ShowTop, ShowElite, ShowHot,SelectChild";
            param.Orderfld = "id";
            param.PageIndex = 1;
            param.PageSize = int.MaxValue;
            param.Where = " where [PageType]=2 and Flag=0";
            DataTable table = SQL.GetList(param).Tables[0];
            // With no template rows p_List stays null, which BeforeProcess checks before setting
            // labels.
            if (table.Rows.Count > 0)
            {
                p_List = new List<ListModel>();
                List<ArticleModel> arts = null;
                ListModel ls = null;
                foreach (DataRow Row in table.Rows)
                {
                    ArticleModel Model = null;
                    arts = new List<ArticleModel>();
                    StringBuilder Strbuder = new StringBuilder();
                    Strbuder.Append(" select top ");
                    Strbuder.Append(Row["ListNum"]);
                    // SelectItem follows the count with nothing between, so its text must start
                    // with a space, and it must include ChannelID and id because the URL below
                    // reads them.
                    Strbuder.Append(Row["SelectItem"].ToString());
                    Strbuder.Append(" from Site_Article");
                    Strbuder.Append("  where Article_Status=1 ");
                    // SelectChild 1 takes the path as a prefix, any other number demands an exact
                    // path; a non-numeric value makes Convert.ToInt32 throw.
                    if (Convert.ToInt32(Row["SelectChild"].ToString()) == 1)
                    {
                        Strbuder.Append(" and Channel_Path like '");
                        // An IdValues of "0" means the current channel path; any other value is
                        // used as the path itself.
                        if (Row["IdValues"].ToString() == "0")
                            Strbuder.Append(SqlSafe(p_ChannelIDs));
                        else
                            Strbuder.Append(Row["IdValues"].ToString());
                        Strbuder.Append("%'");
                    }
                    else
                    {
                        Strbuder.Append(" and Channel_Path = '");
                        if (Row["IdValues"].ToString() == "0")
                            Strbuder.Append(SqlSafe(p_ChannelIDs));
                        else
                            Strbuder.Append(Row["IdValues"].ToString());
                        Strbuder.Append("'");
                    }
                    if (Row["ShowTop"].ToString() == "1")
                    {
                        Strbuder.Append(" and Article_IsOnTop=1");
                    }
                    if (Row["ShowElite"].ToString() == "1")
                    {
                        Strbuder.Append(" and Article_IsElite=1");
                    }
                    // ShowHot sorts by hit count, otherwise by id; either way the trailing desc
                    // puts the largest first.
                    if (Row["ShowHot"].ToString() == "1")
                        Strbuder.Append(" order by Article_Hits");
                    else
                        Strbuder.Append(" order by id");
                    Strbuder.Append(" desc");

                    using (System.Data.SqlClient.SqlDataReader dr = SQL.ExecuteReader("", System.Data.CommandType.Text, Strbuder.ToString()))
                    {
                        while (dr.Read())
                        {
                            Model = new ArticleModel();
                            DataHelper.FillModel(Model, dr);
                            Model.Url = "/html/" + dr["ChannelID"] + "/Show_" + dr["id"] + ".htm";
                            arts.Add(Model);
                        }

                        dr.Close();
                    }

                    ls = new ListModel();
                    ls.ArtList = arts;
                    ls.LblName = Row["LableName"].ToString();
                    p_List.Add(ls);

                }
            }

        }

        /// <summary>
        /// Each SetValue follows its load so the manager gets what that load produced; template
        /// labels come last and are set under names taken from the database.
        /// </summary>
        public void BeforeProcess(TemplateManager manager)
        {
            LoadSystem();
            manager.SetValue("site", Sys);
            LoadChannel();
            manager.SetValue("channel", p_Model);
            Lists();
            manager.SetValue("list", ListArts);
            ChannelLists();
            if (p_List != null)
            {
                for (int i = 0; i < p_List.Count; i++)
                {
                    manager.SetValue(p_List[i].LblName, p_List[i].ArtList);
                }
            }
        }

        public void AfterProcess(TemplateManager manager)
        {
            
        }
    }
}
