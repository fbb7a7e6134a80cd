/*
 * Reads daily visit statistics for a site through SQL Server stored procedures and turns each
 * returned row into a ViewDay. Every public query builds a StoredProcedure SqlCommand with named
 * parameters and runs it through DataAccess.SqlHelper.ExecuteDataTable. The resulting table goes
 * to DataTableToList, which calls DataRowToModel once per row. The mapper fills only the columns a
 * result actually contains, so procedures returning different column sets can share one mapping
 * path. Get fixes the column list and forwards to GetViewDayRange, and no state is kept between
 * calls, so the methods can be called in any order.
 */
namespace ViewDayData
{

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using Stat.IDAL;
    using Stat.Model;

    internal class ViewDaySqlDal : IViewDay
    {
        /// <summary>
        /// 取得最近一段时间的 统计
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<ViewDay> Get(StatInfo model)
        {
            // Forwards to GetViewDayRange with a fixed encoded column list, so callers of Get
            // always ask for the same set of fields; the site id and both times come straight from
            // the StatInfo and are not checked for order here.
            return GetViewDayRange(model.WebID, StringDecoder.Decoder.Decode("cAB2AEMAbwB1AG4AdAAsAGkAcABDAG8AdQBuAHQALABjAHUAcwBDAG8AdQBuAHQALABuAGUAdwBDAG8AdQBuAHQALAB0AGkAbQBDAG8AdQBuAHQALABvAHQAaQBtAEMAbwB1AG4AdAAsAHYAWQBlAGEAcgAsAHYATQBvAG4AdABoACwAdgBEAGEAeQA="), model.StartTime, model.EndTime);
        }

        /// <summary>
        /// 按时间查询
        /// </summary>
        /// <param name="Webid">站点Id</param>
        /// <param name="Cells">要查询的字段</param>
        /// <param name="Begin">开始时间</param>
        /// <param name="End">结束时间</param>
        /// <returns></returns>
        public List<ViewDay> GetViewDayRange(int Webid, string Cells, DateTime Begin, DateTime End)
        {
            // The procedure name is passed through StringDecoder.Decoder.Decode at run time; no
            // connection is set on the command here, so ExecuteDataTable has to attach one before
            // it can run.
            SqlCommand cmd = new SqlCommand(StringDecoder.Decoder.Decode("UwB0AGEAdABfAFYAaQBlAHcARABhAHkAXwBHAGUAdAA="));
            cmd.CommandType = CommandType.StoredProcedure;

            // Each parameter is added and then fetched back by the same decoded name to set its
            // value; the two strings must match exactly, or the collection indexer throws because
            // no parameter of that name exists.
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABXAGUAYgBpAGQA"), SqlDbType.Int));
            cmd.Parameters[StringDecoder.Decoder.Decode("QABXAGUAYgBpAGQA")].Value = Webid;

            // Cells is sent as a single NVarChar value; with no size set on the parameter, ADO.NET
            // takes the size from the string it is given.
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABDAGUAbABsAHMA"), SqlDbType.NVarChar));
            cmd.Parameters[StringDecoder.Decoder.Decode("QABDAGUAbABsAHMA")].Value = Cells;

            // Begin and End are bound unchanged, including any time-of-day part, so whether the
            // last day is included is decided by the procedure.
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QAB0ADEA"), SqlDbType.DateTime));
            cmd.Parameters[StringDecoder.Decoder.Decode("QAB0ADEA")].Value = Begin;

            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QAB0ADIA"), SqlDbType.DateTime));
            cmd.Parameters[StringDecoder.Decoder.Decode("QAB0ADIA")].Value = End;

            // The returned table is mapped row by row; a null table yields an empty list rather
            // than null.
            return DataTableToList(DataAccess.SqlHelper.ExecuteDataTable(cmd));
        }

