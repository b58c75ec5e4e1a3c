/*
 * Reads and writes advertisement rows in the Site_Ads SQL Server table. It can insert a row and
 * return its new identity, overwrite a row by id, delete a row by id, load one row into a
 * Site.Data.Model.Ads, and add one to a row's show or click counter. Every method builds
 * parameterized T-SQL in a StringBuilder and fills an SqlParameter array by position. It then
 * hands the text, the parameters and the stored connection string to the static SQL helper. The
 * only state the methods share is that connection string, which the constructor sets, so they can
 * be called in any order on one instance.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using pellazo.Toolkit.Data;
using System.Data.Common;
using Site.Data.Model;
namespace Site.Data.DAL
{
    /// <summary>
    /// 数据访问类:Ads
    /// </summary>
    public class Ads
    {
        /// <summary>
        /// Connection string used by every method below; it is empty until the constructor runs,
        /// and null if the MsSql app setting does not exist.
        /// </summary>
        string Connection = string.Empty;

        public Ads()
        {
            // Each instance copies the MsSql appSettings value once, and every later call on this
            // instance uses that copy.
            Connection = System.Configuration.ConfigurationManager.AppSettings["MsSql"];
        }
        #region  BasicMethod
        #region  ExtensionMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Site.Data.Model.Ads model)
        {
            // The INSERT lists 21 columns; id and Ads_AddTime are not among them, so the table
            // itself supplies those two values.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Site_Ads(");
            strSql.Append("ClassID,Ads_Title,Ads_Type,Ads_LeftPic,Ads_RightPic,Ads_Url,Ads_UserName,Ads_Contact,Ads_Power,Ads_OverTime,Ads_State,Ads_HitMax,Ads_ViewMax,Ads_ClickNum,Ads_ShowNum,Ads_Open,Ads_Content,Ads_Remark,Ads_IsPic,Ads_Speed,Ads_Direction)");
            strSql.Append(" values (");
            strSql.Append("@ClassID,@Ads_Title,@Ads_Type,@Ads_LeftPic,@Ads_RightPic,@Ads_Url,@Ads_UserName,@Ads_Contact,@Ads_Power,@Ads_OverTime,@Ads_State,@Ads_HitMax,@Ads_ViewMax,@Ads_ClickNum,@Ads_ShowNum,@Ads_Open,@Ads_Content,@Ads_Remark,@Ads_IsPic,@Ads_Speed,@Ads_Direction)");
            // The trailing SELECT runs in the same batch as the INSERT, so ExecuteScalar receives
            // the identity just generated in this session, which is read back as the new row's id.
            strSql.Append(";select @@IDENTITY");
            // Parameters are matched to the SQL by name but filled below by array position, so
            // entry n here must be the one set through parameters[n]. Adding a column means
            // changing the column list, the values list, this array and the assignments together.
            // The declared sizes cap the length of each text value sent.
            SqlParameter[] parameters = {
					new SqlParameter("@ClassID", SqlDbType.Int,4),
					new SqlParameter("@Ads_Title", SqlDbType.VarChar,50),
					new SqlParameter("@Ads_Type", SqlDbType.VarChar,50),
					new SqlParameter("@Ads_LeftPic", SqlDbType.VarChar,256),
					new SqlParameter("@Ads_RightPic", SqlDbType.VarChar,256),
					new SqlParameter("@Ads_Url", SqlDbType.VarChar,256),
					new SqlParameter("@Ads_UserName", SqlDbType.VarChar,50),
					new SqlParameter("@Ads_Contact", SqlDbType.VarChar,50),
					new SqlParameter("@Ads_Power", SqlDbType.Int,4),
					new SqlParameter("@Ads_OverTime", SqlDbType.DateTime),
					new SqlParameter("@Ads_State", SqlDbType.Int,4),
					new SqlParameter("@Ads_HitMax", SqlDbType.Int,4),
					new SqlParameter("@Ads_ViewMax", SqlDbType.Int,4),
					new SqlParameter("@Ads_ClickNum", SqlDbType.Int,4),
					new SqlParameter("@Ads_ShowNum", SqlDbType.Int,4),
					new SqlParameter("@Ads_Open", SqlDbType.VarChar,50),
					new SqlParameter("@Ads_Content", SqlDbType.VarChar,2048),
					new SqlParameter("@Ads_Remark", SqlDbType.VarChar,2048),
					new SqlParameter("@Ads_IsPic", SqlDbType.Bit,1),
					new SqlParameter("@Ads_Speed", SqlDbType.Int,4),
					new SqlParameter("@Ads_Direction", SqlDbType.VarChar,50)};
            parameters[0].Value = model.ClassID;
            parameters[1].Value = model.Ads_Title;
            parameters[2].Value = model.Ads_Type;
            parameters[3].Value = model.Ads_LeftPic;
            parameters[4].Value = model.Ads_RightPic;
            parameters[5].Value = model.Ads_Url;
            parameters[6].Value = model.Ads_UserName;
            parameters[7].Value = model.Ads_Contact;
            parameters[8].Value = model.Ads_Power;
            parameters[9].Value = model.Ads_OverTime;
            parameters[10].Value = model.Ads_State;
            parameters[11].Value = model.Ads_HitMax;
            parameters[12].Value = model.Ads_ViewMax;
            parameters[13].Value = model.Ads_ClickNum;
            parameters[14].Value = model.Ads_ShowNum;
            parameters[15].Value = model.Ads_Open;
            parameters[16].Value = model.Ads_Content;
            parameters[17].Value = model.Ads_Remark;
            parameters[18].Value = model.Ads_IsPic;
            parameters[19].Value = model.Ads_Speed;
            parameters[20].Value = model.Ads_Direction;
            // The helper is given the connection string, CommandType.Text, the two-statement batch
            // and the parameters, and its result is treated as the identity from the trailing
            // SELECT.
            object obj = SQL.ExecuteScalar(Connection, CommandType.Text, strSql.ToString(), parameters);
            // An empty text form, which is what DBNull gives, maps to 0. Otherwise the value is
            // converted: @@IDENTITY arrives as a decimal, so 57 becomes the int 57 through
            // Convert.ToInt32.
            if (obj.ToString() == "")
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
        public int UpDate(Site.Data.Model.Ads model)
        {
            // Overwrites all 21 data columns of the row whose id matches, leaving id and
            // Ads_AddTime as they are. The helper's result for the statement is returned to the
            // caller unchanged.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Site_Ads set ");
            strSql.Append("ClassID=@ClassID,");
            strSql.Append("Ads_Title=@Ads_Title,");
            strSql.Append("Ads_Type=@Ads_Type,");
            strSql.Append("Ads_LeftPic=@Ads_LeftPic,");
            strSql.Append("Ads_RightPic=@Ads_RightPic,");
            strSql.Append("Ads_Url=@Ads_Url,");
            strSql.Append("Ads_UserName=@Ads_UserName,");
            strSql.Append("Ads_Contact=@Ads_Contact,");
            strSql.Append("Ads_Power=@Ads_Power,");
            strSql.Append("Ads_OverTime=@Ads_OverTime,");
            strSql.Append("Ads_State=@Ads_State,");
            strSql.Append("Ads_HitMax=@Ads_HitMax,");
            strSql.Append("Ads_ViewMax=@Ads_ViewMax,");
            strSql.Append("Ads_ClickNum=@Ads_ClickNum,");
            strSql.Append("Ads_ShowNum=@Ads_ShowNum,");
            strSql.Append("Ads_Open=@Ads_Open,");
            strSql.Append("Ads_Content=@Ads_Content,");
            strSql.Append("Ads_Remark=@Ads_Remark,");
            strSql.Append("Ads_IsPic=@Ads_IsPic,");
            strSql.Append("Ads_Speed=@Ads_Speed,");
            strSql.Append("Ads_Direction=@Ads_Direction");
            strSql.Append(" where id=@id ");
            // @id comes first here, so every other parameter sits one index higher than in Add.
            // For example, Ads_Title is parameters[2] here but parameters[1] in Add, and the
            // assignments below follow this shifted order.
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@ClassID", SqlDbType.Int,4),
					new SqlParameter("@Ads_Title", SqlDbType.VarChar,50),
					new SqlParameter("@Ads_Type", SqlDbType.VarChar,50),
					new SqlParameter("@Ads_LeftPic", SqlDbType.VarChar,256),
					new SqlParameter("@Ads_RightPic", SqlDbType.VarChar,256),
					new SqlParameter("@Ads_Url", SqlDbType.VarChar,256),
					new SqlParameter("@Ads_UserName", SqlDbType.VarChar,50),
					new SqlParameter("@Ads_Contact", SqlDbType.VarChar,50),
					new SqlParameter("@Ads_Power", SqlDbType.Int,4),
					new SqlParameter("@Ads_OverTime", SqlDbType.DateTime),
					new SqlParameter("@Ads_State", SqlDbType.Int,4),
					new SqlParameter("@Ads_HitMax", SqlDbType.Int,4),
					new SqlParameter("@Ads_ViewMax", SqlDbType.Int,4),
					new SqlParameter("@Ads_ClickNum", SqlDbType.Int,4),
					new SqlParameter("@Ads_ShowNum", SqlDbType.Int,4),
					new SqlParameter("@Ads_Open", SqlDbType.VarChar,50),
					new SqlParameter("@Ads_Content", SqlDbType.VarChar,2048),
					new SqlParameter("@Ads_Remark", SqlDbType.VarChar,2048),
					new SqlParameter("@Ads_IsPic", SqlDbType.Bit,1),
					new SqlParameter("@Ads_Speed", SqlDbType.Int,4),
					new SqlParameter("@Ads_Direction", SqlDbType.VarChar,50)};
            parameters[0].Value = model.Id;
            parameters[1].Value = model.ClassID;
            parameters[2].Value = model.Ads_Title;
            parameters[3].Value = model.Ads_Type;
            parameters[4].Value = model.Ads_LeftPic;
            parameters[5].Value = model.Ads_RightPic;
            parameters[6].Value = model.Ads_Url;
            parameters[7].Value = model.Ads_UserName;
            parameters[8].Value = model.Ads_Contact;
            parameters[9].Value = model.Ads_Power;
            parameters[10].Value = model.Ads_OverTime;
            parameters[11].Value = model.Ads_State;
            parameters[12].Value = model.Ads_HitMax;
            parameters[13].Value = model.Ads_ViewMax;
            parameters[14].Value = model.Ads_ClickNum;
            parameters[15].Value = model.Ads_ShowNum;
            parameters[16].Value = model.Ads_Open;
            parameters[17].Value = model.Ads_Content;
            parameters[18].Value = model.Ads_Remark;
            parameters[19].Value = model.Ads_IsPic;
            parameters[20].Value = model.Ads_Speed;
            parameters[21].Value = model.Ads_Direction;
            return SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
        }


        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int id)
        {
            // Removes the row whose id matches. T-SQL accepts DELETE without FROM, and an id with
            // no row simply matches nothing.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete Site_Ads ");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)
			};
            parameters[0].Value = id;
            return SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Site.Data.Model.Ads GetModel(int id)
        {
            // Selects 23 columns: the 21 that Add writes, plus id and Ads_AddTime.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id, ClassID, Ads_Title, Ads_Type, Ads_LeftPic, Ads_RightPic, Ads_Url, Ads_UserName, Ads_Contact, Ads_Power, Ads_OverTime, Ads_State, Ads_HitMax, Ads_ViewMax, Ads_ClickNum, Ads_ShowNum, Ads_Open, Ads_Content, Ads_Remark, Ads_IsPic, Ads_AddTime, Ads_Speed, Ads_Direction from  Site_Ads");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

            // The model is created before the query, but it is returned only when a row is found;
            // otherwise the method returns null, so callers must check for null.
            Model.Ads model = new Model.Ads();
            // The result table is named AdsTable, and only the first row of the first table is
            // read below.
            DataSet ds = SQL.ExecuteDataset(Connection, CommandType.Text, strSql.ToString(), 0, 0, "AdsTable", parameters);
            // Each non-text column is converted only when its string form is non-empty. A NULL
            // column, whose DBNull.ToString() is "", therefore leaves the model's default in
            // place. Text columns are copied as strings, so a NULL text column becomes "".
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.Id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ClassID"].ToString() != "")
                {
                    model.ClassID = int.Parse(ds.Tables[0].Rows[0]["ClassID"].ToString());
                }
                model.Ads_Title = ds.Tables[0].Rows[0]["Ads_Title"].ToString();
                model.Ads_Type = ds.Tables[0].Rows[0]["Ads_Type"].ToString();
                model.Ads_LeftPic = ds.Tables[0].Rows[0]["Ads_LeftPic"].ToString();
                model.Ads_RightPic = ds.Tables[0].Rows[0]["Ads_RightPic"].ToString();
                model.Ads_Url = ds.Tables[0].Rows[0]["Ads_Url"].ToString();
                model.Ads_UserName = ds.Tables[0].Rows[0]["Ads_UserName"].ToString();
                model.Ads_Contact = ds.Tables[0].Rows[0]["Ads_Contact"].ToString();
                if (ds.Tables[0].Rows[0]["Ads_Power"].ToString() != "")
                {
                    model.Ads_Power = int.Parse(ds.Tables[0].Rows[0]["Ads_Power"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Ads_OverTime"].ToString() != "")
                {
                    // DateTime.Parse reads back the text that DateTime.ToString just produced
                    // under the current culture. That default text has no fractional seconds, so
                    // they are not carried into the model.
                    model.Ads_OverTime = DateTime.Parse(ds.Tables[0].Rows[0]["Ads_OverTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Ads_State"].ToString() != "")
                {
                    model.Ads_State = int.Parse(ds.Tables[0].Rows[0]["Ads_State"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Ads_HitMax"].ToString() != "")
                {
                    model.Ads_HitMax = int.Parse(ds.Tables[0].Rows[0]["Ads_HitMax"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Ads_ViewMax"].ToString() != "")
                {
                    model.Ads_ViewMax = int.Parse(ds.Tables[0].Rows[0]["Ads_ViewMax"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Ads_ClickNum"].ToString() != "")
                {
                    model.Ads_ClickNum = int.Parse(ds.Tables[0].Rows[0]["Ads_ClickNum"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Ads_ShowNum"].ToString() != "")
                {
                    model.Ads_ShowNum = int.Parse(ds.Tables[0].Rows[0]["Ads_ShowNum"].ToString());
                }
                model.Ads_Open = ds.Tables[0].Rows[0]["Ads_Open"].ToString();
                model.Ads_Content = ds.Tables[0].Rows[0]["Ads_Content"].ToString();
                model.Ads_Remark = ds.Tables[0].Rows[0]["Ads_Remark"].ToString();
                if (ds.Tables[0].Rows[0]["Ads_IsPic"].ToString() != "")
                {
                    // A bit column arrives as a bool whose text is "True" or "False", and
                    // bool.Parse accepts both.
                    model.Ads_IsPic = bool.Parse(ds.Tables[0].Rows[0]["Ads_IsPic"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Ads_AddTime"].ToString() != "")
                {
                    // Ads_AddTime is read here even though Add and UpDate never write it.
                    model.Ads_AddTime = DateTime.Parse(ds.Tables[0].Rows[0]["Ads_AddTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Ads_Speed"].ToString() != "")
                {
                    model.Ads_Speed = int.Parse(ds.Tables[0].Rows[0]["Ads_Speed"].ToString());
                }
                model.Ads_Direction = ds.Tables[0].Rows[0]["Ads_Direction"].ToString();
                return model;
            }
            else
            {
                // No row has this id.
                return null;
            }
        }

        /// <summary>
        /// 更新查看量
        /// </summary>
        public void UpViewNum(int id)
        {
            // Adds one to Ads_ShowNum inside a single UPDATE, so the database reads and writes the
            // value in one statement and no separate read happens in C#. The helper's result is
            // discarded, so an id with no row gives the caller no signal.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Site_Ads set ");
            strSql.Append("Ads_ShowNum=Ads_ShowNum+1");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)
			};
            parameters[0].Value = id;
            SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 更新点击量
        /// </summary>
        public void UpClickNum(int id)
        {
            // Same pattern as UpViewNum but for Ads_ClickNum; for example, a row with 9 clicks
            // holds 10 after one call.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Site_Ads set ");
            strSql.Append("Ads_ClickNum=Ads_ClickNum+1");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)
			};
            parameters[0].Value = id;
            SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
        }
        #endregion  ExtensionMethod
        #endregion  BasicMethod
    }
}
