/*
 * Records one page view for a site and answers with a counter script. The site is looked up
 * through the shared site cache. An unknown id is logged and gets an empty response. Otherwise a
 * ViewClick is built from the request: client IP and its area, the page and referring URLs,
 * browser and system matched from the user agent, screen data from the counter script's query
 * string, visitor cookies and the split-up current time. That record is inserted and written to
 * the server. Finally a document.write statement for the site's counter style is written. Each
 * token table is scanned in order and the first hit wins, so more specific tokens must come before
 * broader ones.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using System.Web;
using Stat.Cache;

namespace Stat
{
    /// <summary>
    /// 记录一次访问：由统计代码请求 Count.ashx / Count.aspx 时调用
    /// </summary>
    public class GetStat
    {
        /// <summary>
        /// Static, so one cache accessor is shared by all requests.
        /// </summary>
        private static IWebSite myWebsite = CacheFatory.CreateWebSite();

        /// <summary>
        /// 浏览器：UA 中的标记（大写）与 Stat.Items.Browser 中的名称，按先后匹配
        /// </summary>
        private static readonly string[,] BrowserTokens = {
            {"METASR","搜狗浏览器"},{"360SE","360浏览器"},{"TENCENTTRAVELER","腾讯TT"},{"MAXTHON","Maxthon"},
            {"MSIE 10","MSIE 10"},{"MSIE 9","MSIE 9"},{"MSIE 8","MSIE 8"},{"MSIE 7","MSIE 7"},{"MSIE 6","MSIE 6"},
            {"MSIE 5","MSIE 5"},{"MSIE 4","MSIE 4"},{"OPERA","Opera"},{"FIREFOX","Firefox"},{"GOOGLEBOT","GOOGLEBOT"},
            {"CHROME","CHROME"},{"NOKIA6300","NOKIA6300"},{"NOKIAN","NOKIAN"},{"SONYERICSSON","SONYERICSSON"},
            {"OPENWARE","OPENWARE"},{"BREW-APPLET","BREW-APPLET"},{"HW-C5600","HW-C5600"},{"WGET","WGET"},
            {"APPLEWEBKIT","APPLEWEBKIT"},{"NETSCAPE","Netscape"}
        };

        /// <summary>
        /// 操作系统：UA 中的标记（大写）与 Stat.Items.OperatingSystem 中的名称，按先后匹配
        /// </summary>
        private static readonly string[,] SystemTokens = {
            {"WINDOWS NT 6.2","Windows 8"},{"WINDOWS NT 6.1","Windows 7"},{"WINDOWS NT 6.0","Windows Vista"},
            {"WINDOWS NT 5.2","Windows 2003"},{"WINDOWS NT 5.1","Windows XP"},{"WINDOWS NT 5.0","Windows 2000"},
            {"WIN 9X 4.90","Windows ME"},{"WINDOWS 98","Windows 98"},{"WINDOWS CE","Windows CE"},{"WINDOWS 95","Windows NT 95"},
            {"NOKIAN76","NokiaN76"},{"NOKIAE72-1","NokiaE72-1"},{"NOKIAE71","NokiaE71"},{"NOKIAE66","NokiaE66"},
            {"NOKIAN97","NokiaN97"},{"NOKIAN82","NOKIAN82"},{"NOKIA5530","Nokia5530"},{"NOKIA7310C","Nokia7310c"},
            {"NOKIA6300","NOKIA6300"},{"NOKIAN","NOKIAN"},{"SONYERICSSON","SonyEricsson"},{"HW-C5600","HW-C5600"},
            {"OPENWARE","OpenWare"},{"BREW-APPLET","BREW-Applet"},{"GOOGLEBOT","Googlebot"},{"WGET","Wget"},
            {"SUNOS","SunOS"},{"LINUX","Linux"},{"UNIX","UNIX"},{"APPLEWEBKIT","AppleWebKit"},{"OPERA","Opera"}
        };

        /// <summary>
        /// 搜索引擎：来源域名中的标记、Stat.Items.Engine 中的名称、关键词参数名（逗号分隔）
        /// </summary>
        private static readonly string[,] EngineTokens = {
            {"baidu.","百度","wd,word,kw"},{"sogou.","搜狗","query,keyword"},{"soso.","Soso","w,query"},
            {"google.","Google","q"},{"yahoo.","Yahoo!","p"},{"youdao.","有道","q"},{"bing.","Bing","q"},{"iask.","Iask","k"}
        };

        /// <summary>
        /// 同一访客两次浏览相隔超过此分钟数即算新的一次访问
        /// </summary>
        private const int VisitMinutes = 5;

        /// <summary>
        /// 记录访问并输出计数器
        /// </summary>
        /// <param name="wid">站点ID</param>
        public static void Get(int wid)
        {
            HttpContext context = HttpContext.Current;
            Stat.Model.WebSites site = myWebsite.Get(wid);
            // An unknown site writes nothing, so the embedding page shows no counter.
            if (site == null)
            {
                //加入日志
                Stat.BLL.Log.InsertUpdateDelete(new Stat.Model.Log("Insert", "Stat_ERR", "WebID：" + wid + "：", 3));
                return;
            }
            // Also adds the visitor cookies to the response, before the counter text is written.
            Stat.Model.ViewClick model = GetViewClick(context, wid, DateTime.Now);
            Stat.Gather.BLL.ViewClick.Insert(model);
            // Only the server write is guarded, so an exception from Insert is not caught here. A
            // failed write is logged, and the counter is still output.
            try
            {
                Stat.Gather.BLL.ViewClick.WriteToServer();
            }
            catch (Exception ex)
            {
                Stat.BLL.Log.InsertUpdateDelete(new Stat.Model.Log("Insert", "Stat_ERR", "WebID：" + wid + "：" + ex.Message, 3));
            }
            context.Response.Write(ShowCounter(context, site));
        }

        /// <summary>
        /// 由请求生成一条浏览记录（参数由统计代码 /count.js 传来）
        /// </summary>
        private static Stat.Model.ViewClick GetViewClick(HttpContext context, int wid, DateTime now)
        {
            HttpRequest request = context.Request;
            // Upper-casing lets the upper-case tokens match however the agent is cased. A missing
            // agent becomes "", which matches no token.
            string agent = (request.UserAgent ?? "").ToUpperInvariant();
            Stat.Model.ViewClick m = new Stat.Model.ViewClick();
            m.WebId = wid;
            m.IP = request.UserHostAddress;
            m.IPno = GetIPno(m.IP);
            int country = Stat.Gather.BLL.Country.FindCountryCode(m.IPno);
            int province = Stat.Gather.BLL.Province.FindProvinceIdByAddress(m.IPno);
            // The area prefers the province and falls back to the country when the province lookup
            // gives 0; AreaId2 always holds the country.
            m.AreaId1 = province != 0 ? province : country;
            m.AreaId2 = country;
            // The url parameter wins; otherwise the Referer header is used, which is the page that
            // loaded the script. It stays null if neither exists.
            m.CurrentUrl = request.QueryString["url"] ?? (request.UrlReferrer == null ? null : request.UrlReferrer.ToString());
            m.LastUrl = request.QueryString["ref"];
            m.Charset = request.QueryString["cs"];
            // Must run after CurrentUrl is set, since rules are matched against it.
            SetRule(m, wid);
            Uri from;
            // Only an absolute ref URL yields a domain and a search engine check; a relative or
            // empty one leaves both unset.
            if (!string.IsNullOrEmpty(m.LastUrl) && Uri.TryCreate(m.LastUrl, UriKind.Absolute, out from))
            {
                m.domain = from.Host;
                SetEngine(m, from);
            }
            // Two steps: the token table gives a name, and Code turns that name into the number
            // from the item table.
            m.BrowserId = Code(Stat.Items.Browser.Get(), Match(BrowserTokens, agent));
            m.OperatingSystemId = Code(Stat.Items.OperatingSystem.Get(), Match(SystemTokens, agent));
            m.NetClrVersionId = GetClrVersion(agent);
            // Without lg, the first Accept-Language entry is used with its weight removed, so
            // "zh-CN;q=0.8" becomes "zh-CN". With neither, "" is used.
            m.LanguageId = GetLanguage(request.QueryString["lg"] ?? (request.UserLanguages != null && request.UserLanguages.Length > 0 ? request.UserLanguages[0].Split(';')[0] : ""));
            // The value is reshaped to the table's naming, so "1024x768" becomes "1024 × 768".
            m.ResolutionId = Code(Stat.Items.Resolution.Get(), (request.QueryString["px"] ?? "").Replace("x", " × "));
            // The 位 suffix is appended to match table names: cd=32 gives "32位", and a missing cd
            // gives just "位".
            m.ColorDepthId = Code(Stat.Items.ColorDepth.Get(), request.QueryString["cd"] + "位");
            m.IsJava = request.QueryString["jv"] == "1" ? 1 : 0;
            m.IsAlexa = agent.Contains("ALEXA") ? 1 : 0;
            m.IsCookies = request.QueryString["ck"] == "1" ? 1 : 0;
            // Script support is inferred from whether px was sent at all.
            m.IsJavaScript = request.QueryString["px"] != null ? 1 : 0;
            SetVisitor(context, m, wid, now);
            m.ViewTime = now;
            // The leave time starts equal to the view time.
            m.VLeaveTime = now;
            m.VYear = now.Year;
            m.VMonth = (byte)now.Month;
            // Weeks start on Monday, and week 1 is the one containing the first day of the year,
            // using the current culture's calendar.
            m.VWeek = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(now, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
            // Sunday is stored as 0 and Saturday as 6.
            m.VWork = (byte)now.DayOfWeek;
            m.VDay = now.Day;
            m.VHour = (byte)now.Hour;
            m.VMinute = now.Minute;
            return m;
        }

        /// <summary>
        /// 栏目与内容：站点启用的规则（按排序）中，第一个网址含其规则文字的栏目规则（类型1）与内容规则（类型0）
        /// </summary>
        private static void SetRule(Stat.Model.ViewClick m, int wid)
        {
            // Rules are taken in list order, so for each type the first match wins.
            foreach (Stat.Model.WebsiteStructure rule in myWebsite.GetRuleList(wid))
            {
                // Skips unused rules and empty rule text, and skips all rules when there is no
                // page URL. The match is a case-sensitive substring test.
                if (rule.IsUse != 1 || string.IsNullOrEmpty(rule.Rule) || m.CurrentUrl == null || !m.CurrentUrl.Contains(rule.Rule))
                {
                    continue;
                }
                // Only the first matching column rule fills CoId and only the first content rule
                // fills CtId; rules of any other type are ignored.
                if (rule.Type == 1 && m.CoId == 0)
                {
                    m.CoId = rule.id;
                }
                else if (rule.Type == 0 && m.CtId == 0)
                {
                    m.CtId = rule.id;
                }
            }
        }

        /// <summary>
        /// IPv4 地址转数字，不是 IPv4 时为 0
        /// </summary>
        private static long GetIPno(string ip)
        {
            // A null IP becomes "", which splits into one part and so returns 0. An IPv6 address
            // such as "::1" also fails the four-part test.
            string[] ips = (ip ?? "").Split('.');
            byte b;
            long no = 0;
            if (ips.Length != 4)
            {
                return 0;
            }
            foreach (string part in ips)
            {
                if (!byte.TryParse(part, out b))
                {
                    return 0;
                }
                no = no * 256 + b;
            }
            return no;
        }

        /// <summary>
        /// 来源是搜索引擎时取引擎编号与关键词
        /// </summary>
        private static void SetEngine(Stat.Model.ViewClick m, Uri from)
        {
            string host = from.Host.ToLowerInvariant();
            for (int i = 0; i < EngineTokens.GetLength(0); i++)
            {
                // A substring test on the lower-cased host; the first table row whose token
                // appears is used.
                if (!host.Contains(EngineTokens[i, 0]))
                {
                    continue;
                }
                m.EngineId = Convert.ToInt32(Stat.Items.Engine.EngineToNumber(EngineTokens[i, 1]));
                string query = from.Query.TrimStart('?');
                // The query is parsed twice. The first parse reads only the ie, oe or encoding
                // parameter; the second decodes the keywords with the encoding found.
                NameValueCollection q = HttpUtility.ParseQueryString(query, GetEncoding(HttpUtility.ParseQueryString(query)));
                // Parameter names are tried in order, and the first non-empty one supplies the
                // keyword. If none is present, EngineKeyWord is left unset.
                foreach (string name in EngineTokens[i, 2].Split(','))
                {
                    if (!string.IsNullOrEmpty(q[name]))
                    {
                        m.EngineKeyWord = q[name];
                        break;
                    }
                }
                // Stops after the first matching engine, even when no keyword was found.
                return;
            }
        }

        /// <summary>
        /// 搜索引擎地址的编码（ie / oe / encoding 参数），默认 UTF-8
        /// </summary>
        private static Encoding GetEncoding(NameValueCollection q)
        {
            // ie takes precedence over oe, and oe over encoding.
            string name = q["ie"] ?? q["oe"] ?? q["encoding"];
            try
            {
                return string.IsNullOrEmpty(name) ? Encoding.UTF8 : Encoding.GetEncoding(name);
            }
            catch (ArgumentException)
            {
                return Encoding.UTF8;
            }
        }

        /// <summary>
        /// 访客标识（长期 Cookie）与第几次访问（View_Alone，从 0 起）
        /// </summary>
        private static void SetVisitor(HttpContext context, Stat.Model.ViewClick m, int wid, DateTime now)
        {
            HttpCookie mac = context.Request.Cookies["StatMac"];
            // The visitor id is reused from the StatMac cookie, or else a new GUID as 32 hex
            // digits.
            m.Mac = mac != null && !string.IsNullOrEmpty(mac.Value) ? mac.Value : Guid.NewGuid().ToString("N");
            HttpCookie visit = context.Request.Cookies["StatVisit" + wid];
            long last;
            int alone;
            // The per-site cookie holds a count n and the ticks t of the last hit. With a gap over
            // five minutes the count rises: last hit at 10:00 and now 10:07 gives n+1, while now
            // 10:03 keeps n. Without a readable cookie, View_Alone keeps its starting value.
            if (visit != null && int.TryParse(visit["n"], out alone) && long.TryParse(visit["t"], out last))
            {
                m.View_Alone = now.Ticks - last > TimeSpan.FromMinutes(VisitMinutes).Ticks ? alone + 1 : alone;
            }
            // Both cookies are rewritten on every hit with a one-year expiry. Because t is always
            // the latest hit, the five-minute gap is measured between consecutive hits.
            mac = new HttpCookie("StatMac", m.Mac);
            mac.Expires = now.AddYears(1);
            context.Response.Cookies.Add(mac);
            visit = new HttpCookie("StatVisit" + wid);
            visit["n"] = m.View_Alone.ToString();
            visit["t"] = now.Ticks.ToString();
            visit.Expires = now.AddYears(1);
            context.Response.Cookies.Add(visit);
        }

        /// <summary>
        /// UA 中最高的 .NET CLR 版本（Stat.Items.NetClrVersion 的编号），没有时为 0
        /// </summary>
        private static int GetClrVersion(string agent)
        {
            string[,] list = Stat.Items.NetClrVersion.Get();
            int code = 0;
            for (int i = 0; i < list.GetLength(0); i++)
            {
                if (agent.Contains(".NET CLR " + list[i, 1]) || agent.Contains(".NET" + list[i, 1]))
                {
                    // Keeps the highest matching number, not the last one found, and returns 0 if
                    // none match.
                    code = Math.Max(code, Convert.ToInt32(list[i, 0]));
                }
            }
            return code;
        }

        /// <summary>
        /// 语言代码（如 zh-cn）对应 Stat.Items.Language 的编号：名称括号中的代码或名称本身
        /// </summary>
        private static int GetLanguage(string lang)
        {
            // The caller never passes null here, because it falls back to "".
            lang = lang.Trim().ToLowerInvariant();
            string[,] list = Stat.Items.Language.Get();
            for (int i = 0; i < list.GetLength(0); i++)
            {
                string name = list[i, 1];
                int start = name.LastIndexOf('(');
                // Codes come from the last parenthesised part of the name, split on " 或 ". For
                // example, "Name (aa-bb 或 aa)" yields "aa-bb" and "aa"; a name without "(" is
                // itself the code.
                string codes = start < 0 ? name : name.Substring(start + 1).TrimEnd(')');
                foreach (string code in codes.Split(new string[] { " 或 " }, StringSplitOptions.None))
                {
                    if (code.ToLowerInvariant() == lang)
                    {
                        return Convert.ToInt32(list[i, 0]);
                    }
                }
            }
            // -1 when no code equals the given language.
            return -1;
        }

        /// <summary>
        /// 取第一个出现在 UA 中的标记对应的名称
        /// </summary>
        private static string Match(string[,] tokens, string agent)
        {
            for (int i = 0; i < tokens.GetLength(0); i++)
            {
                if (agent.Contains(tokens[i, 0]))
                {
                    return tokens[i, 1];
                }
            }
            // Null means no token matched. Code then finds no name equal to null and returns -1.
            return null;
        }

        /// <summary>
        /// 名称在代码表中的编号，找不到时为 -1（其他）
        /// </summary>
        private static int Code(string[,] list, string name)
        {
            for (int i = 0; i < list.GetLength(0); i++)
            {
                // Exact, case-sensitive comparison of names.
                if (list[i, 1] == name)
                {
                    return Convert.ToInt32(list[i, 0]);
                }
            }
            return -1;
        }

        /// <summary>
        /// 按站点的显示样式输出计数器（p1-p3 图标，t2 总访问量，t3 文字，t1 不显示），链接到 Login.ashx?wid=
        /// </summary>
        private static string ShowCounter(HttpContext context, Stat.Model.WebSites site)
        {
            // Links and images point back at the host and scheme this request arrived on.
            string root = context.Request.Url.Scheme + "://" + context.Request.Url.Authority;
            string style = (site.ShowStype ?? "").Trim();
            string text;
            // Styles p1, p2 and p3 map to /img/1.gif, /img/2.gif and /img/3.gif.
            if (style == "p1" || style == "p2" || style == "p3")
            {
                text = "<img src=\"" + root + "/img/" + style.Substring(1) + ".gif\" border=\"0\" alt=\"站长统计\" />";
            }
            else if (style == "t2")
            {
                // The total is looked up for every counter request.
                text = "总访问量：" + Stat.BLL.WebSites.GetViewSum(site.WebId) + " 次";
            }
            else if (style == "t3")
            {
                text = "站长统计";
            }
            else
            {
                // Any other style, including t1 or an empty one, outputs nothing at all, not even
                // the link.
                return "";
            }
            string html = "<a href=\"" + root + "/Login.ashx?wid=" + site.WebId + "\" target=\"_blank\">" + text + "</a>";
            // JavaScriptStringEncode escapes the quotes in the HTML so it fits inside the
            // double-quoted script string.
            return "document.write(\"" + HttpUtility.JavaScriptStringEncode(html) + "\");";
        }
    }
}
