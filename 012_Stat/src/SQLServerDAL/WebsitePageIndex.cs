/*
 * Lists web sites in pages through JPageIndex.ProGetList. GetList limits them to the web ids in
 * the caller's UserPower and joins yesterday's day statistics, while GetInSearch matches a keyword
 * against name and URL. Both write the total record count back into the PageInfo passed by ref.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using Stat.IDAL;
using Stat.DALFactory;
using Stat.Model;
using Stat.DBUtility;

namespace Stat.SQLServerDAL
{
	/// <summary>
    /// 列出所有站点（多条件组合、分页）
	/// </summary>
	internal class WebsitePageIndex : IWebsitePageIndex
	{

        #region 列出所有站点（多条件组合、分页）IWebsitePageIndex 成员

        public IList<Stat.Model.WebSites> GetList(ref PageInfo pageInfo, SearchInfo searchInfo)
        {
            //无用户权限友好
            searchInfo.UserPower = searchInfo.UserPower == null ? "0" : searchInfo.UserPower;
            searchInfo.UserPower = searchInfo.UserPower.Length == 0 ? "0" : searchInfo.UserPower;

            // The year comes from yesterday, so on the first day of a year the previous year's day
            // table is joined.
            string _viewTableName = "Stat_ViewDay_" + DateTime.Now.AddDays(-1).Year;
            // A left join keeps sites that have no row for yesterday. The date literal uses the
            // current culture's short date format.
            string _tableName = "Stat_WebSites as a left join " + _viewTableName + " as b on (a.WebId=b.WebId AND b.vDate='" + DateTime.Now.AddDays(-1).ToShortDateString() + "')";

            string _Cells = "a.*,b.pvCount AS YdPvCount,b.ipCount as YdIpCount";
            // Keeps only digits and commas, so 3, 7;x becomes 3,7, and an empty result turns the
            // filter into in(0).
            string _power = Regex.Replace(searchInfo.UserPower, "[^0-9,]", "");
            string _Where = "a.webid in(" + (_power.Length == 0 ? "0" : _power) + ")";

            int iRec = 0;
            // Sort type 1 on b.pvCount; the page returned is the one pageInfo.PageIndex
            // holds.
            IList<Stat.Model.WebSites> _lsUsers = WebSites.GetList(JPageIndex.ProGetList.GetFromDataTable(_tableName, _Cells, _Where, "b.pvCount", 1, pageInfo.PageSize, pageInfo.PageIndex, ref iRec, "Stat_PageIndex", SqlHelper.ConnectionStringMaster));
            pageInfo.RecordCount = iRec;
            return _lsUsers;
        }

        public IList<Stat.Model.WebSites> GetInSearch(ref PageInfo pageInfo, SearchInfo searchInfo)
        {
            string _Where = "1=1";
            if (searchInfo.KeyWord != null && searchInfo.KeyWord.Length > 0)
                _Where += " and (WebName like '%" + searchInfo.KeyWord.Replace("'", "''") + "%' or WebUrl like '%" + searchInfo.KeyWord.Replace("'", "''") + "%')";

            int iRec = 0;
            IList<Stat.Model.WebSites> _lsUsers = WebSites.GetList(JPageIndex.ProGetList.GetFromDataTable("Stat_WebSites", "*", _Where, "WebId", 0, pageInfo.PageSize, pageInfo.PageIndex, ref iRec, "Stat_PageIndex", SqlHelper.ConnectionStringMaster));
            pageInfo.RecordCount = iRec;
            return _lsUsers;
        }

        #endregion
    }
}
