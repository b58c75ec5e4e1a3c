/*
 * Reads and writes rows of the Site_Chat_Company table and maps each row to and from the
 * Site.Data.Model.Site_Chat_Company model. Each method builds fixed SQL text and binds its values
 * through SqlParameter objects in a set order. It then passes the text, the parameters and the
 * connection string read in the constructor to the SQL helper. Add and UpDate copy model fields
 * into parameters, and the two GetModel overloads copy the first result row into a new model or
 * return null when no row comes back. Chat_Type links the methods: the two-argument Delete writes
 * it, and the parameterless GetModel reads only rows where it is 0.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Site.Data.Model;
using pellazo.Toolkit.Data;
using System.Configuration;
namespace Site.Data.DAL
{
    //Site_Chat_Company
    public class Site_Chat_Company
    {
        /// <summary>
        /// Set once per instance from the "MsSql" app setting and passed to every query. If that
        /// key is missing, AppSettings returns null and this field is null.
        /// </summary>
        private string Connection = string.Empty;
        public Site_Chat_Company()
        {
            Connection = ConfigurationManager.AppSettings["MsSql"];
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Site.Data.Model.Site_Chat_Company model)
        {
            // The id column is left out of the insert list, so the database supplies it, and the
            // value selected at the end of the batch is how a caller learns it.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into Site_Chat_Company(");
            strSql.Append("Chat_CompanyName,Chat_CompanyLogo,Chat_CompanyWeb,Chat_CompanyAddr,Chat_CompanyTel,Chat_CompanyEmail,Chat_CompanyCEO,Chat_CompanyInfo,Chat_CompanyRemark,Chat_Type,Chat_Work_Time,Chat_QQ,Chat_Fax)");
            strSql.Append(" values (");
            strSql.Append("@Chat_CompanyName,@Chat_CompanyLogo,@Chat_CompanyWeb,@Chat_CompanyAddr,@Chat_CompanyTel,@Chat_CompanyEmail,@Chat_CompanyCEO,@Chat_CompanyInfo,@Chat_CompanyRemark,@Chat_Type,@Chat_Work_Time,@Chat_QQ,@Chat_Fax)");
            // Running the insert and this select in one batch makes the scalar result the identity
            // value just generated for the new row.
            strSql.Append(";select @@IDENTITY");
            // The index assignments below depend on this order. Keep the declaration and the
            // assignments in step.
            SqlParameter[] parameters = {
					new SqlParameter("@Chat_CompanyName", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_CompanyLogo", SqlDbType.VarChar,256),
					new SqlParameter("@Chat_CompanyWeb", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_CompanyAddr", SqlDbType.VarChar,256),
					new SqlParameter("@Chat_CompanyTel", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_CompanyEmail", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_CompanyCEO", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_CompanyInfo", SqlDbType.VarChar,2048),
					new SqlParameter("@Chat_CompanyRemark", SqlDbType.Text,int.MaxValue),
					new SqlParameter("@Chat_Type", SqlDbType.Int,4),
					new SqlParameter("@Chat_Work_Time", SqlDbType.VarChar),
          new SqlParameter("@Chat_QQ", SqlDbType.VarChar,50),
          new SqlParameter("@Chat_Fax", SqlDbType.VarChar,50)};

            // Values longer than a declared size, for example 300 characters into the 256-wide
            // logo, are cut to that size when sent. Some columns may be narrower than their
            // parameters.
            parameters[0].Value = model.Chat_CompanyName;
            parameters[1].Value = model.Chat_CompanyLogo;
            parameters[2].Value = model.Chat_CompanyWeb;
            parameters[3].Value = model.Chat_CompanyAddr;
            parameters[4].Value = model.Chat_CompanyTel;
            parameters[5].Value = model.Chat_CompanyEmail;
            parameters[6].Value = model.Chat_CompanyCEO;
            parameters[7].Value = model.Chat_CompanyInfo;
            // Remark uses the Text type with int.MaxValue as its size, so unlike the VarChar
            // fields it has no practical length cut.
            parameters[8].Value = model.Chat_CompanyRemark;
            parameters[9].Value = model.Chat_Type;
            // Chat_Work_Time was declared without a size, so its length is taken from the value
            // being sent rather than from a fixed width.
            parameters[10].Value = model.Chat_Work_Time;
            parameters[11].Value = model.Chat_QQ;
            parameters[12].Value = model.Chat_Fax;

            // SQL Server returns @@IDENTITY as a decimal, and Convert.ToInt32 turns it into the
            // int return value. For example, a new identity of 42 is returned as 42.
            return System.Convert.ToInt32(SQL.ExecuteScalar(Connection, CommandType.Text, strSql.ToString(), parameters));
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int UpDate(Site.Data.Model.Site_Chat_Company model)
        {
            // Every listed column is overwritten from the model. A caller that wants to change one
            // field should first load the full row, for example with GetModel(int), and then
            // change that field and pass the model here.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("update Site_Chat_Company set ");
            strSql.Append("Chat_CompanyName=@Chat_CompanyName,");
            strSql.Append("Chat_CompanyLogo=@Chat_CompanyLogo,");
            strSql.Append("Chat_CompanyWeb=@Chat_CompanyWeb,");
            strSql.Append("Chat_CompanyAddr=@Chat_CompanyAddr,");
            strSql.Append("Chat_CompanyTel=@Chat_CompanyTel,");
            strSql.Append("Chat_CompanyEmail=@Chat_CompanyEmail,");
            strSql.Append("Chat_CompanyCEO=@Chat_CompanyCEO,");
            strSql.Append("Chat_CompanyInfo=@Chat_CompanyInfo,");
            strSql.Append("Chat_CompanyRemark=@Chat_CompanyRemark,");
            strSql.Append("Chat_Type=@Chat_Type,");
            strSql.Append("Chat_Work_Time=@Chat_Work_Time,");
            strSql.Append("Chat_QQ=@Chat_QQ,");
            strSql.Append("Chat_Fax=@Chat_Fax");
            // The row is chosen by id alone. An id that matches no row changes nothing and raises
            // no SQL error.
            strSql.Append(" where id=@id ");
            // @id is first here, so the model fields shift one index compared with Add.
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@Chat_CompanyName", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_CompanyLogo", SqlDbType.VarChar,256),
					new SqlParameter("@Chat_CompanyWeb", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_CompanyAddr", SqlDbType.VarChar,256),
					new SqlParameter("@Chat_CompanyTel", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_CompanyEmail", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_CompanyCEO", SqlDbType.VarChar,50),
					new SqlParameter("@Chat_CompanyInfo", SqlDbType.VarChar,2048),
					new SqlParameter("@Chat_CompanyRemark", SqlDbType.Text,int.MaxValue),
					new SqlParameter("@Chat_Type", SqlDbType.Int,4),
					new SqlParameter("@Chat_Work_Time", SqlDbType.VarChar),
          new SqlParameter("@Chat_QQ", SqlDbType.VarChar,50),
          new SqlParameter("@Chat_Fax", SqlDbType.VarChar,50)};

            // model.Id only selects the row. It is the one value here that is not written back to
            // a column.
            parameters[0].Value = model.Id;
            parameters[1].Value = model.Chat_CompanyName;
            parameters[2].Value = model.Chat_CompanyLogo;
            parameters[3].Value = model.Chat_CompanyWeb;
            parameters[4].Value = model.Chat_CompanyAddr;
            parameters[5].Value = model.Chat_CompanyTel;
            parameters[6].Value = model.Chat_CompanyEmail;
            parameters[7].Value = model.Chat_CompanyCEO;
            parameters[8].Value = model.Chat_CompanyInfo;
            parameters[9].Value = model.Chat_CompanyRemark;
            parameters[10].Value = model.Chat_Type;
            parameters[11].Value = model.Chat_Work_Time;
            parameters[12].Value = model.Chat_QQ;
            parameters[13].Value = model.Chat_Fax;

            return SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
        }
        /// <summary>
        /// 彻底删除一条数据
        /// </summary>
        public int Delete(int id)
        {
            // This removes the row outright, so afterwards neither GetModel overload can find it.
            // The two-argument Delete keeps the row instead.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete Site_Chat_Company ");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

            return SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int id,string _Type)
        {
            // The row stays and only Chat_Type changes. After a non-zero value is written,
            // GetModel() no longer returns the row, but GetModel(int) still does because it has no
            // Chat_Type filter.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Site_Chat_Company set Chat_Type=@Chat_Type ");
            strSql.Append(" where id=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@Chat_Type", SqlDbType.Int,4)			};
            parameters[0].Value = id;
            // _Type is a string bound to an Int parameter. It must hold integer text such as "1",
            // or the conversion fails when the command runs.
            parameters[1].Value = _Type;
            return SQL.ExecuteNonQuery(Connection, CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 得到客服对象实体
        /// </summary>
        public Site.Data.Model.Site_Chat_Company GetModel()
        {
            // This overload takes no key and returns the same active profile to every caller,
            // whatever the caller's context.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select id, Chat_CompanyName, Chat_CompanyLogo, Chat_CompanyWeb, Chat_CompanyAddr, Chat_CompanyTel, Chat_CompanyEmail, Chat_CompanyCEO, Chat_CompanyInfo, Chat_CompanyRemark, Chat_Type, Chat_Work_Time, Chat_QQ, Chat_Fax from ");
            strSql.Append(" Site_Chat_Company ");
            // Chat_Type 0 marks an active profile. This filter is what makes the two-argument
            // Delete act as a delete.
            strSql.Append(" where Chat_Type=0 ");
            // Several active rows may exist, and the newest id wins. For example, active ids 3 and
            // 7 give 7.
            strSql.Append(" order by id desc");
            Site.Data.Model.Site_Chat_Company model = new Site.Data.Model.Site_Chat_Company();
            // No parameters are passed because the where clause is a constant, unlike
            // GetModel(int), which binds @id.
            DataSet ds = SQL.ExecuteDataset(Connection, CommandType.Text, strSql.ToString(), 0, 1, "Site_Chat_Company_Table");
            // When no active row exists, for instance after every row has been marked through the
            // two-argument Delete, the method returns null rather than the empty model built
            // above, so callers must check for null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // An empty string means DBNull, and skipping the parse keeps the model default
                // rather than throwing a FormatException.
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.Id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                // String columns are copied through ToString(), so a NULL column arrives as an
                // empty string, never as null.
                model.Chat_CompanyName = ds.Tables[0].Rows[0]["Chat_CompanyName"].ToString();
                model.Chat_CompanyLogo = ds.Tables[0].Rows[0]["Chat_CompanyLogo"].ToString();
                model.Chat_CompanyWeb = ds.Tables[0].Rows[0]["Chat_CompanyWeb"].ToString();
                model.Chat_CompanyAddr = ds.Tables[0].Rows[0]["Chat_CompanyAddr"].ToString();
                model.Chat_CompanyTel = ds.Tables[0].Rows[0]["Chat_CompanyTel"].ToString();
                model.Chat_CompanyEmail = ds.Tables[0].Rows[0]["Chat_CompanyEmail"].ToString();
                model.Chat_CompanyCEO = ds.Tables[0].Rows[0]["Chat_CompanyCEO"].ToString();
                model.Chat_CompanyInfo = ds.Tables[0].Rows[0]["Chat_CompanyInfo"].ToString();
                model.Chat_CompanyRemark = ds.Tables[0].Rows[0]["Chat_CompanyRemark"].ToString();
                if (ds.Tables[0].Rows[0]["Chat_Type"].ToString() != "")
                {
                    // The query selects only rows where Chat_Type=0, so this branch always sets
                    // Chat_Type to 0.
                    model.Chat_Type = int.Parse(ds.Tables[0].Rows[0]["Chat_Type"].ToString());
                }
                model.Chat_Work_Time = ds.Tables[0].Rows[0]["Chat_Work_Time"].ToString();
                model.Chat_QQ = ds.Tables[0].Rows[0]["Chat_QQ"].ToString();
                model.Chat_Fax = ds.Tables[0].Rows[0]["Chat_Fax"].ToString();
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Site.Data.Model.Site_Chat_Company GetModel(int id)
        {
            // This looks up one row by id with no Chat_Type filter, so it also returns rows that
            // the two-argument Delete has marked.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select id, Chat_CompanyName, Chat_CompanyLogo, Chat_CompanyWeb, Chat_CompanyAddr, Chat_CompanyTel, Chat_CompanyEmail, Chat_CompanyCEO, Chat_CompanyInfo, Chat_CompanyRemark, Chat_Type, Chat_Work_Time, Chat_QQ, Chat_Fax from ");
            strSql.Append(" Site_Chat_Company");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

            Site.Data.Model.Site_Chat_Company model=new Site.Data.Model.Site_Chat_Company();
            // The id is bound as a parameter and is never spliced into the SQL text.
            DataSet ds = SQL.ExecuteDataset(Connection, CommandType.Text, strSql.ToString(), 0, 0, "Site_Chat_Company_Table", parameters);
            // An id with no row, such as one removed by the one-argument Delete, gives null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    // The row matched id=@id, so its id cannot be NULL, and this branch always
                    // runs. For example, GetModel(5) sets model.Id to 5.
                    model.Id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                // As in GetModel(), NULL text columns come back as empty strings.
                model.Chat_CompanyName = ds.Tables[0].Rows[0]["Chat_CompanyName"].ToString();
                model.Chat_CompanyLogo = ds.Tables[0].Rows[0]["Chat_CompanyLogo"].ToString();
                model.Chat_CompanyWeb = ds.Tables[0].Rows[0]["Chat_CompanyWeb"].ToString();
                model.Chat_CompanyAddr = ds.Tables[0].Rows[0]["Chat_CompanyAddr"].ToString();
                model.Chat_CompanyTel = ds.Tables[0].Rows[0]["Chat_CompanyTel"].ToString();
                model.Chat_CompanyEmail = ds.Tables[0].Rows[0]["Chat_CompanyEmail"].ToString();
                model.Chat_CompanyCEO = ds.Tables[0].Rows[0]["Chat_CompanyCEO"].ToString();
                model.Chat_CompanyInfo = ds.Tables[0].Rows[0]["Chat_CompanyInfo"].ToString();
                model.Chat_CompanyRemark = ds.Tables[0].Rows[0]["Chat_CompanyRemark"].ToString();
                // Chat_Type is left at the model default when the column is NULL.
                if (ds.Tables[0].Rows[0]["Chat_Type"].ToString() != "")
                {
                    model.Chat_Type = int.Parse(ds.Tables[0].Rows[0]["Chat_Type"].ToString());
                }
                model.Chat_Work_Time = ds.Tables[0].Rows[0]["Chat_Work_Time"].ToString();
                model.Chat_QQ = ds.Tables[0].Rows[0]["Chat_QQ"].ToString();
                model.Chat_Fax = ds.Tables[0].Rows[0]["Chat_Fax"].ToString();
                return model;
            }
            else
            {
                return null;
            }
        }
        
    }
}
