/*
 * Fetches view statistics for one web site over a time range through stored procedures,
 * implementing IViewContent. GetList sends the site id, a fixed looked-up column string and the
 * start and end times through GetViewTable, then passes the resulting DataTable to StatItem.bp.
 * GetItem instead builds its query with StatQueryBuilder.cz and passes it to GetInt.GetList. Both
 * take their inputs from the StatInfo model and return what those helpers produce, without further
 * processing.
 */
namespace Stat.SqlServerViewContent
{
    using AaerApEg;
    using StringResolver;
    using DataAccess;
    using Stat.IDAL;
    using Stat.Model;
    using Stat.SQLServerDAL.ViewItems;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    internal class ViewContentDAL : IViewContent
    {
        /// <summary>
        /// The table from GetViewTable goes to StatItem.bp together with another looked-up string
        /// and 0, and the list that call returns is passed back unchanged.
        /// </summary>
        public List<StatItem> GetList(StatInfo model)
        {
            return Stat.SQLServerDAL.StatItem.bp(this.GetViewTable(model.WebID, Lookup.al("QwB0AEkAZAAsAHAAdgBDAG8AdQBuAHQALABpAHAAQwBvAHUAbgB0ACwAdQB2AEMAbwB1AG4AdAAsAG4AdQB2AEMAbwB1AG4AdAAsAHQAaQBtAEMAbwB1AG4AdAAsAG8AdABpAG0AQwBvAHUAbgB0ACwAdgBZAGUAYQByACwAdgBNAG8AbgB0AGgALAB2AEQAYQB5AA=="), model.StartTime, model.EndTime), Lookup.al("QwB0AEkAZAA="), 0);
        }
        /// <summary>
        /// Adds four parameters in order: Int site id, NVarChar display string, and two DateTime
        /// bounds. It returns the table from DatabaseHelper.GetDataTable without conversion.
        /// </summary>
        private DataTable GetViewTable(int WebId, string DisplayId, DateTime StartTime, DateTime EndTime)
        {
            SqlCommand cmdselect = new SqlCommand(Lookup.al(""));
            cmdselect.CommandType = CommandType.StoredProcedure;
            cmdselect.Parameters.Add(new SqlParameter(Lookup.al("QABXAGUAYgBpAGQA"), SqlDbType.Int));
            cmdselect.Parameters[Lookup.al("QABXAGUAYgBpAGQA")].Value = WebId;
            cmdselect.Parameters.Add(new SqlParameter(Lookup.al("QABDAGUAbABsAHMA"), SqlDbType.NVarChar));
            cmdselect.Parameters[Lookup.al("QABDAGUAbABsAHMA")].Value = DisplayId;
            cmdselect.Parameters.Add(new SqlParameter(Lookup.al("QAB0ADEA"), SqlDbType.DateTime));
            cmdselect.Parameters[Lookup.al("QAB0ADEA")].Value = StartTime;
            cmdselect.Parameters.Add(new SqlParameter(Lookup.al("QAB0ADIA"), SqlDbType.DateTime));
            cmdselect.Parameters[Lookup.al("QAB0ADIA")].Value = EndTime;
            return DatabaseHelper.GetDataTable(cmdselect);
        }

        /// <summary>
        /// Passes the model's site id and time range, with a looked-up string, to
        /// StatQueryBuilder.cz. Its result and another looked-up string go to GetInt.GetList, whose
        /// list is returned as is.
        /// </summary>
        public List<ViewItem_Int> GetItem(StatInfo model)
        {
            List<ViewItem_Int> actualItems = GetInt.GetList(new StatQueryBuilder().cz(model.WebID, Lookup.al(""), model.StartTime, model.EndTime), Lookup.al("QwB0AEkARAA="));
            return actualItems;
        }
    }
}
