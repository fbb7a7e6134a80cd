using System;
using System.Data;
using System.Data.SqlClient;
using Stat.DBUtility;
using Xunit;

namespace Stat.Tests
{
    // SQL Server 的替代品（stubs/SqlServer，由 test.sh 启动）：经 SqlHelper，像数据访问层那样调用；
    // 测试在自己的库 StandInTest 里建表和存储过程
    public class StandInTests
    {
        const string TestDb = "Data Source=127.0.0.1,1433;Initial Catalog=StandInTest;User ID=sa;Password=sa;Pooling=false";

        public StandInTests()
        {
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.Text, "CREATE DATABASE IF NOT EXISTS StandInTest");
            SqlHelper.ExecuteNonQuery(TestDb, CommandType.Text,
                "CREATE OR REPLACE TABLE T_Site (Id INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(50), Note TEXT, State TINYINT UNSIGNED, " +
                "Small SMALLINT, Big BIGINT, Flag BIT(1), Rate DECIMAL(10,2), Ratio DOUBLE, AddTime DATETIME);" +
                "CREATE OR REPLACE PROCEDURE T_SiteInsert(IN Name VARCHAR(50), IN Note TEXT, IN State TINYINT UNSIGNED, IN AddTime DATETIME, OUT NewId INT) " +
                "BEGIN INSERT INTO T_Site (Name, Note, State, AddTime) VALUES (Name, Note, State, AddTime); SET NewId = LAST_INSERT_ID(); END;" +
                "CREATE OR REPLACE PROCEDURE T_SiteList(IN State TINYINT UNSIGNED) BEGIN SELECT * FROM T_Site s WHERE s.State = State ORDER BY s.Id; END");
        }

        [Fact]
        public void ProcedureTakesParametersByNameAndHandsBackItsOutParameter()
        {
            // 参数的顺序与过程声明的不同，@Note 没有传（为 NULL）
            SqlParameter[] parms =
            {
                new SqlParameter("@NewId", SqlDbType.Int),
                new SqlParameter("@AddTime", SqlDbType.DateTime),
                new SqlParameter("@State", SqlDbType.TinyInt),
                new SqlParameter("@Name", SqlDbType.NVarChar, 50),
            };
            parms[0].Direction = ParameterDirection.Output;
            parms[1].Value = new DateTime(2014, 3, 5, 10, 30, 15);
            parms[2].Value = (byte)200;
            parms[3].Value = "统计站";
            int first = Convert.ToInt32(SqlHelper.ExecuteReturnParmeter(TestDb, CommandType.StoredProcedure, "T_SiteInsert", parms));
            parms[3].Value = "第二个";
            int second = Convert.ToInt32(SqlHelper.ExecuteReturnParmeter(TestDb, CommandType.StoredProcedure, "T_SiteInsert", parms));

            Assert.Equal(first + 1, second);
            DataTable table = SqlHelper.ExecuteDataTable(TestDb, CommandType.Text, "SELECT Name, Note, State, AddTime FROM T_Site WHERE Id = @Id",
                new SqlParameter("@Id", SqlDbType.Int) { Value = first });
            Assert.Equal(new object[] { "统计站", DBNull.Value, (byte)200, new DateTime(2014, 3, 5, 10, 30, 15) }, table.Rows[0].ItemArray);
        }

