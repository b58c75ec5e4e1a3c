using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using pellazo.Toolkit.Data;
using Xunit;

namespace Backend.Tests
{
    [Collection("db")]
    public class ToolkitDataTests
    {
        private readonly Database db;
        public ToolkitDataTests(Database db) { this.db = db; }

        [Fact]
        public void EmptyConnectionMeansTheMsSqlSetting()
        {
            Assert.Equal(1, (int)SQL.ExecuteScalar("", CommandType.Text, "select count(*) from Site_SystemInfo"));
        }
    }
}