        /// <summary>
        /// 获取站点首页数据(统计一个网站)
        /// </summary>
        /// <param name="Webid"></param>
        /// <returns></returns>
        public List<ViewDay> GetProViewDays(int Webid)
        {
            // Calls a different procedure that takes only the site id, so no date range or column
            // list is sent; the rows still go through the shared mapper.
            SqlCommand cmd = new SqlCommand(StringDecoder.Decoder.Decode("UwB0AGEAdABfAFAAcgBvAF8AVgBpAGUAdwBEAGEAeQA="));
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABXAGUAYgBpAGQA"), SqlDbType.Int));
            cmd.Parameters[StringDecoder.Decoder.Decode("QABXAGUAYgBpAGQA")].Value = Convert.ToInt32(Webid);

            return DataTableToList(DataAccess.SqlHelper.ExecuteDataTable(cmd));
        }

        /// <summary>
        /// 查询站点
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public List<ViewDay> GetViewDay(StatInfo Model)
        {
            // Like GetViewDayRange but without a column list: only the site id and the StatInfo
            // start and end times are bound, so the procedure alone decides which columns come
            // back.
            SqlCommand cmd = new SqlCommand(StringDecoder.Decoder.Decode("UwB0AGEAdABfAEcAZQB0AF8AVgBpAGUAdwBEAGEAeQA="));
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABXAGUAYgBpAGQA"), SqlDbType.Int));
            cmd.Parameters[StringDecoder.Decoder.Decode("QABXAGUAYgBpAGQA")].Value = Model.WebID;


            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QAB0ADEA"), SqlDbType.DateTime));
            cmd.Parameters[StringDecoder.Decoder.Decode("QAB0ADEA")].Value = Model.StartTime;

            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QAB0ADIA"), SqlDbType.DateTime));
            cmd.Parameters[StringDecoder.Decoder.Decode("QAB0ADIA")].Value = Model.EndTime;

            return DataTableToList(DataAccess.SqlHelper.ExecuteDataTable(cmd));
        }

        /// <summary>
        /// 获取连接的DataReader转换成实体类列表,
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        private List<ViewDay> DataTableToList(DataTable dataReader)
        {
            // The list is created before the null check so the method always returns a list, which
            // is empty when the table is null or has no rows; rows keep the order they were
            // returned in.
            List<ViewDay> list = new List<ViewDay>();
            if (dataReader != null) //读出的DataReader为空时下面语句就错了，加上一个判断
                for (int i = 0; i < dataReader.Rows.Count; i++)
                {
                    list.Add(DataRowToModel(dataReader.Rows[i]));
                }
            return list;
        }