        [Fact]
        public void RowsWrittenWithParametersComeBackTypedInADataTableAndAReader()
        {
            const string insert = "INSERT INTO T_Site (Name, Note, State, Small, Big, Flag, Rate, Ratio, AddTime) " +
                                  "VALUES (@Name, @Note, @State, @Small, @Big, @Flag, @Rate, @Ratio, @AddTime)";
            Func<object[], int> write = v => SqlHelper.ExecuteNonQuery(TestDb, CommandType.Text, insert,
                new SqlParameter("@Name", SqlDbType.NVarChar, 50) { Value = v[0] },
                new SqlParameter("@Note", SqlDbType.NText) { Value = v[1] },
                new SqlParameter("@State", SqlDbType.TinyInt) { Value = v[2] },
                new SqlParameter("@Small", SqlDbType.SmallInt) { Value = v[3] },
                new SqlParameter("@Big", SqlDbType.BigInt) { Value = v[4] },
                new SqlParameter("@Flag", SqlDbType.Bit) { Value = v[5] },
                new SqlParameter("@Rate", SqlDbType.Decimal) { Value = v[6], Precision = 10, Scale = 2 },
                new SqlParameter("@Ratio", SqlDbType.Float) { Value = v[7] },
                new SqlParameter("@AddTime", SqlDbType.DateTime) { Value = v[8] });
            object[] full = { "网站", new string('长', 5000), (byte)1, (short)-3, 1L << 40, true, 12.35m, 0.25, new DateTime(2014, 12, 31, 23, 59, 59) };
            object[] empty = { DBNull.Value, DBNull.Value, (byte)1, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value };
            Assert.Equal(1, write(full));
            Assert.Equal(1, write(empty));
            Assert.Equal(2, SqlHelper.ExecuteNonQuery(TestDb, CommandType.Text, "UPDATE T_Site SET Ratio = Ratio WHERE State = 1"));

            SqlParameter state = new SqlParameter("@State", SqlDbType.TinyInt) { Value = (byte)1 };
            DataTable table = SqlHelper.ExecuteDataTable(TestDb, CommandType.StoredProcedure, "T_SiteList", state);
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal(new[] { typeof(int), typeof(string), typeof(string), typeof(byte), typeof(short), typeof(long), typeof(bool), typeof(decimal), typeof(double), typeof(DateTime) },
                Array.ConvertAll(CopyColumns(table), c => c.DataType));
            Assert.Equal(full, Tail(table.Rows[0].ItemArray));
            Assert.Equal(empty, Tail(table.Rows[1].ItemArray));

            using (IDataReader rdr = SqlHelper.ExecuteReader(TestDb, CommandType.StoredProcedure, "T_SiteList", new SqlParameter("@State", SqlDbType.TinyInt) { Value = (byte)1 }))
            {
                Assert.True(rdr.Read());
                Assert.Equal("网站", rdr.GetString(rdr.GetOrdinal("Name")));
                Assert.Equal(12.35m, rdr.GetDecimal(rdr.GetOrdinal("Rate")));
                Assert.True(rdr.Read());
                Assert.True(rdr.IsDBNull(rdr.GetOrdinal("Name")));
                Assert.False(rdr.Read());
            }
        }

        [Fact]
        public void ObjectIdFindsATableAsDatabaseAsksForIt()
        {
            Func<string, object> objectId = name => SqlHelper.ExecuteScalar(TestDb, CommandType.Text, "SELECT OBJECT_ID(@Table)",
                new SqlParameter("@Table", SqlDbType.NVarChar, 776) { Value = name });
            object id = objectId("T_Site");
            Assert.IsType<int>(id);
            Assert.Equal(id, objectId("dbo.[t_site]"));
            Assert.Equal(DBNull.Value, objectId("T_None"));
        }

        [Fact]
        public void AnEngineErrorComesBackAsSqlException()
        {
            SqlException e = Assert.Throws<SqlException>(() => SqlHelper.ExecuteNonQuery(TestDb, CommandType.Text, "INSERT INTO T_None VALUES (1)"));
            Assert.Equal(1146, e.Number);
            Assert.Throws<SqlException>(() => SqlHelper.ExecuteDataTable(TestDb, CommandType.StoredProcedure, "T_NoSuchProcedure"));
        }

        static DataColumn[] CopyColumns(DataTable table)
        {
            DataColumn[] columns = new DataColumn[table.Columns.Count];
            table.Columns.CopyTo(columns, 0);
            return columns;
        }

        static object[] Tail(object[] row)
        {
            object[] rest = new object[row.Length - 1];
            Array.Copy(row, 1, rest, 0, rest.Length);
            return rest;
        }
    }
}
