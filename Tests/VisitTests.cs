/*
 * Drives the visit counter end to end and checks what it stores. Count sends a request shaped like
 * the count.js one to Count.ashx and returns the script text the server sends back. Rows reads the
 * site's records from today's day table in the gather database, through Query. NewSite gives each
 * test a fresh site id, so the rows a test reads come only from its own requests.
 * GatherViewClickTests skips HTTP and calls the gather library's buffer directly, then flushes it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Xunit;

namespace Stat.Tests
{
    /// <summary>
    /// 记录访问：统计代码（count.js）请求 Stat/Web/Count.ashx，Stat.GetStat 把浏览记录写入采集库当天的表并显示计数器
    /// </summary>
    [Collection("web")]
    public class VisitTests
    {
        /// <summary>
        /// Points at the gather database, which holds the day tables. With Pooling=false, each
        /// SqlConnection opens and closes its own physical connection.
        /// </summary>
        public const string Gather = "Data Source=127.0.0.1,1433;Initial Catalog=StatGather;User ID=sa;Password=sa;Pooling=false";
        internal const string Chrome = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36";
        private const string Firefox = "Mozilla/5.0 (X11; Linux x86_64; rv:115.0) Gecko/20100101 Firefox/115.0";

        /// <summary>
        /// 新站点（计数器样式 style），返回站点ID
        /// </summary>
        private static int NewSite(string style)
        {
            string name = "visit" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // The name has a 10-character unique suffix, so two runs never collide. The same name
            // is then the key for reading back the WebId the stored procedure assigned.
            WebSiteFixture.Proc("Stat_WebSitesInsert", "@WebName", name, "@WebUrl", "http://" + name + ".test/", "@WebState", 1,
                "@UserId", 0, "@IsCodeLock", 0, "@ViewStype", 0, "@ShowStype", style, "@OpenItem", "", "@GatherServerID", 1, "@webid", 0);
            return Convert.ToInt32(WebSiteFixture.Proc("Stat_WebsitesLoadByKey", "@key", name).Rows[0]["WebId"]);
        }

        /// <summary>
        /// 像 count.js 那样请求 Count.ashx：屏幕 1920x1080、24位色、简体中文、页面和来源
        /// </summary>
        internal static string Count(CookieContainer cookies, string wid, string agent, string referrer, string page)
        {
            // Screen size, colour depth, language and the other flags are fixed, so the code
            // columns asserted later are predictable. The t parameter carries the current tick
            // count, so each URL differs.
            string q = "wid=" + wid + "&px=1920x1080&cd=24&lg=zh-cn&jv=0&ck=1&cs=UTF-8&url=" + Uri.EscapeDataString(page)
                + "&ref=" + Uri.EscapeDataString(referrer) + "&t=" + DateTime.Now.Ticks;
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(WebSiteFixture.Url + "Stat/Web/Count.ashx?" + q);
            req.CookieContainer = cookies;
            req.UserAgent = agent;
            // The request's Referer header is the counted page itself. The visitor's own referrer
            // travels in the ref query parameter instead.
            req.Referer = page;
            // Two minutes, in milliseconds.
            req.Timeout = 120000;
            using (WebResponse resp = req.GetResponse())
            using (StreamReader r = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                return r.ReadToEnd();
        }

        /// <summary>
        /// 站点在今天的表 View_年_月_日 中的记录
        /// </summary>
        public static DataTable Rows(int wid)
        {
            DateTime d = DateTime.Now;
            // Year, month and day are written without zero padding: month 3 and day 5 give
            // View_yyyy_3_5, not _03_05. Ordering by id keeps rows in insert order, which the
            // tests index into.
            return Query(Gather, "SELECT * FROM [View_" + d.Year + "_" + d.Month + "_" + d.Day + "] WHERE WebId = @p ORDER BY id", wid);
        }

        private static DataTable Query(string conn, string sql, object p)
        {
            using (SqlConnection c = new SqlConnection(conn))
            using (SqlCommand cmd = new SqlCommand(sql, c))
            {
                cmd.Parameters.AddWithValue("@p", p);
                DataTable t = new DataTable();
                new SqlDataAdapter(cmd).Fill(t);
                return t;
            }
        }

        [Fact]
        public void CountRecordsEachBrowserAndTheSearchEngineTheVisitorCameFrom()
        {
            int wid = NewSite("p1");
            string shown = Count(new CookieContainer(), wid.ToString(), Chrome,
                "https://www.baidu.com/s?ie=utf-8&wd=" + Uri.EscapeDataString("网站统计"), "http://site.test/a.html");
            Count(new CookieContainer(), wid.ToString(), Firefox, "", "http://site.test/b.html");

            // The returned script for style p1 links to Login.ashx with the site id and shows the
            // counter image.
            Assert.Contains("Login.ashx?wid=" + wid, shown);
            Assert.Contains("/img/1.gif", shown);
            DataTable t = Rows(wid);
            Assert.Equal(2, t.Rows.Count);
            // Row order follows the two calls, because Rows orders by id.
            DataRow chrome = t.Rows[0], firefox = t.Rows[1];
            // 代码表 Stat.Items：CHROME 12、Windows 7 10、1920 × 1080 13、24位 2、简体中文 1、百度 2；Firefox 5、Linux 6
            Assert.Equal(new[] { 12, 10, 13, 2, 1, 2 }, new[] { "BranId", "OprId", "PxId", "ColorDepth", "Lang", "SoId" }.Select(c => Convert.ToInt32(chrome[c])));
            Assert.Equal("网站统计", chrome["soKeyWord"]);
            Assert.Equal("www.baidu.com", chrome["domain"]);
            Assert.Equal("http://site.test/a.html", chrome["UrlPage"]);
            // The second visit has no referrer, so its search-engine code is 0 and UrlFrom is
            // empty.
            Assert.Equal(new[] { 5, 6, 0 }, new[] { "BranId", "OprId", "SoId" }.Select(c => Convert.ToInt32(firefox[c])));
            Assert.Equal("", Convert.ToString(firefox["UrlFrom"]));
            // Each call used a new CookieContainer, so the server treats the two hits as different
            // visitors with different Mac values.
            Assert.NotEqual(chrome["Mac"], firefox["Mac"]);
        }

        [Fact]
        public void AVisitorKeepsItsIdAndCountsANewVisitAfterFiveQuietMinutes()
        {
            int wid = NewSite("t1");
            CookieContainer cookies = new CookieContainer();
            Count(cookies, wid.ToString(), Chrome, "", "http://site.test/a.html");
            // Shares the first call's cookies, so the server sees the same visitor moving from
            // a.html to b.html.
            Count(cookies, wid.ToString(), Chrome, "http://site.test/a.html", "http://site.test/b.html");
            Uri site = new Uri(WebSiteFixture.Url);
            // Overwrites the StatVisit{wid} cookie with a time six minutes in the past, past the
            // five-minute quiet limit, so the third hit counts as a new visit.
            cookies.Add(site, new Cookie("StatVisit" + wid, "n=0&t=" + DateTime.Now.AddMinutes(-6).Ticks, "/"));
            Count(cookies, wid.ToString(), Chrome, "", "http://site.test/c.html");

            DataTable t = Rows(wid);
            Assert.Equal(3, t.Rows.Count);
            // Only the third hit, made after the backdated cookie, is marked in View_Alone.
            Assert.Equal(new[] { 0, 0, 1 }, t.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["View_Alone"])));
            // All three rows carry one Mac, because the cookie container kept the visitor id.
            Assert.Single(t.Rows.Cast<DataRow>().Select(r => (string)r["Mac"]).Distinct());
        }

        [Theory]
        [InlineData("t1", null)]
        [InlineData("t2", "总访问量：")]
        [InlineData("t3", "站长统计")]
        public void TheCounterFollowsTheSiteStyle(string style, string text)
        {
            // With style t1 the server returns an empty script. With t2 and t3 the script contains
            // that style's text and the Login.ashx link.
            int wid = NewSite(style);
            string shown = Count(new CookieContainer(), wid.ToString(), Firefox, "", "http://site.test/");
            if (text == null)
                Assert.Equal("", shown);
            else
            {
                Assert.Contains(text, shown);
                Assert.Contains("Login.ashx?wid=" + wid, shown);
            }
        }

        [Fact]
        public void ABadSiteIdIsLoggedAndNothingIsRecorded()
        {
            // A random id from 900000000 to 900999999, unlikely to match a real site.
            string unknown = (900000000 + new Random().Next(1000000)).ToString();
            // A non-numeric id is logged under Stat_Js_ERR; the plain unknown number on the next
            // line is logged under Stat_ERR and returns an empty body.
            Count(new CookieContainer(), "abc" + unknown, Firefox, "", "http://site.test/");
            Assert.Equal("", Count(new CookieContainer(), unknown, Firefox, "", "http://site.test/"));

            Assert.Equal(1, Query(WebSiteFixture.Master, "SELECT * FROM Stat_Log WHERE name = 'Stat_Js_ERR' AND value = @p", "WebID：abc" + unknown + "：").Rows.Count);
            Assert.Equal(1, Query(WebSiteFixture.Master, "SELECT * FROM Stat_Log WHERE name = 'Stat_ERR' AND value = @p", "WebID：" + unknown + "：").Rows.Count);
            Assert.Equal(0, Rows(int.Parse(unknown)).Rows.Count);
        }
    }

    /// <summary>
    /// Stat.Gather.BLL.ViewClick：先缓冲，WriteToServer 时写入浏览日期的日表
    /// </summary>
    public class GatherViewClickTests
    {
        [Fact]
        public void WriteToServerPutsEveryBufferedClickIntoItsDayTable()
        {
            // An id from 800000000 to 800999999, so today's table has no earlier rows for it.
            int wid = 800000000 + new Random().Next(1000000);
            DateTime now = DateTime.Now;
            foreach (string page in new[] { "http://site.test/1", "http://site.test/2" })
            {
                Stat.Gather.BLL.ViewClick.Insert(new Stat.Model.ViewClick { WebId = wid, IP = "1.2.3.4", IPno = 16909060, CurrentUrl = page,
                    BrowserId = 5, Mac = "m", EngineKeyWord = "统计", VMonth = (byte)now.Month, ViewTime = now, VLeaveTime = now });
            }
            // Insert only buffers the click, so the table stays empty until WriteToServer.
            Assert.Equal(0, VisitTests.Rows(wid).Rows.Count);

            Stat.Gather.BLL.ViewClick.WriteToServer();

            DataTable t = VisitTests.Rows(wid);
            Assert.Equal(new[] { "http://site.test/1", "http://site.test/2" }, t.Rows.Cast<DataRow>().Select(r => (string)r["UrlPage"]));
            Assert.Equal("统计", t.Rows[0]["soKeyWord"]);
            Assert.Equal(16909060L, Convert.ToInt64(t.Rows[0]["IPno"]));
        }
    }
}
