/*
 * Exercises the business layer from xUnit: BusinessHostFixture builds a temporary ASP.NET
 * application folder, and BusinessHost runs inside that application's domain so that request,
 * cache and session calls see a real HttpContext. Tests that need a request or the login flow call
 * through the Host proxy, while the report and map tests call the business and HTML layers
 * directly. Users created by the fixture are deleted, and the folder is removed, when the fixture
 * is disposed after all tests in the class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using Stat.Model;
using Xunit;

namespace Stat.Tests
{
    /// <summary>
    /// 在承载 ASP.NET 的应用程序域里运行业务层（同网站：配置读 web.config，有 HttpContext 和 Session）。
    /// 测试进程自己的应用程序域不初始化 System.Web，否则其中读配置的测试会失败。
    /// </summary>
    public class BusinessHost : MarshalByRefObject
    {
        /// <summary>
        /// Every request this host makes writes here, so Output accumulates all responses; tests
        /// search it with Contains rather than comparing it whole.
        /// </summary>
        private StringWriter output = new StringWriter();

        /// <summary>
        /// 网站目录 dir：web.config 为测试的 App.config，bin 为测试的程序集
        /// </summary>
        public static BusinessHost Create(string dir)
        {
            string bin = Path.Combine(dir, "bin");
            Directory.CreateDirectory(bin);
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            {
                // Copies the test assemblies and their dependencies into bin so the ASP.NET domain
                // can load the business layer; true overwrites files that are already there.
                File.Copy(file, Path.Combine(bin, Path.GetFileName(file)), true);
            }
            // The test's own configuration file becomes web.config, so the hosted domain reads the
            // same connection strings and settings.
            File.Copy(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, Path.Combine(dir, "web.config"), true);
            // Returns a proxy to an instance created in the new application domain rooted at dir;
            // calls on it run there.
            return (BusinessHost)ApplicationHost.CreateApplicationHost(typeof(BusinessHost), "/", dir);
        }

        public override object InitializeLifetimeService()
        {
            // Null means the remoting lease never expires, so the proxy stays usable for the whole
            // test class instead of being dropped after idle time.
            return null;
        }

        public string Output
        {
            get { return output.ToString(); }
        }

        private void NewRequest(string query)
        {
            // Each request gets a fresh context over x.aspx with the given query string, and its
            // response goes into the shared output writer.
            HttpContext context = new HttpContext(new SimpleWorkerRequest("x.aspx", query, output));
            // Attaches an empty in-process session with a 20-minute timeout, so code that keeps
            // login state in Session can run.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("t", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            // Setting Current is what lets Common.Rq and the security layer reach this request.
            HttpContext.Current = context;
        }

        public object[] Request(string query, string intName, string name, string dateName)
        {
            NewRequest(query);
            // The values come back in a fixed order (integer, trimmed string, date) to match the
            // tests' expected arrays.
            return new object[] { Stat.Plugin.Common.Rq_Int(intName), Stat.Plugin.Common.Rq(name), Stat.Plugin.Common.Rq_DateTime(dateName) };
        }

        /// <summary>
        /// 登录(系统设置“密码MD5”为md5),再检查各页面的管理员权限
        /// </summary>
        public bool[] Login(string name, string pwd, bool md5, params string[] pages)
        {
            NewRequest("");
            // Puts a one-item settings list under the "Config" cache key with IsUserPwdMD5 taken
            // from md5; it is inserted before the login call, so that call runs with this setting.
            HttpContext.Current.Cache.Insert("Config", new List<Stat.Model.System> { new Stat.Model.System { IsUserPwdMD5 = md5 } });
            Stat.Security.ISecurity security = Stat.Security.DataFatory.CreateSecurity();
            // Element 0 is the login result; each later element is the admin check for the page at
            // the same position in pages.
            List<bool> result = new List<bool> { security.Login(new Users { UserName = name, UserPwd = pwd }) };
            foreach (string page in pages)
            {
                result.Add(security.CheckMasterPower(page));
            }
            // Flush pushes buffered alert scripts into output, so Output shows them when the call
            // returns.
            HttpContext.Current.Response.Flush();
            return result.ToArray();
        }
    }

    public class BusinessHostFixture : IDisposable
    {
        /// <summary>
        /// A fresh GUID folder under the temp path keeps separate runs from sharing an application
        /// folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "stat-business-" + Guid.NewGuid().ToString("N"));
        public readonly BusinessHost Host;
        private readonly List<int> users = new List<int>();

        public BusinessHostFixture()
        {
            Host = BusinessHost.Create(dir);
        }

        /// <summary>
        /// 通过业务层添加用户,返回存入的用户
        /// </summary>
        public Users AddUser(string pwd, bool md5, int state, int group, string power)
        {
            // "t" plus 12 hex digits from a GUID keeps user names unique across runs.
            string name = "t" + Guid.NewGuid().ToString("N").Substring(0, 12);
            Assert.True(Stat.BLL.Users.Add(new Users { UserName = name, UserPwd = pwd, IsPwdMD5 = md5, UserState = state,
                UserGroup = group, UserPower = power, UserEmail = "t@127.0.0.1" }));
            // Reads the user back to get the database-assigned UserId and the password as stored,
            // which may be hashed.
            Users user = Stat.BLL.Users.Get(name);
            // Recorded at once so that Dispose deletes the user even if the test fails later.
            users.Add(user.UserId);
            return user;
        }

        public void Dispose()
        {
            foreach (int id in users)
            {
                // Users are removed before the folder is deleted; Delete takes the id as a string.
                Stat.BLL.Users.Delete(id.ToString());
            }
            Directory.Delete(dir, true);
        }
    }

    // 业务层：请求参数、报表列表与图表、登录与管理员权限
    public class BusinessTests : IClassFixture<BusinessHostFixture>
    {
        private readonly BusinessHostFixture fixture;

        public BusinessTests(BusinessHostFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void RequestHelpersGiveDefaultsForMissingAndBadValues()
        {
            BusinessHost host = fixture.Host;
            // The plus signs decode to spaces, which Rq trims away; the st value parses to the
            // expected date.
            Assert.Equal(new object[] { 12, "abc", new DateTime(2014, 3, 5) }, host.Request("wid=12&k=+abc+&st=2014-3-5", "wid", "k", "st"));
            // "x" is not an integer, "none" is absent and "yesterday" does not parse, so the three
            // defaults come back: 0, an empty string and today.
            Assert.Equal(new object[] { 0, "", DateTime.Today }, host.Request("page=x&et=yesterday", "page", "none", "et"));
            Assert.Equal(new object[] { 0, "", DateTime.Today }, host.Request("", "page", "k", "st"));
        }

        [Fact]
        public void EngineReportListsEnginesByVisitsWithKeywordCounts()
        {
            var items = new List<ViewItem_Engine>
            {
                new ViewItem_Engine { SoID = 5, soKeyWord = "统计", ip = "1.1.1.1", mac = "a" },
                new ViewItem_Engine { SoID = 2, soKeyWord = "统计", ip = "1.1.1.1", mac = "a" },
                new ViewItem_Engine { SoID = 2, soKeyWord = "网站", ip = "2.2.2.2", mac = "b" },
                new ViewItem_Engine { SoID = 2, soKeyWord = "网站", ip = "2.2.2.2", mac = "b" },
            };
            List<StatItem> list = Stat.BLL.Report.Rp_Engine.SingleDay(items);
            // 4 equals all four items; 3 and 1 are the visit counts of SoID 2 and SoID 5, largest
            // first.
            Assert.Equal(new long[] { 4, 3, 1 }, list.ConvertAll(x => x.PvCount).ToArray());
            // Keyword counts follow the same rows: SoID 2 has two distinct keywords, SoID 5 has
            // one, and there are three distinct engine/keyword pairs overall.
            Assert.Equal(new[] { 3, 2, 1 }, list.ConvertAll(x => x.KeyCount).ToArray());

            string html = Stat.Html.Engine.Get(list, 7, "2014-3-5", "2014-3-5");
            int baidu = html.IndexOf("<strong>百度</strong>");
            Assert.True(baidu > 0 && baidu < html.IndexOf("<strong>Google</strong>"));
            // The link carries site id 7, both dates, e=2 for the SoID 2 row and an empty keyword.
            Assert.Contains("EngineList.aspx?wid=7&st=2014-3-5&et=2014-3-5&e=2&k=", html);
            // 3 of the 4 visits gives 75.00%, which only the SoID 2 row has.
            Assert.Contains("75.00%", html);
        }

        [Fact]
        public void ProvinceMapShadesChineseProvincesFromTheAreaReport()
        {
            var items = new List<ViewItem_Int>
            {
                new ViewItem_Int { ItemID = 5, ip = "1", mac = "a" },
                new ViewItem_Int { ItemID = 5, ip = "2", mac = "b" },
                new ViewItem_Int { ItemID = 38, ip = "3", mac = "c" },
                new ViewItem_Int { ItemID = 1, ip = "4", mac = "d" },
            };
            List<StatItem> china = Stat.BLL.ViewProvince.GetChina(Stat.BLL.Report.Rp_Int.SingleDay(items, Stat.Items.Area.Get()));
            // The China list has 34 entries however few provinces have visits, so provinces
            // without data still get an entity.
            Assert.Equal(34, china.Count);
            string xml = Stat.Report.Map_China.GetXML(china);
            // Two visits share ItemID 5, and that pair is the only way an entity can reach value
            // 2.
            Assert.Contains("<entity id='CN.GD' value='2' toolText='广东省：2 PV' />", xml);
            Assert.Contains("<entity id='CN.GS' value='1' toolText='甘肃：1 PV' />", xml);
            // A province without visits is still listed, with value 0.
            Assert.Contains("<entity id='CN.BJ' value='0'", xml);
            // An area outside the China list must not appear in the map XML.
            Assert.DoesNotContain("美国", xml);
        }

        [Fact]
        public void LoginChecksPasswordMd5SettingAndUserState()
        {
            BusinessHost host = fixture.Host;
            // AddUser takes the password, the store-as-MD5 flag, UserState (1 for these two users,
            // 0 for the locked one), UserGroup and the rights string.
            Users plain = fixture.AddUser("pw1", false, 1, 0, "");
            Users hashed = fixture.AddUser("pw2", true, 1, 0, "");
            Users locked = fixture.AddUser("pw3", false, 0, 0, "");
            // Adding with IsPwdMD5 stores the MD5 hex of the password instead of the plain text.
            Assert.Equal(Stat.Plugin.Common.MD5("pw2"), hashed.UserPwd);

            Assert.True(host.Login(plain.UserName, "pw1", false)[0]);
            Assert.True(host.Login(hashed.UserName, "pw2", true)[0]);
            // The same correct password fails once the MD5 setting is off, so the setting decides
            // how the typed password is compared with the stored one.
            Assert.False(host.Login(hashed.UserName, "pw2", false)[0]);
            Assert.False(host.Login(plain.UserName, "wrong", false)[0]);
            // Output holds every response of this host, so this check finds the alert written by
            // the wrong-password login above.
            Assert.Contains("密码有误！", host.Output);
            Assert.False(host.Login(locked.UserName, "pw3", false)[0]);
            Assert.Contains("您被限制登录！", host.Output);
            Assert.False(host.Login("nobody" + Guid.NewGuid().ToString("N"), "x", false)[0]);
            Assert.Contains("该用户不存在！", host.Output);
        }

        [Fact]
        public void AdminReachesOnlyThePagesOfHisRights()
        {
            // Group 1 with rights "01,22"; the login below passes md5 false, although the password
            // is stored hashed, and is still expected to succeed.
            Users admin = fixture.AddUser("pw", true, 1, 1, "01,22");
            // The first element is the login; the other five follow the page order, with three
            // pages reachable and MNews and Master refused.
            Assert.Equal(new[] { true, true, true, true, false, false },
                fixture.Host.Login(admin.UserName, "pw", false, "MWebConfig.aspx", "MUserList.aspx", "Main.aspx", "MNews.aspx", "Master.aspx"));
        }
    }
}
