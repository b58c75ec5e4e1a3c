/*
 * Updates and reads the site-wide settings stored in the Site_SystemInfo table, such as site
 * identity, contact details, mail server settings, page meta text and on/off flags. Two operations
 * exist: UpDate overwrites every column of the row matching model.Id, and GetModel loads the row
 * with the highest id. The constructor reads the connection string once from the MsSql app
 * setting, and both calls use it. UpDate binds each property to a named parameter by hand, while
 * GetModel leaves the row-to-model copy to DataHelper.FillModel.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Configuration;
using pellazo.Toolkit.Data;



namespace Site.Data.DAL
{
	/// <summary>
	/// 数据访问类:Site_SystemInfo
	/// </summary>
	public class Site_SystemInfo
	{
			
		//实例化数据库连接 
		string Connection = string.Empty;
		/// <summary>
		/// 实例化操作类，并指定数据库连接
		/// </summary>
		public Site_SystemInfo()
		{ 
            // A missing MsSql key leaves Connection null, and that null is passed to both helper
            // calls.
            Connection = ConfigurationManager.AppSettings["MsSql"];
		}
		
		   
		#region  BasicMethod

		/// <summary>
		/// 修改一条数据
		/// </summary>
		public int UpDate(Site.Data.Model.Site_SystemInfo model)
		{
			// All twenty-nine non-key columns are overwritten from the model, so to change one
			// setting a caller should load the current row with GetModel, edit it and pass it
			// back; otherwise unset properties are written as well. The where clause uses
			// lowercase @id, which is bound from parameters[0].
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Site_SystemInfo set ");
			strSql.Append("SiteName=@SiteName,");
			strSql.Append("Domain=@Domain,");
			strSql.Append("Logo=@Logo,");
			strSql.Append("Banner=@Banner,");
			strSql.Append("Icp=@Icp,");
			strSql.Append("Copyright=@Copyright,");
			strSql.Append("SkinPath=@SkinPath,");
			strSql.Append("Addr=@Addr,");
			strSql.Append("OnLinekf=@OnLinekf,");
			strSql.Append("OnOrOff=@OnOrOff,");
			strSql.Append("IsHtml=@IsHtml,");
			strSql.Append("Passport=@Passport,");
			strSql.Append("Tel=@Tel,");
			strSql.Append("Fax=@Fax,");
			strSql.Append("Mp=@Mp,");
			strSql.Append("Email=@Email,");
			strSql.Append("SMTPserver=@SMTPserver,");
			strSql.Append("SMTPport=@SMTPport,");
			strSql.Append("Emailuser=@Emailuser,");
			strSql.Append("Emailusername=@Emailusername,");
			strSql.Append("Emailuserpwd=@Emailuserpwd,");
			strSql.Append("MetaDescription=@MetaDescription,");
			strSql.Append("MetaKeywords=@MetaKeywords,");
			strSql.Append("Title_Add=@Title_Add,");
			strSql.Append("Site_Stat=@Site_Stat,");
			strSql.Append("Addtime=@Addtime,");
			strSql.Append("Isroot=@Isroot,");
			strSql.Append("WebDir=@WebDir,");
			strSql.Append("ApplicationsID=@ApplicationsID");
			strSql.Append(" where id=@id ");
			// The assignments below rely on array index: 0 is @id and 29 is @ApplicationsID.
			// OnOrOff, IsHtml and Isroot go as Bit, Site_Stat and ApplicationsID as Int, Addtime
			// as DateTime, and MetaDescription, MetaKeywords and Title_Add as Text.
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@SiteName", SqlDbType.VarChar,50),
					new SqlParameter("@Domain", SqlDbType.VarChar,50),
					new SqlParameter("@Logo", SqlDbType.VarChar,128),
					new SqlParameter("@Banner", SqlDbType.VarChar,256),
					new SqlParameter("@Icp", SqlDbType.VarChar,50),
					new SqlParameter("@Copyright", SqlDbType.VarChar,256),
					new SqlParameter("@SkinPath", SqlDbType.VarChar,50),
					new SqlParameter("@Addr", SqlDbType.VarChar,512),
					new SqlParameter("@OnLinekf", SqlDbType.VarChar,50),
					new SqlParameter("@OnOrOff", SqlDbType.Bit,1),
					new SqlParameter("@IsHtml", SqlDbType.Bit,1),
					new SqlParameter("@Passport", SqlDbType.VarChar,50),
					new SqlParameter("@Tel", SqlDbType.VarChar,50),
					new SqlParameter("@Fax", SqlDbType.VarChar,50),
					new SqlParameter("@Mp", SqlDbType.VarChar,50),
					new SqlParameter("@Email", SqlDbType.VarChar,50),
					new SqlParameter("@SMTPserver", SqlDbType.VarChar,50),
					new SqlParameter("@SMTPport", SqlDbType.VarChar,50),
					new SqlParameter("@Emailuser", SqlDbType.VarChar,50),
					new SqlParameter("@Emailusername", SqlDbType.VarChar,50),
					new SqlParameter("@Emailuserpwd", SqlDbType.VarChar,50),
					new SqlParameter("@MetaDescription", SqlDbType.Text,int.MaxValue),
					new SqlParameter("@MetaKeywords", SqlDbType.Text,int.MaxValue),
					new SqlParameter("@Title_Add", SqlDbType.Text,int.MaxValue),
					new SqlParameter("@Site_Stat", SqlDbType.Int,4),
					new SqlParameter("@Addtime", SqlDbType.DateTime),
					new SqlParameter("@Isroot", SqlDbType.Bit,1),
					new SqlParameter("@WebDir", SqlDbType.VarChar,50),
					new SqlParameter("@ApplicationsID", SqlDbType.Int,4)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.SiteName;
			parameters[2].Value = model.Domain;
			parameters[3].Value = model.Logo;
			parameters[4].Value = model.Banner;
			parameters[5].Value = model.Icp;
			parameters[6].Value = model.Copyright;
			parameters[7].Value = model.SkinPath;
			parameters[8].Value = model.Addr;
			parameters[9].Value = model.OnLinekf;
			parameters[10].Value = model.OnOrOff;
			parameters[11].Value = model.IsHtml;
			parameters[12].Value = model.Passport;
			parameters[13].Value = model.Tel;
			parameters[14].Value = model.Fax;
			parameters[15].Value = model.Mp;
			parameters[16].Value = model.Email;
			parameters[17].Value = model.SMTPserver;
			parameters[18].Value = model.SMTPport;
			parameters[19].Value = model.Emailuser;
			parameters[20].Value = model.Emailusername;
			parameters[21].Value = model.Emailuserpwd;
			parameters[22].Value = model.MetaDescription;
			parameters[23].Value = model.MetaKeywords;
			parameters[24].Value = model.Title_Add;
			parameters[25].Value = model.Site_Stat;
			parameters[26].Value = model.Addtime;
			parameters[27].Value = model.Isroot;
			parameters[28].Value = model.WebDir;
			parameters[29].Value = model.ApplicationsID;

            // Returns the integer SQL.ExecuteNonQuery yields; an id with no row means the update
            // changes nothing.
            return SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Site.Data.Model.Site_SystemInfo GetModel()
		{
			StringBuilder strSql=new StringBuilder();
			// Top 1 with order by id desc reads only the row with the largest id, so if several
			// settings rows exist, that one wins and the rest are ignored.
			strSql.Append("select top 1 Id, SiteName, Domain, Logo, Banner, Icp, Copyright, SkinPath, Addr, OnLinekf, OnOrOff, IsHtml, Passport, Tel, Fax, Mp, Email, SMTPserver, SMTPport, Emailuser, Emailusername, Emailuserpwd, MetaDescription, MetaKeywords, Title_Add, Site_Stat, Addtime, Isroot, WebDir, ApplicationsID from  Site_SystemInfo order by id desc");
			// model stays null when the table has no rows, and that null is what GetModel then
			// returns.
			Site.Data.Model.Site_SystemInfo model=null;

			// The using block disposes the reader after the single Read, whether or not a row was
			// found.
			using (SqlDataReader reader = SQL.ExecuteReader(Connection, CommandType.Text, strSql.ToString()))
			{
				if (reader.Read())
				{
					model=new Site.Data.Model.Site_SystemInfo();
                    // Copying columns onto properties is left to DataHelper.FillModel, so a column
                    // added to the select list reaches the model only through that helper.
                    DataHelper.FillModel(model, reader);
				}
			}
			return model;
		}

		#endregion  Method
	}
}
