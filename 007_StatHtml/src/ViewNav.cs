/*
 * Builds the HTML for a statistics page's date navigation bar. The bar has query-string links for
 * fixed ranges (today, yesterday, last seven days, this month), links that shift the current range
 * by one day, and form inputs for start date, end date, keyword and search engine. Each private
 * helper returns one fragment as a string. The public GetNavigation overloads join a fixed
 * selection of those fragments in a fixed order, chosen by whether the caller has an end date, a
 * keyword and an engine. Nothing is stored between calls; the fixed ranges are computed from
 * DateTime.Now on each call, and every date is written with ToShortDateString, so its text follows
 * the current culture's short date pattern.
 */
using System;
using System.Text;
using System.Web;

using Stat.Items;
using Stat.Security;

namespace Stat.Html
{
    /// <summary>
    /// All members are static and there are no fields, so callers use the GetNavigation overloads
    /// directly without an instance.
    /// </summary>
    public class ViewNav
    {
        #region 返回所有单独导航内容
        private static string GetTodayLink(int webid)
        {
            StringBuilder eachDayLink = new StringBuilder();
            // The href starts with "?", so the browser keeps the current page path and replaces
            // only the query string. On 3/10 with webid 5 this gives ?wid=5&st=3/10&et=3/11, with
            // the dates in the culture's format.
            string todaySearch = "?wid=" + webid + "&st=" + DateTime.Now.ToShortDateString() + "&et=" + DateTime.Now.AddDays(1).ToShortDateString();
            eachDayLink.Append("<a href=\"" + todaySearch + "\">今日</a>");

            return eachDayLink.ToString();
        }
        private static string GetYesterdayLink(int webid)
        {
            StringBuilder eachDayLink = new StringBuilder();
            // st is the day before today and et is today, so on 3/10 the link carries
            // st=3/9&et=3/10.
            string yesterdaySearch = "?wid=" + webid + "&st=" + DateTime.Now.AddDays(-1).ToShortDateString() + "&et=" + DateTime.Now.ToShortDateString();
            eachDayLink.Append("<a href=\"" + yesterdaySearch + "\">昨日</a>");

            return eachDayLink.ToString();
        }
        private static string GetLastDay7Link(int webid)
        {
            StringBuilder eachDayLink = new StringBuilder();
            // On 3/10 st is 3/3 and et is 3/10, following the yesterday link's pattern of ending
            // on today.
            string last7daySearch = "?wid=" + webid + "&st=" + DateTime.Now.AddDays(-7).ToShortDateString() + "&et=" + DateTime.Now.ToShortDateString();
            eachDayLink.Append("<a href=\"" + last7daySearch + "\">最近7天</a>");

            return eachDayLink.ToString();
        }
        private static string GetCurrentMonthLink(int webid)
        {
            // Runs from the first of the current month to the first of the next month. For example,
            // in February 2024 st is 2/1 and st.AddMonths(1) is 3/1, so leap years are handled.
            // This matches the today link, whose end date is the day after the last day shown.
            DateTime st = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            string stString = st.ToShortDateString();
            DateTime et = st.AddMonths(1);

            StringBuilder fnMonthLink = new StringBuilder();
            string currentMonth = "?wid=" + webid + "&st=" + stString + "&et=" + et.ToShortDateString();
            fnMonthLink.Append("<a href=\"" + currentMonth + "\">本月</a>");

            return fnMonthLink.ToString();
        }
        //st和et都不为null使用此方法
        private static string GetPreviousDayLink(int webid, DateTime st, DateTime et)
        {
            StringBuilder eachDayLink = new StringBuilder();
            // Both ends move back by one day, so the range keeps its length. For example, st 3/5
            // and et 3/6 become 3/4 and 3/5, and a seven-day view steps back one day, not one
            // week.
            string previousDaySearch = "?wid=" + webid + "&st=" + st.AddDays(-1).ToShortDateString() + "&et=" + et.AddDays(-1).ToShortDateString();
            eachDayLink.Append("<a href=\"" + previousDaySearch + "\">前一天</a>");

            return eachDayLink.ToString();
        }
        //返回前一天的链接
        //页面在首次加载时激活此方法
        private static string GetPreviousDayLink(int webid, DateTime st)
        {
            StringBuilder eachDayLink = new StringBuilder();
            // Only st is written, with no et parameter, so the target page receives a start date
            // alone.
            string previousDaySearch = "?wid=" + webid + "&st=" + st.AddDays(-1).ToShortDateString();
            eachDayLink.Append("<a href=\"" + previousDaySearch + "\">前一天</a>");

            return eachDayLink.ToString();
        }
        //st和et都不为null使用此方法
        private static string GetLaterDayLink(int webid, DateTime st, DateTime et)
        {
            StringBuilder eachDayLink = new StringBuilder();
            // Mirrors the two-date previous-day link, moving both ends forward one day: st 3/5 and
            // et 3/6 become 3/6 and 3/7.
            string laterDaySearch = "?wid=" + webid + "&st=" + st.AddDays(1).ToShortDateString() + "&et=" + et.AddDays(1).ToShortDateString();
            eachDayLink.Append("<a href=\"" + laterDaySearch + "\">后一天</a>");

            return eachDayLink.ToString();
        }
        //返回后一天的链接
        //页面在首次加载时激活此方法
        private static string GetLaterDayLink(int webid, DateTime st)
        {
            StringBuilder eachDayLink = new StringBuilder();
            // As in the single-date previous-day link, no et parameter is emitted.
            string laterDaySearch = "?wid=" + webid + "&st=" + st.AddDays(1).ToShortDateString();
            eachDayLink.Append("<a href=\"" + laterDaySearch + "\">后一天</a>");

            return eachDayLink.ToString();
        }
        //st和et都不为null使用此方法
        private static string GetDateTimeButton(int webid, DateTime st, DateTime et)
        {
            StringBuilder searchButton = new StringBuilder();
            //可以改变前台js的时间,，初始化显示此表框的时间
            searchButton.Append("从&nbsp;<input name=\"sTime\" type=\"text\" id=\"sTime\" value=\"" + st.ToShortDateString() + "\" />&nbsp;");
            searchButton.Append("至&nbsp;<input name=\"eTime\" type=\"text\" id=\"eTime\" value=\"" + et.ToShortDateString() + "\" />&nbsp;");
            searchButton.Append("<input type=\"button\" name=\"SubmitSearch\" id=\"SubmitSearch\" value=\"查询\" />&nbsp;");
            // An input of type button does not submit a form by itself, so the search has to be
            // started by page script. That script can find sTime, eTime and hdfWebid by their
            // fixed ids, which also means only one such block should appear on a page.
            searchButton.Append("<input name=\"hdfWebid\" type=\"hidden\" id=\"hdfWebid\" value=\"" + webid + "\" />");
            return searchButton.ToString();
        }
        //页面在首次加载时激活此方法
        private static string GetDateTimeButton(int webid, DateTime st)
        {
            StringBuilder searchButton = new StringBuilder();
            //可以改变前台js的时间,，初始化显示此表框的时间
            searchButton.Append("从&nbsp;<input name=\"sTime\" type=\"text\" id=\"sTime\" value=\"" + st.ToShortDateString() + "\" />&nbsp;");
            searchButton.Append("<input type=\"button\" name=\"SubmitSearch\" id=\"SubmitSearch\" value=\"查询\" />&nbsp;");
            searchButton.Append("<input name=\"hdfWebid\" type=\"hidden\" id=\"hdfWebid\" value=\"" + webid + "\" />");
            return searchButton.ToString();            
        }
        //返回关键字
        private static string GetKeyword(string key)
        {
            StringBuilder SearchKeyword = new StringBuilder();
            // HtmlEncode keeps quotes or angle brackets in the keyword from ending the value
            // attribute; a"b is written as a&quot;b.
            SearchKeyword.Append( "关键字&nbsp;<input name=\"sKeyWord\" type=\"text\" id=\"sKeyWord\" value=\"" + HttpUtility.HtmlEncode(key) + "\" />&nbsp;");
            return SearchKeyword.ToString();
        }
        //返回搜索查询按钮，用于没有输入任何参数的地方
        private static string GetSeachButton()
        {
            StringBuilder SearchSearch = new StringBuilder();
             // This is the same button markup that GetDateTimeButton emits, without the date or
             // webid inputs.
             SearchSearch.Append("<input type=\"button\" name=\"SubmitSearch\" id=\"SubmitSearch\" value=\"查询\" />&nbsp;");
            return SearchSearch.ToString();
        }
        //返回隐藏的网站id
        private static string GetHidenWebid(int webid)
        {
            StringBuilder HidenWebid = new StringBuilder();
            // This is the same hidden field that GetDateTimeButton emits, for places that need the
            // webid without the date inputs.
            HidenWebid.Append("<input name=\"hdfWebid\" type=\"hidden\" id=\"hdfWebid\" value=\"" + webid + "\" />");
            return HidenWebid.ToString();
        }
        //返回搜索引擎类型
        private static string GetEngineCategory(int engineId)
        {
            StringBuilder engineCategory = new StringBuilder();
            // Each row is one engine: column 0 becomes the option value and is matched against
            // engineId, and column 1 is the visible text.
            string[,] engine = Stat.Items.Engine.Get();
            engineCategory.Append("<select name=\"engine\" id=\"engine\">");
            // This option is always first. When no row matches engineId, no option gets
            // selected="selected", and the browser then shows the first option, this one.
            engineCategory.Append("<option value=\"0\">全部</option>");
            for (int i = 0; i < engine.GetLength(0); i++)
            {
                // The match is an exact string comparison, so engineId 3 selects only a row whose
                // id text is "3".
                if (engine[i, 0] == engineId.ToString())
                {
                    engineCategory.Append("<option value=\"" + engine[i, 0] + "\" selected=\"selected\" >" + engine[i, 1] + "</option>");
                }
                else
                {
                    engineCategory.Append("<option value=\"" + engine[i, 0] + "\">" + engine[i, 1] + "</option>");
                }
            }
            engineCategory.Append("</select>");
            return engineCategory.ToString();
        }
        #endregion

