/*
 * Saves one category of per-day counts for a site. The category's column name comes from
 * model.Cells and the base table name from model.TableName. The rows go into a DataTable whose
 * second column holds integers or strings depending on type. The day's existing rows are cleared
 * with a text command over the one-day range, then BulkCopy.SaveTable copies the new rows in.
 * model.TableName is changed in place, so calling again with the same model appends a second
 * suffix and year.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Stat.Model;

namespace Stat.Task.DAL
{
    public class SaveItemData
    {
        public SaveItemData()
        { }

        /// <summary>
        /// type false stores each item's ID in an Int32 column; true stores Name in a String
        /// column. A null or empty list returns true without any database work.
        /// </summary>
        public bool Save(List<StatItem> dt, StatInfo model, bool type)
        {
            bool result = true;
            if (dt != null && dt.Count > 0)
            {
                DataTable dataTable = new DataTable();
                dataTable.Columns.Add(GlobalConfigHelp.ConfigHelper.DecodeString("VwBlAGIAaQBkAA=="), typeof(Int32));
                // model.Cells names the category column here and is also appended to selectStr
                // below, so it must be a real column of the target table.
                if (!type) dataTable.Columns.Add(model.Cells, typeof(Int32));
                else dataTable.Columns.Add(model.Cells, typeof(String));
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
                    dr[0] = model.WebID;
                    if (!type) dr[1] = dt[i].ID;
                    else dr[1] = dt[i].Name;
                    dr[2] = dt[i].PvCount;
                    dr[3] = dt[i].IpCount;
                    dr[4] = dt[i].UvCount;
                    dr[5] = model.StartTime.Year;
                    dr[6] = model.StartTime.Month;
                    dr[7] = model.StartTime.Day;
                    // The date is truncated to midnight, e.g. a StartTime of 10:30 stores that day
                    // at 00:00.
                    dr[8] = new DateTime(model.StartTime.Year, model.StartTime.Month, model.StartTime.Day);
                    dataTable.Rows.Add(dr);
                }
                // Appends a decoded piece and the year to the caller's model, e.g. base name T in
                // 2016 becomes T, then that piece, then 2016; later reads of model.TableName see
                // the suffixed name.
                model.TableName = model.TableName + GlobalConfigHelp.ConfigHelper.DecodeString("XwA=") + model.StartTime.Year;

                // The range runs from midnight of StartTime's day to midnight of the next day,
                // written as short dates in the current culture.
                DateTime dtStart = new DateTime(model.StartTime.Year, model.StartTime.Month, model.StartTime.Day);

                string sqlstr = GlobalConfigHelp.ConfigHelper.DecodeString("RABFAEwARQBUAEUAIAA=") + model.TableName + GlobalConfigHelp.ConfigHelper.DecodeString("IABXAEgARQBSAEUAIAB3AGUAYgBpAGQAPQA=") + model.WebID + GlobalConfigHelp.ConfigHelper.DecodeString("IABBAE4ARAAgACgAdgBEAGEAdABlACAAYgBlAHQAdwBlAGUAbgAgACcA") + dtStart.ToShortDateString() + GlobalConfigHelp.ConfigHelper.DecodeString("JwAgAEEAbgBkACAAJwA=") + dtStart.AddDays(1).ToShortDateString() + GlobalConfigHelp.ConfigHelper.DecodeString("JwApAA==");
                Stat.DBUtility.SqlHelper.ExecuteNonQuery(Stat.DBUtility.SqlHelper.ConnectionStringMaster, CommandType.Text, sqlstr, null);

                string strCheckField;
                // model.Cells is added at the end of the fixed field string; the same string is
                // passed to SaveTable as both the field list and the check list.
                string selectStr = GlobalConfigHelp.ConfigHelper.DecodeString("dwBlAGIAaQBkAHwAcAB2AEMAbwB1AG4AdAB8AGkAcABDAG8AdQBuAHQAfAB1AHYAQwBvAHUAbgB0AHwAdgBZAGUAYQByAHwAdgBNAG8AbgB0AGgAfAB2AEQAYQB5AHwAdgBEAGEAdABlAHwA") + model.Cells;
                strCheckField = selectStr;
                result = BulkCopy.SaveTable(Stat.DBUtility.SqlHelper.ConnectionStringMaster, dataTable, model.TableName, selectStr, strCheckField);

            }
            return result;

        }
    }
}
