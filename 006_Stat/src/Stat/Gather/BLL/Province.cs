/*
 * Maps a numeric IP address to a province id by scanning a table of inclusive address ranges and
 * returning the first match.
 */
using System;
using System.Data.SqlClient;   
using Stat.DBUtility;
using Stat.Model;

namespace Stat.Gather.BLL
{
    public partial class Province
    {
        public Province()
        { }
        internal static int FindProvinceIdByAddress(long IPAddress)
        {
            int len = Arr().GetLength(0);
            for (int i = 0; i < len; i++)
            {
                if (Arr()[i, 1] <= IPAddress && Arr()[i, 2] >= IPAddress)
                { return Convert.ToInt32(Arr()[i, 0]); }
            }
            // Zero means no range contained the address.
            return 0;
        }
    }
}
