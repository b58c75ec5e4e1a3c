/*
 * Fills the template for one article page, identified by a numeric channel id and article id.
 * BeforeProcess sets, in order, the site record as "site", the channel row with that id as
 * "channel" and the published article as "info". It then sets one article list per template label
 * of page type 3, each under its label name. Both ids are joined into the SQL text as numbers, and
 * the label lists match the channel id inside the dotted Channel_Path instead of comparing the
 * whole path.
 */
using System;
using System.Web;
using System.Text;
using pellazo.TemplateEngine;
using pellazo.Toolkit.Data;
using pellazo.Toolkit.Web;
using System.Collections.Generic;
using System.Data;
using pellazo.Create.Entity;

namespace pellazo.Create
{
    public class Content : Base, ITemplateHandler
    {
        /// <summary>
        /// Unlike Channel, which holds a path, this handler keeps the numeric Site_Channel id.
        /// </summary>
        private int p_ChannelID;
        private int p_ID;
        private ChannelModel p_Model = null;
        /// <summary>
        /// Stays null when no published article has the id, and is then handed to the template as
        /// null.
        /// </summary>
        private ArticleModel Article = null;
        private List<ListModel> p_List = null;
        public Content(int m_Channel, int m_ID)
        {
            p_ChannelID = m_Channel;
            p_ID = m_ID;
        }
        public void BeforeProcess(TemplateManager manager)
        {
            LoadSystem();
            manager.SetValue("site", Sys);
            LoadChannel();
            manager.SetValue("channel", p_Model);
            LoadArt();
            manager.SetValue("info", Article);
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

        private void LoadChannel()
        {
            // The channel is looked up by its numeric id, which is concatenated into the query
            // text.
            string SqlCommand = @"select Id, Fid, Channel_Title as [Title],Channel_Target as [Target],Channel_MetaKeywords as [MetaKeywords] , Channel_MetaDescription as [MetaDescription] from  Site_Channel where flag=0 and id =" + p_ChannelID;

            using (System.Data.SqlClient.SqlDataReader dr = SQL.ExecuteReader("", System.Data.CommandType.Text, SqlCommand))
            {
                if (dr.Read())
                {
                    p_Model = new ChannelModel();
                    DataHelper.FillModel(p_Model, dr);
                }

                dr.Close();
            }
        }

        private void LoadArt()
        {
            // Only articles with Article_Status=1 load; aliases such as [View] and [Date] match
            // the ArticleModel property names.
            string SqlCommand = @"select Id,ChannelID,Article_Title as [Title],Article_SubTitle as [SubTitle],Article_AuthorName as [Author] ,Article_Keyword as [Keywords],Article_Metakeywords as [Metakeywords], Article_Metadescription as [Metadescription],Article_Hits as [View],Article_Intro as [Intro],Article_Content as [Content],Article_TitlePicUrl as [TitlePic],Article_Addtime as [Date],Article_Source as [Source] from [Site_Article]  where id=" + p_ID + " and Article_Status=1";

            using (System.Data.SqlClient.SqlDataReader dr = SQL.ExecuteReader("", System.Data.CommandType.Text, SqlCommand))
            {
                if (dr.Read())
                {
                    Article = new ArticleModel();
                    DataHelper.FillModel(Article, dr);
                    // HtmlDecode turns entity text such as &lt;p&gt; back into markup, replacing
                    // whatever FillModel put in Content.
                    Article.Content = HttpUtility.HtmlDecode(dr["content"].ToString());
                    Article.Url = "/html/" + dr["ChannelID"] + "/Show_" + dr["id"] + ".htm";
                }
                dr.Close();
            }
        }

        /// <summary>
        /// Same label-list build as the channel page, but for PageType 3, and matching the channel
        /// id within the dotted path instead of by path prefix.
        /// </summary>
        private void ChannelLists()
        {
            SqlParam param = new SqlParam();
            param.TableName = "Site_Template";
            param.ReturnFields = "ID,LableName, IdValues, ListNum, SelectItem, ShowTop, ShowElite, ShowHot,SelectChild";
            param.Orderfld = "id";
            param.PageIndex = 1;
            param.PageSize = int.MaxValue;
            param.Where = " where [PageType]=3 and Flag=0";
            DataTable table = SQL.GetList(param).Tables[0];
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
                    // SelectItem is appended straight after the count, so it must begin with a
                    // space and include ChannelID and id for the URL built below.
                    Strbuder.Append(Row["SelectItem"].ToString());
                    Strbuder.Append(" from Site_Article");
                    Strbuder.Append("  where Article_Status=1 ");
                    if (Convert.ToInt32(Row["SelectChild"].ToString()) == 1)
                    {
                        // The id must stand in the path as a whole part between dots, so channel
                        // 12 and its children match, but not a path holding 120.
                        Strbuder.Append(" and '.'+Channel_Path+'.' like '%.");
                        // IdValues "0" stands for the current channel id; other values go in as
                        // stored, so id 12 with child selection yields '.'+Channel_Path+'.' like
                        // '%.12.%'.
                        if (Row["IdValues"].ToString() == "0")
                            Strbuder.Append(p_ChannelID);
                        else
                            Strbuder.Append(Row["IdValues"].ToString());
                        Strbuder.Append(".%'");
                    }
                    else
                    {
                        // Without child selection the path must end in the id, so only that
                        // channel itself matches.
                        Strbuder.Append(" and '.'+Channel_Path like '%.");
                        if (Row["IdValues"].ToString() == "0")
                            Strbuder.Append(p_ChannelID);
                        else
                            Strbuder.Append(Row["IdValues"].ToString());
                        Strbuder.Append("'");
                    }
                    // ShowTop and ShowElite each add a filter, so setting both keeps only articles
                    // that are top and elite at once.
                    if (Row["ShowTop"].ToString() == "1")
                    {
                        Strbuder.Append(" and Article_IsOnTop=1");
                    }
                    if (Row["ShowElite"].ToString() == "1")
                    {
                        Strbuder.Append(" and Article_IsElite=1");
                    }
                    // Hot lists sort by hits, others by id, both descending.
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

                    // Each template row yields one ListModel even when no article matches, so its
                    // label is set, possibly to an empty list.
                    ls = new ListModel();
                    ls.ArtList = arts;
                    ls.LblName = Row["LableName"].ToString();
                    p_List.Add(ls);

                }
            }

        }
    }
}
