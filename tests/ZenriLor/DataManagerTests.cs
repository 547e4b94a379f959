/*
 * Runs DataManager against a live SQL Server database seeded with an Items table. Each test opens
 * its own DataManager in a using block, and Item issues a parameterized SELECT for one ID and
 * returns the first table. The insert test deletes row 10 before it ends, so a passing run leaves
 * the table as seeded.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Xunit;
using ZenriLor;

namespace Tests.ZenriLorLibrary
{
    /// <summary>
    /// DataManager against the SQL Server stand-in, which test.sh starts with tests/data/seed.sql;
    /// the connection string is the test assembly's App.config setting.
    /// </summary>
    public class DataManagerTests
    {
        /// <summary>
        /// Always selects Updated, so the tests can check both a NULL value and a written date.
        /// </summary>
        private static DataTable Item(DataManager pDataManager, int nId)
        {
            return pDataManager.GetData(CommandType.Text, "SELECT ID, Name, Price, Stock, Updated FROM Items WHERE ID = @ID", new IDataParameter[] { new SqlParameter("@ID", nId) }).Tables[0];
        }

        [Fact]
        public void GetData_ReturnsTypedRowsForTheParameters()
        {
            using (DataManager pDataManager = new DataManager())
            {
                DataTable dtItems = Item(pDataManager, 1);

                DataRow pRow = Assert.Single(dtItems.Rows.Cast<DataRow>());
                // Assert.Equal on objects compares boxed types as well as values, so ID has to
                // come back as long (1L) and Price as double, not int or decimal.
                Assert.Equal(1L, pRow["ID"]);
                Assert.Equal("감기약", pRow["Name"]);
                Assert.Equal(3500.5, pRow["Price"]);
                // The seeded row has no Updated value, which arrives as DBNull.Value rather than
                // null.
                Assert.Equal(DBNull.Value, pRow["Updated"]);
                Assert.Empty(Item(pDataManager, 999).Rows);
            }
        }

        [Fact]
        public void InsertUpdateDelete_AreSeenInTheData()
        {
            using (DataManager pDataManager = new DataManager())
            {
                pDataManager.InsertData(CommandType.Text, "INSERT INTO Items (ID, Name, Price, Stock) VALUES (@ID, @Name, @Price, @Stock)", new IDataParameter[]
                {
                    new SqlParameter("@ID", 10), new SqlParameter("@Name", "파스"), new SqlParameter("@Price", 1200.25m), new SqlParameter("@Stock", 3L)
                });
                Assert.Equal("파스", Item(pDataManager, 10).Rows[0]["Name"]);
                // The price goes in as decimal 1200.25m and comes out as the double 1200.25, which
                // binary represents exactly, so no tolerance is needed.
                Assert.Equal(1200.25, Item(pDataManager, 10).Rows[0]["Price"]);

                pDataManager.UpdateData(CommandType.Text, "UPDATE Items SET Stock = Stock - @Sold, Updated = @Updated WHERE ID = @ID", new IDataParameter[]
                {
                    new SqlParameter("@Sold", 1), new SqlParameter("@Updated", new DateTime(2026, 12, 14, 9, 30, 15)), new SqlParameter("@ID", 10)
                });
                DataRow pRow = Item(pDataManager, 10).Rows[0];
                Assert.Equal(2L, pRow["Stock"]);
                // The test expects Updated back as this text, with milliseconds, not as a
                // DateTime.
                Assert.Equal("2026-12-14 09:30:15.000", pRow["Updated"]);

                // DeleteData returns the affected row count: 1 for the delete, then 0 once the row
                // is gone. A null parameter array is accepted.
                Assert.Equal(1, pDataManager.DeleteData(CommandType.Text, "DELETE FROM Items WHERE ID = @ID", new IDataParameter[] { new SqlParameter("@ID", 10) }));
                Assert.Empty(Item(pDataManager, 10).Rows);
                Assert.Equal(0, pDataManager.DeleteData(CommandType.Text, "DELETE FROM Items WHERE ID = 10", null));
            }
        }

        [Fact]
        public void ErrorPaths_WrongStatementAndWrongPassword()
        {
            using (DataManager pDataManager = new DataManager())
            {
                // The SqlException comes through unwrapped, and its message names the unknown
                // column.
                SqlException pException = Assert.Throws<SqlException>(() => pDataManager.GetData(CommandType.Text, "SELECT Missing FROM Items", null));
                Assert.Contains("Missing", pException.Message);
            }

            // Copies the configured connection string and changes only the password, so the server
            // and database stay the same.
            string strConnectionString = new SqlConnectionStringBuilder(ConfigurationManager.GetApplicationSetting("ConnectionString")) { Password = "wrong" }.ConnectionString;
            DataManager pWrongPassword = new DataManager(new DBManager(strConnectionString));
            // 18456 is SQL Server's login-failed error number, raised when the connection opens.
            Assert.Equal(18456, Assert.Throws<SqlException>(() => pWrongPassword.GetData(CommandType.Text, "SELECT 1", null)).Number);

            // After Close the manager has no database manager left.
            pWrongPassword.Close();
            Assert.Throws<NullReferenceException>(() => pWrongPassword.GetData(CommandType.Text, "SELECT 1", null));
        }
    }
}
