/*
 * Stores a site's per-day search-engine keyword counts and visit detail rows in year-suffixed
 * tables. Each method first builds an in-memory DataTable. The row loop fills its columns by
 * position, so the fill order must match the column order. Next it runs a text command on the
 * master connection, limited to the site and to the one-day range that starts at StartTime. It
 * then hands the table to BulkCopy.SaveTable, passing the same field string as both the select
 * list and the check list. Keyword rows come from the caller's list; detail rows are read through
 * ViewEngine.GetDetail.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Stat.Model;

namespace Stat.Task.DAL
{
    public class SaveEngine
    {


        public SaveEngine()
        { }



        /// <summary>
        /// Returns true for a null or empty list without touching the database; otherwise the
        /// result is whatever BulkCopy.SaveTable returns, and the return value of the earlier
        /// command is not checked.
        /// </summary>
        public bool SaveEngineKeyword(IList<StatItem> dt, StatInfo model)
        {
            bool result = true;


            if (dt != null && dt.Count > 0)
            {
                // The ten columns are added in a fixed order and the loop below fills them by
                // index, so adding, removing or reordering a column here must be mirrored in the
                // dr[...] assignments and in selectStr.
                DataTable dataTable = new DataTable();
                dataTable.Columns.Add(GlobalConfigHelp.ConfigHelper.DecodeString("VwBlAGIAaQBkAA=="), typeof(Int32));
                dataTable.Columns.Add(GlobalConfigHelp.ConfigHelper.DecodeString("UwBvAGkAZAA="), typeof(Int32));
                dataTable.Columns.Add(GlobalConfigHelp.ConfigHelper.DecodeString("cwBvAEsAZQB5AFcAbwByAGQA"), typeof(String));
                dataTable.Columns.Add(GlobalConfigHelp.ConfigHelper.DecodeString("cAB2AEMAbwB1AG4AdAA="), typeof(Int32));
                dataTable.Columns.Add(GlobalConfigHelp.ConfigHelper.DecodeString("aQBwAEMAbwB1AG4AdAA="), typeof(Int32));
                dataTable.Columns.Add(GlobalConfigHelp.ConfigHelper.DecodeString("dQB2AEMAbwB1AG4AdAA="), typeof(Int32));
                dataTable.Columns.Add(GlobalConfigHelp.ConfigHelper.DecodeString("dgBZAGUAYQByAA=="), typeof(Int32));
                dataTable.Columns.Add(GlobalConfigHelp.ConfigHelper.DecodeString("dgBNAG8AbgB0AGgA"), typeof(Int32));
                dataTable.Columns.Add(GlobalConfigHelp.ConfigHelper.DecodeString("dgBEAGEAeQA="), typeof(Int32));
                dataTable.Columns.Add(GlobalConfigHelp.ConfigHelper.DecodeString("dgBEAGEAdABlAA=="), typeof(DateTime));
                for (int i = 0; i < dt.Count; i++)
                {
                    DataRow dr = dataTable.NewRow();
                    // Site id, year, month, day and date come from model for every row, so all
                    // rows in one call belong to one site and one day; only engine id, keyword and
                    // the three counts vary per item.
                    dr[0] = model.WebID;
                    dr[1] = dt[i].EngineID;
                    dr[2] = dt[i].EngineKeyword;
                    dr[3] = dt[i].PvCount;
                    dr[4] = dt[i].IpCount;
                    dr[5] = dt[i].UvCount;
                    dr[6] = model.StartTime.Year;
                    dr[7] = model.StartTime.Month;
                    dr[8] = model.StartTime.Day;
                    // The date column keeps StartTime including its time of day, unlike
                    // SaveItemData, which truncates to midnight.
                    dr[9] = model.StartTime;
                    dataTable.Rows.Add(dr);
                }

                DateTime dtStart;


                // The table name is a decoded prefix plus the four-digit year, so each year's rows
                // go to their own table, which must already exist when this runs.
                string deleteTableName = GlobalConfigHelp.ConfigHelper.DecodeString("UwB0AGEAdABfAFYAaQBlAHcARQBuAGcAaQBuAGUAXwA=")
                    + model.StartTime.Year;
                dtStart = model.StartTime;
                // The range runs from StartTime's short date to the next day's short date, e.g. a
                // StartTime on 5 March gives 5 March and 6 March; ToShortDateString uses the
                // current culture, so the command text depends on the culture the process runs
                // under.
                string sqlstr = GlobalConfigHelp.ConfigHelper.DecodeString("RABFAEwARQBUAEUAIAA=") + deleteTableName + GlobalConfigHelp.ConfigHelper.DecodeString("IABXAEgARQBSAEUAIAB3AGUAYgBpAGQAPQA=") + model.WebID + GlobalConfigHelp.ConfigHelper.DecodeString("IABBAE4ARAAgACgAdgBEAGEAdABlACAAYgBlAHQAdwBlAGUAbgAgACcA") + dtStart.ToShortDateString() + GlobalConfigHelp.ConfigHelper.DecodeString("JwAgAEEAbgBkACAAJwA=") + dtStart.AddDays(1).ToShortDateString() + GlobalConfigHelp.ConfigHelper.DecodeString("JwApAA==");
                // This runs before the bulk copy so that saving the same site and day a second
                // time replaces its rows instead of adding a second set.
                Stat.DBUtility.SqlHelper.ExecuteNonQuery(Stat.DBUtility.SqlHelper.ConnectionStringMaster, CommandType.Text, sqlstr, null);


                string selectStr = GlobalConfigHelp.ConfigHelper.DecodeString("dwBlAGIAaQBkAHwAUwBvAGkAZAB8AHMAbwBLAGUAeQBXAG8AcgBkAHwAcAB2AEMAbwB1AG4AdAB8AGkAcABDAG8AdQBuAHQAfAB1AHYAQwBvAHUAbgB0AHwAdgBZAGUAYQByAHwAdgBNAG8AbgB0AGgAfAB2AEQAYQB5AHwAdgBEAGEAdABlAA==");
                string strCheckField = selectStr;
                result = BulkCopy.SaveTable(Stat.DBUtility.SqlHelper.ConnectionStringMaster, dataTable, deleteTableName, selectStr, strCheckField);
            }
            return result;
        }
        /// <summary>
        /// Returns true without running any command when GetDetail gives null or no rows; otherwise
        /// returns BulkCopy.SaveTable's result.
        /// </summary>
        public bool SaveDetail(StatInfo model)
        {
            DataTable dt = new ViewEngine().GetDetail(model);
            if (dt == null || dt.Rows.Count == 0)
            {
                return true;
            }
            // Eleven columns whose positions match dr[0] to dr[10] below; the loop copies each
            // value from the source row by name into the target position.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add(GlobalConfigHelp.ConfigHelper.DecodeString("VwBlAGIAaQBkAA=="), typeof(Int32));
            dataTable.Columns.Add(GlobalConfigHelp.ConfigHelper.DecodeString("RQBnAGkAZAA="), typeof(Int32));
            dataTable.Columns.Add(GlobalConfigHelp.ConfigHelper.DecodeString("RQBnAEsAZQB5AHcAbwByAGQA"), typeof(String));
            dataTable.Columns.Add(GlobalConfigHelp.ConfigHelper.DecodeString("VQByAGwARgByAG8AbQA="), typeof(String));
            dataTable.Columns.Add(GlobalConfigHelp.ConfigHelper.DecodeString("VQByAGwAUABhAGcAZQA="), typeof(String));
            dataTable.Columns.Add(GlobalConfigHelp.ConfigHelper.DecodeString("SQBwAA=="), typeof(String));
            dataTable.Columns.Add(GlobalConfigHelp.ConfigHelper.DecodeString("dgBZAGUAYQByAA=="), typeof(Int32));
            dataTable.Columns.Add(GlobalConfigHelp.ConfigHelper.DecodeString("dgBNAG8AbgB0AGgA"), typeof(Int32));
            dataTable.Columns.Add(GlobalConfigHelp.ConfigHelper.DecodeString("dgBEAGEAeQA="), typeof(Int32));
            dataTable.Columns.Add(GlobalConfigHelp.ConfigHelper.DecodeString("VgBpAGUAdwBUAGkAbQBlAA=="), typeof(DateTime));
            dataTable.Columns.Add(GlobalConfigHelp.ConfigHelper.DecodeString("QQByAGUAYQAxAA=="), typeof(Int32));
            // Values are copied as raw objects: DBNull stays DBNull, and a value that cannot be
            // converted to the declared column type throws when the cell is set.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dataTable.NewRow();
                dr[0] = dt.Rows[i][GlobalConfigHelp.ConfigHelper.DecodeString("VwBlAGIASQBkAA==")];
                dr[1] = dt.Rows[i][GlobalConfigHelp.ConfigHelper.DecodeString("UwBvAEkAZAA=")];
                dr[2] = dt.Rows[i][GlobalConfigHelp.ConfigHelper.DecodeString("cwBvAEsAZQB5AFcAbwByAGQA")];
                dr[3] = dt.Rows[i][GlobalConfigHelp.ConfigHelper.DecodeString("VQByAGwARgByAG8AbQA=")];
                dr[4] = dt.Rows[i][GlobalConfigHelp.ConfigHelper.DecodeString("VQByAGwAUABhAGcAZQA=")];
                dr[5] = dt.Rows[i][GlobalConfigHelp.ConfigHelper.DecodeString("SQBwAA==")];
                dr[6] = dt.Rows[i][GlobalConfigHelp.ConfigHelper.DecodeString("dgBZAGUAYQByAA==")];
                dr[7] = dt.Rows[i][GlobalConfigHelp.ConfigHelper.DecodeString("dgBNAG8AbgB0AGgA")];
                dr[8] = dt.Rows[i][GlobalConfigHelp.ConfigHelper.DecodeString("dgBEAGEAeQA=")];
                dr[9] = dt.Rows[i][GlobalConfigHelp.ConfigHelper.DecodeString("VgBpAGUAdwBUAGkAbQBlAA==")];
                dr[10] = dt.Rows[i][GlobalConfigHelp.ConfigHelper.DecodeString("QQByAGUAYQAxAA==")];
                dataTable.Rows.Add(dr);
            }
            // dtStart is StartTime unchanged, so the range again runs from its short date to the
            // following day's.
            DateTime dtStart = model.StartTime;
            string deleteTableName = GlobalConfigHelp.ConfigHelper.DecodeString("UwB0AGEAdABfAEUAbgBnAGkAbgBlAEQAZQB0AGEAaQBsAF8A") + model.StartTime.Year;
            // The command has the same shape as in SaveEngineKeyword, but it targets the detail
            // table and is joined with different decoded pieces.
            string sqlstr = GlobalConfigHelp.ConfigHelper.DecodeString("RABFAEwARQBUAEUAIAA=") + deleteTableName + GlobalConfigHelp.ConfigHelper.DecodeString("IABXAEgARQBSAEUAIAB3AGUAYgBpAGQAPQA=") + model.WebID + GlobalConfigHelp.ConfigHelper.DecodeString("IABhAG4AZAAgAFYAaQBlAHcAVABpAG0AZQAgAGIAZQB0AHcAZQBlAG4AIAAnAA==") + dtStart.ToShortDateString() + GlobalConfigHelp.ConfigHelper.DecodeString("JwAgAEEAbgBkACAAJwA=") + dtStart.AddDays(1).ToShortDateString() + GlobalConfigHelp.ConfigHelper.DecodeString("JwA=");
            Stat.DBUtility.SqlHelper.ExecuteNonQuery(Stat.DBUtility.SqlHelper.ConnectionStringMaster, CommandType.Text, sqlstr, null);
            string selectStr = GlobalConfigHelp.ConfigHelper.DecodeString("VwBlAGIAaQBkAHwARQBnAGkAZAB8AEUAZwBLAGUAeQB3AG8AcgBkAHwAVQByAGwARgByAG8AbQB8AFUAcgBsAFAAYQBnAGUAfABJAHAAfAB2AFkAZQBhAHIAfAB2AE0AbwBuAHQAaAB8AHYARABhAHkAfABWAGkAZQB3AFQAaQBtAGUAfABBAHIAZQBhADEA");
            string strCheckField = selectStr;
            // The clearing command above has already run whether or not this copy succeeds, so a
            // failed copy can leave the day with no detail rows.
            return BulkCopy.SaveTable(Stat.DBUtility.SqlHelper.ConnectionStringMaster, dataTable, deleteTableName, selectStr, strCheckField);
        }
    }
}
