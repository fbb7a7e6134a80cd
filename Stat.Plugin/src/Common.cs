/*
 * Static helpers shared by the web pages: they read request values from HttpContext.Current with
 * fixed fallbacks, build the query suffix that carries the visited-page search filters, convert
 * and hash strings, and write small script blocks into the current response. Rq is the base of the
 * other readers, so its trimming and empty-string default also apply to Rq_Int and Rq_DateTime.
 * Every helper that touches the request or the response needs a live HttpContext.Current.
 */
using System;
using System.Web;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;

namespace Stat.Plugin
{
    /// <summary>
    /// 公共方法
    /// </summary>
    public class Common
    {
        /// <summary>
        /// 报表图表的颜色
        /// </summary>
        public static string[] RpColor()
        {
            // A new array of twelve entries is built on every call, so a caller that changes its
            // copy does not affect later calls.
            return new string[] { "AFD8F8", "F6BD0F", "8BBA00", "FF8E46", "008E8E", "D64646", "8E468E", "588526", "B3AA00", "008ED6", "9D080D", "A186BE" };
        }

        #region 请求参数

        /// <summary>
        /// 获取请求参数(QueryString 或 Form),没有时返回空字符串
        /// </summary>
        public static string Rq(string name)
        {
            // HttpRequest's indexer looks through the query string, form, cookies and server
            // variables in turn; a missing name gives null, which becomes an empty string below.
            string value = HttpContext.Current.Request[name];
            return value == null ? "" : value.Trim();
        }

        /// <summary>
        /// 获取整数请求参数,没有或不是整数时返回0
        /// </summary>
        public static int Rq_Int(string name)
        {
            // Missing and non-integer values both reach ConvertToInt and come back as 0, e.g.
            // "wid=12" gives 12 while "page=x" gives 0.
            return ConvertToInt(Rq(name));
        }

        /// <summary>
        /// 获取日期请求参数,没有或不是日期时返回当天日期
        /// </summary>
        public static DateTime Rq_DateTime(string name)
        {
            DateTime dt;
            if (DateTime.TryParse(Rq(name), out dt))
            {
                return dt;
            }
            // The fallback is today's date at midnight: formatting Now as a short date drops the
            // time, and parsing it back yields a DateTime at 00:00.
            return Convert.ToDateTime(DateTime.Now.ToShortDateString());
        }

        /// <summary>
        /// 过滤输入文字:空值返回空字符串,去掉首尾空白
        /// </summary>
        public static string SafeRequest(string str)
        {
            return str == null ? "" : str.Trim();
        }

        /// <summary>
        /// 受访页面的搜索条件参数
        /// </summary>
        public static string GetVpageParmar(Stat.Model.SearchInfo model)
        {
            StringBuilder sb = new StringBuilder();
            // Numeric filters are appended only when above zero, so 0 means no filter; e.g.
            // BrowserID 3 with ResolutionId 0 gives "&bs=3".
            if (model.BrowserID > 0) { sb.Append("&bs=" + model.BrowserID); }
            if (model.OperatingSystemId > 0) { sb.Append("&sys=" + model.OperatingSystemId); }
            if (model.ResolutionId > 0) { sb.Append("&rs=" + model.ResolutionId); }
            if (model.LanguageId > 0) { sb.Append("&lg=" + model.LanguageId); }
            if (model.ColorDepthId > 0) { sb.Append("&cd=" + model.ColorDepthId); }
            if (model.View_Alone > 0) { sb.Append("&ru=" + model.View_Alone); }
            if (model.NetClrVersionId > 0) { sb.Append("&fw=" + model.NetClrVersionId); }
            if (model.CoId > 0) { sb.Append("&co=" + model.CoId); }
            if (model.CtId > 0) { sb.Append("&ct=" + model.CtId); }
            //没有参数时为-1
            if (model.IsAlexa > -1) { sb.Append("&ax=" + model.IsAlexa); }
            // Unlike the filters above, 0 is a real value here and is kept: IsJava 0 with IsAlexa
            // -1 yields "&ja=0".
            if (model.IsJava > -1) { sb.Append("&ja=" + model.IsJava); }
            return sb.ToString();
        }

        #endregion

        #region 转换

        /// <summary>
        /// 转换为整数,不是整数时返回0
        /// </summary>
        public static int ConvertToInt(string str)
        {
            int i;
            // TryParse leaves i at 0 whenever it fails, including for null, decimals such as
            // "12.5" and values beyond int range, so its return value is not needed.
            int.TryParse(str, out i);
            return i;
        }

        /// <summary>
        /// 判断字符串是否为数字
        /// </summary>
        public static bool IsNumeric(string str)
        {
            // Accepts digits with at most one dot that is not leading: "12", "12." and "1.5"
            // match, while ".5", "-1" and "" do not.
            return str != null && Regex.IsMatch(str, "^\\d+(\\.)?\\d*$");
        }

        /// <summary>
        /// MD5加密(32位大写)
        /// </summary>
        public static string MD5(string str)
        {
            // The string is encoded as UTF-8 before hashing, so the digest depends on that
            // encoding.
            byte[] hash = System.Security.Cryptography.MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(str));
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hash)
            {
                // Each of the 16 digest bytes becomes two uppercase hex digits, giving 32
                // characters.
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        #endregion

        #region 提示

        /// <summary>
        /// 弹出提示
        /// </summary>
        public static void Alert(string msg)
        {
            HttpContext.Current.Response.Write("<script>alert(\"" + msg + "\");</script>");
        }

        /// <summary>
        /// 弹出提示并转向
        /// </summary>
        public static void Alert(string msg, string path)
        {
            // The redirect happens in the browser after the alert is closed, not on the server.
            HttpContext.Current.Response.Write("<script>alert(\"" + msg + "\");location.href=\"" + path + "\";</script>");
        }

        /// <summary>
        /// 弹出提示并在顶层窗口转向
        /// </summary>
        public static void Alert_Top(string msg, string path)
        {
            HttpContext.Current.Response.Write("<script>alert(\"" + msg + "\");top.location.href=\"" + path + "\";</script>");
        }

        /// <summary>
        /// 返回历史页面
        /// </summary>
        public static void HistoryGo(int i)
        {
            HttpContext.Current.Response.Write("<script>history.go(" + i + ");</script>");
        }

        #endregion
    }
}
