/*
 * Returns one page of raw visit rows for one site and day from the gather database that GatherID
 * selects, narrowed by the search fields that are set. A WHERE condition is built as text from
 * SearchInfo and passed with the day's table name to JPageIndex's ProGetList.GetFromDataTable,
 * using procedure Stat_PageIndex. The total match count goes back through pageInfo.RecordCount.
 * The returned page is re-sorted by Mac, then ViewTime, and GetList maps it into ViewClick models
 * through GetModel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Stat.DBUtility;
using Stat.IDAL;
using Stat.Model;
using JP = JPageIndex;

namespace Stat.SQLServerDAL
{
    internal class ViewOnClickPageIndex : IViewOnClickPageIndex
    {
        #region IViewOnClickPageIndex 成员

        public List<Model.ViewClick> GetList(ref PageInfo pageInfo, SearchInfo searchInfo)
        {
            // Month and day are not zero-padded, so StartTime in month 3, day 7 of year Y reads
            // table View_Y_3_7. Only StartTime's day is used.
            string tableName = "View_" + searchInfo.StartTime.Year + "_" + searchInfo.StartTime.Month
                + "_" + searchInfo.StartTime.Day;
            string cond = string.Empty;
            // The site filter is always present, and each later filter is appended with " and ".
            cond += "Webid=" + searchInfo.WebID;

            if (searchInfo.IP != null && searchInfo.IP.Length > 0)
            {
                // Doubling single quotes keeps a quote inside the IP as part of the string
                // literal. An empty IP adds no filter.
                cond += " and IP = '" + searchInfo.IP.Replace("'", "''") + "'";
            }
            // For the id filters, 0 means "any". For example, BrowserID 3 with every other id at 0
            // gives "Webid=W and BranId = 3".
            if (searchInfo.BrowserID != 0)
            {
                cond += " and BranId = " + searchInfo.BrowserID;
            }
            if (searchInfo.OperatingSystemId != 0)
            {
                cond += " and OprId = " + searchInfo.OperatingSystemId;
            }
            if (searchInfo.ResolutionId != 0)
            {
                cond += " and PxId = " + searchInfo.ResolutionId;
            }
            if (searchInfo.LanguageId != 0)
            {
                cond += " and Lang = " + searchInfo.LanguageId;
            }
            if (searchInfo.ColorDepthId != 0)
            {
                cond += " and ColorDepth = " + searchInfo.ColorDepthId;
            }
            if (searchInfo.NetClrVersionId != 0)
            {
                cond += " and NetFW = " + searchInfo.NetClrVersionId;
            }
            // IsJava and IsAlexa use -1 for "any", because 0 is a value that can be filtered on.
            if (searchInfo.IsJava > -1)
            {
                cond += " and IsJava = " + searchInfo.IsJava;
            }
            if (searchInfo.IsAlexa > -1)
            {
                cond += " and IsAlexa = " + searchInfo.IsAlexa;
            }
            // CoId, CtId and View_Alone filter only when positive, so 0 and negative values both
            // mean "any".
            if (searchInfo.CoId > 0)
            {
                cond += " and CoID = " + searchInfo.CoId;
            }
            if (searchInfo.CtId > 0)
            {
                cond += " and CtID = " + searchInfo.CtId;
            }
            if (searchInfo.View_Alone > 0)
            {
                cond += " and View_Alone = " + searchInfo.View_Alone;
            }

            int count = 0;
            // count is passed by ref and comes back holding the total number of rows that match
            // the condition.
            DataTable dt = JP.ProGetList.GetFromDataTable(
                                                tableName,
                                                "id,IP,Mac,ViewTime,UrlPage,UrlFrom,View_Alone",
                                                cond,
                                                "id",
                                                0,
                                                pageInfo.PageSize,
                                                pageInfo.PageIndex,
                                                ref count,
                                                "Stat_PageIndex",
                                                SqlHelper.ConnectionStringGather(searchInfo.GatherID)
                                );

            // RecordCount is set even when dt is null.
            pageInfo.RecordCount = count;

            if (dt != null)
            {
                System.Data.DataView myDataSet = dt.DefaultView;
                // The sort reorders only the rows of this page. Which rows make up the page is
                // decided by the paging call before this.
                myDataSet.Sort = "Mac asc,ViewTime asc";
                // ToTable copies the rows in the view's sorted order into a new table.
                dt = myDataSet.ToTable();
            }
            List<Model.ViewClick> results = GetList(dt);
            return results;
        }

        #endregion

        #region DataTable to Entity
        /// <summary>
        /// DataTable To Entity
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        internal static List<Model.ViewClick> GetList(DataTable table)
        {
            // A null table gives an empty list.
            List<Model.ViewClick> list = new List<Model.ViewClick>();

            if (table != null)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    list.Add(GetModel(table.Rows[i]));
                }
            }

            return list;
        }

        /// <summary>
        /// 由DataRow信息构建访问实体对象
        /// </summary>
        /// <param name="dr">DataRow</param>
        /// <returns>访问实体对象</returns>		
        private static Model.ViewClick GetModel(DataRow dr)
        {
            Model.ViewClick model = new Model.ViewClick();

            // Only seven columns are selected in GetList above, so the Contains checks leave every
            // other field at its default. Other callers of the internal GetList may pass wider
            // tables.
            if (dr.Table.Columns.Contains("id") && !Convert.IsDBNull(dr["id"]))
                model.id = Convert.ToInt64(dr["id"]);

            if (dr.Table.Columns.Contains("WebId") && !Convert.IsDBNull(dr["WebId"]))
                model.WebId = Convert.ToInt32(dr["WebId"]);

            if (dr.Table.Columns.Contains("IP") && !Convert.IsDBNull(dr["IP"]))
                model.IP = Convert.ToString(dr["IP"]).Trim();

            if (dr.Table.Columns.Contains("IPno") && !Convert.IsDBNull(dr["IPno"]))
                model.IPno = Convert.ToInt64(dr["IPno"]);

            // UrlFrom fills LastUrl and UrlPage fills CurrentUrl, so the model names differ from
            // the column names.
            if (dr.Table.Columns.Contains("UrlFrom") && !Convert.IsDBNull(dr["UrlFrom"]))
                model.LastUrl = Convert.ToString(dr["UrlFrom"]).Trim();

            if (dr.Table.Columns.Contains("UrlPage") && !Convert.IsDBNull(dr["UrlPage"]))
                model.CurrentUrl = Convert.ToString(dr["UrlPage"]).Trim();

            if (dr.Table.Columns.Contains("domain") && !Convert.IsDBNull(dr["domain"]))
                model.domain = Convert.ToString(dr["domain"]).Trim();

            if (dr.Table.Columns.Contains("OprId") && !Convert.IsDBNull(dr["OprId"]))
                model.OperatingSystemId = Convert.ToInt32(dr["OprId"]);

            if (dr.Table.Columns.Contains("BranId") && !Convert.IsDBNull(dr["BranId"]))
                model.BrowserId = Convert.ToInt32(dr["BranId"]);

            if (dr.Table.Columns.Contains("PxId") && !Convert.IsDBNull(dr["PxId"]))
                model.ResolutionId = Convert.ToInt32(dr["PxId"]);

            // When both engine columns exist, SoId is used unless it is NULL, and only then Egid.
            if (dr.Table.Columns.Contains("SoId") && !Convert.IsDBNull(dr["SoId"]))
                model.EngineId = Convert.ToInt32(dr["SoId"]);
            else if (dr.Table.Columns.Contains("Egid") && !Convert.IsDBNull(dr["Egid"]))
                model.EngineId = Convert.ToInt32(dr["Egid"]);

            // The keyword follows the same rule: soKeyWord is used first, and EgKeyword only when
            // soKeyWord is absent or NULL.
            if (dr.Table.Columns.Contains("soKeyWord") && !Convert.IsDBNull(dr["soKeyWord"]))
                model.EngineKeyWord = Convert.ToString(dr["soKeyWord"]).Trim();
            else if (dr.Table.Columns.Contains("EgKeyword") && !Convert.IsDBNull(dr["EgKeyword"]))
                model.EngineKeyWord = Convert.ToString(dr["EgKeyword"]).Trim();

            if (dr.Table.Columns.Contains("Mac") && !Convert.IsDBNull(dr["Mac"]))
                model.Mac = Convert.ToString(dr["Mac"]).Trim();

            if (dr.Table.Columns.Contains("View_Alone") && !Convert.IsDBNull(dr["View_Alone"]))
                model.View_Alone = Convert.ToInt32(dr["View_Alone"]);

            if (dr.Table.Columns.Contains("NetFW") && !Convert.IsDBNull(dr["NetFW"]))
                model.NetClrVersionId = Convert.ToInt32(dr["NetFW"]);

            if (dr.Table.Columns.Contains("Lang") && !Convert.IsDBNull(dr["Lang"]))
                model.LanguageId = Convert.ToInt32(dr["Lang"]);

            if (dr.Table.Columns.Contains("ColorDepth") && !Convert.IsDBNull(dr["ColorDepth"]))
                model.ColorDepthId = Convert.ToInt32(dr["ColorDepth"]);

            if (dr.Table.Columns.Contains("IsCookies") && !Convert.IsDBNull(dr["IsCookies"]))
                model.IsCookies = Convert.ToInt32(dr["IsCookies"]);

            if (dr.Table.Columns.Contains("IsJava") && !Convert.IsDBNull(dr["IsJava"]))
                model.IsJava = Convert.ToInt32(dr["IsJava"]);

            if (dr.Table.Columns.Contains("IsJavaScript") && !Convert.IsDBNull(dr["IsJavaScript"]))
                model.IsJavaScript = Convert.ToInt32(dr["IsJavaScript"]);

            if (dr.Table.Columns.Contains("IsAlexa") && !Convert.IsDBNull(dr["IsAlexa"]))
                model.IsAlexa = Convert.ToInt32(dr["IsAlexa"]);

            if (dr.Table.Columns.Contains("vYear") && !Convert.IsDBNull(dr["vYear"]))
                model.VYear = Convert.ToInt32(dr["vYear"]);

            // vMonth, vWork and vHour convert to byte, so a value outside 0 to 255 throws
            // OverflowException.
            if (dr.Table.Columns.Contains("vMonth") && !Convert.IsDBNull(dr["vMonth"]))
                model.VMonth = Convert.ToByte(dr["vMonth"]);

            if (dr.Table.Columns.Contains("vWeek") && !Convert.IsDBNull(dr["vWeek"]))
                model.VWeek = Convert.ToInt32(dr["vWeek"]);

            if (dr.Table.Columns.Contains("vWork") && !Convert.IsDBNull(dr["vWork"]))
                model.VWork = Convert.ToByte(dr["vWork"]);

            if (dr.Table.Columns.Contains("vDay") && !Convert.IsDBNull(dr["vDay"]))
                model.VDay = Convert.ToInt32(dr["vDay"]);

            if (dr.Table.Columns.Contains("vHour") && !Convert.IsDBNull(dr["vHour"]))
                model.VHour = Convert.ToByte(dr["vHour"]);

            if (dr.Table.Columns.Contains("vMinute") && !Convert.IsDBNull(dr["vMinute"]))
                model.VMinute = Convert.ToInt32(dr["vMinute"]);

            if (dr.Table.Columns.Contains("ViewTime") && !Convert.IsDBNull(dr["ViewTime"]))
                model.ViewTime = Convert.ToDateTime(dr["ViewTime"]);

            if (dr.Table.Columns.Contains("vLeaveTime") && !Convert.IsDBNull(dr["vLeaveTime"]))
                model.VLeaveTime = Convert.ToDateTime(dr["vLeaveTime"]);

            if (dr.Table.Columns.Contains("CoID") && !Convert.IsDBNull(dr["CoID"]))
                model.CoId = Convert.ToInt32(dr["CoID"]);

            if (dr.Table.Columns.Contains("CtId") && !Convert.IsDBNull(dr["CtId"]))
                model.CtId = Convert.ToInt32(dr["CtId"]);

            // Area1 fills AreaId1.
            if (dr.Table.Columns.Contains("Area1") && !Convert.IsDBNull(dr["Area1"]))
                model.AreaId1 = Convert.ToInt32(dr["Area1"]);

            return model;
        }
        #endregion
    }
}
