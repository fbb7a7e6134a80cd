/*
 * End-to-end checks of the statistics web site. Each test registers a fresh member and adds a
 * site, records visits through VisitTests.Count (one CookieContainer per visitor) or
 * WebMemberTests.Visits, then fetches the report pages and matches fragments of their HTML. The IP
 * test first writes a Stat_IP row over the WebSiteFixture.Master connection, then checks the
 * online page and the IP lookup handler.
 */
using System;
using System.Data.SqlClient;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Stat.Tests
{
    /// <summary>
    /// 报表：会员设规则，统计代码经 Count.ashx 记录访问，报表按访问计算
    /// </summary>
    [Collection("web")]
    public class WebReportTests
    {
        private static string NewName(string prefix)
        {
            // "N" gives 32 hex digits without dashes and only the first 10 are kept, so
            // NewName("mem") yields something like mem3f9a0c1b2d, a new name on each run.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        private static string Day(DateTime d)
        {
            // Fixed yyyy-MM-dd form, used for the st and et query parameters of Timeflux.aspx.
            return d.ToString("yyyy-MM-dd");
        }

        [Fact]
        public void ReportsCountTodaysVisitsEachVisitAndTheRules()
        {
            Browser b = WebMemberTests.Member(NewName("mem"));
            int wid = WebMemberTests.AddSite(b, NewName("site"), "");
            string w = wid.ToString(), column = "新闻", content = "关于我们";
            // 访客乙在设规则之前来过（站点的规则已进缓存），访客甲来了两次（第二次在五分钟之后）
            VisitTests.Count(new CookieContainer(), w, VisitTests.Chrome, "", "http://s.test/index.html");
            Assert.Contains("操作成功", new WebForm(b, "v/WebsiteRole.aspx?wid=" + wid).Submit("btnSaveRule", "txtRuleName", column, "txtRuleContent", "/news", "txtSort", "1"));
            Assert.Contains("操作成功", new WebForm(b, "v/WebsiteRole.aspx?wid=" + wid).Submit("btnSaveRule", "txtRuleName", content, "txtRuleContent", "about.html", "txtSort", "2", "rBtnType", "0"));
            CookieContainer a = new CookieContainer();
            VisitTests.Count(a, w, VisitTests.Chrome, "https://www.baidu.com/s?wd=stat", "http://s.test/news/a.html");
            VisitTests.Count(a, w, VisitTests.Chrome, "http://s.test/news/a.html", "http://s.test/about.html");
            // Replaces visitor A's StatVisit cookie for this site with n=0 and a t field six
            // minutes in the past, so the hit below falls after the five-minute gap.
            a.Add(new Uri(WebSiteFixture.Url), new Cookie("StatVisit" + wid, "n=0&t=" + DateTime.Now.AddMinutes(-6).Ticks, "/"));
            VisitTests.Count(a, w, VisitTests.Chrome, "", "http://s.test/news/b.html");

            string main = b.Get("v/Main.aspx?wid=" + wid);
            // The first cell, 4, equals the four Count calls made above.
            Assert.Contains("今日</td><td>4</td><td>1</td><td>2</td>", main);
            Assert.Contains("昨日</td><td>0</td><td>0</td><td>0</td>", main);
            // Built without zero padding, so the pages must print the day as, for example, 3月5日
            // and not 03月05日.
            string today = DateTime.Today.Year + "年" + DateTime.Today.Month + "月" + DateTime.Today.Day + "日";
            Assert.Contains(today, b.Get("v/Timeflux.aspx?wid=" + wid));
            // Follows the href that Main.aspx puts on its 最近30天 link instead of building that URL
            // here.
            Assert.Contains(today, b.Get("v/" + Regex.Match(main, "href=\"([^\"]*)\">最近30天").Groups[1].Value));
            string yesterday = b.Get("v/Timeflux.aspx?wid=" + wid + "&st=" + Day(DateTime.Today.AddDays(-1)) + "&et=" + Day(DateTime.Today));
            Assert.DoesNotContain(today, yesterday);
            Assert.DoesNotContain("0年0月0日", yesterday);
            // Built from the clock when the assertion runs: at 14:xx it looks for 14：00- -15：00
            // with all 4 hits.
            Assert.Contains(DateTime.Now.Hour + "：00- -" + (DateTime.Now.Hour + 1) + "：00</td> <td align=\"right\" height=20><span class=\"red14\">4<", b.Get("v/Hour.aspx?wid=" + wid));

            // Rule /news matches the two hits on news/a.html and news/b.html, so 2. Rule
            // about.html matches only the about.html hit, so 1.
            Assert.Matches(">" + column + "</td> <td[^>]*><a [^>]*><span class=\"red14\">2<", b.Get("v/Column.aspx?wid=" + wid));
            Assert.Matches(">" + content + "</td> <td[^>]*><a [^>]*><span class=\"red14\">1<", b.Get("v/Content.aspx?wid=" + wid));
            // 入口（来路页面、入口页面）与出口：每次访问一个
            foreach (string page in new[] { "Rpage", "Ventrance", "Vexit" })
                Assert.Contains("合计</td> <td align=\"left\"><span class=\"blud14\">-</span></td> <td align=\"left\"><span class=\"blud14\">3<", b.Get("v/" + page + ".aspx?wid=" + wid));

            // Equal, not Contains: a 40-day span must yield nothing but this message.
            Assert.Equal("请不要手动修改地址栏参数，2个时间差不能够大于30天!",
                b.Get("v/Timeflux.aspx?wid=" + wid + "&st=" + Day(DateTime.Today.AddDays(-40)) + "&et=" + Day(DateTime.Today)));
        }

        [Fact]
        public void TodayCountsTheVisitsOfTheHoursBeforeThisOne()
        {
            Browser b = WebMemberTests.Member(NewName("mem"));
            int wid = WebMemberTests.AddSite(b, NewName("site"), "");
            // Two visits one second after midnight fall in today's first hour, so the 0：00 row
            // below shows 2.
            WebMemberTests.Visits(wid, 2, DateTime.Today.AddSeconds(1));
            Assert.Contains("今日</td><td>2</td><td>2</td>", b.Get("v/Main.aspx?wid=" + wid));
            Assert.Contains(">0：00- -1：00</td> <td align=\"right\" height=20><span class=\"red14\">2<", b.Get("v/Hour.aspx?wid=" + wid));
        }

        [Fact]
        public void OnlineDetailAsksTheIpLibrary()
        {
            using (SqlConnection c = new SqlConnection(WebSiteFixture.Master))
            {
                c.Open();
                new SqlCommand("DELETE FROM Stat_IP WHERE StartIPNo = 2130706433; INSERT INTO Stat_IP (StartIPNo, EndIPNo, IPinfo) VALUES (2130706433, 2130706433, '本机地址')", c).ExecuteNonQuery();
            }
            Browser b = WebMemberTests.Member(NewName("mem"));
            int wid = WebMemberTests.AddSite(b, NewName("site"), "");
            VisitTests.Count(new CookieContainer(), wid.ToString(), VisitTests.Chrome, "", "http://s.test/");
            System.Threading.Thread.Sleep(1500);
            string online = b.Get("v/Online.aspx?wid=" + wid);
            Assert.Contains("id=\"ipShow_0\"", online);
            // The online page fetches IP details in script through HdfGetIpinfo.ashx, so the
            // handler itself is called directly below.
            Assert.Matches("function GetInfo\\(ip, a\\)[\\s\\S]*MyAJAX/HdfGetIpinfo.ashx\\?ip=", online);
            Assert.Equal("本机地址", b.Get("MyAJAX/HdfGetIpinfo.ashx?ip=127.0.0.1"));
        }
    }
}
