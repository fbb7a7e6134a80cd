/*
 * Gives tests a browser-like way to post ASP.NET WebForms pages, and uses it to drive the member
 * area. WebForm keeps the current Path and Html. Open loads a page; Submit and Click read every
 * field with Fields, map control ids to posted names with Name, post back to the current path, and
 * then move Path to wherever the post ended. WebMemberTests registers and logs in new members
 * through Member, adds sites through AddSite, and puts visit rows straight into the gather day
 * table with Visits, so the reports have data without going through the counter.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Stat.Tests
{
    /// <summary>
    /// 像浏览器一样提交 WebForms 页面：表单里的字段（按控件 ID 找到它的 name）加上点击的按钮或 __doPostBack
    /// </summary>
    public class WebForm
    {
        /// <summary>
        /// Relative path with no leading slash. After each post it becomes the final address's path
        /// and query.
        /// </summary>
        public string Path;
        public string Html;
        private readonly Browser b;

        public WebForm(Browser browser, string path)
        {
            b = browser;
            Open(path);
        }

        public WebForm Open(string path)
        {
            Path = path;
            Html = b.Get(path);
            return this;
        }

        /// <summary>
        /// 页面上的表单字段：文本、隐藏、选中的单选和复选、文本区、下拉选中项
        /// </summary>
        internal Dictionary<string, string> Fields()
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            // Matches each <input> tag, but not inputs inside textarea text.
            foreach (Match m in Regex.Matches(Html, "<input\\s[^>]*>"))
            {
                Dictionary<string, string> a = Attributes(m.Value);
                string type = a.ContainsKey("type") ? a["type"] : "text";
                // Inputs with no name, and buttons or file inputs, are left out. A button is added
                // only by Submit, like the one a browser sends when clicked.
                if (!a.ContainsKey("name") || type == "submit" || type == "image" || type == "button" || type == "file") continue;
                if ((type == "radio" || type == "checkbox") && !a.ContainsKey("checked")) continue;
                // A checked checkbox with no value posts "on", as browsers do; a text input with
                // no value posts an empty string.
                d[a["name"]] = a.ContainsKey("value") ? a["value"] : (type == "checkbox" ? "on" : "");
            }
            foreach (Match m in Regex.Matches(Html, "<textarea\\s[^>]*name=\"([^\"]+)\"[^>]*>([\\s\\S]*?)</textarea>"))
                d[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
            foreach (Match m in Regex.Matches(Html, "<select\\s[^>]*name=\"([^\"]+)\"[^>]*>([\\s\\S]*?)</select>"))
            {
                // Handles selected placed before or after value. Only one alternative matches, so
                // joining both groups yields the one value.
                Match sel = Regex.Match(m.Groups[2].Value, "<option[^>]*selected=\"selected\"[^>]*value=\"([^\"]*)\"|<option[^>]*value=\"([^\"]*)\"[^>]*selected=\"selected\"");
                Match first = Regex.Match(m.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"");
                // With no selected option, falls back to the first option, as a browser does. A
                // select with no options gets an empty string.
                d[m.Groups[1].Value] = WebUtility.HtmlDecode(sel.Success ? sel.Groups[1].Value + sel.Groups[2].Value : first.Groups[1].Value);
            }
            return d;
        }

        private static Dictionary<string, string> Attributes(string tag)
        {
            Dictionary<string, string> a = new Dictionary<string, string>();
            // Reads double-quoted, single-quoted and unquoted values. Only one of the three groups
            // is filled, so joining them gives the value. Attribute names are lower-cased.
            foreach (Match m in Regex.Matches(tag, "([\\w:-]+)=(?:\"([^\"]*)\"|'([^']*)'|([^\\s>\"']+))"))
                a[m.Groups[1].Value.ToLower()] = WebUtility.HtmlDecode(m.Groups[2].Value + m.Groups[3].Value + m.Groups[4].Value);
            // Catches a bare checked with no value, which the attribute pattern above skips.
            if (Regex.IsMatch(tag, "\\schecked[\\s/>=]")) a["checked"] = "checked";
            return a;
        }

        /// <summary>
        /// 控件 ID 对应的表单 name（母版页里的控件带前缀，如 ctl00$cpMain$txtTitle）
        /// </summary>
        public string Name(string id)
        {
            // Allows any number of naming-container prefixes ending in $, so txtTitle finds
            // ctl00$cpMain$txtTitle. A bare name such as website_power matches with no prefix. The
            // first match on the page wins.
            Match m = Regex.Match(Html, "name=\"((?:[\\w]+\\$)*" + Regex.Escape(id) + ")\"");
            Assert.True(m.Success, "no field " + id + " on " + Path);
            return m.Groups[1].Value;
        }

        /// <summary>
        /// 填写字段（控件 ID，或 website_power 这类页面直接写出的 name），点击按钮 button 提交
        /// </summary>
        public string Submit(string button, params string[] idValues)
        {
            Dictionary<string, string> d = Fill(idValues);
            // Adds the clicked button's name with any value, so the server raises its click event.
            d[Name(button)] = "x";
            return Post(d);
        }

        /// <summary>
        /// 在含有 rowText 的表格行里点击文字为 linkText 的 __doPostBack 链接
        /// </summary>
        public string Click(string rowText, string linkText)
        {
            // The repeated part cannot cross <tr or </tr>, so the match is the single row that
            // holds rowText, not a span of several rows.
            Match row = Regex.Match(Html, "<tr[^>]*>(?:(?!<tr[\\s>]|</tr>)[\\s\\S])*" + Regex.Escape(rowText) + "(?:(?!<tr[\\s>]|</tr>)[\\s\\S])*</tr>");
            Assert.True(row.Success, rowText + " not listed on " + Path);
            // Decodes the row first, so the __doPostBack arguments are read with plain quotes. The
            // groups capture the event target and argument.
            Match a = Regex.Match(WebUtility.HtmlDecode(row.Value), "__doPostBack\\('([^']*)','([^']*)'\\)\"[^>]*>" + Regex.Escape(linkText) + "<");
            Assert.True(a.Success, linkText + " not in the row of " + rowText);
            Dictionary<string, string> d = Fields();
            d["__EVENTTARGET"] = a.Groups[1].Value;
            d["__EVENTARGUMENT"] = a.Groups[2].Value;
            return Post(d);
        }

        private Dictionary<string, string> Fill(string[] idValues)
        {
            Dictionary<string, string> d = Fields();
            // idValues alternates id and value. Each id is resolved with Name, which fails the
            // test if the page has no such field.
            for (int i = 0; i < idValues.Length; i += 2)
            {
                d[Name(idValues[i])] = idValues[i + 1];
            }
            return d;
        }

        private string Post(Dictionary<string, string> d)
        {
            // Posts to the current path, so a form must be opened before it is submitted.
            Html = b.Post(Path, d);
            Path = b.Address.PathAndQuery.TrimStart('/');
            return Html;
        }
    }

    /// <summary>
    /// 会员区：注册的用户管理站点、取代码、设规则、看报表
    /// </summary>
    [Collection("web")]
    public class WebMemberTests
    {
        private static string NewName(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        /// <summary>
        /// 注册并登录的新用户
        /// </summary>
        internal static Browser Member(string name)
        {
            Browser b = new Browser();
            string code = b.CheckCode();
            // Every member registers with the password pass123, which other tests rely on.
            b.Post("Register.aspx?ac=add", new Dictionary<string, string> {
                { "txtUname", name }, { "txtUserPWD1", "pass123" }, { "txtUEmail", name + "@example.com" }, { "txtUQQ", "12345" }, { "txtCheckCode", code } });
            // Fetches a fresh check code for the login, separate from the one used at
            // registration.
            code = b.CheckCode();
            b.Post("Login.aspx", new Dictionary<string, string> { { "txtUserName", name }, { "txtUserPwd", "pass123" }, { "txtCheckCode", code } });
            Assert.EndsWith("/v/WebsiteList.aspx", b.Address.AbsolutePath);
            return b;
        }

        /// <summary>
        /// 在 Website.aspx 上添加站点，返回站点编号
        /// </summary>
        internal static int AddSite(Browser b, string name, string openItem)
        {
            // website_power and ShowStype are passed as raw names, which Name also matches without
            // a prefix. Style p1 is always used.
            new WebForm(b, "v/Website.aspx").Submit("btnSaveWebsite2", "txtWebname", name, "txtWebUrl", "http://" + name + ".example.com/",
                "website_power", openItem, "ShowStype", "p1");
            string list = b.Get("v/WebsiteList.aspx");
            // Reads the new site's id from its link in the member's site list. This relies on the
            // name being unique.
            Match m = Regex.Match(list, "Main.aspx\\?wid=(\\d+)\">" + name + "<");
            Assert.True(m.Success, name + " is not in the site list");
            return int.Parse(m.Groups[1].Value);
        }

        [Fact]
        public void MemberAddsEditsAndDeletesSites()
        {
            Browser b = Member(NewName("mem"));
            string one = NewName("site"), two = NewName("site");
            // This site is added with openItem "11" and the second with an empty one, so both
            // settings go through the same form.
            int wid = AddSite(b, one, "11");
            AddSite(b, two, "");

            WebForm list = new WebForm(b, "v/WebsiteList.aspx");
            list.Click(">" + one + "<", "修改");
            // The 修改 postback ends on the site's edit page, and Path shows it.
            Assert.Contains("v/Website.aspx?wid=" + wid, list.Path);
            Assert.Contains("value=\"" + one + "\"", list.Html);
            list.Submit("btnSaveWebsite2", "txtWebname", one + "x", "website_power", "11", "ShowStype", "t2");
            Assert.Contains(">" + one + "x<", b.Get("v/WebsiteList.aspx"));

            list.Open("v/WebsiteList.aspx").Click(">" + two + "<", "删除");
            Assert.Contains("成功删除", list.Html);
            Assert.DoesNotContain(">" + two + "<", b.Get("v/WebsiteList.aspx"));
        }

        [Fact]
        public void SiteListIsRefusedWithoutLogin()
        {
            Assert.Contains("您还没有登录", new Browser().Get("v/WebsiteList.aspx"));
            Assert.Contains("您还没有登录", new Browser().Get("v/Website.aspx"));
        }

        [Fact]
        public void CodePageGivesTheCounterOfTheSitesGatherServer()
        {
            Browser b = Member(NewName("mem"));
            int wid = AddSite(b, NewName("site"), "");
            WebForm list = new WebForm(b, "v/WebsiteList.aspx");
            // The row is found by its link text "wid=<id>\"", which picks out this site's row.
            list.Click("wid=" + wid + "\"", "获取代码");
            Assert.Contains("v/statCode.aspx?wid=" + wid, list.Path);
            // The code page points the counter script at a gather server host with this site's id.
            Assert.Matches("src=\"http://[^\"]+/count.js\\?wid=" + wid + "\"", list.Html);
        }

        [Fact]
        public void MemberSetsAndDeletesAColumnRule()
        {
            Browser b = Member(NewName("mem"));
            int wid = AddSite(b, NewName("site"), "");
            string rule = NewName("rule");
            WebForm form = new WebForm(b, "v/WebsiteRole.aspx?wid=" + wid);
            form.Submit("btnSaveRule", "txtRuleName", rule, "txtRuleContent", "/news/", "txtSort", "1");
            WebForm list = new WebForm(b, "v/WebsiteStructure.aspx?wid=" + wid);
            Assert.Contains(rule, list.Html);
            Assert.Contains("栏目", list.Html);
            list.Click(rule, "删除");
            Assert.DoesNotContain(rule, b.Get("v/WebsiteStructure.aspx?wid=" + wid));
        }

        [Fact]
        public void MemberChangesHisPassword()
        {
            string name = NewName("mem");
            Browser b = Member(name);
            WebForm form = new WebForm(b, "v/MemberCenter.aspx");
            Assert.DoesNotContain("pass123", form.Html);
            Assert.Contains("旧密码输入错误", form.Submit("btnSaveUserInfo", "txtOldPWD", "wrong", "txtUserPWD1", "new456", "txtUserPWD2", "new456"));
            Assert.Contains("修改成功", form.Open("v/MemberCenter.aspx").Submit("btnSaveUserInfo", "txtOldPWD", "pass123", "txtUserPWD1", "new456", "txtUserPWD2", "new456"));
            b.Get("v/logout.aspx");
            Assert.Contains("您还没有登录", b.Get("v/WebsiteList.aspx"));
            string code = b.CheckCode();
            b.Post("Login.aspx", new Dictionary<string, string> { { "txtUserName", name }, { "txtUserPwd", "new456" }, { "txtCheckCode", code } });
            Assert.EndsWith("/v/WebsiteList.aspx", b.Address.AbsolutePath);
        }

        /// <summary>
        /// 在采集库 t 那天的浏览记录表里放入 n 条 t 时的访问
        /// </summary>
        internal static void Visits(int wid, int n, DateTime t)
        {
            string table = "View_" + t.Year + "_" + t.Month + "_" + t.Day;
            // Reuses the main connection string with the catalog switched to StatGather. This
            // works only if that string contains "Catalog=Stat;".
            using (SqlConnection c = new SqlConnection(WebSiteFixture.Master.Replace("Catalog=Stat;", "Catalog=StatGather;")))
            {
                c.Open();
                for (int i = 1; i <= n; i++)
                {
                    // Every row uses the same fixed codes. Only IP, IPno, page and Mac differ per
                    // row, and each row is marked as a new visit in View_Alone.
                    SqlCommand cmd = new SqlCommand("INSERT INTO " + table + " (WebId, IP, IPno, UrlFrom, UrlPage, domain, OprId, BranId, PxId, SoId, soKeyWord, Mac, View_Alone, NetFW, Lang, ColorDepth, IsCookies, IsJava, IsJavaScript, IsAlexa, vYear, vMonth, vDay, vHour, vMinute, ViewTime, Area1) " +
                        "VALUES (@wid, @ip, @ipno, 'http://www.baidu.com/s?wd=stat', @page, 'www.baidu.com', 1, 2, 3, 1, 'stat', @mac, 1, 1, 1, 1, 1, 1, 1, 1, @y, @m, @d, @h, @mi, @t, 1)", c);
                    cmd.Parameters.AddWithValue("@wid", wid);
                    cmd.Parameters.AddWithValue("@ip", "10.0.0." + i);
                    cmd.Parameters.AddWithValue("@ipno", 167772160L + i);
                    cmd.Parameters.AddWithValue("@page", "http://site.example.com/page" + i + ".html");
                    cmd.Parameters.AddWithValue("@mac", "mac" + i);
                    cmd.Parameters.AddWithValue("@y", t.Year);
                    cmd.Parameters.AddWithValue("@m", t.Month);
                    cmd.Parameters.AddWithValue("@d", t.Day);
                    cmd.Parameters.AddWithValue("@h", t.Hour);
                    cmd.Parameters.AddWithValue("@mi", t.Minute);
                    cmd.Parameters.AddWithValue("@t", t);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        [Fact]
        public void EveryReportOpensForTheSiteAndShowsItsVisits()
        {
            Browser b = Member(NewName("mem"));
            string site = NewName("site");
            int wid = AddSite(b, site, "");
            // Three rows for one moment two minutes back, written to the day table of that moment.
            Visits(wid, 3, DateTime.Now.AddMinutes(-2));
            foreach (string page in new[] { "Main", "Timeflux", "Hour", "Online", "Referer", "StayPage", "Engine", "Keyword", "EngineList",
                "Rdomain", "Rpage", "Rclass", "Browser", "System", "Resolve", "Language", "ColorDepth", "Tele", "Province", "vIP",
                "Returnuser", "Vtop", "Vpage", "Ventrance", "Vexit", "Alexa", "JavaApplets", "ClrVersion", "Column", "Content" })
            {
                string html = b.Get("v/" + page + ".aspx?wid=" + wid);
                // Each report must return 200, name the site, and not contain "Application
                // Exception". The report name is the failure message.
                Assert.True(b.Status == HttpStatusCode.OK && html.Contains(site) && !html.Contains("Application Exception"), page);
            }
            // Three rows with three different IPs give 3 page views and 3 IPs for today.
            Assert.Contains("今日</td><td>3</td><td>3</td>", b.Get("v/Main.aspx?wid=" + wid));
            Assert.Contains("PV：3 IP：3", b.Get("v/Online.aspx?wid=" + wid));
            Assert.Contains("10.0.0.3", b.Get("v/Referer.aspx?wid=" + wid));
            Assert.Contains("http://site.example.com/page2.html", b.Get("v/StayPage.aspx?wid=" + wid));
            Assert.Contains("http://site.example.com/page1.html", b.Get("v/Vpage.aspx?wid=" + wid));
            Assert.Contains("&k=stat", b.Get("v/EngineList.aspx?wid=" + wid));
            // Pairs of report name and expected text. The fixed codes and values written by Visits
            // must appear as these entries.
            string[] figures = { "Browser", "Netscape", "System", "Windows 98", "Province", "美国", "Keyword", "stat", "vIP", "10.0.0.2",
                "Vtop", "http://site.example.com/page3.html", "Ventrance", "http://site.example.com/page1.html", "Rpage", "http://www.baidu.com/s?wd=stat" };
            for (int i = 0; i < figures.Length; i += 2)
                Assert.Contains(">" + figures[i + 1] + "<", b.Get("v/" + figures[i] + ".aspx?wid=" + wid));
        }

        [Fact]
        public void ClearingASiteRemovesItsStatistics()
        {
            Browser b = Member(NewName("mem"));
            int wid = AddSite(b, NewName("site"), "");
            // Writes yesterday's total into the yearly day table for yesterday's year, so the main
            // report shows a row to clear.
            DateTime d = DateTime.Today.AddDays(-1);
            using (SqlConnection c = new SqlConnection(WebSiteFixture.Master))
            {
                c.Open();
                SqlCommand cmd = new SqlCommand("INSERT INTO Stat_ViewDay_" + d.Year + " (Webid, pvCount, ipCount, cusCount, vYear, vMonth, vDay, vDate) VALUES (@wid, 57, 41, 33, @y, @m, @d, @date)", c);
                cmd.Parameters.AddWithValue("@wid", wid);
                cmd.Parameters.AddWithValue("@y", d.Year);
                cmd.Parameters.AddWithValue("@m", d.Month);
                cmd.Parameters.AddWithValue("@d", d.Day);
                cmd.Parameters.AddWithValue("@date", d);
                cmd.ExecuteNonQuery();
            }
            Assert.Contains("昨日</td><td>57</td><td>41</td>", b.Get("v/Main.aspx?wid=" + wid));
            WebForm list = new WebForm(b, "v/WebsiteList.aspx");
            // The 清零 postback in the site's row must report success. Yesterday's figures then read
            // 0 on the main report.
            Assert.Contains("成功清零", list.Click("wid=" + wid + "\"", "清零"));
            Assert.Contains("昨日</td><td>0</td><td>0</td>", b.Get("v/Main.aspx?wid=" + wid));
        }

        [Fact]
        public void PublicReportsOpenWithoutLoginAndPrivateOnesAreRefused()
        {
            Browser b = Member(NewName("mem"));
            string open = NewName("site");
            // The site with "11" lets a guest open the time-period report but not the hour report.
            // The site with no open items refuses the guest both.
            int wOpen = AddSite(b, open, "11");
            int wShut = AddSite(b, NewName("site"), "");
            Browser guest = new Browser();
            Assert.Contains("时段分析 " + open, guest.Get("v/Timeflux.aspx?wid=" + wOpen));
            Assert.Contains("您没有查看此项报表【权限】", guest.Get("v/Hour.aspx?wid=" + wOpen));
            Assert.Contains("您没有查看此项报表【权限】", guest.Get("v/Timeflux.aspx?wid=" + wShut));
        }
    }
}
