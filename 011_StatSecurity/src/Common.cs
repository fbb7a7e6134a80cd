/*
 * Static helpers for classic ASP.NET pages: a character screen for form text, a numeric check,
 * client IP lookup and zero-padding, and helpers that write inline script (alert, history.go,
 * redirect) straight into the current response. Everything reads or writes HttpContext.Current, so
 * these run only inside a request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Text.RegularExpressions;

namespace Stat.Security
{
    /// <summary>
    /// Summary description for Common
    /// </summary>
    class Common
    {

        /// <summary>
        /// 防止SQL注入,
        /// false;为有注入风险
        /// </summary>
        /// <returns></returns>
        public static bool ChkForm(string obj)
        {
            // Returns false if the text contains '>', '<', a single quote or two double quotes in
            // a row; a lone double quote does not trip it. Null input throws on IndexOf.
            if ((obj.IndexOf('>') > -1) || (obj.IndexOf('<') > -1) || (obj.IndexOf('\'') > -1) || (obj.IndexOf("\"\"") > -1))
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// 判断字符串是否为数字
        /// </summary>
        public static bool IsNumeric(string str)
        {
            // Digits, an optional dot, then optional digits: "12", "12." and "12.5" pass, while
            // ".5", "-1" and "" fail.
            Regex regex = new Regex("^\\d+(\\.)?\\d*$");
            if (regex.IsMatch(str))
            {
                return true;
            }
            return false;
        }
        public static void Alert(string tep)
        {
            HttpContext.Current.Response.Write("<script>alert('"+tep+"');</script>");
        }

        public static string GetUserIp()
        {

            string ip;
            //防止http_xffor取到的ip值有错，做检查
            string[] temparyip;
            bool err = false;
            // Prefers the forwarded-for header when present, otherwise the socket address; either
            // value then goes through the same shape check below.
            if (HttpContext.Current.Request.ServerVariables["HTTP_X_ForWARDED_For"] == null)
            {
                ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"].ToString();
            }
            else
            {
                ip = HttpContext.Current.Request.ServerVariables["HTTP_X_ForWARDED_For"].ToString();
            }
            if (ip.Length > 15)
                err = true;
            else
            {
                temparyip = ip.Split('.');
                if (temparyip.Length == 4)
                {
                    for (int i = 0; i < temparyip.Length; i++)
                    {
                        if (temparyip[i].Length > 3) err = true;

                    }
                }
                else err = true;
            }
            if (err)
                return "1.1.1.1";
            else
            {
                return ip;
            }
        }
        /// <summary>
        /// IP各段补足三位后拼接
        /// </summary>
        /// <returns></returns>
        public static string FormatIp(string ipStr)
        {

            string ip = ipStr;
            string[] arrayip;
            string rtnip;
            int i;
            arrayip = ip.Split('.');
            rtnip = "";
            for (i = 0; i < arrayip.Length; i++)
            {
                if (arrayip[i].Length < 3)
                {
                    arrayip[i] = Convert.ToString("000" + arrayip[i]).Substring(Convert.ToString("000" + arrayip[i]).Length - 3, 3);
                }
                rtnip += arrayip[i].ToString();
            }

            return rtnip;
        }

        /**
         * This method call site back 
         * 
         * */
        public static void HistoryGo(int i)
        {
            HttpContext.Current.Response.Write("<script>history.go(" + i + ");</script>");
        }

        /**
         * Invoke system tip message
         * */
        public static void Alert(String msg, String path)
        {
            HttpContext.Current.Response.Write("<script>alert(\"" + msg + "\");location.href=\"" + path + "\";</script>");
        }
    }
}
