/*
 * Fills the template for the home page: the site record as "site", one article list per template
 * label of page type 1 under the label's name, and the link list as "link". The label lists take
 * their channel path only from each template row, since this page has no current channel. The link
 * list begins with a fixed entry ahead of the approved links from Site_Links.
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
    public class Default : Base, ITemplateHandler
    {
        /// <summary>
        /// Stays null when no PageType 1 template row exists; BeforeProcess then skips setting
        /// labels.
        /// </summary>
        private List<ListModel> p_List = null;
        private List<LinkModel> p_Link = null;
        public void BeforeProcess(TemplateManager manager)
        {
            LoadSystem();
            manager.SetValue("site", Sys);
            ChannelLists();
            if (p_List != null)
            {
                for (int i = 0; i < p_List.Count; i++)
                {
                    manager.SetValue(p_List[i].LblName , p_List[i].ArtList);
                }
            }
            Links();
            manager.SetValue("link", p_Link);
        }

        public void AfterProcess(TemplateManager manager)
        {
            
        }



        /// <summary>
        /// Builds the label lists from template rows with PageType 1 and Flag 0; SelectItem is
        /// appended right after the count, so it must bring its own leading space and the ChannelID
        /// and id columns read below.
        /// </summary>
        private void ChannelLists()
        {
            SqlParam param = new SqlParam();
            param.TableName = "Site_Template";
            param.ReturnFields = "ID,LableName, IdValues, ListNum, SelectItem, ShowTop, ShowElite, ShowHot,SelectChild";
            param.Orderfld = "id";
            param.PageIndex = 1;
            param.PageSize = int.MaxValue;
            param.Where = " where [PageType]=1 and Flag=0";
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
                    Strbuder.Append(Row["SelectItem"].ToString());
                    Strbuder.Append(" from Site_Article"); 
                    Strbuder.Append("  where Article_Status=1 ");
                    if (Convert.ToInt32(Row["SelectChild"].ToString()) == 1)
                    {
                        Strbuder.Append(" and Channel_Path like '");
                        // IdValues is used as given; with no current channel there is no "0"
                        // substitution here, so "0" is matched literally.
                        Strbuder.Append(Row["IdValues"]);
                        Strbuder.Append("%'");
                    }
                    else
                    {
                        Strbuder.Append(" and Channel_Path = '");
                        Strbuder.Append(Row["IdValues"]);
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

                    // An empty result still adds a ListModel, so the label is set to an empty
                    // list.
                    ls = new ListModel();
                    ls.ArtList = arts;
                    ls.LblName = Row["LableName"].ToString();
                    p_List.Add(ls);

                }
            }

        }




        /// <summary>
        /// Rebuilds p_Link on every call; the fixed entry is added before any database row so it
        /// comes first, followed by links with Links_IsPass=1 in the order the server returns them.
        /// </summary>
        public void Links()
        {
            LinkModel lk = null;
            p_Link = new List<LinkModel>();
            lk = new LinkModel();
            lk.Link = "http://www.cms-vendor.example";
            lk.LinkName = "VSCMS管理系统";
            p_Link.Add(lk);
            // Aliases LinkName, Link and Logo match the LinkModel property names filled by
            // FillModel.
            string SqlCommand = @"select Links_Name as LinkName,Links_Url as Link,Links_Logo as Logo from Site_Links where Links_IsPass=1";
            using (System.Data.SqlClient.SqlDataReader dr = SQL.ExecuteReader("", System.Data.CommandType.Text, SqlCommand))
            {
                while (dr.Read())
                {
                    lk = new LinkModel();
                    DataHelper.FillModel(lk, dr);
                    p_Link.Add(lk);
                }

                dr.Close();
            }
        }

    }
}
