/*
 * Logs in as the seeded administrator and works through each admin page like a browser, then
 * checks the public pages for the result. Admin fills and posts the login form with a fresh check
 * code. Add, Find, Edit and Delete build on WebForm: they open a list, click a row's postback
 * link, submit, and reopen the list, so each returns a WebForm already on the list page. Names get
 * a GUID suffix, so tests can share one database. Tests that change a global setting restore it or
 * delete the rows they inserted.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Stat.Tests
{
    /// <summary>
    /// 后台管理：种子管理员登录后在各管理页面上增改删，结果在前台出现
    /// </summary>
    [Collection("web")]
    public class WebAdminTests
    {
        public const string AdminName = "admin";
        public const string AdminPwd = "admin888";

        private static string NewName(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        /// <summary>
        /// Fetches the check code before loading the login page, so the session holds the code
        /// being sent. Passing wrongCode replaces it, to test a rejected login.
        /// </summary>
        internal static Browser Admin(string name, string pwd, string wrongCode = null)
        {
            Browser b = new Browser();
            string code = b.CheckCode();
            code = wrongCode ?? code;
            WebForm login = new WebForm(b, "Manerger/Login.aspx");
            // Starts from the page's hidden fields, such as view state, so the postback is
            // accepted.
            Dictionary<string, string> form = Browser.Hidden(login.Html);
            form["txtUserLoginName"] = name;
            form["txtUserLoginPwd"] = pwd;
            form["txtCheckCode"] = code;
            // An image button posts its click coordinates as name.x and name.y; any values mark it
            // as clicked.
            form["btnLogin.x"] = "5";
            form["btnLogin.y"] = "5";
            b.Post("Manerger/Login.aspx", form);
            return b;
        }

        /// <summary>
        /// 列表页：点“添加”，填表保存，返回列表
        /// </summary>
        private static WebForm Add(Browser b, string page, params string[] idValues)
        {
            // The first value in idValues must be a text that identifies the new row, since the
            // list is searched for idValues[1].
            WebForm f = new WebForm(b, page + "?ac=Add");
            Assert.Contains("成功", f.Submit("btnEditSave", idValues));
            // Reopens the list at its first page, because the save may redirect elsewhere.
            return Find(f, page, idValues[1]);
        }

        /// <summary>
        /// 翻到列表中有 text 的那一页
        /// </summary>
        private static WebForm Find(WebForm list, string page, string text)
        {
            list.Open(page);
            // Walks pages 2 to 49 and stops at the first page containing the text. If the text is
            // never found, the form is left on page 49.
            for (int p = 2; p < 50 && !list.Html.Contains(text); p++) list.Open(page + "?page=" + p);
            return list;
        }

        /// <summary>
        /// 在列表中点行里的“修改”，改字段保存，返回列表
        /// </summary>
        private static WebForm Edit(WebForm list, string rowText, string button, params string[] idValues)
        {
            // Saves the list path first, because Click and Submit replace Path with the address
            // the post ended on.
            string page = list.Path;
            list.Click(rowText, "修改");
            Assert.Contains("成功", list.Submit(button, idValues));
            return list.Open(page);
        }

        private static void Delete(WebForm list, string rowText)
        {
            string page = list.Path;
            list.Click(rowText, "删除");
            // Reopening the list after the delete postback confirms the row is gone, at least from
            // that page.
            Assert.DoesNotContain(rowText, list.Open(page).Html);
        }

        /// <summary>
        /// 分页列表的所有页
        /// </summary>
        private static string AllPages(Browser b, string page)
        {
            string html = b.Get(page);
            // The "0" prefix turns a missing page counter into 0, so the loop never runs. For
            // "页次：1/3页" the string is "03", so pages 2 and 3 are appended.
            int count = int.Parse("0" + Regex.Match(html, "页次：\\d+/(\\d+)页").Groups[1].Value);
            for (int p = 2; p <= count; p++) html += b.Get(page + "?page=" + p);
            return html;
        }

        [Fact]
        public void AdminLogsInWithTheCheckCodeAndOut()
        {
            Browser b = Admin(AdminName, AdminPwd);
            // Login ends with a redirect, so the browser's final address shows where it landed.
            Assert.EndsWith("/Manager/Main.aspx", b.Address.AbsolutePath, StringComparison.OrdinalIgnoreCase);
            Assert.Contains("系统管理", b.Get("Manerger/Main.aspx"));
            b.Get("Manerger/Logout.aspx");
            Assert.Contains("您还没有登录", b.Get("Manerger/Main.aspx"));

            // A wrong check code must leave the browser logged out, even with correct credentials.
            Browser wrong = Admin(AdminName, AdminPwd, "?????");
            Assert.Contains("您还没有登录", wrong.Get("Manerger/Main.aspx"));
        }

        [Fact]
        public void AnAdminWithFewerRightsIsRefusedAPageOutsideThem()
        {
            Browser b = Admin(AdminName, AdminPwd);
            string name = NewName("adm");
            WebForm f = new WebForm(b, "Manager/Master.aspx?ac=add");
            Assert.Contains("添加成功", f.Submit("btnSaveUser", "txtUserName", name, "txtUserPWD1", "pw1234", "txtUserPWD2", "pw1234"));
            // The w query filters the list to the new admin, so the 权限 link is clicked in that
            // admin's row.
            f.Open("Manager/Master.aspx?w=" + name).Click(name, "权限");
            Assert.Contains("admin_power", f.Html);
            Assert.Contains("操作成功", f.Submit("btnEditSave", "admin_power", "31"));

            Browser second = Admin(name, "pw1234");
            // With the power value 31, the notice page opens but the news page reports missing
            // rights.
            Assert.Contains("网站公告", second.Get("Manerger/MNotify.aspx"));
            Assert.Contains("您没有此项【操作权限】", second.Get("Manerger/MNews.aspx"));
        }

        [Fact]
        public void SettingsSaveAndShowInTheFooter()
        {
            Browser b = Admin(AdminName, AdminPwd);
            string foot = NewName("foot");
            WebForm list = new WebForm(b, "Manerger/MWebConfig.aspx");
            // "<td>" matches the first data row, which is the setting being edited.
            list.Click("<td>", "修改");
            Assert.Contains("操作成功", list.Submit("btnEditSave", "txtFoot", foot));
            Assert.Contains(foot, new Browser().Get("Default.aspx"));
            // 不改动再保存一次：多行文本框的文字不变
            list.Open("Manerger/MWebConfig.aspx").Click("<td>", "修改");
            // Resubmits the form's own field values. Fields trims the leading newline of each
            // textarea, so the footer text must come back unchanged.
            Assert.Contains("操作成功", list.Submit("btnEditSave"));
            list.Open("Manerger/MWebConfig.aspx").Click("<td>", "修改");
            // The page renders a newline right after the textarea's opening tag, which is why the
            // footer is expected after "\n".
            Assert.Contains("\n" + foot + "</textarea>", list.Html);
            // 第二条设置的修改页显示它自己的内容
            string name = NewName("sys");
            using (SqlConnection c = new SqlConnection(WebSiteFixture.Master))
            {
                c.Open();
                // Copies the expansion column from the row with ID 1, so the new row has the data
                // the page needs, then returns the new row's ID.
                SqlCommand cmd = new SqlCommand("INSERT INTO Stat_System (WebName, expansion) SELECT @n, expansion FROM Stat_System WHERE ID = 1; SELECT MAX(ID) FROM Stat_System WHERE WebName = @n", c);
                cmd.Parameters.AddWithValue("@n", name);
                int id = Convert.ToInt32(cmd.ExecuteScalar());
                try
                {
                    Assert.Contains("value=\"" + name + "\"", b.Get("Manerger/MWebConfig.aspx?id=" + id));
                }
                finally
                {
                    // Runs in finally, so the extra setting row is removed even when the assertion
                    // fails.
                    cmd.CommandText = "DELETE FROM Stat_System WHERE WebName = @n";
                    cmd.ExecuteNonQuery();
                }
            }
        }

        [Fact]
        public void ThePasswordMd5ChoiceIsKeptAndNewUsersAreStoredByIt()
        {
            WebForm form = new WebForm(Admin(AdminName, AdminPwd), "Manerger/MWebConfig.aspx");
            // Upper-case hex MD5 of the UTF-8 bytes of "pass123", the password Member registers
            // with. The later comparison ignores case.
            string md5 = BitConverter.ToString(System.Security.Cryptography.MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("pass123"))).Replace("-", "");
            try
            {
                // "1" turns MD5 storage on and "0" turns it off. Each pass reopens the form to
                // check the radio kept its value, then registers a user to see how the password is
                // stored.
                foreach (string choice in new[] { "1", "0" })
                {
                    form.Open("Manerger/MWebConfig.aspx").Click("<td>", "修改");
                    Assert.Contains("操作成功", form.Submit("btnEditSave", "rBtnIsMD5", choice));
                    form.Open("Manerger/MWebConfig.aspx").Click("<td>", "修改");
                    Assert.Equal(choice, form.Fields()[form.Name("rBtnIsMD5")]);
                    string name = NewName("md5");
                    WebMemberTests.Member(name);
                    Assert.Equal(choice == "1" ? md5 : "pass123", WebSiteFixture.Proc("Stat_UserLoadByUserName", "@UserName", name).Rows[0]["UserPwd"].ToString(), true);
                }
            }
            finally
            {
                // Always puts the choice back to 0, so other tests keep storing the plain
                // password.
                form.Open("Manerger/MWebConfig.aspx").Click("<td>", "修改");
                form.Submit("btnEditSave", "rBtnIsMD5", "0");
            }
        }

        [Fact]
        public void CompanyTextsSaveAndShowOnTheCompanyPages()
        {
            Browser b = Admin(AdminName, AdminPwd);
            string about = NewName("about");
            // Both company texts are saved in one submit, then read from the two public pages by a
            // browser that is not logged in.
            Assert.Contains("成功", new WebForm(b, "Manerger/MCompany.aspx").Submit("btnEditSave", "txtGSJJ", about, "txtLXWM", "联系" + about));
            Assert.Contains(about, new Browser().Get("gsjj.aspx"));
            Assert.Contains("联系" + about, new Browser().Get("lxwm1.aspx"));
        }

        [Fact]
        public void SmtpAccountsAreAddedEditedAndDeleted()
        {
            Browser b = Admin(AdminName, AdminPwd);
            string one = NewName("smtp"), two = NewName("smtp");
            Add(b, "Manerger/MStmp.aspx", "txtStmp", one, "txtEName", "a@example.com", "txtEPass", "x", "txtInfo", "{用户名} {新密码}");
            WebForm list = Add(b, "Manerger/MStmp.aspx", "txtStmp", two, "txtEName", "b@example.com", "txtEPass", "x", "txtInfo", "{新密码}");
            // Renames the first account by appending "x". The new name is then the row text for
            // the delete.
            list = Edit(list, one, "btnEditSave", "txtStmp", one + "x");
            Assert.Contains(one + "x", list.Html);
            Delete(list, one + "x");
            Delete(list, two);
        }

        [Fact]
        public void NavigationItemsAreAddedEditedDeletedAndShownOnTheHomePage()
        {
            Browser b = Admin(AdminName, AdminPwd);
            string one = NewName("nav"), two = NewName("nav");
            Add(b, "Manerger/Navigate.aspx", "txtTitle", one, "txtSource", "http://example.com/1");
            WebForm list = Add(b, "Manerger/Navigate.aspx", "txtTitle", two, "txtSource", "http://example.com/2");
            // Checked by a new, logged-out browser, so the item appears on the public home page.
            Assert.Contains(two, new Browser().Get("Default.aspx"));
            list = Edit(list, one, "btnEditSave", "txtTitle", one + "x");
            Assert.Contains(one + "x", new Browser().Get("Default.aspx"));
            Delete(list, one + "x");
            Delete(list, two);
        }

        [Fact]
        public void NewsAndNoticesAreAddedEditedDeletedAndShown()
        {
            Browser b = Admin(AdminName, AdminPwd);
            string news = NewName("news"), notice = NewName("notice");
            WebForm list = Add(b, "Manerger/MNews.aspx", "txtTitle", news, "txtSource", "本站", "txtAutro", "管理员", "content1", "<p>正文" + news + "</p>");
            Assert.Contains(news, new Browser().Get("NewsList.aspx"));
            list = Edit(list, news, "btnEditSave", "txtTitle", news + "x");
            Assert.Contains(news + "x", new Browser().Get("NewsList.aspx"));
            Delete(list, news + "x");

            list = Add(b, "Manerger/MNotify.aspx", "txtTitle", notice, "txtSource", "本站", "txtAutro", "管理员", "content1", "公告" + notice);
            Assert.Contains(notice, new Browser().Get("NoticeList.aspx"));
            Delete(list, notice);
        }

        [Fact]
        public void FeedbackIsApprovedThenShownAndDeleted()
        {
            string title = NewName("msg");
            Browser guest = new Browser();
            // The guest posts straight to the add URL, without loading the form first.
            guest.Post("Message1.aspx?ac=add", new Dictionary<string, string> { { "title", title }, { "uName", "访客" }, { "Content", "留言内容" } });
            // A new message is hidden from the public list until an admin approves it. AllPages
            // reads every page, so "not shown" covers the whole list.
            Assert.DoesNotContain(title, AllPages(guest, "Message1.aspx"));

            Browser b = Admin(AdminName, AdminPwd);
            // Finds the page of the admin list that holds the message, opens its edit form, and
            // sets rBtnIsPass to 1 to approve it.
            WebForm list = Edit(Find(new WebForm(b, "Manerger/Main.aspx"), "Manerger/MMessage.aspx", title), title, "btnEditSave", "rBtnIsPass", "1");
            Assert.Contains(title, AllPages(guest, "Message1.aspx"));
            Delete(list, title);
            // 管理员在添加页写的留言也存下
            string added = NewName("msg");
            // A message written on the admin add page is saved and can be deleted from the list.
            Delete(Add(b, "Manerger/MMessage.aspx", "txtTitle", added, "txtAuthor", "管理员", "contentMsg", "留言内容"), added);
        }

        [Fact]
        public void LinksAndAdsAreAddedEditedDeletedAndShownOnTheHomePage()
        {
            Browser b = Admin(AdminName, AdminPwd);
            string link = NewName("link"), sponsor = NewName("spon"), img = NewName("img"), code = NewName("code");
            WebForm links = Add(b, "Manerger/MFrendLick.aspx", "txtWebName", link, "txtWebUrl", "http://example.com/l");
            Assert.Contains(link, new Browser().Get("Default.aspx"));
            links = Edit(links, link, "btnEditSave", "txtWebName", link + "x");
            Delete(links, link + "x");

            Delete(Add(b, "Manerger/MSponsorLink.aspx", "txtWebName", sponsor, "txtWebUrl", "http://example.com/s"), sponsor);
            Delete(Add(b, "Manerger/MAdImg.aspx", "txtWebName", img, "txtWebUrl", "http://example.com/i"), img);

            // The ad is placed at position "2". A new member's site list then includes the ad's
            // HTML unescaped.
            WebForm ads = Add(b, "Manerger/MAdCode.aspx", "txtName", code, "txtCode", "<b>" + code + "</b>", "dpdPosition", "2");
            Browser member = WebMemberTests.Member(NewName("mem"));
            Assert.Contains("<b>" + code + "</b>", member.Get("v/WebsiteList.aspx"));
            Delete(ads, code);
        }

        [Fact]
        public void UsersAreFoundEditedAndDeleted()
        {
            string name = NewName("usr");
            WebMemberTests.Member(name);
            Browser b = Admin(AdminName, AdminPwd);
            WebForm list = new WebForm(b, "Manerger/MUserList.aspx?w=" + name);
            // ">name<" matches the user-name cell only, not a longer text containing the name.
            // Setting rBtnList to 0 shows the user as 禁用 in red next to the new email.
            list = Edit(list, ">" + name + "<", "btnSaveUser", "rBtnList", "0", "txtUEmail", "new@example.com");
            Assert.Contains("new@example.com</td><td><font color=#FF0000>禁用", list.Html);
            Delete(list, ">" + name + "<");
        }

        /// <summary>
        /// 用户登录（首页的登录表单）后到站点列表
        /// </summary>
        private static bool LogsIn(string name, string pwd)
        {
            Browser b = new Browser();
            string code = b.CheckCode();
            b.Post("Login.aspx", new Dictionary<string, string> { { "txtUserName", name }, { "txtUserPwd", pwd }, { "txtCheckCode", code } });
            // A successful login redirects to the site list, so the final address tells success
            // from failure.
            return b.Address.AbsolutePath.EndsWith("/v/WebsiteList.aspx");
        }

        [Fact]
        public void SavingAUserWithEmptyPasswordBoxesKeepsThePassword()
        {
            string name = NewName("usr");
            Browser member = WebMemberTests.Member(name);
            // Submits the member form with the new-password boxes left empty. Logging in with the
            // old password afterwards proves it was kept.
            Assert.Contains("修改成功", new WebForm(member, "v/MemberCenter.aspx").Submit("btnSaveUserInfo", "txtOldPWD", "pass123", "txtUQQ", "54321"));
            Assert.True(LogsIn(name, "pass123"));

            Browser b = Admin(AdminName, AdminPwd);
            // The admin edit also leaves the password boxes empty. The user must still log in with
            // pass123.
            Edit(new WebForm(b, "Manerger/MUserList.aspx?w=" + name), ">" + name + "<", "btnSaveUser", "txtUEmail", "kept@example.com");
            Assert.True(LogsIn(name, "pass123"));

            string admin = NewName("adm");
            WebForm f = new WebForm(b, "Manager/Master.aspx?ac=add");
            Assert.Contains("添加成功", f.Submit("btnSaveUser", "txtUserName", admin, "txtUserPWD1", "pw1234", "txtUserPWD2", "pw1234"));
            // The same rule applies to admin accounts: after an email-only edit, the new admin can
            // still log in with pw1234.
            Edit(f.Open("Manager/Master.aspx?w=" + admin), admin, "btnSaveUser", "txtUEmail", "kept@example.com");
            Assert.Contains("系统管理", Admin(admin, "pw1234").Get("Manerger/Main.aspx"));
        }

        [Fact]
        public void TheNewsEditorUploadsPicturesOnly()
        {
            // Works in a uniquely named temp folder, removed at the end of the test.
            string dir = Path.Combine(Path.GetTempPath(), NewName("up"));
            Directory.CreateDirectory(dir);
            string gif = Path.Combine(dir, "a.gif"), txt = Path.Combine(dir, "a.txt");
            File.WriteAllBytes(gif, Convert.FromBase64String("R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7"));
            File.WriteAllText(txt, "text");
            string url = WebSiteFixture.Url + "News/Web/kindeditor/php/upload.aspx?id=content1&imgTitle=t&imgWidth=1&imgHeight=1&imgBorder=0";
            // WebClient.UploadFile posts the file as multipart form data, as the editor's upload
            // form does.
            string html = Encoding.UTF8.GetString(new WebClient().UploadFile(url, gif));
            // On success the response calls the editor's insert function with the stored file
            // name. The capture group takes that name.
            Match m = Regex.Match(html, "parent\\.KE\\.plugin\\['image'\\]\\.insert\\('content1', '\\.\\./\\.\\./upfile/([^']+)','t',1,1,0\\);");
            Assert.True(m.Success, html);
            // The upload is stored under the site's News/Web/upfile folder. Comparing bytes proves
            // it was saved unchanged, and the file is then deleted.
            string stored = Path.Combine(WebSiteFixture.Root, "017_Statweb/src/News/Web/upfile", m.Groups[1].Value);
            Assert.Equal(File.ReadAllBytes(gif), File.ReadAllBytes(stored));
            File.Delete(stored);
            // A non-image upload is refused with a message and is not stored.
            Assert.Contains("只能上传图片", Encoding.UTF8.GetString(new WebClient().UploadFile(url, txt)));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ATrackedSiteGetsAViewerAccountThatSeesIt()
        {
            Browser member = WebMemberTests.Member(NewName("mem"));
            string site = NewName("site");
            int wid = WebMemberTests.AddSite(member, site, "");

            Browser b = Admin(AdminName, AdminPwd);
            string viewer = NewName("view");
            WebForm list = new WebForm(b, "Manerger/MWebList.aspx");
            // Searches the admin site list for the new site, so its row is on the page for the
            // next click.
            list.Submit("BtnSearch", "txtW", site);
            list.Click(site, "添加查看账户");
            Assert.Contains("操作成功", list.Submit("btnSaveUser", "txtUserName", viewer, "txtUserPWD1", "pw1234"));

            Browser v = new Browser();
            string code = v.CheckCode();
            v.Post("Login.aspx", new Dictionary<string, string> { { "txtUserName", viewer }, { "txtUserPwd", "pw1234" }, { "txtCheckCode", code } });
            // The viewer account logs in like a member and sees the site in its list and in its
            // reports.
            Assert.Contains(">" + site + "<", v.Get("v/WebsiteList.aspx"));
            Assert.Contains("时段分析 " + site, v.Get("v/Timeflux.aspx?wid=" + wid));
        }

        [Fact]
        public void GatherServersAreAddedEditedAndDeleted()
        {
            Browser b = Admin(AdminName, AdminPwd);
            string one = NewName("gs"), two = NewName("gs");
            // rBtnIsOpen is 0, so the test servers are added but not opened.
            Add(b, "Manager/GatherServer.aspx", "txtName", one, "txtUrl", one + ".example.com", "txtSpeed", "10", "rBtnIsOpen", "0");
            WebForm list = Add(b, "Manager/GatherServer.aspx", "txtName", two, "txtUrl", two + ".example.com", "txtSpeed", "20", "rBtnIsOpen", "0");
            list = Edit(list, one, "btnEditSave", "txtName", one + "x");
            Assert.Contains(one + "x", list.Html);
            Delete(list, one + "x");
            Delete(list, two);
        }

        [Fact]
        public void DiagnosticsShowTheLogCacheAndTables()
        {
            string bad = NewName("w");
            // A non-numeric wid makes Count.aspx write an error entry. ShowError must show that
            // entry's text.
            new Browser().Get("Stat/Web/Count.aspx?wid=" + bad);
            Browser b = Admin(AdminName, AdminPwd);
            Assert.Contains(bad, b.Get("Manager/ShowError.aspx"));
            Assert.Contains("Cache键名", b.Get("Manager/ShowCache.aspx"));
            Assert.Contains("stat_users", b.Get("Manager/ShowDatabase.aspx").ToLower());
            // 采集库：从地址，或在下拉列表中选择，列出它的表和第一个表的记录
            string table = "view_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day;
            string rows = b.Get("Manager/ShowDatabase.aspx?s=1&t=" + table);
            Assert.Equal(HttpStatusCode.OK, b.Status);
            // Opening a gather table by address must select it in the table dropdown.
            Assert.Matches("<option selected=\"selected\" value=\"\\w+\">" + table + "<", rows);
            WebForm db = new WebForm(b, "Manager/ShowDatabase.aspx");
            Dictionary<string, string> d = Browser.Hidden(db.Html);
            // Sets __EVENTTARGET to the dropdown's name, as the dropdown's auto-postback does.
            // Value "1" switches to the gather database, whose tables start with view_ and do not
            // include stat_users.
            d["__EVENTTARGET"] = db.Name("ddlBase");
            d[db.Name("ddlBase")] = "1";
            string gather = b.Post("Manager/ShowDatabase.aspx", d);
            Assert.Equal(HttpStatusCode.OK, b.Status);
            Assert.Contains("view_", gather.ToLower());
            Assert.DoesNotContain("stat_users", gather.ToLower());
            // The active report takes the date as yyyy-MM-dd.
            Assert.Contains("【站点】 活跃总数", b.Get("Manager/ShowActive.aspx?k=website&t=" + DateTime.Now.ToString("yyyy-MM-dd")));
            b.Get("Manager/ShowAppRuned.aspx");
            b.Get("Manager/showconsult.aspx");
            Assert.Contains("统计作业", b.Get("Manager/ShowTask.aspx"));
        }
    }
}
