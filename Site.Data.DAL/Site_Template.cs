/*
 * Reads and writes rows of Site_Template through parameterised SQL run by the pellazo toolkit,
 * each row carrying thirteen settings plus the ID key. Add inserts the settings and returns the
 * new ID, UpDate overwrites all of them for one ID, Delete removes a row, and GetModel reads one
 * row back. GetModel fills the model with DataHelper.FillModel from a data reader. Every method
 * binds its values by array index, so each column list, parameter array and assignment block must
 * keep the same order.
 */
using System.Data;
using System.Data.SqlClient;
using System.Text;
namespace Site.Data.DAL{
	/// <summary>
	/// 数据访问类:Site_Template
	/// </summary>
	public class Site_Template
	{
		/// <summary>
		/// Read from the "MsSql" app setting at construction; if the key is missing, AppSettings
		/// gives null for every call here.
		/// </summary>
		private string Connection=string.Empty;
		public Site_Template()
		{Connection=System.Configuration.ConfigurationManager.AppSettings["MsSql"];}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Site.Data.Model.Site_Template model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Site_Template(");
			// SQL pairs this column list with the values list by position, so adding or moving a
			// column means changing both lists in the same place.
			strSql.Append("TemplateName,LableName,IdValues,ListNum,SelectItem,SelectChild,ShowTop,ShowElite,ShowHot,Flag,Remake,PageType,ItemVal)");
			strSql.Append(" values (");
			strSql.Append("@TemplateName,@LableName,@IdValues,@ListNum,@SelectItem,@SelectChild,@ShowTop,@ShowElite,@ShowHot,@Flag,@Remake,@PageType,@ItemVal)");
			// The trailing select returns the new identity, which ExecuteScalar reads and Add
			// returns as the new ID.
			strSql.Append(";select @@IDENTITY");
			// Of the thirteen parameters, seven are Int (ListNum, SelectChild, ShowTop, ShowElite,
			// ShowHot, Flag, PageType) and six are varchar, with SelectItem sized 512, Remake 1024
			// and the others 50.
			SqlParameter[] parameters = {
					new SqlParameter("@TemplateName", SqlDbType.VarChar,50),
					new SqlParameter("@LableName", SqlDbType.VarChar,50),
					new SqlParameter("@IdValues", SqlDbType.VarChar,50),
					new SqlParameter("@ListNum", SqlDbType.Int,4),
					new SqlParameter("@SelectItem", SqlDbType.VarChar,512),
					new SqlParameter("@SelectChild", SqlDbType.Int,4),
					new SqlParameter("@ShowTop", SqlDbType.Int,4),
					new SqlParameter("@ShowElite", SqlDbType.Int,4),
					new SqlParameter("@ShowHot", SqlDbType.Int,4),
					new SqlParameter("@Flag", SqlDbType.Int,4),
					new SqlParameter("@Remake", SqlDbType.VarChar,1024),
					new SqlParameter("@PageType", SqlDbType.Int,4),
					new SqlParameter("@ItemVal", SqlDbType.VarChar,50)};
			// Indices 0 to 12 follow the array above; inserting a parameter means shifting every
			// later index here as well.
			parameters[0].Value = model.TemplateName;
			parameters[1].Value = model.LableName;
			parameters[2].Value = model.IdValues;
			parameters[3].Value = model.ListNum;
			parameters[4].Value = model.SelectItem;
			parameters[5].Value = model.SelectChild;
			parameters[6].Value = model.ShowTop;
			parameters[7].Value = model.ShowElite;
			parameters[8].Value = model.ShowHot;
			parameters[9].Value = model.Flag;
			parameters[10].Value = model.Remake;
			parameters[11].Value = model.PageType;
			parameters[12].Value = model.ItemVal;
			return System.Convert.ToInt32(pellazo.Toolkit.Data.SQL.ExecuteScalar(Connection,CommandType.Text,strSql.ToString(),parameters));
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void UpDate(Site.Data.Model.Site_Template model)
		{
			// UpDate returns nothing, so unlike Add and Delete its caller cannot tell whether a
			// row with that ID existed; this table's key is spelled ID, not Id.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Site_Template set ");
			strSql.Append("TemplateName=@TemplateName,");
			strSql.Append("LableName=@LableName,");
			strSql.Append("IdValues=@IdValues,");
			strSql.Append("ListNum=@ListNum,");
			strSql.Append("SelectItem=@SelectItem,");
			strSql.Append("SelectChild=@SelectChild,");
			strSql.Append("ShowTop=@ShowTop,");
			strSql.Append("ShowElite=@ShowElite,");
			strSql.Append("ShowHot=@ShowHot,");
			strSql.Append("Flag=@Flag,");
			strSql.Append("Remake=@Remake,");
			strSql.Append("PageType=@PageType,");
			strSql.Append("ItemVal=@ItemVal");
			strSql.Append(" where ID=@ID ");
			// @ID is at index 0, so each field's index is one higher than in Add, for example
			// TemplateName at 1 and ItemVal at 13.
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4),
					new SqlParameter("@TemplateName", SqlDbType.VarChar,50),
					new SqlParameter("@LableName", SqlDbType.VarChar,50),
					new SqlParameter("@IdValues", SqlDbType.VarChar,50),
					new SqlParameter("@ListNum", SqlDbType.Int,4),
					new SqlParameter("@SelectItem", SqlDbType.VarChar,512),
					new SqlParameter("@SelectChild", SqlDbType.Int,4),
					new SqlParameter("@ShowTop", SqlDbType.Int,4),
					new SqlParameter("@ShowElite", SqlDbType.Int,4),
					new SqlParameter("@ShowHot", SqlDbType.Int,4),
					new SqlParameter("@Flag", SqlDbType.Int,4),
					new SqlParameter("@Remake", SqlDbType.VarChar,1024),
					new SqlParameter("@PageType", SqlDbType.Int,4),
					new SqlParameter("@ItemVal", SqlDbType.VarChar,50)};
			parameters[0].Value = model.ID;
			parameters[1].Value = model.TemplateName;
			parameters[2].Value = model.LableName;
			parameters[3].Value = model.IdValues;
			parameters[4].Value = model.ListNum;
			parameters[5].Value = model.SelectItem;
			parameters[6].Value = model.SelectChild;
			parameters[7].Value = model.ShowTop;
			parameters[8].Value = model.ShowElite;
			parameters[9].Value = model.ShowHot;
			parameters[10].Value = model.Flag;
			parameters[11].Value = model.Remake;
			parameters[12].Value = model.PageType;
			parameters[13].Value = model.ItemVal;
			// The result of ExecuteNonQuery is discarded here.
			pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection,CommandType.Text,strSql.ToString(),parameters);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete Site_Template ");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;
			
			// Unlike UpDate, Delete passes ExecuteNonQuery's result back to the caller; an ID with
			// no row deletes nothing and raises no SQL error.
			return pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection,CommandType.Text,strSql.ToString(),parameters);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Site.Data.Model.Site_Template GetModel(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID, TemplateName, LableName, IdValues, ListNum, SelectItem, SelectChild, ShowTop, ShowElite, ShowHot, Flag, Remake, PageType, ItemVal from  Site_Template");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;
			
			// Stays null unless the reader yields a row, so a missing ID returns null.
			Site.Data.Model.Site_Template model=null;
			// The using block disposes the reader even if FillModel throws; only the first row is
			// read.
			using (SqlDataReader dr=pellazo.Toolkit.Data.SQL.ExecuteReader(Connection,CommandType.Text,strSql.ToString(),parameters))
			{
				if(dr.Read())
				{		
					model=new Site.Data.Model.Site_Template();
					// FillModel sees only the fourteen selected columns, ID plus the thirteen that
					// Add and UpDate write.
					pellazo.Toolkit.Data.DataHelper.FillModel(model,dr);
					
				}  dr.Close();
			}
			return model;
		}
		#endregion  BasicMethod
	}
}
