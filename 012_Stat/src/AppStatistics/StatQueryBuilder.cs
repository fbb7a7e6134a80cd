/*
 * Builds stored-procedure SqlCommand objects for statistics queries and runs them through
 * DataAccess.DatabaseHelper.GetDataTable, returning either the raw DataTable or a typed list.
 * Every query method adds the same four core parameters: an int id, a name string and two DateTime
 * bounds, with names resolved through StringResolver.Lookup.al. Several methods also add a filter
 * string, and some add an ordering string. GetOnClickList passes its table to
 * ConvertToOnClickList, which maps each row through DataRowToModel into a ViewOnClick. No state is
 * shared between calls, because each method builds a fresh command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Stat.Model;

namespace AppStatistics
{
    /// <summary>
    /// The class declares no fields, so one instance can serve any number of calls in any order.
    /// ConvertToOnClickList and DataRowToModel are static and do not need an instance.
    /// </summary>
    internal class StatQueryBuilder
    {
        /// <summary>
        /// Runs the query with the four core parameters plus a filter and an ordering string, and
        /// returns the DataTable unchanged. Unlike QueryStatsDetailed, a null WhereSQL or
        /// OrderColumns is assigned as is rather than being replaced with an empty string.
        /// </summary>
        public DataTable QueryStatsByPeriodFiltered(int intWebId, string strTName, DateTime SpacilaTimeQueryTime, DateTime dateMaxSearchDate, string WhereSQL, string OrderColumns)
        {
            // The command type is set to StoredProcedure, and no connection or transaction is
            // attached in this method; the command is handed off with only its text, type and
            // parameters.
            SqlCommand cmd = new SqlCommand("");
            cmd.CommandType = CommandType.StoredProcedure;

            // Each parameter name is resolved twice, once to add the parameter and once to index
            // the collection. Both calls must yield the same name, or the indexer on the next line
            // will not find the parameter and will throw.
            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QABXAGUAYgBpAGQA"), SqlDbType.Int));
            cmd.Parameters[StringResolver.Lookup.al("QABXAGUAYgBpAGQA")].Value = intWebId;

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QABDAGUAbABsAHMA"), SqlDbType.NVarChar));
            cmd.Parameters[StringResolver.Lookup.al("QABDAGUAbABsAHMA")].Value = strTName;

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QAB0ADEA"), SqlDbType.DateTime));
            cmd.Parameters[StringResolver.Lookup.al("QAB0ADEA")].Value = SpacilaTimeQueryTime;

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QAB0ADIA"), SqlDbType.DateTime));
            cmd.Parameters[StringResolver.Lookup.al("QAB0ADIA")].Value = dateMaxSearchDate;


            // These two trailing string parameters are optional in the sense that only some
            // methods add them. Callers of this method must be prepared for them to carry null.
            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QABJAFAA"), SqlDbType.NVarChar));
            cmd.Parameters[StringResolver.Lookup.al("QABJAFAA")].Value = WhereSQL;

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QABVAHIAbAA="), SqlDbType.NVarChar));
            cmd.Parameters[StringResolver.Lookup.al("QABVAHIAbAA=")].Value = OrderColumns;

          

            // The result is whatever GetDataTable returns for the command; this method adds no
            // post-processing or null check.
            return DataAccess.DatabaseHelper.GetDataTable(cmd);
        }

        /// <summary>
        /// Runs the query with only the four core parameters and returns the raw table. The
        /// parameter set matches QueryStatsByRange, but here the parameters are added one step at a
        /// time and assigned through the indexer.
        /// </summary>
        public DataTable QueryStatsByPeriod(int intWebId, string strTName, DateTime SpacilaTimeQueryTime, DateTime dateMaxSearchDate)
        {
            SqlCommand cmd = new SqlCommand("");
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QABXAGUAYgBpAGQA"), SqlDbType.Int));
            cmd.Parameters[StringResolver.Lookup.al("QABXAGUAYgBpAGQA")].Value = intWebId;

            // This DateTime parameter is added before the name parameter but gets its value only
            // after that one is added. The value is set through the indexer, so the order in which
            // parameters are added does not affect which value lands where.
            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QAB0ADEA"), SqlDbType.DateTime));

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QABDAGUAbABsAHMA"), SqlDbType.NVarChar));
            cmd.Parameters[StringResolver.Lookup.al("QABDAGUAbABsAHMA")].Value = strTName;

            // Assigns the value to the parameter added above. Removing that earlier Add would make
            // this indexer lookup throw.
            cmd.Parameters[StringResolver.Lookup.al("QAB0ADEA")].Value = SpacilaTimeQueryTime;

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QAB0ADIA"), SqlDbType.DateTime));
            cmd.Parameters[StringResolver.Lookup.al("QAB0ADIA")].Value = dateMaxSearchDate;


            return DataAccess.DatabaseHelper.GetDataTable(cmd);
        }
        /// <summary>
        /// Builds the same six-parameter command as QueryStatsDetailed, then converts the resulting
        /// table into a list of ViewItem_String through
        /// Stat.SQLServerDAL.ViewItems.GetString.GetList instead of returning the table.
        /// </summary>
        internal List<ViewItem_String> GetViewItemStrings(int intWebId, string strTName, DateTime SpacilaTimeQueryTime, DateTime dateMaxSearchDate, string WhereSQL, string OrderColumns)
        {
            SqlCommand cmd = new SqlCommand("");
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QABXAGUAYgBpAGQA"), SqlDbType.Int));
            cmd.Parameters[StringResolver.Lookup.al("QABXAGUAYgBpAGQA")].Value = intWebId;

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QABDAGUAbABsAHMA"), SqlDbType.NVarChar));
            cmd.Parameters[StringResolver.Lookup.al("QABDAGUAbABsAHMA")].Value = strTName;

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QAB0ADEA"), SqlDbType.DateTime));
            cmd.Parameters[StringResolver.Lookup.al("QAB0ADEA")].Value = SpacilaTimeQueryTime;

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QAB0ADIA"), SqlDbType.DateTime));
            cmd.Parameters[StringResolver.Lookup.al("QAB0ADIA")].Value = dateMaxSearchDate;


            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QABJAFAA"), SqlDbType.NVarChar));
            // A null filter is replaced with an empty string, so the parameter always carries a
            // non-null string value; the ordering string below gets the same treatment.
            cmd.Parameters[StringResolver.Lookup.al("QABJAFAA")].Value = WhereSQL == null ? "" : WhereSQL;

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QABVAHIAbAA="), SqlDbType.NVarChar));
            cmd.Parameters[StringResolver.Lookup.al("QABVAHIAbAA=")].Value = OrderColumns == null ? "" : OrderColumns;



            // The table from GetDataTable is passed straight to GetList together with an empty
            // string as the second argument; any null handling of the table is left to GetList.
            return Stat.SQLServerDAL.ViewItems.GetString.GetList(DataAccess.DatabaseHelper.GetDataTable(cmd), "");
        }

        /// <summary>
        /// Adds the four core parameters plus a filter string, with no ordering parameter, and
        /// returns the raw table. The filter is assigned without the null-to-empty substitution
        /// that the other methods use.
        /// </summary>
        internal DataTable QueryStatsWithFilter(int intWebId, string strTName, DateTime SpacilaTimeQueryTime, DateTime dateMaxSearchDate, string WhereSQL)
        {
            SqlCommand cmd = new SqlCommand("");
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QABXAGUAYgBpAGQA"), SqlDbType.Int));
            cmd.Parameters[StringResolver.Lookup.al("QABXAGUAYgBpAGQA")].Value = intWebId;

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QABDAGUAbABsAHMA"), SqlDbType.NVarChar));
            cmd.Parameters[StringResolver.Lookup.al("QABDAGUAbABsAHMA")].Value = strTName;

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QAB0ADEA"), SqlDbType.DateTime));
            cmd.Parameters[StringResolver.Lookup.al("QAB0ADEA")].Value = SpacilaTimeQueryTime;

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QAB0ADIA"), SqlDbType.DateTime));
            cmd.Parameters[StringResolver.Lookup.al("QAB0ADIA")].Value = dateMaxSearchDate;


            // This parameter's name is the plain literal rather than a resolved key, and the same
            // literal is used to add and to index it. Both occurrences must match exactly for the
            // assignment to work.
            cmd.Parameters.Add(new SqlParameter("WhereSQL", SqlDbType.NVarChar));
            cmd.Parameters["WhereSQL"].Value = WhereSQL;



            return DataAccess.DatabaseHelper.GetDataTable(cmd);
        }

        /// <summary>
        /// Takes the id and both DateTime bounds from StatInfo's WebID, StartTime and EndTime
        /// properties instead of separate arguments. A null StatationInfo throws when WebID is
        /// read, before any query runs.
        /// </summary>
        internal DataTable QueryStatsByInfo(StatInfo StatationInfo, string strTName)
        {
            SqlCommand cmd = new SqlCommand("");
            cmd.CommandType = CommandType.StoredProcedure;

            // Parameters.Add returns the added SqlParameter, so the value is set in the same
            // statement and each name is resolved only once, unlike the indexer style used above.
            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QABXAGUAYgBpAGQA"), SqlDbType.Int)).Value = StatationInfo.WebID;
            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QABDAGUAbABsAHMA"), SqlDbType.NVarChar)).Value = strTName;
            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QAB0ADEA"), SqlDbType.DateTime)).Value = StatationInfo.StartTime;
            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QAB0ADIA"), SqlDbType.DateTime)).Value = StatationInfo.EndTime;


            return DataAccess.DatabaseHelper.GetDataTable(cmd);
        }

        /// <summary>
        /// Uses the same four core parameters as QueryStatsByPeriod, written in the compact
        /// Add-then-Value form, and returns the raw table.
        /// </summary>
        internal DataTable QueryStatsByRange(int intWebId, string strTName, DateTime SpacilaTimeQueryTime, DateTime dateMaxSearchDate)
        {
            SqlCommand cmd = new SqlCommand("");
            cmd.CommandType = CommandType.StoredProcedure;

            // Each name is resolved once per parameter here, so there is no second lookup that has
            // to match the first.
            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QABXAGUAYgBpAGQA"), SqlDbType.Int)).Value = intWebId;
            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QABDAGUAbABsAHMA"), SqlDbType.NVarChar)).Value = strTName;
            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QAB0ADEA"), SqlDbType.DateTime)).Value = SpacilaTimeQueryTime;
            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QAB0ADIA"), SqlDbType.DateTime)).Value = dateMaxSearchDate;


            return DataAccess.DatabaseHelper.GetDataTable(cmd);
        }

        /// <summary>
        /// Builds the full six-parameter command, with null filter and ordering strings turned into
        /// empty strings, and returns the raw table. GetOnClickList and GetViewItemStrings build an
        /// identical command and differ only in how they convert the result.
        /// </summary>
        internal DataTable QueryStatsDetailed(int intWebId, string strTName, DateTime SpacilaTimeQueryTime, DateTime dateMaxSearchDate, string WhereSQL, string OrderColumns)
        {
            SqlCommand cmd = new SqlCommand("");
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QABXAGUAYgBpAGQA"), SqlDbType.Int));
            cmd.Parameters[StringResolver.Lookup.al("QABXAGUAYgBpAGQA")].Value = intWebId;

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QABDAGUAbABsAHMA"), SqlDbType.NVarChar));
            cmd.Parameters[StringResolver.Lookup.al("QABDAGUAbABsAHMA")].Value = strTName;

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QAB0ADEA"), SqlDbType.DateTime));
            cmd.Parameters[StringResolver.Lookup.al("QAB0ADEA")].Value = SpacilaTimeQueryTime;

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QAB0ADIA"), SqlDbType.DateTime));
            cmd.Parameters[StringResolver.Lookup.al("QAB0ADIA")].Value = dateMaxSearchDate;


            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QABJAFAA"), SqlDbType.NVarChar));
            // Maps null to an empty string. For example, a caller passing WhereSQL = null sends ""
            // here, whereas QueryStatsByPeriodFiltered would assign null.
            cmd.Parameters[StringResolver.Lookup.al("QABJAFAA")].Value = WhereSQL == null ? "" : WhereSQL;

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QABVAHIAbAA="), SqlDbType.NVarChar));
            cmd.Parameters[StringResolver.Lookup.al("QABVAHIAbAA=")].Value = OrderColumns==null?"": OrderColumns;



            return DataAccess.DatabaseHelper.GetDataTable(cmd);
        }

        /// <summary>
        /// Builds the same six-parameter command as QueryStatsDetailed, runs it, and turns the rows
        /// into ViewOnClick objects through ConvertToOnClickList.
        /// </summary>
        internal List<ViewOnClick> GetOnClickList(int intWebId, string strTName, DateTime SpacilaTimeQueryTime, DateTime dateMaxSearchDate, string WhereSQL, string OrderColumns)
        {
            SqlCommand cmd = new SqlCommand("");
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QABXAGUAYgBpAGQA"), SqlDbType.Int));
            cmd.Parameters[StringResolver.Lookup.al("QABXAGUAYgBpAGQA")].Value = intWebId;

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QABDAGUAbABsAHMA"), SqlDbType.NVarChar));
            cmd.Parameters[StringResolver.Lookup.al("QABDAGUAbABsAHMA")].Value = strTName;

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QAB0ADEA"), SqlDbType.DateTime));
            cmd.Parameters[StringResolver.Lookup.al("QAB0ADEA")].Value = SpacilaTimeQueryTime;

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QAB0ADIA"), SqlDbType.DateTime));
            cmd.Parameters[StringResolver.Lookup.al("QAB0ADIA")].Value = dateMaxSearchDate;


            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QABJAFAA"), SqlDbType.NVarChar));
            cmd.Parameters[StringResolver.Lookup.al("QABJAFAA")].Value = WhereSQL == null ? "" : WhereSQL;

            cmd.Parameters.Add(new SqlParameter(StringResolver.Lookup.al("QABVAHIAbAA="), SqlDbType.NVarChar));
            cmd.Parameters[StringResolver.Lookup.al("QABVAHIAbAA=")].Value = OrderColumns == null ? "" : OrderColumns;

          

          // The table is converted directly. A null table from GetDataTable yields an empty list
          // rather than an exception, because of the check in ConvertToOnClickList.
          return  ConvertToOnClickList(DataAccess.DatabaseHelper.GetDataTable(cmd));
        }
        /// <summary>
        /// Static, so other code can convert any DataTable with matching column names, not only one
        /// produced by this class. The list keeps the table's row order, with one ViewOnClick per
        /// row.
        /// </summary>
        internal static List<ViewOnClick>  ConvertToOnClickList(DataTable dt)
        {


            List<ViewOnClick> ClickViewList = new List<ViewOnClick>();


            // A null table returns an empty, non-null list; a table with zero rows also returns an
            // empty list because the loop body never runs.
            if (dt != null)
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ClickViewList.Add(DataRowToModel(dt.Rows[i]));
                }
            return ClickViewList;
        }

        /// <summary>
        /// Builds one ViewOnClick from a row. Each property is set only if the row's table has that
        /// column and the cell is not DBNull; otherwise the property keeps the value ViewOnClick
        /// gives it on construction. For example, a table with no "Id" column leaves id at that
        /// initial value, so missing columns never throw here.
        /// </summary>
        private static ViewOnClick DataRowToModel(DataRow row)
        {
            ViewOnClick viewViewModel = new ViewOnClick();

            // Convert.ToInt64 accepts any numeric cell type that fits. A value of a type that
            // cannot convert throws InvalidCastException, and the column check does not guard
            // against that.
            if (row.Table.Columns.Contains("Id") && !Convert.IsDBNull(row["Id"])) viewViewModel.id = Convert.ToInt64(row["Id"]);

            if (row.Table.Columns.Contains("WebId") && !Convert.IsDBNull(row["WebId"])) viewViewModel.WebId = Convert.ToInt32(row["WebId"]);

            // String columns are trimmed after conversion, so padded values lose their surrounding
            // whitespace. Only non-DBNull cells reach Trim, so Convert.ToString never yields null
            // here.
            if (row.Table.Columns.Contains(StringResolver.Lookup.al("SQBQAA==")) && !Convert.IsDBNull(row[StringResolver.Lookup.al("SQBQAA==")])) viewViewModel.IP = Convert.ToString(row[StringResolver.Lookup.al("SQBQAA==")]).Trim();

            if (row.Table.Columns.Contains(StringResolver.Lookup.al("SQBQAG4AbwA=")) && !Convert.IsDBNull(row[StringResolver.Lookup.al("SQBQAG4AbwA=")])) viewViewModel.IPno = Convert.ToInt64(row[StringResolver.Lookup.al("SQBQAG4AbwA=")]);

            if (row.Table.Columns.Contains("LastUrl") && !Convert.IsDBNull(row["LastUrl"])) viewViewModel.LastUrl = Convert.ToString(row["LastUrl"]).Trim();

            if (row.Table.Columns.Contains("CurrentUrl") && !Convert.IsDBNull(row["CurrentUrl"])) viewViewModel.CurrentUrl = Convert.ToString(row["CurrentUrl"]).Trim();

            if (row.Table.Columns.Contains("domain") && !Convert.IsDBNull(row["domain"])) viewViewModel.domain = Convert.ToString(row["domain"]).Trim();

            if (row.Table.Columns.Contains("OperatingSystemId") && !Convert.IsDBNull(row["OperatingSystemId"])) viewViewModel.OperatingSystemId = Convert.ToInt32(row["OperatingSystemId"]);

            if (row.Table.Columns.Contains(StringResolver.Lookup.al("QgByAGEAbgBJAGQA")) && !Convert.IsDBNull(row[StringResolver.Lookup.al("QgByAGEAbgBJAGQA")])) viewViewModel.BrowserId = Convert.ToInt32(row[StringResolver.Lookup.al("QgByAGEAbgBJAGQA")]);

            if (row.Table.Columns.Contains(StringResolver.Lookup.al("UAB4AEkAZAA=")) && !Convert.IsDBNull(row[StringResolver.Lookup.al("UAB4AEkAZAA=")])) viewViewModel.ResolutionId = Convert.ToInt32(row[StringResolver.Lookup.al("UAB4AEkAZAA=")]);

            if (row.Table.Columns.Contains(StringResolver.Lookup.al("UwBvAEkAZAA=")) && !Convert.IsDBNull(row[StringResolver.Lookup.al("UwBvAEkAZAA=")])) viewViewModel.EngineId = Convert.ToInt32(row[StringResolver.Lookup.al("UwBvAEkAZAA=")]);

            if (row.Table.Columns.Contains("EngineKeyWord") && !Convert.IsDBNull(row["EngineKeyWord"])) viewViewModel.EngineKeyWord = Convert.ToString(row["EngineKeyWord"]).Trim();

            if (row.Table.Columns.Contains(StringResolver.Lookup.al("TQBhAGMA")) && !Convert.IsDBNull(row[StringResolver.Lookup.al("TQBhAGMA")])) viewViewModel.Mac = Convert.ToString(row[StringResolver.Lookup.al("TQBhAGMA")]).Trim();

            if (row.Table.Columns.Contains("View_Alone") && !Convert.IsDBNull(row["View_Alone"])) viewViewModel.View_Alone = Convert.ToInt32(row["View_Alone"]);

            if (row.Table.Columns.Contains("NetClrVersionId") && !Convert.IsDBNull(row["NetClrVersionId"])) viewViewModel.NetClrVersionId = Convert.ToInt32(row["NetClrVersionId"]);

            if (row.Table.Columns.Contains("LanguageId") && !Convert.IsDBNull(row["LanguageId"])) viewViewModel.LanguageId = Convert.ToInt32(row["LanguageId"]);

            if (row.Table.Columns.Contains("ColorDepthId") && !Convert.IsDBNull(row["ColorDepthId"])) viewViewModel.ColorDepthId = Convert.ToInt32(row["ColorDepthId"]);

            if (row.Table.Columns.Contains("IsCookies") && !Convert.IsDBNull(row["IsCookies"])) viewViewModel.IsCookies = Convert.ToInt32(row["IsCookies"]);

            if (row.Table.Columns.Contains(StringResolver.Lookup.al("SQBzAEoAYQB2AGEA")) && !Convert.IsDBNull(row[StringResolver.Lookup.al("SQBzAEoAYQB2AGEA")])) viewViewModel.IsJava = Convert.ToInt32(row[StringResolver.Lookup.al("SQBzAEoAYQB2AGEA")]);

            if (row.Table.Columns.Contains(StringResolver.Lookup.al("SQBzAEoAYQB2AGEAUwBjAHIAaQBwAHQA")) && !Convert.IsDBNull(row[StringResolver.Lookup.al("SQBzAEoAYQB2AGEAUwBjAHIAaQBwAHQA")])) viewViewModel.IsJavaScript = Convert.ToInt32(row[StringResolver.Lookup.al("SQBzAEoAYQB2AGEAUwBjAHIAaQBwAHQA")]);

            if (row.Table.Columns.Contains("IsAlexa") && !Convert.IsDBNull(row["IsAlexa"])) viewViewModel.IsAlexa = Convert.ToInt32(row["IsAlexa"]);

            if (row.Table.Columns.Contains(StringResolver.Lookup.al("dgBZAGUAYQByAA==")) && !Convert.IsDBNull(row[StringResolver.Lookup.al("dgBZAGUAYQByAA==")])) viewViewModel.VYear = Convert.ToInt32(row[StringResolver.Lookup.al("dgBZAGUAYQByAA==")]);

            // Convert.ToByte throws OverflowException for values above 255 or below 0, so this
            // column must stay within 0–255. VWork and VHour below use the same narrowing.
            if (row.Table.Columns.Contains("VMonth") && !Convert.IsDBNull(row["VMonth"])) viewViewModel.VMonth = Convert.ToByte(row["VMonth"]);

            if (row.Table.Columns.Contains(StringResolver.Lookup.al("dgBXAGUAZQBrAA==")) && !Convert.IsDBNull(row[StringResolver.Lookup.al("dgBXAGUAZQBrAA==")])) viewViewModel.VWeek = Convert.ToInt32(row[StringResolver.Lookup.al("dgBXAGUAZQBrAA==")]);

            // Like VMonth, this property is filled with Convert.ToByte; the neighbouring VWeek and
            // VDay use Convert.ToInt32 and accept the full int range.
            if (row.Table.Columns.Contains(StringResolver.Lookup.al("dgBXAG8AcgBrAA==")) && !Convert.IsDBNull(row[StringResolver.Lookup.al("dgBXAG8AcgBrAA==")])) viewViewModel.VWork = Convert.ToByte(row[StringResolver.Lookup.al("dgBXAG8AcgBrAA==")]);

            if (row.Table.Columns.Contains(StringResolver.Lookup.al("dgBEAGEAeQA=")) && !Convert.IsDBNull(row[StringResolver.Lookup.al("dgBEAGEAeQA=")])) viewViewModel.VDay = Convert.ToInt32(row[StringResolver.Lookup.al("dgBEAGEAeQA=")]);

            if (row.Table.Columns.Contains(StringResolver.Lookup.al("dgBIAG8AdQByAA==")) && !Convert.IsDBNull(row[StringResolver.Lookup.al("dgBIAG8AdQByAA==")])) viewViewModel.VHour = Convert.ToByte(row[StringResolver.Lookup.al("dgBIAG8AdQByAA==")]);

            if (row.Table.Columns.Contains(StringResolver.Lookup.al("dgBNAGkAbgB1AHQAZQA=")) && !Convert.IsDBNull(row[StringResolver.Lookup.al("dgBNAGkAbgB1AHQAZQA=")])) viewViewModel.VMinute = Convert.ToInt32(row[StringResolver.Lookup.al("dgBNAGkAbgB1AHQAZQA=")]);

            // Convert.ToDateTime succeeds for a DateTime cell and parses a string cell using the
            // current culture. A string that does not parse throws FormatException.
            if (row.Table.Columns.Contains("ViewTime") && !Convert.IsDBNull(row["ViewTime"])) viewViewModel.ViewTime = Convert.ToDateTime(row["ViewTime"]);

            if (row.Table.Columns.Contains(StringResolver.Lookup.al("dgBMAGUAYQB2AGUAVABpAG0AZQA=")) && !Convert.IsDBNull(row[StringResolver.Lookup.al("dgBMAGUAYQB2AGUAVABpAG0AZQA=")])) viewViewModel.VLeaveTime = Convert.ToDateTime(row[StringResolver.Lookup.al("dgBMAGUAYQB2AGUAVABpAG0AZQA=")]);

            if (row.Table.Columns.Contains(StringResolver.Lookup.al("QwBvAEkARAA=")) && !Convert.IsDBNull(row[StringResolver.Lookup.al("QwBvAEkARAA=")])) viewViewModel.CoId = Convert.ToInt32(row[StringResolver.Lookup.al("QwBvAEkARAA=")]);

            if (row.Table.Columns.Contains(StringResolver.Lookup.al("QwB0AEkAZAA=")) && !Convert.IsDBNull(row[StringResolver.Lookup.al("QwB0AEkAZAA=")])) viewViewModel.CtId = Convert.ToInt32(row[StringResolver.Lookup.al("QwB0AEkAZAA=")]);


            // The returned object is always non-null, even if no columns matched, in which case
            // every property holds its initial value.
            return viewViewModel;
        }
    }
}
