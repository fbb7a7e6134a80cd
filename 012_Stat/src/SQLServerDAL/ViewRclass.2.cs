/*
 * Reads statistics for one web site over a time range from the database and turns the rows into
 * model lists. GetList calls a stored procedure through GetViewTable and converts the resulting
 * table with StatItem.ToList. GetItem gets its table from ViewQuery.GetTable and converts it with
 * GetInt.GetList. The class keeps no state between calls.
 */
namespace Stat.SQLServerDAL
{
    using Stat.IDAL;
    using Stat.Model;
    using Stat.SQLServerDAL.ViewItems;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    internal class ViewRclass : IViewRclass
    {
        public List<Stat.Model.StatItem> GetList(Stat.Model.StatInfo info)
        {
            // The site id and the time range come from info, and the column string is sent to the
            // procedure; ToList also gets a second decoded string and 0.
            return StatItem.ToList(this.GetViewTable(info.WebID, StringDecoder.Decode("UwBvAGkAZAAsAHAAdgBDAG8AdQBuAHQALABpAHAAQwBvAHUAbgB0ACwAdQB2AEMAbwB1AG4AdAAsAG4AdQB2AEMAbwB1AG4AdAAsAHQAaQBtAEMAbwB1AG4AdAAsAG8AdABpAG0AQwBvAHUAbgB0ACwAdgBZAGUAYQByACwAdgBNAG8AbgB0AGgALAB2AEQAYQB5AA=="), info.StartTime, info.EndTime), StringDecoder.Decode("UwBvAGkAZAA="), 0);
        }

        /// <summary>
        /// Each parameter is added and then bound by name before the table from
        /// SqlHelper.ExecuteDataTable is returned.
        /// </summary>
        private DataTable GetViewTable(int webId, string cells, DateTime startTime, DateTime endTime)
        {
            SqlCommand command = new SqlCommand(StringDecoder.Decode("UwB0AGEAdABfAFYAaQBlAHcAUwBvAGkAZABfAEcAZQB0AA=="));
            // Without this, the decoded name would run as a plain SQL batch instead of as a
            // procedure.
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.Add(new SqlParameter(StringDecoder.Decode("QABXAGUAYgBpAGQA"), SqlDbType.Int));
            command.Parameters[StringDecoder.Decode("QABXAGUAYgBpAGQA")].Value = webId;
            command.Parameters.Add(new SqlParameter(StringDecoder.Decode("QABDAGUAbABsAHMA"), SqlDbType.NVarChar));
            command.Parameters[StringDecoder.Decode("QABDAGUAbABsAHMA")].Value = cells;
            command.Parameters.Add(new SqlParameter(StringDecoder.Decode("QAB0ADEA"), SqlDbType.DateTime));
            command.Parameters[StringDecoder.Decode("QAB0ADEA")].Value = startTime;
            command.Parameters.Add(new SqlParameter(StringDecoder.Decode("QAB0ADIA"), SqlDbType.DateTime));
            command.Parameters[StringDecoder.Decode("QAB0ADIA")].Value = endTime;
            return SqlHelper.ExecuteDataTable(command);
        }

        public List<Stat.Model.ViewItem_Int> GetItem(Stat.Model.StatInfo info)
        {
            // Two empty strings fill GetTable's last two arguments.
            return GetInt.GetList(new ViewQuery().GetTable(info.WebID, StringDecoder.Decode("WwBpAGQAXQAsAFMAbwBJAGQALABJAFAALABNAGEAYwAsAFYAaQBlAHcAXwBBAGwAbwBuAGUA"), info.StartTime, info.EndTime, "", ""), StringDecoder.Decode("UwBvAEkAZAA="));
        }
    }
}