        /// <summary>
        /// 将Datarow转换成ViewDay实体
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private ViewDay DataRowToModel(DataRow dr)
        {
            // Each block below sets one property only when the column exists in the row's table
            // and its value is not DBNull; otherwise the property keeps the value the new ViewDay
            // starts with. For example, a result holding only the site id and page-view columns
            // fills just those two properties. A present value that cannot be converted, such as
            // text in a numeric column, makes Convert throw and aborts the whole list.
            ViewDay model = new ViewDay();
            if (dr.Table.Columns.Contains(StringDecoder.Decoder.Decode("aQBkAA==")) && !Convert.IsDBNull(dr[StringDecoder.Decoder.Decode("aQBkAA==")]))
                model.id = Convert.ToInt32(dr[StringDecoder.Decoder.Decode("aQBkAA==")]);

            if (dr.Table.Columns.Contains(StringDecoder.Decoder.Decode("VwBlAGIAaQBkAA==")) && !Convert.IsDBNull(dr[StringDecoder.Decoder.Decode("VwBlAGIAaQBkAA==")]))
                model.Webid = Convert.ToInt32(dr[StringDecoder.Decoder.Decode("VwBlAGIAaQBkAA==")]);

            if (dr.Table.Columns.Contains(StringDecoder.Decoder.Decode("cAB2AEMAbwB1AG4AdAA=")) && !Convert.IsDBNull(dr[StringDecoder.Decoder.Decode("cAB2AEMAbwB1AG4AdAA=")]))
                model.pvCount = Convert.ToInt32(dr[StringDecoder.Decoder.Decode("cAB2AEMAbwB1AG4AdAA=")]);

            if (dr.Table.Columns.Contains(StringDecoder.Decoder.Decode("aQBwAEMAbwB1AG4AdAA=")) && !Convert.IsDBNull(dr[StringDecoder.Decoder.Decode("aQBwAEMAbwB1AG4AdAA=")]))
                model.ipCount = Convert.ToInt32(dr[StringDecoder.Decoder.Decode("aQBwAEMAbwB1AG4AdAA=")]);

            if (dr.Table.Columns.Contains(StringDecoder.Decoder.Decode("YwB1AHMAQwBvAHUAbgB0AA==")) && !Convert.IsDBNull(dr[StringDecoder.Decoder.Decode("YwB1AHMAQwBvAHUAbgB0AA==")]))
                model.cusCount = Convert.ToInt32(dr[StringDecoder.Decoder.Decode("YwB1AHMAQwBvAHUAbgB0AA==")]);

            if (dr.Table.Columns.Contains(StringDecoder.Decoder.Decode("bgBlAHcAQwBvAHUAbgB0AA==")) && !Convert.IsDBNull(dr[StringDecoder.Decoder.Decode("bgBlAHcAQwBvAHUAbgB0AA==")]))
                model.newCount = Convert.ToInt32(dr[StringDecoder.Decoder.Decode("bgBlAHcAQwBvAHUAbgB0AA==")]);

            if (dr.Table.Columns.Contains(StringDecoder.Decoder.Decode("dABpAG0AQwBvAHUAbgB0AA==")) && !Convert.IsDBNull(dr[StringDecoder.Decoder.Decode("dABpAG0AQwBvAHUAbgB0AA==")]))
                model.timCount = Convert.ToInt32(dr[StringDecoder.Decoder.Decode("dABpAG0AQwBvAHUAbgB0AA==")]);

            if (dr.Table.Columns.Contains(StringDecoder.Decoder.Decode("bwB0AGkAbQBDAG8AdQBuAHQA")) && !Convert.IsDBNull(dr[StringDecoder.Decoder.Decode("bwB0AGkAbQBDAG8AdQBuAHQA")]))
                model.otimCount = Convert.ToInt32(dr[StringDecoder.Decoder.Decode("bwB0AGkAbQBDAG8AdQBuAHQA")]);

            if (dr.Table.Columns.Contains(StringDecoder.Decoder.Decode("dgBZAGUAYQByAA==")) && !Convert.IsDBNull(dr[StringDecoder.Decoder.Decode("dgBZAGUAYQByAA==")]))
                model.vYear = Convert.ToInt32(dr[StringDecoder.Decoder.Decode("dgBZAGUAYQByAA==")]);

            // Month is narrowed with Convert.ToByte, so a value outside 0 to 255 throws
            // OverflowException; a month of 12 converts to 12.
            if (dr.Table.Columns.Contains(StringDecoder.Decoder.Decode("dgBNAG8AbgB0AGgA")) && !Convert.IsDBNull(dr[StringDecoder.Decoder.Decode("dgBNAG8AbgB0AGgA")]))
                model.vMonth = Convert.ToByte(dr[StringDecoder.Decoder.Decode("dgBNAG8AbgB0AGgA")]);

            if (dr.Table.Columns.Contains(StringDecoder.Decoder.Decode("dgBEAGEAeQA=")) && !Convert.IsDBNull(dr[StringDecoder.Decoder.Decode("dgBEAGEAeQA=")]))
                model.vDay = Convert.ToInt32(dr[StringDecoder.Decoder.Decode("dgBEAGEAeQA=")]);

            if (dr.Table.Columns.Contains(StringDecoder.Decoder.Decode("dgBXAGUAZQBrAA==")) && !Convert.IsDBNull(dr[StringDecoder.Decoder.Decode("dgBXAGUAZQBrAA==")]))
                model.vWeek = Convert.ToInt32(dr[StringDecoder.Decoder.Decode("dgBXAGUAZQBrAA==")]);

            // The weekday is also narrowed to a byte and throws on a negative value or one above
            // 255.
            if (dr.Table.Columns.Contains(StringDecoder.Decoder.Decode("dgBXAGUAZQBrAGQAYQB5AA==")) && !Convert.IsDBNull(dr[StringDecoder.Decoder.Decode("dgBXAGUAZQBrAGQAYQB5AA==")]))
                model.vWeekday = Convert.ToByte(dr[StringDecoder.Decoder.Decode("dgBXAGUAZQBrAGQAYQB5AA==")]);

            // A DateTime column value is taken over directly; a string value would be parsed using
            // the current culture.
            if (dr.Table.Columns.Contains(StringDecoder.Decoder.Decode("dgBEAGEAdABlAA==")) && !Convert.IsDBNull(dr[StringDecoder.Decoder.Decode("dgBEAGEAdABlAA==")]))
                model.vDate = Convert.ToDateTime(dr[StringDecoder.Decoder.Decode("dgBEAGEAdABlAA==")]);

            // The four flag columns are read as Int32, so a SQL bit column arriving as a bool
            // converts to 1 or 0.
            if (dr.Table.Columns.Contains(StringDecoder.Decoder.Decode("SQBzAFcAZQBlAGsA")) && !Convert.IsDBNull(dr[StringDecoder.Decoder.Decode("SQBzAFcAZQBlAGsA")]))
                model.IsWeek = Convert.ToInt32(dr[StringDecoder.Decoder.Decode("SQBzAFcAZQBlAGsA")]);

            if (dr.Table.Columns.Contains(StringDecoder.Decoder.Decode("SQBzAFcAZQBlAGsARABhAHkA")) && !Convert.IsDBNull(dr[StringDecoder.Decoder.Decode("SQBzAFcAZQBlAGsARABhAHkA")]))
                model.IsWeekDay = Convert.ToInt32(dr[StringDecoder.Decoder.Decode("SQBzAFcAZQBlAGsARABhAHkA")]);

            if (dr.Table.Columns.Contains(StringDecoder.Decoder.Decode("SQBzAE0AbwBuAHQAaAA=")) && !Convert.IsDBNull(dr[StringDecoder.Decoder.Decode("SQBzAE0AbwBuAHQAaAA=")]))
                model.IsMonth = Convert.ToInt32(dr[StringDecoder.Decoder.Decode("SQBzAE0AbwBuAHQAaAA=")]);

            if (dr.Table.Columns.Contains(StringDecoder.Decoder.Decode("SQBzAFkAZQBhAHIA")) && !Convert.IsDBNull(dr[StringDecoder.Decoder.Decode("SQBzAFkAZQBhAHIA")]))
                model.IsYear = Convert.ToInt32(dr[StringDecoder.Decoder.Decode("SQBzAFkAZQBhAHIA")]);

            // Text columns are copied with ToString; a DBNull is skipped by the check rather than
            // turned into an empty string.
            if (dr.Table.Columns.Contains(StringDecoder.Decoder.Decode("VwBlAGIATgBhAG0AZQA=")) && !Convert.IsDBNull(dr[StringDecoder.Decoder.Decode("VwBlAGIATgBhAG0AZQA=")]))
                model.WebName = dr[StringDecoder.Decoder.Decode("VwBlAGIATgBhAG0AZQA=")].ToString();

            if (dr.Table.Columns.Contains(StringDecoder.Decoder.Decode("VwBlAGIAVQByAGwA")) && !Convert.IsDBNull(dr[StringDecoder.Decoder.Decode("VwBlAGIAVQByAGwA")]))
                model.WebUrl = dr[StringDecoder.Decoder.Decode("VwBlAGIAVQByAGwA")].ToString();
            return model;
        }

        /// <summary>
        /// 站点日期排行
        /// </summary>
        /// <param name="dtime"></param>
        /// <returns></returns>
        public List<ViewDay> Rank(DateTime dtime)
        {
            // Ranks sites for a single date with one DateTime parameter; the rows use the same
            // mapper, so site name and URL are filled when the procedure returns them.
            SqlCommand cmd = new SqlCommand(StringDecoder.Decoder.Decode("UwB0AGEAdABfAFYAaQBlAHcARABhAHkAXwBSAGEAbgBrAA=="));
            cmd.CommandType = CommandType.StoredProcedure;
            // Add returns the SqlParameter it added, so the value is set in the same statement
            // instead of looking the parameter up again by name.
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABkAHQA"), SqlDbType.DateTime)).Value = dtime;
            return DataTableToList(DataAccess.SqlHelper.ExecuteDataTable(cmd));
        }
    }
}
