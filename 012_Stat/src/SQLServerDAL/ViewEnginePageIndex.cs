/*
 * Pages through every row of Stat_ViewEngine on the master database, sorted by id with sort type 0
 * and no filter, and writes the total row count back into the caller's pageInfo.
 */
using System.Data;
using JPageIndex;
using Stat.Model;
using Stat.IDAL;
using Stat.DBUtility;

namespace Stat.SQLServerDAL
{
    /// <summary>
    /// 搜索引擎记录
    /// </summary>
    internal class ViewEnginePageIndex : IViewEnginePageIndex
    {

        #region IViewEnginePageIndex 成员

        /// <summary>
        /// 获取搜索引擎记录集合
        /// </summary>
        /// <param name="pageInfo"></param>
        /// <returns></returns>
        public DataTable GetList(ref PageInfo pageInfo)
        {
            //条件
            string strWhere = "1=1";
            //记录数
            int iTotalRecords = 0;
            DataTable dtResult = ProGetList.GetFromDataTable("Stat_ViewEngine", "*", strWhere, "id", 0, pageInfo.PageSize, pageInfo.PageIndex, ref iTotalRecords, "Stat_PageIndex", SqlHelper.ConnectionStringMaster);
            // RecordCount is filled from the paging call's out count, so the caller can size its
            // pager.
            pageInfo.RecordCount = iTotalRecords;
            return dtResult;
        }

        #endregion
    }
}
