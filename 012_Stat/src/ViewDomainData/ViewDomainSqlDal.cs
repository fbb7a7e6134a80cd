/*
 * Reads per-domain visit figures for a site from SQL Server stored procedures and hands the raw
 * results to mapping helpers in Stat.SQLServerDAL. GetList runs GetDomainTable with a fixed
 * encoded column list and passes the DataTable to StatItem.FromTable. GetItem goes through
 * StoredProcedureGateway and GetString.GetList instead. Neither method keeps state between calls.
 */
namespace ViewDomainData
{

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using Stat.IDAL;
    using Stat.Model;

    internal class ViewDomainSqlDal : IViewDomain
    {

        /// <summary>
        /// 获取域名列表
        /// </summary>
        /// <param name="statInfo"></param>
        /// <returns></returns>
        public List<StatItem> GetList(StatInfo statInfo)
        {
            // The site id and both times come from statInfo; the second argument to FromTable is
            // another decoded string and the third is the integer 1, and how they are used is left
            // to FromTable.
            return Stat.SQLServerDAL.StatItem.FromTable(GetDomainTable(statInfo.WebID, StringDecoder.Decoder.Decode("RABvAG0AYQBpAG4ALABwAHYAQwBvAHUAbgB0ACwAaQBwAEMAbwB1AG4AdAAsAHUAdgBDAG8AdQBuAHQALABuAHUAdgBDAG8AdQBuAHQALAB0AGkAbQBDAG8AdQBuAHQALABvAHQAaQBtAEMAbwB1AG4AdAAsAHYAWQBlAGEAcgAsAHYATQBvAG4AdABoACwAdgBEAGEAeQA="), statInfo.StartTime, statInfo.EndTime), StringDecoder.Decoder.Decode("RABvAG0AYQBpAG4A"), 1);
        }

        /// <summary>
        /// 按时间查询
        /// </summary>
        /// <param name="Webid">站点Id</param>
        /// <param name="Cells">要查询的字段</param>
        /// <param name="Begin">开始时间</param>
        /// <param name="End">结束时间</param>
        /// <returns></returns>
        private DataTable GetDomainTable(int Webid, string Cells, DateTime Begin, DateTime End)
        {
            // Has the same parameter shape as ViewDaySqlDal.GetViewDayRange (site id, column list,
            // start, end) but a different procedure, and it returns the DataTable unmapped.
            SqlCommand cmd = new SqlCommand(StringDecoder.Decoder.Decode("UwB0AGEAdABfAFYAaQBlAHcARABvAG0AYQBpAG4AXwBHAGUAdAA="));
            cmd.CommandType = CommandType.StoredProcedure;


            // Each parameter's value is set by looking it up under the name it was added with, so
            // both decoded strings must be identical.
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABXAGUAYgBpAGQA"), SqlDbType.Int));
            cmd.Parameters[StringDecoder.Decoder.Decode("QABXAGUAYgBpAGQA")].Value = Webid;

            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABDAGUAbABsAHMA"), SqlDbType.NVarChar));
            cmd.Parameters[StringDecoder.Decoder.Decode("QABDAGUAbABsAHMA")].Value = Cells;

            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QAB0ADEA"), SqlDbType.DateTime));
            cmd.Parameters[StringDecoder.Decoder.Decode("QAB0ADEA")].Value = Begin;

            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QAB0ADIA"), SqlDbType.DateTime));
            cmd.Parameters[StringDecoder.Decoder.Decode("QAB0ADIA")].Value = End;

            return DataAccess.SqlHelper.ExecuteDataTable(cmd);
        }


        #region 新版域名


        /// <summary>
        /// 获取域名下的统计信息
        /// </summary>
        /// <param name="statInfo"></param>
        /// <returns></returns>
        public List<ViewItem_String> GetItem(StatInfo statInfo)
        {
            // Calls the gateway's QueryDomainRecords with this method's own encoded column list
            // and the StatInfo site id and times, then passes that result and another decoded
            // string to GetString.GetList.
            return Stat.SQLServerDAL.ViewItems.GetString.GetList(new QueryBuilders.StoredProcedureGateway().QueryDomainRecords(statInfo.WebID, StringDecoder.Decoder.Decode("WwBpAGQAXQAsAFMAbwBJAGQALABbAGQAbwBtAGEAaQBuAF0ALABJAFAALABNAGEAYwAsAFYAaQBlAHcAVABpAG0AZQAsAFYAaQBlAHcAXwBBAGwAbwBuAGUA"), statInfo.StartTime, statInfo.EndTime, ""), StringDecoder.Decoder.Decode("ZABvAG0AYQBpAG4A"));
        }
        #endregion
    }
}
