/*
 * Runs the stored procedures and table layout against a live database through the program's own
 * factory and SqlHelper. Each test writes rows marked with a GUID-based title, a name prefix or a
 * random site id, reads them back through the data layer and removes them, so reruns and existing
 * data do not interfere. The factory is created once and shared by all tests in the class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Stat.DALFactory;
using Stat.DBUtility;
using Stat.IDAL;
using Stat.Model;
using Xunit;

namespace Stat.Tests
{
    // 库结构（Database/）：经程序自己的数据访问层调用存储过程，连 test.sh 启动的 SQL Server 替代品
    public class SchemaTests
    {
        /// <summary>
        /// GetInstance picks the implementation from configuration, so these tests use the same
        /// data layer the site would.
        /// </summary>
        private static readonly AbstractFactory factory = AbstractFactory.GetInstance();

        [Fact]
        public void AdvertisementIsInsertedReadUpdatedAndDeleted()
        {
            IAD dal = factory.CreateAD();
            // The GUID suffix makes the title unique, so Single below finds exactly this row.
            string title = "schema-" + Guid.NewGuid().ToString("N");
            Assert.True(dal.Insert(new AD { Title = title, Code = "<b>广告</b>", Posit = 7, State = 1 }));

            AD saved = dal.Get().Single(a => a.Title == title);
            Assert.Equal("<b>广告</b>", dal.Get(saved.ID).Single().Code);
            // GetPosit filters by position, so the row added with Posit 7 must be among its
            // results.
            Assert.Contains(dal.GetPosit(7), a => a.ID == saved.ID);

            saved.Title = title + "-2";
            saved.State = 0;
            Assert.True(dal.Update(saved));
            AD changed = dal.Get(saved.ID).Single();
            Assert.Equal(title + "-2", changed.Title);
            // Both the new title and State 0 are read back, so Update stored both fields.
            Assert.Equal(0, changed.State);

            Assert.True(dal.Delete(saved.ID));
            Assert.Empty(dal.Get(saved.ID));
            // A second delete finds no row and returns false, so Delete reports whether a row was
            // removed.
            Assert.False(dal.Delete(saved.ID));
        }

        [Fact]
        public void NavigateTopNoticesAreReadFromTheNavigateTable()
        {
            INavigate dal = factory.CreateNavigate();
            string title = "schema-" + Guid.NewGuid().ToString("N");
            Assert.True(dal.Insert(new Navigate { title = title, Author = "管理员", content = "导航", Source = "本站", IsPass = 1, IsTop = 1 }));
            // GetTop1 must return the new row, which was added with IsPass and IsTop set to 1; its
            // ID is then used to delete it.
            Assert.True(dal.Delete(dal.GetTop1(100, 1).Single(n => n.title == title).ID));
        }

        [Fact]
        public void PageIndexReturnsTheAskedPageOfTheFilteredSortedRowsAndTheirCount()
        {
            ILog log = factory.CreateLog();
            string prefix = "schema-" + Guid.NewGuid().ToString("N") + "-";
            for (int i = 1; i <= 5; i++)
            {
                Assert.Equal(1, log.InsertUpdateDelete(new Log("Insert", prefix + i, "页" + i, 2)));
            }
            // The filter is passed as raw SQL text and matches only this run's five rows through
            // the GUID prefix.
            string where = "1=1 And name like '" + prefix + "%'";
            try
            {
                int count = 0;
                // After the sort column come 0 for ascending, page size 2 and page 2, and count is
                // filled with the total of matching rows; with items 1 to 5 sorted, page 2 holds
                // items 3 and 4.
                DataTable ascending = JPageIndex.ProGetList.GetFromDataTable("Stat_Log", "*", where, "ID", 0, 2, 2, ref count, "Stat_PageIndex", SqlHelper.ConnectionStringMaster);
                Assert.Equal(5, count);
                Assert.Equal(new[] { prefix + 3, prefix + 4 }, ascending.Rows.Cast<DataRow>().Select(r => (string)r["name"]));

                DataTable descending = JPageIndex.ProGetList.GetFromDataTable("Stat_Log", "ID,name", where, "ID", 1, 2, 2, ref count, "Stat_PageIndex", SqlHelper.ConnectionStringMaster);
                // With 1 the order is descending, 5 down to 1, so page 2 of size 2 holds items 3
                // and 2.
                Assert.Equal(new[] { prefix + 3, prefix + 2 }, descending.Rows.Cast<DataRow>().Select(r => (string)r["name"]));
            }
            finally
            {
                int count = 0;
                // Page size 10 on page 1 covers all five rows, and the finally block makes the
                // cleanup run even when an assertion above failed.
                foreach (DataRow row in JPageIndex.ProGetList.GetFromDataTable("Stat_Log", "ID", where, "ID", 0, 10, 1, ref count, "Stat_PageIndex", SqlHelper.ConnectionStringMaster).Rows)
                {
                    log.InsertUpdateDelete(new Log { DbAction = "Delete", ID = Convert.ToInt32(row["ID"]) });
                }
            }
        }

        [Fact]
        public void ClicksFromAnHourOnAreReadThroughTheTopCellsText()
        {
            DateTime today = DateTime.Now;
            // Random.Next(99999) gives 0 to 99998, so the site id falls between 900000 and 999998,
            // apart from the ids of other runs.
            int webid = 900000 + new Random().Next(99999);
            // Day table names carry no zero padding, e.g. month 3 appears as "3", not "03".
            string table = "View_" + today.Year + "_" + today.Month + "_" + today.Day;
            try
            {
                // Hour 11 is inserted twice, so the result must keep both visits rather than one
                // row per hour.
                foreach (int hour in new[] { 8, 9, 10, 11, 11 })
                {
                    SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCurrentGather, CommandType.Text,
                        "INSERT INTO [" + table + "] (WebId, IP, Mac, View_Alone, vDay, vHour, ViewTime) VALUES (@WebId, @IP, @Mac, 1, @vDay, @vHour, @ViewTime)",
                        new SqlParameter("@WebId", webid), new SqlParameter("@IP", "127.0.0." + hour), new SqlParameter("@Mac", "m" + hour),
                        new SqlParameter("@vDay", today.Day), new SqlParameter("@vHour", hour), new SqlParameter("@ViewTime", today.Date.AddHours(hour)));
                }

                List<ViewItem_Int> items = factory.CreateViewOnClick().GetListByGeqHour(new StatInfo { WebID = webid, StartTime = today, Hour = 10 });

                // Hour 10 is included as the lower bound: rows at 8 and 9 drop out, while 10 and
                // both 11s remain.
                Assert.Equal(new[] { 10, 11, 11 }, items.Select(i => i.ItemID).OrderBy(h => h));
                Assert.All(items, i => Assert.Equal(today.Day, i.vDay));
                Assert.Contains(items, i => i.ip == "127.0.0.11" && i.mac == "m11");
            }
            finally
            {
                // Removes every row of this site id from today's table, even after a failed
                // assertion.
                SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCurrentGather, CommandType.Text,
                    "DELETE FROM [" + table + "] WHERE WebId = @WebId", new SqlParameter("@WebId", webid));
            }
        }

        [Fact]
        public void UserNameCheckCountsThroughItsOutParameterAndTheSeededAdminLogsIn()
        {
            IUsers dal = factory.CreateUsers();
            // CheckUserName returns the number of matching users: 1 for the seeded admin and 0 for
            // a GUID name.
            Assert.Equal(1, dal.CheckUserName("admin"));
            Assert.Equal(0, dal.CheckUserName("schema-" + Guid.NewGuid().ToString("N")));

            // 管理员的密码按 Stat.Security 的 Login 比较：MD5 后比较（管理员总是 MD5）
            Users admin = dal.Get("admin");
            Assert.Equal(1, admin.UserGroup);
            Assert.Equal(1, admin.UserState);
            // The stored password equals the uppercase MD5 hex from FormsAuthentication, the same
            // format Common.MD5 produces.
            Assert.Equal(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile("admin888", "MD5"), admin.UserPwd);
        }
    }
}
