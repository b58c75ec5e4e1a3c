/*
 * Reads and writes rows of the Site_IP_Config table through the SQL helper. Each method builds
 * parameterized SQL text with a StringBuilder and runs it on the connection string loaded in the
 * constructor. Add inserts a row and returns its new identity, and UpDate and Delete each target
 * one row by id. GetModel reads only the row with the highest id, so that newest row acts as the
 * current setting.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Site.Data.Model;
using pellazo.Toolkit.Data;
using System.Configuration;

namespace Site.Data.DAL
{
    //LockIP_Config
    public class LockIP_Config
    {
        /// <summary>
        /// Set once per instance from the MsSql app setting and passed unchanged to every SQL
        /// helper call; it is null if that key is missing from the configuration.
        /// </summary>
        private string Connection = string.Empty;
        public LockIP_Config()
        {
            Connection = ConfigurationManager.AppSettings["MsSql"];
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Site.Data.Model.LockIP_Config model)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into Site_IP_Config(");
            strSql.Append("ShowText,Off_On,Back,Redirect,YesNo)");
            strSql.Append(" values (");
            strSql.Append("@ShowText,@Off_On,@Back,@Redirect,@YesNo)");
            // Appended to the same batch so that the scalar coming back is the identity of the row
            // just inserted, which Add converts to int for the caller.
            strSql.Append(";select @@IDENTITY");
            // Values travel as parameters rather than inside the SQL text; the array order only
            // has to match the index assignments below, because SqlClient binds parameters by
            // name.
            SqlParameter[] parameters = {
					new SqlParameter("@ShowText", SqlDbType.Text,int.MaxValue),
					new SqlParameter("@Off_On", SqlDbType.Bit,1),
					new SqlParameter("@Back", SqlDbType.Bit,1),
					new SqlParameter("@Redirect", SqlDbType.VarChar,50),
					new SqlParameter("@YesNo", SqlDbType.Bit,1)};

            parameters[0].Value = model.ShowText;
            parameters[1].Value = model.Off_On;
            parameters[2].Value = model.Back;
            parameters[3].Value = model.Redirect;
            parameters[4].Value = model.YesNo;

            return System.Convert.ToInt32(SQL.ExecuteScalar(Connection, CommandType.Text, strSql.ToString(), parameters));
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int UpDate(Site.Data.Model.LockIP_Config model)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("update Site_IP_Config set ");
            strSql.Append("ShowText=@ShowText,");
            strSql.Append("Off_On=@Off_On,");
            strSql.Append("Back=@Back,");
            strSql.Append("Redirect=@Redirect,");
            strSql.Append("YesNo=@YesNo");
            // If no row matches the id, the update changes nothing, so model.Id must already hold
            // a stored row's id, such as one read back by GetModel.
            strSql.Append(" where id=@ID ");
            SqlParameter[] parameters = {
					new SqlParameter("@ShowText", SqlDbType.Text,int.MaxValue),
					new SqlParameter("@Off_On", SqlDbType.Bit,1),
					new SqlParameter("@Back", SqlDbType.Bit,1),
					new SqlParameter("@Redirect", SqlDbType.VarChar,50),
					new SqlParameter("@YesNo", SqlDbType.Bit,1),
					new SqlParameter("@ID", SqlDbType.Int,4)};
            parameters[0].Value = model.ShowText;
            parameters[1].Value = model.Off_On;
            parameters[2].Value = model.Back;
            parameters[3].Value = model.Redirect;
            parameters[4].Value = model.YesNo;
            parameters[5].Value = model.Id;

            return SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int id)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete Site_IP_Config ");
            strSql.Append(" where id=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

            return SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Site.Data.Model.LockIP_Config GetModel()
        {
            StringBuilder strSql=new StringBuilder();
            // "top 1 ... order by id desc" reads only the largest id: given rows 3, 7 and 12, only
            // 12 is returned and the older rows are ignored.
            strSql.Append("select top 1 id, ShowText, Off_On, Back, Redirect, YesNo from ");
            strSql.Append("Site_IP_Config");
            strSql.Append(" order by id desc");
            Site.Data.Model.LockIP_Config model = new Site.Data.Model.LockIP_Config();
            DataSet ds = SQL.ExecuteDataset(Connection, CommandType.Text, strSql.ToString(), 0, 0, "LockIP_ConfigTable");
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A NULL column comes back as DBNull, whose ToString is empty, so each such field
                // is parsed only when non-empty and otherwise keeps the model's default.
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.Id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                model.ShowText = ds.Tables[0].Rows[0]["ShowText"].ToString();
                if (ds.Tables[0].Rows[0]["Off_On"].ToString() != "")
                {
                    // Bit columns arrive as bool and format as "True" or "False", which bool.Parse
                    // accepts.
                    model.Off_On = bool.Parse(ds.Tables[0].Rows[0]["Off_On"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Back"].ToString() != "")
                {
                    model.Back = bool.Parse(ds.Tables[0].Rows[0]["Back"].ToString());
                }
                model.Redirect = ds.Tables[0].Rows[0]["Redirect"].ToString();
                if (ds.Tables[0].Rows[0]["YesNo"].ToString() != "")
                {
                    model.YesNo = bool.Parse(ds.Tables[0].Rows[0]["YesNo"].ToString());
                }
                return model;
            }
            else
            {
                // An empty table yields null rather than a default model, so callers must check
                // the result before use.
                return null;
            }
        }

    }
}