        #region 返回组合后的结果导航
        //高级组合查询，st和et都不为null使用此方法
        public static string GetNavigation(int webid, DateTime st, DateTime et, string key,int engineId)
        {
            StringBuilder statisticsNavigation = new StringBuilder();
            //以下五个顺序绑定到js控件上的顺序,都不能加javascript指令
            statisticsNavigation.Append(GetTodayLink(webid) + "&nbsp;");
            statisticsNavigation.Append(GetYesterdayLink(webid) + "&nbsp;");
            statisticsNavigation.Append(GetLastDay7Link(webid) + "&nbsp;");
            statisticsNavigation.Append(GetCurrentMonthLink(webid) + "&nbsp;");
            // The keyword box comes before the engine list and the date inputs. In this overload,
            // previous-day and next-day links are not included.
            statisticsNavigation.Append(GetKeyword(key));
            statisticsNavigation.Append(GetEngineCategory(engineId));
            // Only the date inputs use st and et; the four fixed links before them are always
            // relative to today.
            statisticsNavigation.Append(GetDateTimeButton(webid, st, et));
            return statisticsNavigation.ToString();
        }

        //综合查询，忽略关键字,st和et都不为null使用此方法
        public static string GetNavigation(int webid, DateTime st, DateTime et, int engineId)
        {
            StringBuilder statisticsNavigation = new StringBuilder();
            //以下五个顺序绑定到js控件上的顺序,都不能加javascript指令
            statisticsNavigation.Append(GetTodayLink(webid) + "&nbsp;");
            statisticsNavigation.Append(GetYesterdayLink(webid) + "&nbsp;");
            statisticsNavigation.Append(GetLastDay7Link(webid) + "&nbsp;");
            statisticsNavigation.Append(GetCurrentMonthLink(webid) + "&nbsp;");            
            // Unlike the keyword overload, this one adds links that shift the given st..et range
            // by one day.
            statisticsNavigation.Append(GetPreviousDayLink(webid, st, et) + "&nbsp;");
            statisticsNavigation.Append(GetLaterDayLink(webid, st, et) + "&nbsp;");
                        
            statisticsNavigation.Append(GetEngineCategory(engineId));
            statisticsNavigation.Append(GetDateTimeButton(webid, st, et));
            return statisticsNavigation.ToString();
        }
        //综合分页使用此方法
        public static string GetNavigation(int webid, DateTime st, DateTime et)
        {
            StringBuilder statisticsNavigation = new StringBuilder();
            //以下五个顺序绑定到js控件上的顺序,都不能加javascript指令
            statisticsNavigation.Append(GetTodayLink(webid) + "&nbsp;");
            statisticsNavigation.Append(GetYesterdayLink(webid) + "&nbsp;");
            statisticsNavigation.Append(GetLastDay7Link(webid) + "&nbsp;");
            statisticsNavigation.Append(GetCurrentMonthLink(webid) + "&nbsp;");
            statisticsNavigation.Append(GetPreviousDayLink(webid, st, et) + "&nbsp;");
            statisticsNavigation.Append(GetLaterDayLink(webid, st, et) + "&nbsp;");
            
            // No engine list is emitted here, so the page gets no engine value from this bar.
            statisticsNavigation.Append(GetDateTimeButton(webid, st, et));
            return statisticsNavigation.ToString();
        }
        //高级查询只能使用此页面
        //st不为null使用此方法
        public static string GetNavigation(int webid, DateTime st)
        {            
            StringBuilder statisticsNavigation = new StringBuilder();
            statisticsNavigation.Append(GetTodayLink(webid) + "&nbsp;");
            statisticsNavigation.Append(GetYesterdayLink(webid) + "&nbsp;");

            // This overload leaves out the seven-day and month links, and its shift links and date
            // input carry st only.
            statisticsNavigation.Append(GetPreviousDayLink(webid,st) + "&nbsp;");
            statisticsNavigation.Append(GetLaterDayLink(webid,st) + "&nbsp;");
            statisticsNavigation.Append(GetDateTimeButton(webid,st));
            return statisticsNavigation.ToString();
        }
        #endregion
    }
}
