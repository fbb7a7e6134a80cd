/*
 * Implements ISecurity on top of the ASP.NET session: Login checks a Users record from the data
 * layer and copies power, group, id and name into session keys, and later identity and permission
 * queries read those keys back. Permission checks map a page name to a two-digit code through the
 * Menu or OpenItem tables, then look the code up in the session's UserPower list for admin pages
 * or in the site's OpenItem list for report pages, with the site record held in the HTTP cache.
 * Failures are reported by writing alert scripts into the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Caching;
using System.Security.Cryptography;
using Stat.IDAL;
using Stat.Model;
using Stat.Cache;



namespace Stat.Security
{
    class Security : ISecurity
    {

        IConfig config = CacheFatory.CreateConfig();
        IUsers dalUser = Stat.DALFactory.AbstractFactory.GetInstance().CreateUsers();
        IWebSites dalSite = Stat.DALFactory.AbstractFactory.GetInstance().CreateWebSites();

        /// <summary>
        /// 用户登录
        /// </summary>
        /// <returns></returns>
        public bool Login(Users master)
        {
            // Looks up by the submitted name only; the submitted password is compared with the
            // stored one below.
            Users model = dalUser.Get(master.UserName);

            //判断用户名是否存在
            if (model == null || model.UserId == 0)
            {
                Common.Alert("该用户不存在！");
                return false;
            }

            //判断密码是否正常
            if (config.IsUserPwdMd5() || model.UserGroup == 1)
            {
                // Hashing applies when the config enables MD5 passwords or the stored account has
                // group 1, and it overwrites UserPwd on the caller's object with the hash.
                master.UserPwd = FormsAuthentication.HashPasswordForStoringInConfigFile(master.UserPwd, "MD5");
            }

            // HashPasswordForStoringInConfigFile yields uppercase hex, so the case-insensitive
            // comparison also accepts a stored hash written in lowercase.
            if ((model.UserPwd == master.UserPwd)||(model.UserPwd.ToLower()== master.UserPwd.ToLower()))
            {
                // Only state 1 may sign in; a correct password with any other state still returns
                // false.
                if (model.UserState == 1)
                {
                    setupUserLogin(model);
                    return true;
                }
                else
                {
                    Common.Alert("您被限制登录！");
                    return false;
                }

            }
            else
            {
                Common.Alert("密码有误！");
                return false;
            }
        }

        /// <summary>
        /// 添加cookies,老版本兼容性
        /// </summary>
        /// <param name="model"></param>
        private void setupUserLogin(Users model)
        {
            // A null model or name leaves the session untouched, so ReloadCurrentUser keeps the
            // old values when its lookup returns nothing.
            if (model != null && model.UserName != null)
            {
                // UserPower is read back two ways: as a list of site ids by GetUserWebsiteList and
                // as two-digit menu codes by IsHaveSysPower.
                HttpContext.Current.Session["UserPower"] = model.UserPower;
                HttpContext.Current.Session["UserGroup"] = model.UserGroup.ToString();
                HttpContext.Current.Session["Userid"] = model.UserId.ToString();
                HttpContext.Current.Session["UserName"] = model.UserName;

            }
        }

        /// <summary>
        /// 身份识别码检查
        /// </summary>
        /// <returns></returns>
        public bool CheckCode(String name, String value)
        {
            String msg = "";

            // The cookie with the given name holds the expected code; its absence is reported as
            // cookies being disabled.
            if (HttpContext.Current.Request.Cookies[name] == null)
            {
                msg = "您的浏览器设置已被禁用 Cookies，您必须设置浏览器允许使用 Cookies 选项后才能使用本系统。";
                Common.Alert(msg);
                return false;
            }

            if (!HttpContext.Current.Request.Cookies[name].Value.ToLower().Equals(value.ToLower()))
            {
                msg = "温馨提示：验证码错误";
                Common.Alert(msg);
                return false;
            }
            
            return true;
        }



        /// <summary>
        /// 获取某个运维账户的网站列表
        /// </summary>
        /// <returns></returns>
        public String GetUserWebsiteList()
        {
            string user_power = String.Empty;
            string rtn_web_list = String.Empty;

            if (HttpContext.Current.Session == null) return String.Empty;

            if (HttpContext.Current.Session["UserPower"] != null)
            {
                user_power = HttpContext.Current.Session["UserPower"].ToString();
            }

            // Trims entries and drops empty ones, e.g. " 3, ,5," becomes "3,5," before the
            // trailing comma is cut.
            foreach (string temp in user_power.Split(','))
            {
                string obj = temp.Trim();
                if (obj.Length > 0)
                {
                    rtn_web_list = rtn_web_list + obj + ",";
                }
            }

            // Any kept entry leaves at least two characters, so this only strips the final comma;
            // with no entries an empty string is returned.
            if (rtn_web_list.Length > 1)
            {
                rtn_web_list = rtn_web_list.Substring(0, rtn_web_list.Length - 1);
            }

            return rtn_web_list;
        }

        /// <summary>
        /// 该用户是否能操作网站ID为webID的网站
        /// </summary>
        public bool IsOperateWebSite(int webID)
        {
            // Group 1 sessions may operate any site; others need the id in their UserPower list.
            if (IsMaster()) return true;

            string temp = "," + GetUserWebsiteList() + ",";

            // Comma wrapping prevents partial matches: list "3,15" gives ",3,15,", which does not
            // contain ",5,".
            if (temp.IndexOf("," + webID + ",") > -1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 当前用户是否已登录
        /// </summary>
        /// <returns></returns>
        public bool IsUserLogin()
        {
            // No Userid in the session counts as logged out, and the session is abandoned to clear
            // any partial state.
            if (GetCurrentUserID() < 0)
            {
                HttpContext.Current.Session.Abandon();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 是否普通用户
        /// </summary>
        /// <returns></returns>
        public bool IsUser()
        {
            if (HttpContext.Current.Session["UserGroup"] != null && HttpContext.Current.Session["UserGroup"].ToString() == "0")
            {
                return true;
            }
            return false;
        }
        public bool IsMaster()
        {
            if (HttpContext.Current.Session == null) return false;

            if (HttpContext.Current.Session["UserGroup"] != null && HttpContext.Current.Session["UserGroup"].ToString() == "1")
            {
                return true;
            }
            return false;
        }

        public bool IsMasterLogin()
        {
            // Unlike IsMaster, this also requires Userid to be set, so a session holding only a
            // group value fails.
            if (HttpContext.Current.Session["Userid"] == null || HttpContext.Current.Session["UserGroup"] == null)
            {
                return false;
            }

            if (HttpContext.Current.Session["UserGroup"].ToString() == "1")
            {
                return true;
            }
            return false;
        }

        public void ReloadCurrentUser()
        {
            // Re-reads the record by the session id so changes to power or group take effect
            // without a new login.
            Users model = dalUser.GetUserInfo(GetCurrentUserID()); ;
            setupUserLogin(model);
        }

        /// <summary>
        /// 获取当前用户的ID
        /// </summary>
        /// <returns></returns>
        public int GetCurrentUserID()
        {
            if (HttpContext.Current.Session["Userid"] != null)
            {
                // The id is stored as UserId.ToString() at login, so parsing round-trips; a
                // missing key returns -1, which IsUserLogin treats as logged out.
                return int.Parse(HttpContext.Current.Session["Userid"].ToString());
            }

            return -1;

        }
        /// <summary>
        /// 退出登录
        /// </summary>
        /// <returns></returns>
        public void LogOut()
        {
            HttpContext.Current.Session.Abandon();
        }



        //获取当前用户用户名
        public string GetCurrentUserName()
        {
            if (HttpContext.Current.Session["UserName"] != null)
            {
                return HttpContext.Current.Session["UserName"].ToString();
            }
            return "";
        }

        /// <summary>
        /// 管理员权限列表
        /// </summary>
        /// <param name="admin_power"></param>
        /// <returns></returns>
        public String GetMasterPowerList(String admin_power)
        {
            return new Menu().GetMasterHtml(admin_power);
        }

        /// <summary>
        /// 检查管理员是否可访问used pageName
        /// </summary>
        public bool CheckMasterPower(String pageName)
        {
            // main.aspx, in any letter case, passes without a code lookup.
            if (pageName.ToLower() == "main.aspx")
            {
                return true;
            }

            string[,,] powerItem = new Menu().PowerItem();

            // Scans page slots [g,0,1..7] group by group; the first entry whose text contains the
            // page name, ignoring case, decides the result, granting it only if the code of group
            // index then slot index is in UserPower. E.g. "muserlist.aspx" matches group 2 slot 2,
            // so code "22" is checked. An empty page name matches slot [0,0,1], since every string
            // contains it.
            for (int i = powerItem.GetLength(0), cli0 = 0; cli0 < i; cli0++)
            {
                for (int j = powerItem.GetLength(2), cli = 1; cli < j; cli++)
                {
                    if (powerItem[cli0, 0, cli] == null)
                    {
                        break;
                    }
                    
                    if (powerItem[cli0, 0, cli].ToLower().IndexOf(pageName.ToLower()) > -1)
                    {
                        if (IsHaveSysPower(cli0 + "" + cli))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 检擦用户是否拥有访问网站指定报表的权限
        /// </summary>
        public bool CheckReportPower(int webid, String pageName)
        {
            // Same scan as CheckMasterPower over the report table, slots 1 to 8; e.g. "hour.aspx"
            // matches group 1 slot 2, so the site must list code "12". No match returns false.
            string[,,] powerItem = new OpenItem().PowerItem();

            for (int i = powerItem.GetLength(0), cli0 = 0; cli0 < i; cli0++)
            {
                for (int j = powerItem.GetLength(2), cli = 1; cli < j; cli++)
                {
                    if (powerItem[cli0, 0, cli] == null)
                    {
                        break;
                    }

                    if (powerItem[cli0, 0, cli].ToLower().IndexOf(pageName.ToLower()) > -1)
                    {
                        if (IsHaveReportPower(webid, cli0 + "" + cli))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 检查系统管理员权限
        /// </summary>
        /// <param name="power"></param>
        /// <returns></returns>
        private bool IsHaveSysPower(String power)
        {
            if (HttpContext.Current.Session["UserPower"] != null)
            {
                // Wraps the session list in commas so only whole codes match, e.g. ",01,22,"
                // contains ",22,".
                string userPower = "," + HttpContext.Current.Session["UserPower"].ToString() + ",";

                if (userPower.IndexOf("," + power + ",") > -1)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 检查用户访问报表权限,
        /// 缓存网站对象
        /// </summary>
        /// <param name="power"></param>
        /// <returns></returns>
        private bool IsHaveReportPower(int webid, String power)
        {
            // The site record comes from the cache when present, so changes to its OpenItem list
            // can take up to ten minutes to apply here.
            Stat.Model.WebSites webInfo = this.GetWebSiteInfo(webid);

            if (webInfo != null)
            {
                if (webInfo.OpenItem != null)
                {
                    string openItem = "," + webInfo.OpenItem + ",";

                    if (openItem.IndexOf("," + power + ",") > -1)
                    {
                    
                        return true;
                    }
                }
            }
            else
            {
                return false;
            }

            return false;

        }

        /// <summary>
        /// 获取网站实体对象
        /// </summary>
        /// <param name="webid"></param>
        /// <returns></returns>
        private Stat.Model.WebSites GetWebSiteInfo(int webid)
        {
            string cacheKey = "Website_" + webid;
            Stat.Model.WebSites cached = (Stat.Model.WebSites)HttpContext.Current.Cache.Get(cacheKey);
            if (cached == null)
            {
                Stat.Model.WebSites webinfo = dalSite.Get(webid);
                if (webinfo != null)
                {
                    // Absolute expiry ten minutes from now, no sliding window and low priority; a
                    // null lookup is not cached, so unknown ids reach the data layer on every
                    // call.
                    HttpContext.Current.Cache.Insert(cacheKey, webinfo, null, DateTime.UtcNow.AddMinutes(10), TimeSpan.Zero,
                        CacheItemPriority.Low, null);
                }
                return webinfo;
            }
            return cached;
        }

        /// <summary>
        /// 用户访问网站权限列表
        /// </summary>
        /// <param name="website_power">已有权限</param>
        /// <returns></returns>
        public String GetWebsitePowerList(String website_power)
        {
            return new OpenItem().GetWebsitePowerList(website_power);
        }

        /// <summary>
        /// 报表权限检查,
        /// 不通过则返回并提示
        /// </summary>
        public void CheckReportPower(int webid)
        {
            bool isPass = false;

            // The page name is the text after the last '/', e.g. "~/report/Hour.aspx" gives
            // "Hour.aspx".
            string str = HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath;//当前旧路径

            if (this.CheckReportPower(webid, str.Substring(str.LastIndexOf("/") + 1)))
            {
                isPass = true;
            }

            // Either condition passes: the page's code being open for the site, or the user being
            // allowed to operate the site (any group 1 session, or a site id in UserPower).
            if (this.IsOperateWebSite(webid))
            {
                isPass = true;
            }

            if (!isPass)
            {
                HttpContext.Current.Response.Write("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" /></head><body>");

                // Denied main-page requests are sent to the root of the current host; other pages
                // alert and step back one entry in browser history.
                if (str.Substring(str.LastIndexOf("/") + 1).ToLower().IndexOf("main.aspx") > -1)
                {
                    Common.Alert("Sorry! 您没有查看此项报表【权限】！", "http://" + HttpContext.Current.Request.Url.Host);
                }
                else
                {
                    Common.Alert("Sorry! 您没有查看此项报表【权限】！");
                    Common.HistoryGo(-1);
                }

                HttpContext.Current.Response.Write("</body></html>");
                // Ends the response so the page's own output is not written after the denial
                // script.
                HttpContext.Current.Response.End();
            }
        }
    }
}
