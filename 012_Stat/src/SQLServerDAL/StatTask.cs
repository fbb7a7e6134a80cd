using System.Data.SqlClient;
using Stat.DBUtility;
using Stat.IDAL;

namespace Stat.SQLServerDAL
{
    /// <summary>
    /// 时时统计
    /// </summary>
    internal class StatTask: IStatTask
    {

        #region 查询TOP 10Url
        /// <summary>
        /// 查询TOP 10Url
        /// </summary>
        public bool IsViewTop(int webid)
        {
            // Passed as a single parameter, not an array.
            SqlParameter paraWebid = new SqlParameter("@Webid", System.Data.SqlDbType.Int);
            paraWebid.Value = webid;
            // True only when the procedure reports at least one affected row; a procedure that
            // sets NOCOUNT reports -1 and this returns false.
            int i = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, System.Data.CommandType.StoredProcedure, "Stat_isViewTop", paraWebid);
            if (i > 0)
                return true;
            else return false;
        }
        #endregion
    }
}
