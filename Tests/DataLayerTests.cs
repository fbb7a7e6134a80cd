/*
 * Checks the data layer: the configured factory must yield the SQL Server implementation for every
 * create method, and the SqlHelper reader helpers must turn DBNull into defaults. The reader test
 * builds an in-memory DataTable, so it reads no database rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using Stat.DALFactory;
using Stat.DBUtility;
using Xunit;

namespace Stat.Tests
{
    // 数据访问层：工厂按配置加载 SQLServerDAL；SqlHelper 读取列值
    public class DataLayerTests
    {
        [Fact]
        public void FactoryFromConfigHandsBackTheSqlServerClasses()
        {
            AbstractFactory factory = AbstractFactory.GetInstance();
            Assert.Equal("Stat.SQLServerDAL.DALFactory", factory.GetType().FullName);
            // Reflection finds each abstract create method, so a method added to AbstractFactory
            // is covered without changing the test; each one is invoked with no arguments.
            foreach (MethodInfo create in typeof(AbstractFactory).GetMethods().Where(m => m.IsAbstract))
            {
                object dal = create.Invoke(factory, null);
                // Checks that the object really implements the declared return type, not just that
                // it is non-null.
                Assert.IsAssignableFrom(create.ReturnType, dal);
                Assert.Equal("Stat.SQLServerDAL", dal.GetType().Namespace);
            }
        }

        [Fact]
        public void ReaderHelpersReadValuesAndTurnNullsIntoDefaults()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("title", typeof(string));
            table.Columns.Add("AddTime", typeof(DateTime));
            table.Rows.Add(7, "新闻", new DateTime(2014, 3, 5, 10, 30, 0));
            // The second row is all DBNull, to check the defaults: 0, an empty string and
            // DateTime.MinValue.
            table.Rows.Add(DBNull.Value, DBNull.Value, DBNull.Value);
            using (IDataReader rdr = table.CreateDataReader())
            {
                Assert.True(rdr.Read());
                Assert.Equal(7, SqlHelper.GetInt(rdr, "ID"));
                Assert.Equal("新闻", SqlHelper.GetString(rdr, "title"));
                // The stored value is expected back unchanged, with no time-zone shift.
                Assert.Equal(new DateTime(2014, 3, 5, 10, 30, 0), SqlHelper.GetUtcDateTime(rdr, "AddTime"));
                Assert.True(rdr.Read());
                Assert.Equal(0, SqlHelper.GetInt(rdr, "ID"));
                Assert.Equal("", SqlHelper.GetString(rdr, "title"));
                Assert.Equal(DateTime.MinValue, SqlHelper.GetUtcDateTime(rdr, "AddTime"));
            }
        }
    }
}
