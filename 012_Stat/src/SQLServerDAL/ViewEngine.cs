/*
 * Reads search-engine referral statistics. GetList and GetItem set the columns and three flags on
 * the caller's StatInfo. SetParmeters then turns those flags into a stored-procedure parameter
 * array. GetList runs a report procedure on the master database, and GetItem runs a click
 * procedure on the gather database chosen by GatherID. The two detail methods instead build a SQL
 * filter string and page through a table with the Stat_PageIndex procedure, writing the total row
 * count back through the ref PageInfo.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Stat.IDAL;
using Stat.DBUtility;
using Stat.Model;
using System.Collections.Generic;

namespace Stat.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:StatView
	/// </summary>
	internal class ViewEngine : IViewEngine
	{
        /// <summary>
        /// These names are the stored-procedure parameter names; SetParmeters fixes their order in
        /// the array.
        /// </summary>
        private const string PARM_WEBID = "@Webid";
        private const string PARM_CELLS = "@Cells";
        private const string PARM_T1 = "@t1";
        private const string PARM_T2 = "@t2";
        private const string PARM_EGID = "@EgID";
        private const string PARM_EKEY = "@eKey";
        private const string PARM_TABLENAME = "@TableName";

        #region 搜索引擎
        /// <summary>
        /// 搜索引擎
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<Model.StatItem> GetList(StatInfo model)
        {
            model.Cells = "Soid,soKeyWord,pvCount,ipCount,uvCount";//设置查询列
            // No TableName is set here, so the report procedure gets whatever TableName the model
            // already holds.
            model.IsTimeslots = true; //设置时间段
            model.IsEngine = true;    //搜索引擎
            model.IsEngineKey = true;//搜索 关键字
            return StatItem.GetList(GetListFromReport(model), "CELLNAME1212", 0);

        }
      
        /// <summary>
        /// 详细列表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<ViewItem_Engine> GetItem(StatInfo model)
        {
            model.Cells = "id,SoID,soKeyWord,ip,mac";//设置查询列
            model.TableName = "View_" + model.StartTime.Year + "_" + model.StartTime.Month + "_" + model.StartTime.Day;//设置表名
            // With IsTimeslots false, @t1 and @t2 are not sent; the day is chosen only by the
            // table name above.
            model.IsTimeslots = false; //设置时间段
            model.IsEngine = true;    //搜索引擎
            model.IsEngineKey = true; //搜索 关键字
            return ViewItems.Engine.GetList(Exact_Key(model));
        }
        /// <summary>
        /// 获取明细数据 
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private DataTable GetListFromReport(StatInfo model)
        {
            SqlParameter[] parameters = SetParmeters(model);   //设置参数
            return SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_ViewEngineLoadAllByWebid", parameters);
        }
        /// <summary>
        /// 获取明细数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private List<Model.ViewClick> Exact_Key(StatInfo model)
        {
            SqlParameter[] parameters = SetParmeters(model);   //设置参数
            return CommonParmeters.ViewItemParmeters.GetList(SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID), CommandType.StoredProcedure, "Stat_ViewClickLoadEngineByWebid", parameters));
        }
        /// <summary>
        /// 设置参数
        /// </summary>
        /// <returns></returns>
        private static SqlParameter[] SetParmeters(StatInfo model)
        {
            // The first three slots are always @Webid, @Cells and @TableName in this order. Later
            // parameters are appended in the order @EgID, @eKey, then @t1 and @t2. With all three
            // flags set, the array grows from 3 to 4 to 5 to 7 slots.
            SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter(PARM_WEBID, SqlDbType.Int),
				new SqlParameter(PARM_CELLS, SqlDbType.NVarChar),
                new SqlParameter(PARM_TABLENAME, SqlDbType.NVarChar)
                                                          };
            parameters[0].Value = model.WebID;
            parameters[1].Value = model.Cells;
            parameters[2].Value = model.TableName;
            if (model.IsEngine)
            {
                // i is the new length, so i - 1 is the single empty slot that Redim left at the
                // end.
                int i = parameters.Length + 1;
                SqlParameter[] parameters1 = (SqlParameter[])Redim(parameters, i);
                parameters1[i - 1] = new SqlParameter(PARM_EGID, SqlDbType.Int);
                parameters1[i - 1].Value = model.EngineId;
                parameters = parameters1;
            }
            if (model.IsEngineKey)
            {
                int i = parameters.Length + 1;
                SqlParameter[] parameters1 = (SqlParameter[])Redim(parameters, i);
                parameters1[i - 1] = new SqlParameter(PARM_EKEY, SqlDbType.NVarChar);
                parameters1[i - 1].Value = model.EngineKeyWord;
                parameters = parameters1;
            }
            if (model.IsTimeslots)
            {

                // Both time parameters are added in one resize, so slots i - 2 and i - 1 are the
                // two new empty tail slots. For example, after 5 parameters the new length is 7,
                // filling slots 5 and 6.
                int i = parameters.Length + 2;
                SqlParameter[] parameters1 = (SqlParameter[])Redim(parameters, i);
                parameters1[i - 2] = new SqlParameter(PARM_T1, SqlDbType.DateTime);
                parameters1[i - 1] = new SqlParameter(PARM_T2, SqlDbType.DateTime);
                parameters1[i - 2].Value = model.StartTime;
                parameters1[i - 1].Value = model.EndTime;
                parameters = parameters1;
            }
            return parameters;

        }

        /// <summary>
        /// Redim makes a new array with the same element type and copies the first min(old, new)
        /// elements. Growing the array leaves null slots at the end for the caller to fill, and
        /// shrinking it would drop the tail. The caller casts the result back to SqlParameter[].
        /// </summary>
        private static Array Redim(Array origArray, int desiredsize)
        {
            Type t = origArray.GetType().GetElementType();
            Array newArray = Array.CreateInstance(t, desiredsize);
            Array.Copy(origArray, 0, newArray, 0, Math.Min(origArray.Length, desiredsize));
            return newArray;
        }
        #endregion

        #region 明细分析
        /// <summary>
        /// 分页查询数据 
        /// </summary>
        /// <param name="pageInfo"></param>
        /// <param name="searchInfo"></param>
        /// <returns></returns>
        public List<Model.ViewClick> GetDetailFromGether(ref PageInfo pageInfo, SearchInfo searchInfo)
        {
            string tablename = "View_" + searchInfo.StartTime.Year + "_" + searchInfo.StartTime.Month + "_" + searchInfo.StartTime.Day;
            string filter = string.Empty;
            // Every query keeps only rows with an engine id above zero and a non-empty keyword.
            // The engine and keyword conditions are added only when EngineID is above zero or
            // KeyWord is not empty, and single quotes in the keyword are doubled so the LIKE
            // literal stays closed.
            filter += " SoId>0 and LEN(soKeyWord)>0";
            filter += " and Webid=" + searchInfo.WebID;
            if (searchInfo.EngineID > 0)
                filter += " and SoId=" + searchInfo.EngineID;
            if (!string.IsNullOrEmpty(searchInfo.KeyWord))
                filter += " and soKeyWord LIKE '%" + searchInfo.KeyWord.Replace("'", "''") + "%'";
            int recordCount = 0;
            // The paging call uses "id" as the key column and fills recordCount with the total
            // number of matching rows. That total then goes back to the caller through pageInfo.
            DataTable dt = JPageIndex.ProGetList.GetFromDataTable(tablename, "id,SoId,soKeyWord,IP,ViewTime,UrlPage,UrlFrom,Area1", filter, "id", 0, pageInfo.PageSize, pageInfo.PageIndex, ref recordCount, "Stat_PageIndex", SqlHelper.ConnectionStringGather(searchInfo.GatherID));
            pageInfo.RecordCount = recordCount;
            return ViewOnClickPageIndex.GetList(dt);
        }
        /// <summary>
        /// 分页查询数据 
        /// </summary>
        /// <param name="pageInfo"></param>
        /// <param name="searchInfo"></param>
        /// <returns></returns>
        public List<Model.ViewClick> GetDetailFromMaster(ref PageInfo pageInfo, SearchInfo searchInfo)
        {
            // The master detail table holds one year, so the ViewTime range below is what narrows
            // the rows to the requested period. Both times are inserted using DateTime's default
            // string conversion, which follows the current culture.
            string tablename = "Stat_EngineDetail_" + searchInfo.StartTime.Year;
            string filter = string.Empty;
            filter += " Egid>0 and LEN(EgKeyword)>0";
            filter += " and (ViewTime between '"+searchInfo.StartTime+"' and '"+searchInfo.EndTime+"')";
            filter += " and Webid=" + searchInfo.WebID;
            if (searchInfo.EngineID > 0)
                filter += " and Egid=" + searchInfo.EngineID;
            if (!string.IsNullOrEmpty(searchInfo.KeyWord))
                filter += " and EgKeyword LIKE '%" + searchInfo.KeyWord.Replace("'", "''") + "%'";
            int recordCount = 0;
            // This is the same paging call as in GetDetailFromGether, but it uses the Egid and
            // EgKeyword column names and runs against the master connection.
            DataTable dt = JPageIndex.ProGetList.GetFromDataTable(tablename, "id,Egid,EgKeyword,IP,ViewTime,UrlPage,UrlFrom,Area1", filter, "id", 0, pageInfo.PageSize, pageInfo.PageIndex, ref recordCount, "Stat_PageIndex", SqlHelper.ConnectionStringMaster);
            pageInfo.RecordCount = recordCount;
            return ViewOnClickPageIndex.GetList(dt);
        }
        #endregion
    }
}
