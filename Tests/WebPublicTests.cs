/*
 * Runs end-to-end tests against a live copy of the website over HTTP. WebSiteFixture is shared by
 * every test in the "web" collection: it starts the site through web.sh unless something already
 * answers at Url, and stops it afterwards only if it started it. It also calls stored procedures
 * directly and touches cache marker files so that pages pick up seeded rows. Browser sends GET and
 * form POST requests through one cookie jar, records the final address, status and raw bytes of
 * the last response, and reads the captcha value from a cookie. WebPublicTests registers and logs
 * in users with fresh random names, seeds rows and checks pages, redirects and handler output.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Stat.Tests
{
    /// <summary>
    /// 启动网站（与 web.sh start 相同：数据库替身、fastcgi-mono-server4、nginx），网页测试共用
    /// </summary>
    public class WebSiteFixture : IDisposable
    {
        /// <summary>
        /// Every relative path that Browser sends is appended to this base, so paths passed in
        /// carry no leading slash.
        /// </summary>
        public const string Url = "http://127.0.0.1:8080/";
        /// <summary>
        /// Every Proc call uses this connection string; with pooling off, each call opens its own
        /// connection.
        /// </summary>
        public const string Master = "Data Source=127.0.0.1,1433;Initial Catalog=Stat;User ID=sa;Password=sa;Pooling=false";
        public static readonly string Root = FindRoot();
        /// <summary>
        /// True only when this fixture started the site itself, so Dispose leaves an already
        /// running site alone.
        /// </summary>
        private readonly bool started;

        public WebSiteFixture()
        {
            // A site that already answers is reused as is; xUnit builds this fixture once for the
            // whole collection.
            started = !Answers();
            if (started)
                Assert.Equal(0, Run("start"));
        }

        public void Dispose()
        {
            if (started) Run("stop");
        }

        /// <summary>
        /// Runs web.sh with the given command from Root and blocks until it exits, returning its
        /// exit code; a non-zero code from start fails the fixture and with it every test in the
        /// collection. WEB_NO_BUILD is set only in the child's environment.
        /// </summary>
        private static int Run(string command)
        {
            ProcessStartInfo psi = new ProcessStartInfo("bash", "web.sh " + command);
            psi.WorkingDirectory = Root;
            psi.UseShellExecute = false;
            psi.EnvironmentVariables["WEB_NO_BUILD"] = "1";
            using (Process p = Process.Start(psi))
            {
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        /// <summary>
        /// Send already turns HTTP error statuses into normal responses, so any reply counts as
        /// answering; only a WebException with no response, such as a refused connection or a
        /// timeout, gives false.
        /// </summary>
        private static bool Answers()
        {
            try { new Browser().Get(""); return true; }
            catch (WebException) { return false; }
        }

        private static string FindRoot()
        {
            // Walks up from the test binaries' base directory, trimming a trailing slash before
            // taking the parent, until it reaches the directory that holds web.sh.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "web.sh"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        /// <summary>
        /// 调用网站自己的存储过程（后台管理页面做的同一件事）
        /// </summary>
        public static DataTable Proc(string name, params object[] nameValues)
        {
            using (SqlConnection conn = new SqlConnection(Master))
            using (SqlCommand cmd = new SqlCommand(name, conn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // nameValues is a flat list of alternating parameter names and values, e.g.
                // ("@key", name) adds one parameter @key; an odd count makes nameValues[i + 1]
                // throw.
                for (int i = 0; i < nameValues.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
                DataTable table = new DataTable();
                // Fill opens and closes the connection itself; a procedure that returns no result
                // set yields an empty table.
                new SqlDataAdapter(cmd).Fill(table);
                return table;
            }
        }

        /// <summary>
        /// 缓存的标记文件改动后要过一会儿才生效：等页面出现 text（最多 20 秒）
        /// </summary>
        public static string GetWhenShown(Browser b, string path, string text)
        {
            string html = b.Get(path);
            // Retries every 500 ms, at most 40 times after the first request, so about 20 seconds
            // plus request time; the last HTML is returned even if text never appeared, leaving
            // the caller's assertion to fail.
            for (int i = 0; i < 40 && !html.Contains(text); i++)
            {
                System.Threading.Thread.Sleep(500);
                html = b.Get(path);
            }
            return html;
        }

        /// <summary>
        /// 后台保存后清除缓存：改动 CacheTxt 下的标记文件（同 Stat.Cache.RemoveCache）
        /// </summary>
        public static void Touch(string marker)
        {
            string path = Path.Combine(Root, "017_Statweb/src/CacheTxt", marker);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Writing the current tick count changes the file's content on every call, and
            // CreateDirectory adds CacheTxt if it is missing.
            File.WriteAllText(path, DateTime.Now.Ticks.ToString());
        }
    }

    /// <summary>
    /// Tests marked [Collection("web")] share one WebSiteFixture, and xUnit runs them one after
    /// another rather than in parallel.
    /// </summary>
    [CollectionDefinition("web")]
    public class WebCollection : ICollectionFixture<WebSiteFixture> { }

    /// <summary>
    /// 像浏览器一样访问网站：保存 Cookie，跟随跳转
    /// </summary>
    public class Browser
    {
        /// <summary>
        /// Each Browser has its own cookie jar, so a new instance starts a fresh session; the
        /// duplicate registration test relies on this.
        /// </summary>
        public CookieContainer Cookies = new CookieContainer();
        public Uri Address;
        /// <summary>
        /// Address, Status and Bytes describe only the last response; each Send overwrites them.
        /// </summary>
        public HttpStatusCode Status;

        public string Get(string path) { return Send(path, null); }

        public string Post(string path, IDictionary<string, string> form)
        {
            StringBuilder sb = new StringBuilder();
            // Keys and values are escaped with Uri.EscapeDataString and joined with '&', e.g. {a:
            // "x y", b: "1"} becomes "a=x%20y&b=1"; the dictionary's enumeration order sets the
            // field order.
            foreach (KeyValuePair<string, string> kv in form)
                sb.Append(sb.Length > 0 ? "&" : "").Append(Uri.EscapeDataString(kv.Key)).Append('=').Append(Uri.EscapeDataString(kv.Value));
            return Send(path, Encoding.UTF8.GetBytes(sb.ToString()));
        }

        /// <summary>
        /// Raw body of the last response, used where the body is not text, such as the GIF header
        /// check on the captcha image.
        /// </summary>
        public byte[] Bytes;

        private string Send(string path, byte[] body)
        {
            // A null body means GET. HttpWebRequest follows redirects by default, so ResponseUri
            // ends up as the address after all redirects, which the login tests assert on.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(WebSiteFixture.Url + path);
            req.CookieContainer = Cookies;
            req.Timeout = 120000;
            if (body != null)
            {
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                using (Stream s = req.GetRequestStream()) s.Write(body, 0, body.Length);
            }
            HttpWebResponse resp;
            try { resp = (HttpWebResponse)req.GetResponse(); }
            catch (WebException e) when (e.Response != null) { resp = (HttpWebResponse)e.Response; }
            using (resp)
            using (MemoryStream ms = new MemoryStream())
            {
                resp.GetResponseStream().CopyTo(ms);
                Address = resp.ResponseUri;
                Status = resp.StatusCode;
                Bytes = ms.ToArray();
                // The body is always decoded as UTF-8, whatever charset the response declares.
                return Encoding.UTF8.GetString(Bytes);
            }
        }

        /// <summary>
        /// 验证码：取一张图片，图片上的字存在 Cookie CheckCode 里
        /// </summary>
        public string CheckCode()
        {
            // The image itself is discarded; the server sets the CheckCode cookie along with it.
            // If no such cookie exists, the CookieCollection indexer returns null and .Value
            // throws.
            Get("CheckCode.aspx");
            return Cookies.GetCookies(new Uri(WebSiteFixture.Url))["CheckCode"].Value;
        }

        /// <summary>
        /// 表单的隐藏字段（__VIEWSTATE、__EVENTVALIDATION 等）
        /// </summary>
        public static Dictionary<string, string> Hidden(string html)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            // The pattern needs the attributes in the order type, name, id, value, as WebForms
            // renders hidden fields; values are HTML-decoded because they sit inside attributes.
            foreach (Match m in Regex.Matches(html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                d[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            return d;
        }
    }

    /// <summary>
    /// 公开页面：从启动的网站上像浏览器一样使用
    /// </summary>
    [Collection("web")]
    public class WebPublicTests
    {
        private static string NewName(string prefix)
        {
            // Ten hex characters from a new GUID follow the prefix, e.g. "reg" + "3f9a0c1b2d", so
            // each run writes new rows that do not clash with earlier runs.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        private static string Register(Browser b, string name, string pwd, string email)
        {
            // The captcha is fetched in the same session just before posting, so the cookie and
            // the submitted code match.
            string code = b.CheckCode();
            return b.Post("Register.aspx?ac=add", new Dictionary<string, string> {
                { "txtUname", name }, { "txtUserPWD1", pwd }, { "txtUEmail", email }, { "txtUQQ", "12345" }, { "txtCheckCode", code } });
        }

        private static string Login(Browser b, string name, string pwd)
        {
            string code = b.CheckCode();
            return b.Post("Login.aspx", new Dictionary<string, string> {
                { "txtUserName", name }, { "txtUserPwd", pwd }, { "txtCheckCode", code } });
        }

        [Fact]
        public void HomePageShowsTheLoginForm()
        {
            Browser b = new Browser();
            string html = b.Get("");
            Assert.Equal(HttpStatusCode.OK, b.Status);
            Assert.Contains("action=\"Login.aspx\"", html);
            Assert.Contains("name=\"txtUserPwd\"", html);
        }

        [Fact]
        public void CheckCodeIsAGifAndKeepsItsFiveCharactersInACookie()
        {
            Browser b = new Browser();
            string code = b.CheckCode();
            Assert.Equal("GIF8", Encoding.ASCII.GetString(b.Bytes, 0, 4));
            // Five characters, each an uppercase letter or a digit.
            Assert.Matches("^[0-9A-Z]{5}$", code);
        }

        [Fact]
        public void RegisterTakesTheNameThatTheCheckFoundFree()
        {
            Browser b = new Browser();
            string name = NewName("reg");
            // The name-check handler answers "ok" for a free name and "0" once it is taken, as the
            // assertions before and after registration show.
            Assert.Equal("ok", b.Get("web/MyAJAX/hdCheckUser.ashx?t=Reg&n=" + name));
            Assert.Contains("注册成功", Register(b, name, "pass123", name + "@example.com"));
            Assert.Equal("0", b.Get("web/MyAJAX/hdCheckUser.ashx?t=Reg&n=" + name));
            // A new Browser fetches its own captcha, so only the duplicate name can make this
            // registration fail; the database must still hold exactly one row for the name.
            Assert.Contains("操作失败", Register(new Browser(), name, "other1", name + "@example.com"));
            Assert.Single(WebSiteFixture.Proc("Stat_UserLoadByUserName", "@UserName", name).Rows);
        }

        [Fact]
        public void RegisterRefusesAWrongCheckCodeAndANumericName()
        {
            Browser b = new Browser();
            // A real code is issued to the session, then a different string is posted, so only the
            // captcha is wrong; the following Register fetches a fresh code, so only the all-digit
            // name is rejected.
            b.CheckCode();
            string html = b.Post("Register.aspx?ac=add", new Dictionary<string, string> {
                { "txtUname", NewName("bad") }, { "txtUserPWD1", "x" }, { "txtUEmail", "" }, { "txtUQQ", "" }, { "txtCheckCode", "?????" } });
            Assert.Contains("验证码错误", html);
            Assert.Contains("用户名不能全是数字组成", Register(b, "1234567", "x", ""));
        }

        [Fact]
        public void UserLogsInAndLandsOnTheSiteList()
        {
            Browser b = new Browser();
            string name = NewName("log");
            Register(b, name, "pass123", name + "@example.com");
            Login(b, name, "pass123");
            // Login ends in a redirect, so the final address after following it is checked.
            Assert.EndsWith("/v/WebsiteList.aspx", b.Address.AbsolutePath);
        }

        [Fact]
        public void LoginWithAWrongPasswordIsRefused()
        {
            Browser b = new Browser();
            string name = NewName("log");
            Register(b, name, "pass123", name + "@example.com");
            Assert.Contains("密码有误", Login(b, name, "wrong"));
            Assert.EndsWith("/Login.aspx", b.Address.AbsolutePath);
            // Empty credentials get a page whose script moves the top window to the default page
            // instead of a server-side redirect.
            Assert.Contains("top.location.href=\"/default.aspx\"", Login(b, "", ""));
            Assert.Contains("action=\"Login.aspx\"", b.Get("default.aspx"));
        }

        [Fact]
        public void AdminLogsInFromTheHomeFormIntoTheAdminArea()
        {
            Browser b = new Browser();
            Login(b, "admin", "admin888");
            Assert.Equal("/Manager/Main.Aspx", b.Address.AbsolutePath);
        }

        [Fact]
        public void CounterClickThroughOpensTheSiteReport()
        {
            Browser b = new Browser();
            // With wid the handler redirects to the site report and keeps the query; without it
            // the handler sends the browser to Default.aspx.
            b.Get("Login.ashx?wid=7");
            Assert.Equal("/v/Main.aspx", b.Address.AbsolutePath);
            Assert.Equal("?wid=7", b.Address.Query);
            b.Get("Login.ashx");
            Assert.Equal("/Default.aspx", b.Address.AbsolutePath);
        }

        [Fact]
        public void FeedbackIsShownOnlyOnceApproved()
        {
            Browser b = new Browser();
            string title = NewName("msg");
            string html = b.Post("Message1.aspx?ac=add", new Dictionary<string, string> {
                { "title", title }, { "uName", "访客" }, { "Content", "留言内容" } });
            Assert.Contains("提交成功", html);
            // New feedback is stored unapproved, so it must not yet appear on the last page.
            Assert.DoesNotContain(title, LastMessagePage(b));

            // The row is found by its unique title and rewritten with @IsPass 1, passing back its
            // ID, author and content.
            DataRow row = WebSiteFixture.Proc("Stat_MessageLoadAll").Select("title = '" + title + "'")[0];
            WebSiteFixture.Proc("Stat_MessageUpdate", "@id", row["ID"], "@title", title, "@Author", row["Author"],
                "@content", row["content"], "@Source", "", "@IsPass", 1, "@IsTop", 0);
            Assert.Contains(title, LastMessagePage(b));
        }

        /// <summary>
        /// 留言按先后排列，新留言在最后一页：点“末页”
        /// </summary>
        private static string LastMessagePage(Browser b)
        {
            string html = b.Get("Message1.aspx");
            // Takes the page number from the last-page link; without that link there is a single
            // page and its HTML is returned as is.
            Match last = Regex.Match(html, "href=\"\\?&page=(\\d+)\">末页");
            return last.Success ? b.Get("Message1.aspx?page=" + last.Groups[1].Value) : html;
        }

        [Fact]
        public void NewsEnteredInTheDatabaseIsListedAndShown()
        {
            string title = NewName("news");
            WebSiteFixture.Proc("Stat_NewsInsert", "@title", title, "@Author", "管理员", "@content", "新闻正文",
                "@Source", "本站", "@IsPass", 1, "@IsTop", 0, "@id", 0);
            // Touching the news marker clears the cached list, and GetWhenShown waits until the
            // new title shows up.
            WebSiteFixture.Touch("News.txt");
            Browser b = new Browser();
            // Takes the id from the list link whose text starts with the title; with no match the
            // group is empty, which the next assertion rejects.
            string id = Regex.Match(WebSiteFixture.GetWhenShown(b, "NewsList.aspx", title), "/News.aspx\\?id=(\\d+)\" >" + title).Groups[1].Value;
            Assert.NotEqual("", id);
            string html = b.Get("News.aspx?id=" + id);
            Assert.Contains("新闻正文", html);
            Assert.Matches("<title>\\s*" + title, html);
        }

        [Fact]
        public void NoticesEnteredInTheDatabaseAreListedAndShown()
        {
            string title = NewName("notice");
            WebSiteFixture.Proc("Stat_NotifyInsert", "@title", title, "@Author", "管理员", "@content", "公告正文",
                "@Source", "本站", "@IsPass", 1, "@IsTop", 0, "@id", 0);
            WebSiteFixture.Touch("Notify.txt");
            Browser b = new Browser();
            // The notice list's link markup differs from the news list's, Notice.Aspx casing and
            // no space before '>', so it needs its own pattern.
            string id = Regex.Match(WebSiteFixture.GetWhenShown(b, "NoticeList.aspx", title), "/Notice.Aspx\\?id=(\\d+)\">" + title).Groups[1].Value;
            Assert.NotEqual("", id);
            Assert.Contains("公告正文", b.Get("Notice.Aspx?id=" + id));
        }

        [Fact]
        public void ResetPasswordMailsANewPasswordThatLogsIn()
        {
            Browser b = new Browser();
            string name = NewName("rst");
            Register(b, name, "old123", name + "@example.com");
            // Stores mail settings that point at the local SMTP server, with a template whose
            // placeholders the site fills with the user name and new password.
            WebSiteFixture.Proc("Stat_StmpInsert", "@ID", 0, "@MailName", "stat@127.0.0.1", "@MailPass", "x", "@MailSmtp", "127.0.0.1",
                "@MailContent", "{用户名} 的新密码：{新密码}", "@State", 1, "@expansion", "");

            // Python's smtpd DebuggingServer prints each received message to standard output; -u
            // keeps that output unbuffered, and the one-second sleep gives it time to bind before
            // the reset request.
            ProcessStartInfo psi = new ProcessStartInfo("python3", "-u -m smtpd -n -c DebuggingServer 127.0.0.1:25");
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            using (Process smtp = Process.Start(psi))
            {
                StringBuilder mail = new StringBuilder();
                // Output lines arrive on another thread, so appends take a lock on the builder.
                smtp.OutputDataReceived += (s, e) => { lock (mail) mail.AppendLine(e.Data); };
                smtp.BeginOutputReadLine();
                System.Threading.Thread.Sleep(1000);
                try
                {
                    // Posting back the page's hidden fields lets the WebForms postback through,
                    // and including the button's name runs its click handler.
                    Dictionary<string, string> form = Browser.Hidden(b.Get("ResetPassword.aspx"));
                    form["txtUname"] = name;
                    form["txtUEmail"] = name + "@example.com";
                    form["txtCheckCode"] = "";
                    form["btnSaveUser"] = "重置密码";
                    Assert.Contains("发送成功", b.Post("ResetPassword.aspx", form));
                    // Waits up to 50 × 100 ms for the server's end-of-message marker; the finally
                    // block kills the server even when the post or the wait fails.
                    for (int i = 0; i < 50 && !mail.ToString().Contains("END MESSAGE"); i++) System.Threading.Thread.Sleep(100);
                }
                finally { smtp.Kill(); }
                string body = MailBody(mail.ToString());
                // Takes the eight digits after the template's label as the new password; logging
                // in with them must reach the site list.
                string pwd = Regex.Match(body, "新密码：(\\d{8})").Groups[1].Value;
                Assert.Contains(name, body);
                Login(b, name, pwd);
                Assert.EndsWith("/v/WebsiteList.aspx", b.Address.AbsolutePath);
            }
        }

        /// <summary>
        /// smtpd 的 DebuggingServer 打印的邮件（每行 b'...'）中的正文，按邮件头的编码（base64 或 quoted-printable）解开
        /// </summary>
        private static string MailBody(string printed)
        {
            List<string> lines = new List<string>();
            // Keeps only the lines printed as b'...', which carry the message lines; the first
            // empty one divides headers from body.
            foreach (Match m in Regex.Matches(printed, "^b'(.*)'\\r?$", RegexOptions.Multiline)) lines.Add(m.Groups[1].Value);
            int blank = lines.IndexOf("");
            string head = string.Join("\n", lines.GetRange(0, blank));
            string text = string.Join("\n", lines.GetRange(blank + 1, lines.Count - blank - 1));
            // The charset comes from the headers, e.g. charset="utf-8" selects UTF-8.
            Encoding enc = Encoding.GetEncoding(Regex.Match(head, "charset=\"?([\\w-]+)").Groups[1].Value);
            // If the headers mention base64 anywhere, the body lines are joined without newlines
            // and base64-decoded.
            if (head.Contains("base64")) return enc.GetString(Convert.FromBase64String(text.Replace("\n", "")));
            List<byte> bytes = new List<byte>();
            // Otherwise the body is read as quoted-printable: soft breaks "=\n" are dropped, each
            // "=XX" becomes one byte, e.g. "=3D" gives 0x3D, and any other character is taken as
            // its own byte value.
            text = text.Replace("=\n", "");
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '=') { bytes.Add(Convert.ToByte(text.Substring(i + 1, 2), 16)); i += 2; }
                else bytes.Add((byte)text[i]);
            }
            return enc.GetString(bytes.ToArray());
        }

        [Fact]
        public void ApiAddsAUserWithASiteAndLogsHimIn()
        {
            Browser b = new Browser();
            string name = NewName("api");
            // One call creates the user and the site; a second call with the same user name must
            // be refused.
            Assert.Equal("ok", b.Get("Stat/Web/API/AddWebsite.ashx?uName=" + name + "&uPwd=pw1&wName=" + name + "&wUrl=http://example.com/&wShowStype=p1"));
            Assert.StartsWith("错误：该用户已经存在", b.Get("Stat/Web/API/AddWebsite.ashx?uName=" + name + "&uPwd=pw1&wName=site2"));
            // Without Uurl the login handler answers with text; with Uurl it logs in and redirects
            // to that path.
            Assert.Equal("Succeed!", b.Get("Stat/Web/API/UserLogin.aspx?Uname=" + name + "&Upwd=pw1"));
            b.Get("Stat/Web/API/UserLogin.aspx?Uname=" + name + "&Upwd=pw1&Uurl=/v/WebsiteList.aspx");
            Assert.Equal("/v/WebsiteList.aspx", b.Address.AbsolutePath);
            // 站点在开放的采集服务器上：可以取统计代码
            object wid = WebSiteFixture.Proc("Stat_WebsitesLoadByKey", "@key", name).Rows[0]["WebId"];
            // The site's statistics code page must contain the counter script URL carrying its web
            // id, looked up by the name used for both user and site.
            Assert.Contains("/count.js?wid=" + wid, b.Get("v/statCode.aspx?wid=" + wid));
        }

        [Fact]
        public void AjaxHandlersAnswer()
        {
            Browser b = new Browser();
            // The day-rank handler answers with a bare number for site 1.
            Assert.Matches("^\\d+$", b.Get("MyAJAX/HdfDayRank.ashx?webid=1"));
            b.Get("MyAJAX/HdfGetIpinfo.ashx?ip=127.0.0.1");
            Assert.Equal(HttpStatusCode.OK, b.Status);
            string site = NewName("ajax");
            WebSiteFixture.Proc("Stat_WebSitesInsert", "@WebName", site, "@WebUrl", "http://" + site + ".test/", "@WebState", 1,
                "@UserId", 0, "@IsCodeLock", 0, "@ViewStype", 0, "@ShowStype", "p1", "@OpenItem", "", "@GatherServerID", 1, "@webid", 0);
            object wid = WebSiteFixture.Proc("Stat_WebsitesLoadByKey", "@key", site).Rows[0]["WebId"];
            // The style handler answers "ok" and stores the new ShowStype for an existing site,
            // and answers "out" for web id 0.
            Assert.Equal("ok", b.Get("MyAJAX/HdUpdateShowStype.ashx?webid=" + wid + "&stype=t3"));
            Assert.Equal("t3", WebSiteFixture.Proc("Stat_WebsitesLoadByKey", "@key", site).Rows[0]["ShowStype"]);
            Assert.Equal("out", b.Get("MyAJAX/HdUpdateShowStype.ashx?webid=0&stype=t3"));
        }

        [Fact]
        public void CompanyPagesShowTheirTexts()
        {
            string about = NewName("about");
            DataTable t = WebSiteFixture.Proc("Stat_CompanyLoadAll");
            // The company texts are treated as one row: the first row is updated if one exists,
            // otherwise a row is inserted with ID 0.
            object id = t.Rows.Count > 0 ? t.Rows[0]["ID"] : 0;
            WebSiteFixture.Proc(t.Rows.Count > 0 ? "Stat_CompanyUpdate" : "Stat_CompanyInsert", "@ID", id, "@title", about,
                "@Author", "产品" + about, "@content", "联系" + about, "@Source", "招聘" + about, "@IsPass", 1, "@IsTop", 0);
            WebSiteFixture.Touch("Company.txt");
            Browser b = new Browser();
            // The four pages each show one field of that row, as the prefixes show: title on gsjj,
            // Author on cpjs, Source on rczp and content on lxwm1.
            Assert.Contains(about, WebSiteFixture.GetWhenShown(b, "gsjj.aspx", about));
            Assert.Contains("产品" + about, b.Get("cpjs.aspx"));
            Assert.Contains("招聘" + about, b.Get("rczp.aspx"));
            Assert.Contains("联系" + about, b.Get("lxwm1.aspx"));
        }

        [Fact]
        public void HelpAndIpPagesOpen()
        {
            Browser b = new Browser();
            // The help page is checked for its heading text, the IP page only for status 200.
            Assert.Contains("栏目与内容规则", b.Get("help/StructureDemo.aspx"));
            b.Get("IP.aspx");
            Assert.Equal(HttpStatusCode.OK, b.Status);
        }
    }
}
