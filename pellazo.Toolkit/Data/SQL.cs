using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace pellazo.Toolkit.Data
{
    /// <summary>
    /// SqlClient helper for the data layer and the page generators. A connection string of ""
    /// means the appSettings key "MsSql", the setting the data-layer constructors read.
    /// </summary>
    public static class SQL
    {
        /// <summary>
        /// Read once: on Mono, System.Web's HttpUtility swaps the configuration system of an
        /// AppDomain other than the first, after which appSettings reads empty.
        /// </summary>
        private static readonly string DefaultConnection = ConfigurationManager.AppSettings["MsSql"];

        private static SqlCommand CreateCommand(string connection, CommandType type, string text, SqlParameter[] p)
        {
            if (string.IsNullOrEmpty(connection))
                connection = DefaultConnection;
            SqlCommand cmd = new SqlCommand(text, new SqlConnection(connection));
            cmd.CommandType = type;
            if (p != null)
            {
                foreach (SqlParameter parm in p)
                {
                    // A null model field is sent as NULL.
                    if (parm.Value == null)
                        parm.Value = DBNull.Value;
                    cmd.Parameters.Add(parm);
                }
            }
            return cmd;
        }

        /// <summary>
        /// The reader closes its connection when it is closed.
        /// </summary>
        public static SqlDataReader ExecuteReader(string connection, CommandType type, string text, params SqlParameter[] p)
        {
            SqlCommand cmd = CreateCommand(connection, type, text, p);
            try
            {
                cmd.Connection.Open();
                SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return dr;
            }
            catch
            {
                cmd.Connection.Close();
                throw;
            }
        }

        public static object ExecuteScalar(string connection, CommandType type, string text, params SqlParameter[] p)
        {
            SqlCommand cmd = CreateCommand(connection, type, text, p);
            using (cmd.Connection)
            {
                cmd.Connection.Open();
                object value = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return value;
            }
        }

        public static int ExecuteNonQuery(string connection, CommandType type, string text, params SqlParameter[] p)
        {
            SqlCommand cmd = CreateCommand(connection, type, text, p);
            using (cmd.Connection)
            {
                cmd.Connection.Open();
                int rows = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return rows;
            }
        }

        /// <summary>
        /// 0, 0 fills every result set (tableName, tableName1, ...); any other pair fills rows
        /// startIndex up to, not including, endIndex of the first result set.
        /// </summary>
        public static DataSet ExecuteDataset(string connection, CommandType type, string text, int startIndex, int endIndex, string tableName, params SqlParameter[] p)
        {
            SqlCommand cmd = CreateCommand(connection, type, text, p);
            using (cmd.Connection)
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
            {
                DataSet ds = new DataSet();
                if (startIndex == 0 && endIndex == 0)
                    da.Fill(ds, tableName);
                else
                    da.Fill(ds, startIndex, endIndex - startIndex, tableName);
                cmd.Parameters.Clear();
                return ds;
            }
        }

        /// <summary>
        /// One page through the paging procedure VeldavioPage: Tables[0] holds the page,
        /// Tables[1] one row with RecordCount.
        /// </summary>
        public static DataSet GetList(SqlParam p)
        {
            SqlParameter[] parameters = {
                    new SqlParameter("@TableName", SqlDbType.NVarChar,500),
                    new SqlParameter("@ReturnFields", SqlDbType.NVarChar,500),
                    new SqlParameter("@Where", SqlDbType.NVarChar,500),
                    new SqlParameter("@PageIndex", SqlDbType.Int),
                    new SqlParameter("@PageSize", SqlDbType.Int),
                    new SqlParameter("@Orderfld", SqlDbType.NVarChar,200),
                    new SqlParameter("@OrderType", SqlDbType.Int)};
            parameters[0].Value = p.TableName;
            parameters[1].Value = p.ReturnFields;
            parameters[2].Value = p.Where;
            parameters[3].Value = p.PageIndex;
            parameters[4].Value = p.PageSize;
            parameters[5].Value = p.Orderfld;
            parameters[6].Value = p.OrderType;
            return ExecuteDataset("", CommandType.StoredProcedure, "VeldavioPage", 0, 0, "list", parameters);
        }
    }
}
