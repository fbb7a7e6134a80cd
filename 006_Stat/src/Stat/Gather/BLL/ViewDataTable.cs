/*
 * Buffers page-view records in memory and writes them in batches to per-day detail tables of the
 * current gather database. AddClick and FlushBuffers share one buffer under one lock. A flush
 * swaps in an empty list while holding the lock and does the database work outside it, so adds
 * continue during the writes. Each record goes to the table named after its own ViewTime date, so
 * a batch spanning midnight fills two tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Stat.DBUtility;

namespace Stat.Gather.BLL
{
    /// <summary>
    /// 浏览量点击数缓冲：先存在内存中，FlushBuffers 时写入采集库的日表 View_年_月_日
    /// </summary>
    public static class ViewDataTable
    {
        /// <summary>
        /// Guards every read and replacement of buffer; any code touching buffer must hold it.
        /// </summary>
        private static readonly object bufferLock = new object();
        /// <summary>
        /// Not readonly because FlushBuffers replaces the list instead of clearing it.
        /// </summary>
        private static List<Stat.Model.ViewClick> buffer = new List<Stat.Model.ViewClick>();

        /// <summary>
        /// 日表的列，依次对应 GetParameters 的参数
        /// </summary>
        private const string Columns = "WebId,IP,IPno,UrlFrom,UrlPage,[domain],OprId,BranId,PxId,SoId,soKeyWord,Mac,View_Alone,NetFW,Lang,ColorDepth,IsCookies,IsJava,IsJavaScript,IsAlexa,vYear,vMonth,vWeek,vWork,vDay,vHour,vMinute,ViewTime,vLeaveTime,CoID,CtId,Area1";
        /// <summary>
        /// Must name the same parameters as GetParameters. SQL Server matches VALUES to Columns by
        /// position, and parameters by name.
        /// </summary>
        private const string Values = "@WebId,@IP,@IPno,@UrlFrom,@UrlPage,@domain,@OprId,@BranId,@PxId,@SoId,@soKeyWord,@Mac,@View_Alone,@NetFW,@Lang,@ColorDepth,@IsCookies,@IsJava,@IsJavaScript,@IsAlexa,@vYear,@vMonth,@vWeek,@vWork,@vDay,@vHour,@vMinute,@ViewTime,@vLeaveTime,@CoID,@CtId,@Area1";

        /// <summary>
        /// 加入一条浏览记录（只放入缓冲）
        /// </summary>
        public static void AddClick(Stat.Model.ViewClick click)
        {
            lock (bufferLock)
            {
                buffer.Add(click);
            }
        }

        /// <summary>
        /// 把缓冲中的全部记录写入当前采集库，每条写入其浏览日期的日表
        /// </summary>
        public static void FlushBuffers()
        {
            List<Stat.Model.ViewClick> rows;
            lock (bufferLock)
            {
                // An empty buffer returns before any connection is opened.
                if (buffer.Count == 0)
                {
                    return;
                }
                // The old list is taken and a fresh one installed, so records added after this
                // point wait for the next flush.
                rows = buffer;
                buffer = new List<Stat.Model.ViewClick>();
            }
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnectionStringCurrentGather))
            {
                // If opening or any insert throws, the taken rows are not returned to the buffer.
                conn.Open();
                foreach (Stat.Model.ViewClick row in rows)
                {
                    // Month and day are not zero-padded, so names take the form
                    // View_year_month_day with single digits for early months and days.
                    string tableName = "View_" + row.ViewTime.Year + "_" + row.ViewTime.Month + "_" + row.ViewTime.Day;
                    // Only the table name is concatenated into the SQL; all values go in as
                    // parameters. One INSERT runs per record on the shared open connection,
                    // without a transaction.
                    using (SqlCommand cmd = new SqlCommand("INSERT INTO [" + tableName + "] (" + Columns + ") VALUES (" + Values + ")", conn))
                    {
                        cmd.Parameters.AddRange(GetParameters(row));
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        private static SqlParameter[] GetParameters(Stat.Model.ViewClick m)
        {
            // Several properties map to differently named columns, for example LastUrl to UrlFrom,
            // CurrentUrl to UrlPage and EngineId to SoId.
            return new SqlParameter[] {
                Int("@WebId", m.WebId), Text("@IP", m.IP), Long("@IPno", m.IPno),
                Text("@UrlFrom", m.LastUrl), Text("@UrlPage", m.CurrentUrl), Text("@domain", m.domain),
                Int("@OprId", m.OperatingSystemId), Int("@BranId", m.BrowserId), Int("@PxId", m.ResolutionId),
                Int("@SoId", m.EngineId), Text("@soKeyWord", m.EngineKeyWord), Text("@Mac", m.Mac),
                Int("@View_Alone", m.View_Alone), Int("@NetFW", m.NetClrVersionId), Int("@Lang", m.LanguageId),
                Int("@ColorDepth", m.ColorDepthId), Int("@IsCookies", m.IsCookies), Int("@IsJava", m.IsJava),
                Int("@IsJavaScript", m.IsJavaScript), Int("@IsAlexa", m.IsAlexa),
                Int("@vYear", m.VYear), Int("@vMonth", m.VMonth), Int("@vWeek", m.VWeek), Int("@vWork", m.VWork),
                Int("@vDay", m.VDay), Int("@vHour", m.VHour), Int("@vMinute", m.VMinute),
                Time("@ViewTime", m.ViewTime), Time("@vLeaveTime", m.VLeaveTime),
                Int("@CoID", m.CoId), Int("@CtId", m.CtId), Int("@Area1", m.AreaId1)
            };
        }

        private static SqlParameter Int(string name, int value)
        {
            SqlParameter p = new SqlParameter(name, SqlDbType.Int);
            p.Value = value;
            return p;
        }

        private static SqlParameter Long(string name, long value)
        {
            SqlParameter p = new SqlParameter(name, SqlDbType.BigInt);
            p.Value = value;
            return p;
        }

        private static SqlParameter Text(string name, string value)
        {
            SqlParameter p = new SqlParameter(name, SqlDbType.NVarChar);
            // A null string becomes DBNull so the column gets NULL; a plain null Value would make
            // the parameter count as not supplied.
            p.Value = value == null ? (object)DBNull.Value : value;
            return p;
        }

        /// <summary>
        /// 未设置的时间（DateTime.MinValue）写为 NULL
        /// </summary>
        private static SqlParameter Time(string name, DateTime value)
        {
            SqlParameter p = new SqlParameter(name, SqlDbType.DateTime);
            p.Value = value == DateTime.MinValue ? (object)DBNull.Value : value;
            return p;
        }
    }
}
