/*
 * Reads and writes collection sites in Site_Collect_Site and replacement rules in
 * Site_Collect_Rule through the SQL helper, using the connection string under the MsSql app
 * setting. The column lists Step1, Step2 and Step4 drive both Insert and Update. Each name becomes
 * a column in the generated SQL and an @-parameter, and Parameters reads that parameter's value by
 * reflection from the model property of the same name. Adding a site column therefore means
 * appending its name to one list and giving the model a matching public property. Rule methods
 * build their parameters by hand through RuleParameters instead.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using pellazo.Toolkit.Data;

namespace Site.Data.DAL
{
    /// <summary>
    /// 数据访问类:Collect_Site (采集站点 Site_Collect_Site 与替换规则 Site_Collect_Rule)
    /// </summary>
    public class Collect_Site
    {
        /// <summary>
        /// Filled once per instance from the MsSql app setting, the same key SiteInstall writes
        /// into web.config; every query in this class uses it.
        /// </summary>
        private string Connection = string.Empty;
        // The wizard saves a site in steps: Add1/UpDate1 the site itself, UpDate2 its list pages,
        // UpDate4 its article pages and gathering options; Add/UpDate write them all.
        private const string Step1 = "SiteID,SiteName,objURL,Encode,OtherPara,MaxNum,ChannelID";
        private const string Step2 = "ListSetting,LinkSetting,OtherType,OtherPageSetting,StartPageNum,EndPageNum";
        private const string Step4 = "PagebodySetting,PageTitleSetting,OtherNewsType,OtherNewsPageSetting,AuthorSetting,SourceSetting,AddDateSetting,IsAutoCollect,CollectDate,TextTF,SaveRemotePic,Audit,IsStyle,IsDIV,IsA,IsClass,IsFont,IsSpan,IsObject,IsIFrame,IsScript,IsReverse,IsAutoPicNews,HandSetAuthor,HandSetSource,HandSetAddDate";
        /// <summary>
        /// 39 names in all (7 + 6 + 26). They are split on commas and used verbatim as column and
        /// parameter names, so they must carry no spaces, and each must match a public model
        /// property, ignoring case. GetModel, GetList, GetSite and CopySite all read or copy this
        /// same list.
        /// </summary>
        private const string AllColumns = Step1 + "," + Step2 + "," + Step4;

        public Collect_Site()
        {
            Connection = System.Configuration.ConfigurationManager.AppSettings["MsSql"];
        }

        #region  BasicMethod
        /// <summary>
        /// Writes every column in one insert and returns the new row's ID; Add1 writes only the
        /// first step's columns, and the rest are then set by UpDate2 and UpDate4 on that ID.
        /// </summary>
        public int Add(Site.Data.Model.Collect_Site model)
        {
            return Insert(AllColumns, model);
        }

        public int Add1(Site.Data.Model.Collect_Site model)
        {
            return Insert(Step1, model);
        }

        /// <summary>
        /// Each UpDate variant changes only its own column list on the row whose ID is model.ID;
        /// columns outside that list keep their stored values.
        /// </summary>
        public void UpDate(Site.Data.Model.Collect_Site model)
        {
            Update(AllColumns, model);
        }

        public void UpDate1(Site.Data.Model.Collect_Site model)
        {
            Update(Step1, model);
        }

        public void UpDate2(Site.Data.Model.Collect_Site model)
        {
            Update(Step2, model);
        }

        public void UpDate4(Site.Data.Model.Collect_Site model)
        {
            Update(Step4, model);
        }

        /// <summary>
        /// Only the site row is removed; rules whose AppSites list this ID are not changed.
        /// </summary>
        public void Delete(int ID)
        {
            SqlParameter[] parameters = { new SqlParameter("@ID", SqlDbType.Int, 4) };
            parameters[0].Value = ID;
            SQL.ExecuteNonQuery(Connection, CommandType.Text, "delete Site_Collect_Site where ID=@ID", parameters);
        }

        /// <summary>
        /// Returns null when no row has this ID; otherwise DataHelper.FillModel fills the model
        /// from a reader that carries ID plus every column of AllColumns.
        /// </summary>
        public Site.Data.Model.Collect_Site GetModel(int ID)
        {
            SqlParameter[] parameters = { new SqlParameter("@ID", SqlDbType.Int, 4) };
            parameters[0].Value = ID;
            Site.Data.Model.Collect_Site model = null;
            using (SqlDataReader dr = SQL.ExecuteReader(Connection, CommandType.Text, "select ID," + AllColumns + " from Site_Collect_Site where ID=@ID", parameters))
            {
                if (dr.Read())
                {
                    model = new Site.Data.Model.Collect_Site();
                    DataHelper.FillModel(model, dr);
                }
                dr.Close();
            }
            return model;
        }

        public DataSet GetList(string strWhere, int statindex, int endindex, ref int RecordCount)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strSqlCount = new StringBuilder();
            strSqlCount.Append("select Count(-1) from [Site_Collect_Site]");
            strSql.Append("select ID," + AllColumns + " from [Site_Collect_Site]");
            // strWhere must not be null; pass an empty string for no filter. Otherwise it is
            // appended as SQL text after where, and the same clause goes into both the count and
            // the select, so RecordCount counts the rows being paged.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
                strSqlCount.Append(" where " + strWhere);
            }
            RecordCount = (int)SQL.ExecuteScalar(Connection, CommandType.Text, strSqlCount.ToString());
            return SQL.ExecuteDataset(Connection, CommandType.Text, strSql.ToString(), statindex, endindex, "Collect_Site");
        }

        public DataSet GetList(SqlParam qp, ref int RecordCount)
        {
            DataSet ds = SQL.GetList(qp);
            // Expects the DataSet from SQL.GetList to hold a second table whose first row has a
            // RecordCount column; the DataSet is returned whole.
            RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0]["RecordCount"]);
            return ds;
        }
        #endregion  BasicMethod

        #region  ExtensionMethod
        /// <summary>
        /// 复制站点, 返回新站点ID
        /// </summary>
        public int CopySite(int id)
        {
            SqlParameter[] parameters = { new SqlParameter("@ID", SqlDbType.Int, 4) };
            parameters[0].Value = id;
            // Copies every column but ID from the source row into a new row in one statement, so
            // the database assigns the new ID that select @@IDENTITY returns. The copy keeps the
            // same SiteName and objURL.
            string strSql = "insert into Site_Collect_Site(" + AllColumns + ") select " + AllColumns + " from Site_Collect_Site where ID=@ID;select @@IDENTITY";
            return Convert.ToInt32(SQL.ExecuteScalar(Connection, CommandType.Text, strSql, parameters));
        }

        public DataTable GetSite(int ID)
        {
            SqlParameter[] parameters = { new SqlParameter("@ID", SqlDbType.Int, 4) };
            parameters[0].Value = ID;
            // Same query as GetModel, returned as a DataTable instead of a filled model.
            return SQL.ExecuteDataset(Connection, CommandType.Text, "select ID," + AllColumns + " from Site_Collect_Site where ID=@ID", 0, 0, "Site", parameters).Tables[0];
        }

        public DataTable SiteList()
        {
            return SQL.ExecuteDataset(Connection, CommandType.Text, "select ID,SiteName,objURL,ChannelID from Site_Collect_Site order by ID", 0, 0, "SiteList").Tables[0];
        }

        /// <summary>
        /// 替换规则; AppSites holds the ids of the sites it applies to, comma separated.
        /// </summary>
        public DataTable GetRule(int id)
        {
            SqlParameter[] parameters = { new SqlParameter("@ID", SqlDbType.Int, 4) };
            parameters[0].Value = id;
            return SQL.ExecuteDataset(Connection, CommandType.Text, "select ID,RuleName,OldString,NewString,AppSites,IgnoreCase from Site_Collect_Rule where ID=@ID", 0, 0, "Rule", parameters).Tables[0];
        }

        public int RuleAdd(string Name, string OldStr, string NewStr, int[] AppSites, bool IgnoreCase)
        {
            string strSql = "insert into Site_Collect_Rule(RuleName,OldString,NewString,AppSites,IgnoreCase) values (@RuleName,@OldString,@NewString,@AppSites,@IgnoreCase);select @@IDENTITY";
            // Returns the new rule's ID from select @@IDENTITY.
            return Convert.ToInt32(SQL.ExecuteScalar(Connection, CommandType.Text, strSql, RuleParameters(0, Name, OldStr, NewStr, AppSites, IgnoreCase)));
        }

        public void RuleUpdate(int RuleID, string Name, string OldStr, string NewStr, int[] AppSites, bool IgnoreCase)
        {
            string strSql = "update Site_Collect_Rule set RuleName=@RuleName,OldString=@OldString,NewString=@NewString,AppSites=@AppSites,IgnoreCase=@IgnoreCase where ID=@ID";
            // Overwrites all five fields of rule RuleID; a null AppSites stores an empty list, so
            // the rule then names no site.
            SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql, RuleParameters(RuleID, Name, OldStr, NewStr, AppSites, IgnoreCase));
        }

        public void RuleDelete(int id)
        {
            SqlParameter[] parameters = { new SqlParameter("@ID", SqlDbType.Int, 4) };
            parameters[0].Value = id;
            SQL.ExecuteNonQuery(Connection, CommandType.Text, "delete Site_Collect_Rule where ID=@ID", parameters);
        }
        #endregion  ExtensionMethod

        private int Insert(string columns, Site.Data.Model.Collect_Site model)
        {
            // Example: columns "SiteID,SiteName" give insert into
            // Site_Collect_Site(SiteID,SiteName) values (@SiteID,@SiteName);select @@IDENTITY, and
            // Parameters supplies @SiteID and @SiteName in that order.
            string strSql = "insert into Site_Collect_Site(" + columns + ") values (@" + columns.Replace(",", ",@") + ");select @@IDENTITY";
            return Convert.ToInt32(SQL.ExecuteScalar(Connection, CommandType.Text, strSql, Parameters(columns, model)));
        }

        private void Update(string columns, Site.Data.Model.Collect_Site model)
        {
            StringBuilder strSql = new StringBuilder("update Site_Collect_Site set ");
            foreach (string column in columns.Split(','))
                strSql.Append(column + "=@" + column + ",");
            // Drops the comma left after the last assignment. For example, "set
            // SiteName=@SiteName,objURL=@objURL," ends in "objURL=@objURL" before the where
            // clause.
            strSql.Length--;
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = Parameters(columns, model);
            // Array.Resize makes the array one longer so that @ID, valued from model.ID, goes
            // last. ID is in no column list, so an update never changes it.
            Array.Resize(ref parameters, parameters.Length + 1);
            parameters[parameters.Length - 1] = new SqlParameter("@ID", model.ID);
            SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// One parameter per column, valued from the model property of that name.
        /// </summary>
        private static SqlParameter[] Parameters(string columns, Site.Data.Model.Collect_Site model)
        {
            string[] names = columns.Split(',');
            SqlParameter[] parameters = new SqlParameter[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                // Case is ignored when matching a column name to a property. A name with no
                // matching public property leaves prop null, and the next line then throws.
                System.Reflection.PropertyInfo prop = typeof(Site.Data.Model.Collect_Site).GetProperty(names[i], System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
                // string maps to NText, bool to Bit, and any other property type to Int.
                parameters[i] = new SqlParameter("@" + names[i], prop.PropertyType == typeof(string) ? SqlDbType.NText : prop.PropertyType == typeof(bool) ? SqlDbType.Bit : SqlDbType.Int);
                parameters[i].Value = prop.GetValue(model, null);
            }
            return parameters;
        }

        private static SqlParameter[] RuleParameters(int RuleID, string Name, string OldStr, string NewStr, int[] AppSites, bool IgnoreCase)
        {
            SqlParameter[] parameters = {
                    new SqlParameter("@ID", SqlDbType.Int,4),
                    new SqlParameter("@RuleName", SqlDbType.VarChar,50),
                    new SqlParameter("@OldString", SqlDbType.NText),
                    new SqlParameter("@NewString", SqlDbType.NText),
                    new SqlParameter("@AppSites", SqlDbType.VarChar,500),
                    new SqlParameter("@IgnoreCase", SqlDbType.Bit,1)};
            parameters[0].Value = RuleID;
            parameters[1].Value = Name;
            parameters[2].Value = OldStr;
            parameters[3].Value = NewStr;
            // Example: AppSites {3, 7, 12} is stored as "3,7,12"; null is stored as an empty
            // string.
            parameters[4].Value = AppSites == null ? "" : string.Join(",", Array.ConvertAll(AppSites, x => x.ToString()));
            parameters[5].Value = IgnoreCase;
            return parameters;
        }
    }
}
