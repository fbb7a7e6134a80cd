/*
 * Turns DataTable rows into ViewClick models and builds the SqlParameter array for a StatInfo
 * query. GetList walks the rows and hands each one to GetModel. GetModel copies only the columns
 * the table actually has and that are not DBNull, so a result set with any subset of these columns
 * can be mapped. SetSqlParmeter starts from three fixed parameters and grows the array through
 * Redim for each optional filter that StatInfo switches on.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Stat.Model;

namespace Stat.SQLServerDAL.CommonParmeters
{
    /// <summary>
    /// 内部实现
    /// </summary>
    internal class ViewItemParmeters
    {
        private const string PARM_WEBID = "@Webid";
        private const string PARM_CELLS = "@Cells";
        private const string PARM_T1 = "@t1";
        private const string PARM_T2 = "@t2";
        private const string PARM_IP = "@IP";
        private const string PARM_URL = "@Url";
        private const string PARM_TABLENAME = "@TableName";

        /// <summary>
        /// Returns an empty list, not null, when table is null; otherwise it returns one ViewClick
        /// per row, in row order.
        /// </summary>
        internal static List<Stat.Model.ViewClick> GetList(DataTable table)
        {
            List<Stat.Model.ViewClick> list = new List<Stat.Model.ViewClick>();
            if (table != null)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    list.Add(GetModel(table.Rows[i]));
                }
            }
            return list;
        }

        #region 内部实现
        /// <summary>
        /// 读取数据内部实现
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private static Stat.Model.ViewClick GetModel(DataRow dr)
        {
            // Every property is guarded twice: a missing column or a DBNull value leaves the
            // property at its default, so partial SELECT lists are accepted. Several columns map
            // to differently named properties, e.g. UrlFrom to LastUrl, UrlPage to CurrentUrl,
            // OprId to OperatingSystemId.
            Stat.Model.ViewClick Model = new Stat.Model.ViewClick();

            // id is read as Int64, while every other numeric column here is read as Int32 or Byte.
            if (dr.Table.Columns.Contains("id") && !Convert.IsDBNull(dr["id"]))
            { Model.id = Convert.ToInt64(dr["id"]); }
            if (dr.Table.Columns.Contains("WebId") && !Convert.IsDBNull(dr["WebId"]))
            { Model.WebId = Convert.ToInt32(dr["WebId"]); }
            // Strings are trimmed, so a value made only of spaces becomes an empty string rather
            // than staying null.
            if (dr.Table.Columns.Contains("IP") && !Convert.IsDBNull(dr["IP"]))
            { Model.IP = Convert.ToString(dr["IP"]).Trim(); }
            if (dr.Table.Columns.Contains("UrlFrom") && !Convert.IsDBNull(dr["UrlFrom"]))
            { Model.LastUrl = Convert.ToString(dr["UrlFrom"]).Trim(); }
            if (dr.Table.Columns.Contains("UrlPage") && !Convert.IsDBNull(dr["UrlPage"]))
            { Model.CurrentUrl = Convert.ToString(dr["UrlPage"]).Trim(); }
            if (dr.Table.Columns.Contains("domain") && !Convert.IsDBNull(dr["domain"]))
            { Model.domain = Convert.ToString(dr["domain"]).Trim(); }
            if (dr.Table.Columns.Contains("OprId") && !Convert.IsDBNull(dr["OprId"]))
            { Model.OperatingSystemId = Convert.ToInt32(dr["OprId"]); }
            if (dr.Table.Columns.Contains("BranId") && !Convert.IsDBNull(dr["BranId"]))
            { Model.BrowserId = Convert.ToInt32(dr["BranId"]); }
            if (dr.Table.Columns.Contains("PxId") && !Convert.IsDBNull(dr["PxId"]))
            { Model.ResolutionId = Convert.ToInt32(dr["PxId"]); }
            if (dr.Table.Columns.Contains("SoId") && !Convert.IsDBNull(dr["SoId"]))
            { Model.EngineId = Convert.ToInt32(dr["SoId"]); }
            if (dr.Table.Columns.Contains("soKeyWord") && !Convert.IsDBNull(dr["soKeyWord"]))
            { Model.EngineKeyWord = Convert.ToString(dr["soKeyWord"]).Trim(); }
            if (dr.Table.Columns.Contains("Mac") && !Convert.IsDBNull(dr["Mac"]))
            { Model.Mac = Convert.ToString(dr["Mac"]).Trim(); }
            if (dr.Table.Columns.Contains("View_Alone") && !Convert.IsDBNull(dr["View_Alone"]))
            { Model.View_Alone = Convert.ToInt32(dr["View_Alone"]); }
            if (dr.Table.Columns.Contains("NetFW") && !Convert.IsDBNull(dr["NetFW"]))
            { Model.NetClrVersionId = Convert.ToInt32(dr["NetFW"]); }
            if (dr.Table.Columns.Contains("Lang") && !Convert.IsDBNull(dr["Lang"]))
            { Model.LanguageId = Convert.ToInt32(dr["Lang"]); }
            if (dr.Table.Columns.Contains("ColorDepth") && !Convert.IsDBNull(dr["ColorDepth"]))
            { Model.ColorDepthId = Convert.ToInt32(dr["ColorDepth"]); }
            if (dr.Table.Columns.Contains("IsCookies") && !Convert.IsDBNull(dr["IsCookies"]))
            { Model.IsCookies = Convert.ToInt32(dr["IsCookies"]); }
            if (dr.Table.Columns.Contains("IsJava") && !Convert.IsDBNull(dr["IsJava"]))
            { Model.IsJava = Convert.ToInt32(dr["IsJava"]); }
            if (dr.Table.Columns.Contains("IsJavaScript") && !Convert.IsDBNull(dr["IsJavaScript"]))
            { Model.IsJavaScript = Convert.ToInt32(dr["IsJavaScript"]); }
            if (dr.Table.Columns.Contains("IsAlexa") && !Convert.IsDBNull(dr["IsAlexa"]))
            { Model.IsAlexa = Convert.ToInt32(dr["IsAlexa"]); }
            if (dr.Table.Columns.Contains("vYear") && !Convert.IsDBNull(dr["vYear"]))
            { Model.VYear = Convert.ToInt32(dr["vYear"]); }
            // vMonth, vWork and vHour go through Convert.ToByte, which throws OverflowException
            // for values outside 0–255 and aborts the whole GetList call.
            if (dr.Table.Columns.Contains("vMonth") && !Convert.IsDBNull(dr["vMonth"]))
            { Model.VMonth = Convert.ToByte(dr["vMonth"]); }
            if (dr.Table.Columns.Contains("vWeek") && !Convert.IsDBNull(dr["vWeek"]))
            { Model.VWeek = Convert.ToInt32(dr["vWeek"]); }
            if (dr.Table.Columns.Contains("vWork") && !Convert.IsDBNull(dr["vWork"]))
            { Model.VWork = Convert.ToByte(dr["vWork"]); }
            if (dr.Table.Columns.Contains("vDay") && !Convert.IsDBNull(dr["vDay"]))
            { Model.VDay = Convert.ToInt32(dr["vDay"]); }
            if (dr.Table.Columns.Contains("vHour") && !Convert.IsDBNull(dr["vHour"]))
            { Model.VHour = Convert.ToByte(dr["vHour"]); }
            if (dr.Table.Columns.Contains("vMinute") && !Convert.IsDBNull(dr["vMinute"]))
            { Model.VMinute = Convert.ToInt32(dr["vMinute"]); }
            // Convert.ToDateTime takes a DateTime column value directly; a string value would be
            // parsed with the current culture.
            if (dr.Table.Columns.Contains("ViewTime") && !Convert.IsDBNull(dr["ViewTime"]))
            { Model.ViewTime = Convert.ToDateTime(dr["ViewTime"]); }
            if (dr.Table.Columns.Contains("vLeaveTime") && !Convert.IsDBNull(dr["vLeaveTime"]))
            { Model.VLeaveTime = Convert.ToDateTime(dr["vLeaveTime"]); }
            if (dr.Table.Columns.Contains("CoID") && !Convert.IsDBNull(dr["CoID"]))
            { Model.CoId = Convert.ToInt32(dr["CoID"]); }
            if (dr.Table.Columns.Contains("CtId") && !Convert.IsDBNull(dr["CtId"]))
            { Model.CtId = Convert.ToInt32(dr["CtId"]); }
            if (dr.Table.Columns.Contains("Area1") && !Convert.IsDBNull(dr["Area1"]))
            { Model.AreaId1 = Convert.ToInt32(dr["Area1"]); }
            return Model;
        }
        #endregion

        #region 获得通用Sql参数
        internal static SqlParameter[] SetSqlParmeter(StatInfo model)
        {
            // The first three slots are fixed and filled by index below, so their order here must
            // match indexes 0–2.
            SqlParameter[] parms =
                {
                    new SqlParameter(PARM_WEBID,SqlDbType.Int)
                   ,new SqlParameter(PARM_CELLS,SqlDbType.NVarChar)
                   ,new SqlParameter(PARM_TABLENAME,SqlDbType.NVarChar)
                };

            parms[0].Value = model.WebID;
            parms[1].Value = model.Cells;
            parms[2].Value = model.TableName;
            // Each optional block grows the array by reallocating it and writes into the new tail
            // slots. Example: IsIp and IsTimeslots true and IsLastUrl false give lengths 3, 4 and
            // 6, in the order @Webid, @Cells, @TableName, @IP, @t1, @t2.
            if (model.IsIp)
            {
                int arrLen = parms.Length + 1;
                parms = (SqlParameter[])Redim(parms, arrLen);
                parms[arrLen - 1] = new SqlParameter(PARM_IP, SqlDbType.NVarChar);
                parms[arrLen - 1].Value = model.IP;
            }
            if (model.IsLastUrl)
            {
                int arrLen = parms.Length + 1;
                parms = (SqlParameter[])Redim(parms, arrLen);
                parms[arrLen - 1] = new SqlParameter(PARM_URL, SqlDbType.NVarChar);
                parms[arrLen - 1].Value = model.LastUrl;
            }
            if (model.IsTimeslots)
            {
                // Both time bounds are added together, so @t1 is never sent without @t2.
                int arrLen = parms.Length + 2;
                parms = (SqlParameter[])Redim(parms, arrLen);
                parms[arrLen - 2] = new SqlParameter(PARM_T1, SqlDbType.DateTime);
                parms[arrLen - 1] = new SqlParameter(PARM_T2, SqlDbType.DateTime);
                parms[arrLen - 2].Value = model.StartTime;
                parms[arrLen - 1].Value = model.EndTime;
            }
            return parms;
        }

        /// <summary>
        /// Makes a new array with the same element type as origArray and copies the first min(old
        /// length, desiredsize) items. When the array grows, the extra slots start as null and the
        /// caller must fill them. Because the element type is kept, the result can be cast back to
        /// SqlParameter[].
        /// </summary>
        private static Array Redim(Array origArray, int desiredsize)
        {
            Type baseType = origArray.GetType().GetElementType();
            Array newArray = Array.CreateInstance(baseType, desiredsize);
            Array.Copy(origArray, 0, newArray, 0, Math.Min(origArray.Length, desiredsize));
            return newArray;
        }
        #endregion

    }
}
