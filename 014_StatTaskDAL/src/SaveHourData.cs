/*
 * Writes one site's hourly counts by calling a stored procedure once per list element, each time
 * with twelve parameters. Site, year, month, day and hour come from model.StartTime, and the
 * target table name is a decoded prefix plus the year. The loop runs to the end even after a call
 * fails, and the method returns false if any call reports no affected rows.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Stat.Model;

namespace Stat.Task.DAL
{
    public class SaveHourData
    {
        public SaveHourData()
        { }

        /// <summary>
        /// Returns true for a null or empty list without making any database call.
        /// </summary>
        public bool Save(List<StatItem> list, StatInfo model)
        {
            bool result = true;
            if (list != null && list.Count > 0)
            {
                int i = 0;
                for (; i < list.Count; i++)
                {
                    // A new parameter array is built on every pass, because a SqlParameter can
                    // belong to only one command's parameter collection at a time.
                    SqlParameter[] p = 
                        {
                            new SqlParameter(GlobalConfigHelp.ConfigHelper.DecodeString("QABXAGUAYgBpAGQA"), SqlDbType.Int), 
                            new SqlParameter(GlobalConfigHelp.ConfigHelper.DecodeString("QAB2AFkAZQBhAHIA"), SqlDbType.Int), 
                            new SqlParameter(GlobalConfigHelp.ConfigHelper.DecodeString("QAB2AE0AbwBuAHQAaAA="), SqlDbType.Int), 
                            new SqlParameter(GlobalConfigHelp.ConfigHelper.DecodeString("QAB2AEQAYQB5AA=="), SqlDbType.Int), 
                            new SqlParameter(GlobalConfigHelp.ConfigHelper.DecodeString("QAB2AEgAbwB1AHIA"), SqlDbType.Int),
                            new SqlParameter(GlobalConfigHelp.ConfigHelper.DecodeString("QABwAHYAQwBvAHUAbgB0AA=="), SqlDbType.Int), 
                            new SqlParameter(GlobalConfigHelp.ConfigHelper.DecodeString("QABpAHAAQwBvAHUAbgB0AA=="), SqlDbType.Int), 
                            new SqlParameter(GlobalConfigHelp.ConfigHelper.DecodeString("QAB1AHYAQwBvAHUAbgB0AA=="), SqlDbType.Int), 
                            new SqlParameter(GlobalConfigHelp.ConfigHelper.DecodeString("QABuAHUAdgBDAG8AdQBuAHQA"), SqlDbType.Int), 
                            new SqlParameter(GlobalConfigHelp.ConfigHelper.DecodeString("QAB0AGkAbQBDAG8AdQBuAHQA"), SqlDbType.Int), 
                            new SqlParameter(GlobalConfigHelp.ConfigHelper.DecodeString("QABvAHQAaQBtAEMAbwB1AG4AdAA="), SqlDbType.Int), 
                            new SqlParameter(GlobalConfigHelp.ConfigHelper.DecodeString("QABUAGEAYgBsAGUATgBhAG0AZQA="), SqlDbType.NVarChar)
                        };
                    // Indices 0 to 4 carry the site and the time parts, 5 to 10 the counts, and 11
                    // the table name, in the order the array declares them.
                    p[0].Value = model.WebID;
                    p[1].Value = model.StartTime.Year;
                    p[2].Value = model.StartTime.Month;
                    p[3].Value = model.StartTime.Day;
                    p[4].Value = model.StartTime.Hour;
                    p[5].Value = list[i].PvCount;
                    p[6].Value = list[i].IpCount;
                    p[7].Value = list[i].UvCount;
                    p[8].Value = list[i].NuvCount;
                    p[9].Value = list[i].TimCount;
                    p[10].Value = list[i].OtimCount;
                    // The table name is sent as a parameter value, e.g. a StartTime in 2016 sends
                    // the decoded prefix followed by 2016.
                    p[11].Value = GlobalConfigHelp.ConfigHelper.DecodeString("UwB0AGEAdABfAFYAaQBlAHcASABvAHUAcgBfAA==") + model.StartTime.Year;
                    int count = Stat.DBUtility.SqlHelper.ExecuteNonQuery(Stat.DBUtility.SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, GlobalConfigHelp.ConfigHelper.DecodeString("UwB0AGEAdABfAFYAaQBlAHcASABvAHUAcgBJAG4AcwBlAHIAdAA="), p);
                    // count is the affected-row count that ExecuteNonQuery reports; a value of
                    // zero or less sets result to false, and nothing later sets it back to true.
                    if (count <= 0)
                        result = false;
                }
            }
            return result;
        }
    }
}
