/*
 * Stores and queries IP address ranges in the Site_IP table, each row keeping a start and an end
 * address both as text and as a numeric value, plus an on/off flag. The methods build SQL text or
 * call a paging stored procedure, and run it through the shared SQL helper with the connection
 * string read in the constructor. Add, UpDate, Delete and GetModel work on one row by id. The two
 * GetList overloads return rows along with a total count through a ref argument. ValidateIpByValue
 * tests whether a numeric address falls inside an enabled range.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Site.Data.DAL
{ 
	/// <summary>
	/// 数据访问类:LockIP_IP
	/// </summary>
	public class LockIP_IP
	{

        /// <summary>
        /// Connection string shared by every query in this class; the constructor replaces this
        /// empty initial value.
        /// </summary>
        string Connection = string.Empty;
        public LockIP_IP()
        {
            // Read from the MsSql app setting; if that key is absent, Connection becomes null.
            Connection = System.Configuration.ConfigurationManager.AppSettings["MsSql"];
        }			
	
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(Site.Data.Model.LockIP_IP model)
		{
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("insert into Site_IP(");
			strSql.Append("Content,StartIP,StartIPValue,EndIP,EndIPValue,Off_On)");
			strSql.Append(" values (");
			strSql.Append("@Content,@StartIP,@StartIPValue,@EndIP,@EndIPValue,@Off_On)");
			// Running select @@IDENTITY in the same batch makes the scalar result the identity
			// produced by this insert, which Convert.ToInt32 turns into the returned id.
			strSql.Append(";select @@IDENTITY");
			// The array order must match the index assignments below: the text fields are
			// varchar(50), the two range values are bigint and the flag is a bit.
			SqlParameter[] parameters = {
					new SqlParameter("@Content", SqlDbType.VarChar,50),
					new SqlParameter("@StartIP", SqlDbType.VarChar,50),
					new SqlParameter("@StartIPValue", SqlDbType.BigInt,8),
					new SqlParameter("@EndIP", SqlDbType.VarChar,50),
					new SqlParameter("@EndIPValue", SqlDbType.BigInt,8),
					new SqlParameter("@Off_On", SqlDbType.Bit,1)};
			parameters[0].Value = model.Content;
			parameters[1].Value = model.StartIP;
			parameters[2].Value = model.StartIPValue;
			parameters[3].Value = model.EndIP;
			parameters[4].Value = model.EndIPValue;
			parameters[5].Value = model.Off_On;
            return Convert.ToInt32(pellazo.Toolkit.Data.SQL.ExecuteScalar(Connection, CommandType.Text, strSql.ToString(), parameters));
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int UpDate(Site.Data.Model.LockIP_IP model)
		{
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("update Site_IP set ");
			strSql.Append("Content=@Content,");
			strSql.Append("StartIP=@StartIP,");
			strSql.Append("StartIPValue=@StartIPValue,");
			strSql.Append("EndIP=@EndIP,");
			strSql.Append("EndIPValue=@EndIPValue,");
			strSql.Append("Off_On=@Off_On ");
			strSql.Append(" where id=@id ");
			// @id is element 0 here, so every other field sits one index later than in Add; keep
			// the array and the assignments in step when adding a column.
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@Content", SqlDbType.VarChar,50),
					new SqlParameter("@StartIP", SqlDbType.VarChar,50),
					new SqlParameter("@StartIPValue", SqlDbType.BigInt,8),
					new SqlParameter("@EndIP", SqlDbType.VarChar,50),
					new SqlParameter("@EndIPValue", SqlDbType.BigInt,8),
					new SqlParameter("@Off_On", SqlDbType.Bit,1)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.Content;
			parameters[2].Value = model.StartIP;
			parameters[3].Value = model.StartIPValue;
			parameters[4].Value = model.EndIP;
			parameters[5].Value = model.EndIPValue;
			parameters[6].Value = model.Off_On;
            return pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int  Delete(int id)
		{
			
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("delete Site_IP ");
			strSql.Append(" where id=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;
            return pellazo.Toolkit.Data.SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
        }


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Site.Data.Model.LockIP_IP GetModel(int id)
		{
			
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("select id, Content, StartIP, StartIPValue, EndIP, EndIPValue, Off_On from  Site_IP");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

            Site.Data.Model.LockIP_IP model = new Site.Data.Model.LockIP_IP();
            // The 0, 0 arguments fill the same slots that GetList uses for its start and end
            // indexes.
            DataSet ds = pellazo.Toolkit.Data.SQL.ExecuteDataset(Connection, CommandType.Text, strSql.ToString(), 0, 0, "LockIP_IPTable", parameters);
			// When no row matches, the method returns null rather than an empty model, so callers
			// must check for null.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A DBNull column prints as an empty string, so each guarded parse is skipped for
				// nulls and that property keeps its default, while text columns simply become
				// empty strings.
				if(ds.Tables[0].Rows[0]["id"].ToString()!="")
				{
					model.Id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
				}
				model.Content=ds.Tables[0].Rows[0]["Content"].ToString();
				model.StartIP=ds.Tables[0].Rows[0]["StartIP"].ToString();
				if(ds.Tables[0].Rows[0]["StartIPValue"].ToString()!="")
				{
					// The bigint column is parsed as uint, so a stored value outside 0 to
					// 4294967295 makes uint.Parse throw.
					model.StartIPValue=uint.Parse(ds.Tables[0].Rows[0]["StartIPValue"].ToString());
				}
				model.EndIP=ds.Tables[0].Rows[0]["EndIP"].ToString();
				if(ds.Tables[0].Rows[0]["EndIPValue"].ToString()!="")
				{
					model.EndIPValue=uint.Parse(ds.Tables[0].Rows[0]["EndIPValue"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Off_On"].ToString()!="")
				{
					// A bit column prints as True or False, which bool.Parse accepts.
					model.Off_On=bool.Parse(ds.Tables[0].Rows[0]["Off_On"].ToString());
				}
				return model;
			}
			else
			{
				return null;
			}
		}
	
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public DataSet GetList(string strWhere, int statindex, int endindex, ref int RecordCount)
		{
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			System.Text.StringBuilder strSqlCount = new System.Text.StringBuilder();
            // The count query and the row query receive the same where text, so RecordCount covers
            // the whole filtered set and not just the rows returned.
            strSqlCount.Append("select  Count(-1) from [Site_IP]");
            strSql.Append("select  id,Content,StartIP,StartIPValue,EndIP,EndIPValue,Off_On ");
			strSql.Append(" FROM [Site_IP] ");
            // strWhere must not be null because Trim is called on it; blank or whitespace-only
            // text means no filter, and any other text is appended to both queries as given.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where "+strWhere);
                strSqlCount.Append(" where " + strWhere);
            }
            // The count is fetched in its own call before the rows; COUNT yields an int, so the
            // unboxing cast holds.
            RecordCount = (int)pellazo.Toolkit.Data.SQL.ExecuteScalar(Connection, CommandType.Text, strSqlCount.ToString());
            return pellazo.Toolkit.Data.SQL.ExecuteDataset(Connection, CommandType.Text, strSql.ToString(), statindex, endindex, "LockIP_IP");
		}


        #region 分页方法

        /// <summary>
		/// 数据表分页查询 (使用SP，返回值，参数化表名，参数化要返回的字段，参数化查询条件，参数化主键，参数化当前页数，参数化每页的记录数，参数化总页数，参数化排序字段，升序还是降序)
		/// </summary>
        public DataSet GetList(pellazo.Toolkit.Data.SqlParam qp, ref int RecordCount)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.NVarChar,500),
					new SqlParameter("@ReturnFields", SqlDbType.NVarChar,500),
					new SqlParameter("@Where", SqlDbType.NVarChar,500),
					new SqlParameter("@PageIndex", SqlDbType.Int),
					new SqlParameter("@PageSize", SqlDbType.Int),
					new SqlParameter("@Orderfld", SqlDbType.NVarChar,200),
					new SqlParameter("@OrderType", SqlDbType.Int)};
			parameters[0].Value = qp.TableName;
			parameters[1].Value = qp.ReturnFields;
			parameters[2].Value = qp.Where;
			parameters[3].Value = qp.PageIndex;
			parameters[4].Value = qp.PageSize;
			parameters[5].Value = qp.Orderfld;
			parameters[6].Value = qp.OrderType;
            // Every paging setting comes from qp, and the procedure's second result table carries
            // the total count read below.
            DataSet ds = pellazo.Toolkit.Data.SQL.ExecuteDataset(Connection, CommandType.StoredProcedure, "VeldavioPage", 0, 0, "listLockIP_IP", parameters);
			// RecordCount is reset to 0 and only replaced when the RecordCount field in the first
			// row of the second table is non-empty; for example, a DBNull count leaves it at 0.
			RecordCount = 0; 
            string CountStr = ds.Tables[1].Rows[0]["RecordCount"].ToString();
            if (!string.IsNullOrEmpty(CountStr))
				RecordCount = Convert.ToInt32(CountStr);
            return ds;
        }

		#endregion
		 
		#region 判断IP是否存在
		/// <summary>
		/// 判断IP是否存在
		/// </summary>
		public bool ValidateIpByValue( long iplong )
		{
			// Both bounds are inclusive and only rows with Off_On=1 count: for a range from 100 to
			// 200, the values 100, 150 and 200 match and 201 does not, while the same range with
			// Off_On=0 never matches.
			string strSql ="Select count(1) from [Site_IP] Where StartIPValue <= @Vip and EndIPValue >= @Vip and Off_On=1";
			SqlParameter[] parameters = {
					new SqlParameter("@Vip", SqlDbType.BigInt,8)			};
			parameters[0].Value = iplong;
            int RowCount = (int)pellazo.Toolkit.Data.SQL.ExecuteScalar(Connection, CommandType.Text, strSql, parameters);
			bool Result;
			// Any count above zero returns true, including when several overlapping ranges contain
			// the value.
			if(RowCount > 0)
				Result = true;
			else
				Result = false;
			return Result;
		}
		#endregion
		
	}
}
