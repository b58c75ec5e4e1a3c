/*
 * Reads and writes rows of Site_SinglePage, each holding PageName, PageFile and PageTemplate,
 * using parameterised SQL run through the pellazo toolkit. Add, UpDate and Delete follow the same
 * pattern of building the text, binding parameters by index and executing, and Add returns the new
 * Id. GetModel uses a data reader and hands the row to DataHelper.FillModel instead of mapping
 * columns by hand.
 */
using System.Data;
using System.Data.SqlClient;
using System.Text;
namespace Site.Data.DAL{
	/// <summary>
	/// 数据访问类:Site_SinglePage
	/// </summary>
	public class Site_SinglePage
	{
		/// <summary>
		/// Read from the "MsSql" app setting at construction; each instance keeps its own copy and
		/// no method changes it.
		/// </summary>
		private string Connection=string.Empty;
		public Site_SinglePage()
		{Connection=System.Configuration.ConfigurationManager.AppSettings["MsSql"];}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Site.Data.Model.Site_SinglePage model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Site_SinglePage(");
			strSql.Append("PageName,PageFile,PageTemplate)");
			strSql.Append(" values (");
			strSql.Append("@PageName,@PageFile,@PageTemplate)");
			// ExecuteScalar reads the identity result, so Add returns the new Id.
			strSql.Append(";select @@IDENTITY");
			// All three values are bound as varchar with a size of 50.
			SqlParameter[] parameters = {
					new SqlParameter("@PageName", SqlDbType.VarChar,50),
					new SqlParameter("@PageFile", SqlDbType.VarChar,50),
					new SqlParameter("@PageTemplate", SqlDbType.VarChar,50)};
			parameters[0].Value = model.PageName;
			parameters[1].Value = model.PageFile;
			parameters[2].Value = model.PageTemplate;
			return System.Convert.ToInt32(pellazo.Toolkit.Data.SQL.ExecuteScalar(Connection,CommandType.Text,strSql.ToString(),parameters));
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int UpDate(Site.Data.Model.Site_SinglePage model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Site_SinglePage set ");
			strSql.Append("PageName=@PageName,");
			strSql.Append("PageFile=@PageFile,");
			strSql.Append("PageTemplate=@PageTemplate");
			strSql.Append(" where Id=@Id ");
			// @Id is bound first, so the page fields sit one index later than in Add; the Id only
			// chooses the row and is never itself updated.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@PageName", SqlDbType.VarChar,50),
					new SqlParameter("@PageFile", SqlDbType.VarChar,50),
					new SqlParameter("@PageTemplate", SqlDbType.VarChar,50)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.PageName;
			parameters[2].Value = model.PageFile;
			parameters[3].Value = model.PageTemplate;
			 return pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection,CommandType.Text,strSql.ToString(),parameters);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int Id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete Site_SinglePage ");
			strSql.Append(" where Id=@Id");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
			parameters[0].Value = Id;
			
			// Deleting an Id that does not exist matches no row and raises no SQL error.
			return pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection,CommandType.Text,strSql.ToString(),parameters);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Site.Data.Model.Site_SinglePage GetModel(int Id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id, PageName, PageFile, PageTemplate from  Site_SinglePage");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
			parameters[0].Value = Id;
			
			// Stays null unless the reader yields a row, so a missing Id returns null.
			Site.Data.Model.Site_SinglePage model=null;
			// The using block disposes the reader even if FillModel throws; only the first row is
			// read and any further rows are ignored.
			using (SqlDataReader dr=pellazo.Toolkit.Data.SQL.ExecuteReader(Connection,CommandType.Text,strSql.ToString(),parameters))
			{
				if(dr.Read())
				{		
					model=new Site.Data.Model.Site_SinglePage();
					// FillModel gets the reader on that row, and the select lists only Id,
					// PageName, PageFile and PageTemplate, so those are the only columns it can
					// see.
					pellazo.Toolkit.Data.DataHelper.FillModel(model,dr);
					
				}  dr.Close();
			}
			return model;
		}
		#endregion  BasicMethod
	}
}
