/*
 * Finds the first site id in one day's visit data. It calls a stored procedure on the gather
 * database and passes a table name built from the date.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Stat.Model;
using Stat.DBUtility;

namespace Stat.Task.DAL
{
    public class ViewClick
    {
        const string _TableName = "@TableName";

        public ViewClick()
        { }
        public static int GetFirstWebid(DateTime t1)
        {
            SqlParameter param = new SqlParameter(GlobalConfigHelp.ConfigHelper.DecodeString("QABUAGEAYgBsAGUATgBhAG0AZQA="), SqlDbType.NVarChar);
            // The name is a decoded prefix plus year, month and day joined by decoded pieces;
            // month and day are not zero-padded, so 5 March 2016 contributes 2016, 3 and 5.
            param.Value = GlobalConfigHelp.ConfigHelper.DecodeString("VgBpAGUAdwBfAA==") + t1.Year + GlobalConfigHelp.ConfigHelper.DecodeString("XwA=") + t1.Month + GlobalConfigHelp.ConfigHelper.DecodeString("XwA=") + t1.Day;

            DataTable dt = SqlHelper.ExecuteDataTable(Stat.DBUtility.SqlHelper.ConnectionStringCurrentGather, CommandType.StoredProcedure,
                GlobalConfigHelp.ConfigHelper.DecodeString("UwB0AGEAdABfAFYAaQBlAHcAQwBsAGkAYwBrAEwAbwBhAGQARgBpAHIAcwB0AFcAZQBiAGkAZAA="), param);
            // Returns the first cell of the first row, or 0 when no table or no rows come back;
            // Convert.ToInt32 throws if that cell is not convertible to an integer.
            if (dt != null && dt.Rows.Count > 0)
            {
                return Convert.ToInt32(dt.Rows[0][0]);
            }
            return 0;
        }

    }
}
