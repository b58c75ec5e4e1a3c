/*
 * Tests pellazo.Toolkit.Data against the shared database fixture. One test has
 * DataHelper.FillModel copy a single reader row onto an object, and the other checks that SQL
 * treats an empty connection string as the MsSql setting.
 */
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

        /// <summary>
        /// Each property type differs from its column's type on purpose (long to uint, string to
        /// DateTime?, double to decimal), so every mapped value must be converted, and the column
        /// names differ only in case.
        /// </summary>
        private class Row
        {
            public int Id { get; set; }
            public uint Big { get; set; }
            public bool Flag { get; set; }
            public DateTime? When { get; set; }
            public decimal Price { get; set; }
            public string Name { get; set; }
        }

        [Fact]
        public void FillModelMatchesNamesIgnoringCaseConvertsTypesAndSkipsNulls()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("big", typeof(long));
            table.Columns.Add("FLAG", typeof(bool));
            table.Columns.Add("when", typeof(string));
            table.Columns.Add("price", typeof(double));
            table.Columns.Add("name", typeof(string));
            // This column matches no property, so the test passes only if FillModel ignores
            // columns it cannot map.
            table.Columns.Add("nothing", typeof(string));
            // 3000000000 is above int's range but fits in uint, and name is DBNull.
            table.Rows.Add(7, 3000000000L, true, "2020-05-01 08:30:00", 2.5, DBNull.Value, "x");
            // Name is preset so that the last assertion shows a DBNull column leaves the property
            // untouched instead of clearing it.
            Row row = new Row { Name = "kept" };
            using (IDataReader reader = table.CreateDataReader())
            {
                // Moves onto the only row; FillModel reads whatever row the reader is positioned
                // on.
                reader.Read();
                DataHelper.FillModel(row, reader);
            }
            Assert.Equal(7, row.Id);
            Assert.Equal(3000000000u, row.Big);
            Assert.True(row.Flag);
            Assert.Equal(new DateTime(2020, 5, 1, 8, 30, 0), row.When);
            Assert.Equal(2.5m, row.Price);
            Assert.Equal("kept", row.Name);
        }

        [Fact]
        public void EmptyConnectionMeansTheMsSqlSetting()
        {
            // A count of 1 from the table data.sql filled shows the empty connection string
            // reached the fixture's database.
            Assert.Equal(1, (int)SQL.ExecuteScalar("", CommandType.Text, "select count(*) from Site_SystemInfo"));
        }
    }
}
