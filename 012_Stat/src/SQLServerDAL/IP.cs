/*
 * Looks up a dotted IPv4 address by turning it into one 64-bit number, sending that as @IPNO to a
 * stored procedure and returning the resulting table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Stat.DBUtility;
using Stat.Model;

namespace Stat.SQLServerDAL
{
    class IP : Stat.IDAL.IIP
    {
        public DataTable Get(string IP)
        {
            SqlParameter parameter = new SqlParameter("@IPNO", SqlDbType.BigInt);
            parameter.Value = GetIPno(IP);
            return SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_IpLoadByIPNO", parameter);
        }

        /// <summary>
        /// 获取ip序号
        /// </summary>
        /// <param name="ip">The ip.</param>
        private static long GetIPno(string ip)
        {
            string ipno = ip;
            string[] ips;
            long fIp;

            ips = ipno.Split('.');
            fIp = 16777216 * Int64.Parse(ips[0]) + 65536 * Int64.Parse(ips[1]) + 256 * Int64.Parse(ips[2]) + Int64.Parse(ips[3]);

            return fIp;
        }

    }
}
