/*
 * Reads the active site record into Sys and provides text helpers shared by every page handler.
 * Sys stays null until LoadSystem runs, and also when no record has Site_Stat=1.
 */
using System;
using pellazo.Toolkit.Data;
using pellazo.Toolkit.Web;
using pellazo.Create.Entity;

namespace pellazo.Create
{
    public class Base
    {
        public SiteModel Sys = null;
      public  void LoadSystem()
        {
            // When several active records exist, the newest wins, because of top 1 with order by
            // id desc.
            string sqlString=@"select top 1 id as SiteId, SiteName, Domain, Logo, Banner, Icp, Copyright, Addr as Address, OnLinekf, Tel, Fax, Mp as Mobile, Email, MetaDescription, MetaKeywords, Title_Add as SubTitle  from  Site_SystemInfo where Site_Stat=1 order by id desc";
            using (System.Data.SqlClient.SqlDataReader dr = SQL.ExecuteReader("", System.Data.CommandType.Text, sqlString))
            {
                if (dr.Read())
                {
                    Sys = new SiteModel();
                    DataHelper.FillModel(Sys, dr);
                }

                dr.Close();
            }
        }
        public string Substring(string m_Title, int m_Lenght)
        {
            return StrBuilder.TitleCute(m_Title, m_Lenght);
        }
        public string DateFormat(object m_Date, int m_Type)
        {
            // The date goes through its string form before parsing, and the format type is passed
            // on as text.
            return  StrBuilder.FormatDate(Convert.ToDateTime(m_Date.ToString()), m_Type.ToString());
        }
        
    }
}
