using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using pellazo.Toolkit.Data;
using System.IO;
using SqlServerStandIn;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in on the loopback port that the MsSql setting (App.config)
    /// names, with a new data folder, and installs data.sql into the setting's database.
    /// </summary>
    public class Database : IDisposable
    {
        public const string User = "sa", Password = "123456";
        public readonly TdsServer Server;
        public readonly string Folder;
        public readonly string ConnectionString;

        public Database()
        {
            ConnectionString = ConfigurationManager.AppSettings["MsSql"];
            Folder = Path.Combine(Path.GetTempPath(), "backend-tests-" + Guid.NewGuid().ToString("N"));
            // The port is the part after the comma in Data Source, so "host,14330" gives 14330; a
            // data source without a comma makes the [1] index throw.
            Server = new TdsServer(int.Parse(new SqlConnectionStringBuilder(ConnectionString).DataSource.Split(',')[1]), Folder, User, Password);
            Server.Start();
            // The server has to be running before this line, since the script is sent over a real
            // connection; the empty connection string resolves to the MsSql setting, as
            // ToolkitDataTests checks.
            SQL.ExecuteNonQuery("", CommandType.Text, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "data.sql")));
        }

        public string Connection(string catalog)
        {
            // Keeps server, user and password and swaps only the catalog, so
            // Connection("scripted") reaches the database a script install created.
            return new SqlConnectionStringBuilder(ConnectionString) { InitialCatalog = catalog }.ConnectionString;
        }

        public object Scalar(string sql)
        {
            using (SqlConnection c = new SqlConnection(ConnectionString))
            {
                c.Open();
                return new SqlCommand(sql, c).ExecuteScalar();
            }
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }

    /// <summary>
    /// ICollectionFixture makes xUnit build a single Database for every class tagged
    /// [Collection("db")] and call Dispose after the last of them.
    /// </summary>
    [CollectionDefinition("db")]
    public class DatabaseCollection : ICollectionFixture<Database> { }
}
