/*
 * Maps Stat.Model.Notify records to and from SQL Server stored procedures as the INotify
 * implementation. Insert, Update and Delete each build a SqlCommand with typed parameters taken
 * from the model or id and return the bool from DatabaseHelper.TryExecute. The read methods get a
 * DataTable from DatabaseHelper.GetDataTable or from the paging helper JPageIndex.ProGetList.Get,
 * and GetListFromDataTable turns it into models by calling GetNotifyFromDataRow once per row. The
 * class has no fields, so each call depends only on its arguments and its own locals.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Stat.IDAL;
using DataAccess;
using StringResolver;
using Stat.Model;
namespace App.Notify
{
    internal class NotifyDal : INotify
    {
        #region INotify 成员
        /// <summary>
        /// Sends title, Author, content and Source as NVarChar and IsPass and IsTop as Int. It
        /// passes no ID and no AddTime, and the result is whatever TryExecute reports.
        /// </summary>
        public bool Insert(Stat.Model.Notify notify)
        {
            SqlCommand cmd = new SqlCommand(Lookup.al(""));
            cmd.CommandType = CommandType.StoredProcedure;
            // Each parameter is added under a key and then looked up again by the same key to set
            // its value. The two keys must match exactly, because the SqlParameterCollection name
            // indexer throws when no parameter has that name.
            cmd.Parameters.Add(new SqlParameter(Lookup.al(""), SqlDbType.NVarChar));
            cmd.Parameters[Lookup.al("")].Value = notify.title;
            cmd.Parameters.Add(new SqlParameter(Lookup.al("QABBAHUAdABoAG8AcgA="), SqlDbType.NVarChar));
            cmd.Parameters[Lookup.al("QABBAHUAdABoAG8AcgA=")].Value = notify.Author;
            cmd.Parameters.Add(new SqlParameter(Lookup.al("QABjAG8AbgB0AGUAbgB0AA=="), SqlDbType.NVarChar));
            cmd.Parameters[Lookup.al("QABjAG8AbgB0AGUAbgB0AA==")].Value = notify.content;
            cmd.Parameters.Add(new SqlParameter(Lookup.al("QABTAG8AdQByAGMAZQA="), SqlDbType.NVarChar));
            cmd.Parameters[Lookup.al("QABTAG8AdQByAGMAZQA=")].Value = notify.Source;
            cmd.Parameters.Add(new SqlParameter(Lookup.al("QABJAHMAUABhAHMAcwA="), SqlDbType.Int));
            cmd.Parameters[Lookup.al("QABJAHMAUABhAHMAcwA=")].Value = notify.IsPass;
            cmd.Parameters.Add(new SqlParameter(Lookup.al("QABJAHMAVABvAHAA"), SqlDbType.Int));
            cmd.Parameters[Lookup.al("QABJAHMAVABvAHAA")].Value = notify.IsTop;
            return DatabaseHelper.TryExecute(cmd);
        }
        /// <summary>
        /// Sends the same fields as Insert, with notify.ID added first as an Int parameter.
        /// </summary>
        public bool Update(Stat.Model.Notify notify)
        {
            SqlCommand cmd = new SqlCommand(Lookup.al(""));
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter(Lookup.al("QABpAGQA"), SqlDbType.Int));
            cmd.Parameters[Lookup.al("QABpAGQA")].Value = notify.ID;
            cmd.Parameters.Add(new SqlParameter(Lookup.al(""), SqlDbType.NVarChar));
            cmd.Parameters[Lookup.al("")].Value = notify.title;
            cmd.Parameters.Add(new SqlParameter(Lookup.al("QABBAHUAdABoAG8AcgA="), SqlDbType.NVarChar));
            cmd.Parameters[Lookup.al("QABBAHUAdABoAG8AcgA=")].Value = notify.Author;
            cmd.Parameters.Add(new SqlParameter(Lookup.al("QABjAG8AbgB0AGUAbgB0AA=="), SqlDbType.NVarChar));
            cmd.Parameters[Lookup.al("QABjAG8AbgB0AGUAbgB0AA==")].Value = notify.content;
            cmd.Parameters.Add(new SqlParameter(Lookup.al("QABTAG8AdQByAGMAZQA="), SqlDbType.NVarChar));
            cmd.Parameters[Lookup.al("QABTAG8AdQByAGMAZQA=")].Value = notify.Source;
            cmd.Parameters.Add(new SqlParameter(Lookup.al("QABJAHMAUABhAHMAcwA="), SqlDbType.Int));
            cmd.Parameters[Lookup.al("QABJAHMAUABhAHMAcwA=")].Value = notify.IsPass;
            cmd.Parameters.Add(new SqlParameter(Lookup.al("QABJAHMAVABvAHAA"), SqlDbType.Int));
            cmd.Parameters[Lookup.al("QABJAHMAVABvAHAA")].Value = notify.IsTop;
            return DatabaseHelper.TryExecute(cmd);
        }

        /// <summary>
        /// Passes only the id as an Int parameter and returns TryExecute's result.
        /// </summary>
        public bool Delete(int id)
        {
            SqlCommand cmd = new SqlCommand(Lookup.al(""));
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter(Lookup.al("QABpAGQA"), SqlDbType.Int));
            cmd.Parameters[Lookup.al("QABpAGQA")].Value = id;
            return DatabaseHelper.TryExecute(cmd);
        }
        /// <summary>
        /// A null row gives a default-constructed model. Otherwise each column is copied only when
        /// it is not DBNull, so null columns leave the model's defaults in place. A column missing
        /// from the row makes the DataRow indexer throw rather than be skipped.
        /// </summary>
        private Stat.Model.Notify GetNotifyFromDataRow(DataRow row)
        {
            Stat.Model.Notify model = new Stat.Model.Notify();

            if (row != null)
            {
                // The DBNull test must come first, because Convert.ToInt32 and Convert.ToDateTime
                // throw InvalidCastException on DBNull.Value.
                if (row[Lookup.al("SQBEAA==")] != DBNull.Value) model.ID =Convert.ToInt32(row[Lookup.al("SQBEAA==")]);
                if (row[Lookup.al("")] != DBNull.Value) model.title = row[Lookup.al("")].ToString();
                if (row[Lookup.al("QQB1AHQAaABvAHIA")] != DBNull.Value) model.Author = row[Lookup.al("QQB1AHQAaABvAHIA")].ToString();
                if (row[Lookup.al("YwBvAG4AdABlAG4AdAA=")] != DBNull.Value) model.content = row[Lookup.al("YwBvAG4AdABlAG4AdAA=")].ToString();
                if (row[Lookup.al("UwBvAHUAcgBjAGUA")] != DBNull.Value) model.Source = row[Lookup.al("UwBvAHUAcgBjAGUA")].ToString();
                if (row[Lookup.al("SQBzAFAAYQBzAHMA")] != DBNull.Value) model.IsPass =Convert.ToInt32(row[Lookup.al("SQBzAFAAYQBzAHMA")]);
                if (row[Lookup.al("SQBzAFQAbwBwAA==")] != DBNull.Value) model.IsTop =Convert.ToInt32(row[Lookup.al("SQBzAFQAbwBwAA==")]);
                // AddTime is read here, but neither Insert nor Update sends it.
                if (row[Lookup.al("QQBkAGQAVABpAG0AZQA=")] != DBNull.Value) model.AddTime = Convert.ToDateTime(row[Lookup.al("QQBkAGQAVABpAG0AZQA=")]);
            }
            return model;
        }

        /// <summary>
        /// A null table gives an empty list rather than null. Otherwise the list has one model per
        /// row, in row order.
        /// </summary>
        private List<Stat.Model.Notify> GetListFromDataTable(DataTable dt)
        {
            List<Stat.Model.Notify> resList = new List<Stat.Model.Notify>();
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    resList.Add(GetNotifyFromDataRow(dt.Rows[i]));
                }
            }
            return resList;
        }
        /// <summary>
        /// Builds a filter string from the non-default fields of notify and asks the paging helper
        /// for one page. pageInfo supplies SortType, PageSize and PageIndex, and it gets
        /// RecordCount back.
        /// </summary>
        public IList<Stat.Model.Notify> Get(Stat.Model.Notify notify,ref PageInfo pageInfo)
        {
            string sqlStrWhere = Lookup.al("MQA9ADEA");
            // A condition is appended only when its field is set. ID must be positive and title or
            // Author must be non-empty, so an all-default notify leaves the filter as its starting
            // fragment.
            if (notify.ID > 0) sqlStrWhere += Lookup.al("IABhAG4AZAAgAGkAZAA9AA==") + notify.ID;
            if (notify.title != null && notify.title.Length > 0) sqlStrWhere += Lookup.al("IABhAG4AZAAgAHQAaQB0AGwAZQAgAGwAaQBrAGUAIAAnACUA") + notify.title.Replace("'", "''") + Lookup.al("JQAnAA==");
            if (notify.Author != null && notify.Author.Length > 0) sqlStrWhere += Lookup.al("IABhAG4AZAAgAEEAdQB0AGgAbwByACAAbABpAGsAZQAgACcAJQA=") + notify.Author.Replace("'", "''") + Lookup.al("JQAnAA==");

            // IsPass and IsTop are appended only when non-zero, so a value of 0 can never be used
            // to filter. For example, IsPass = 1 and IsTop = 0 adds only the IsPass fragment
            // followed by "1".
            if (notify.IsPass != 0) sqlStrWhere +=Lookup.al("IABhAG4AZAAgAEkAcwBQAGEAcwBzAD0A") + notify.IsPass;
            if (notify.IsTop != 0) sqlStrWhere +=Lookup.al("IABhAG4AZAAgAEkAcwBUAG8AcAA9AA==") + notify.IsTop;
            int total = 0;
            // The helper fills total through its ref argument. It also receives
            // DatabaseHelper.OpenConnection for the query.
            IList<Stat.Model.Notify> list = GetListFromDataTable(JPageIndex.ProGetList.Get(Lookup.al(""), Lookup.al("KgA="), sqlStrWhere, Lookup.al("SQBkAA=="),
               pageInfo.SortType,
               pageInfo.PageSize, pageInfo.PageIndex, ref total, Lookup.al("UwB0AGEAdABfAFAAYQBnAGUASQBuAGQAZQB4AA=="), DatabaseHelper.OpenConnection));
            // Copies the total back into the caller's PageInfo. Because pageInfo is passed by ref,
            // the caller sees the new RecordCount.
            pageInfo.RecordCount = total;
            return list;
        }

        #endregion

        #region INotify 成员


        /// <summary>
        /// Returns a list even for a single id, so callers get an empty list when nothing matches.
        /// </summary>
        public IList<Stat.Model.Notify> Get(int id)
        {
            SqlCommand cmd = new SqlCommand(Lookup.al(""));
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter(Lookup.al("QABpAGQA"), SqlDbType.Int));
            cmd.Parameters[Lookup.al("QABpAGQA")].Value = id;
            return GetListFromDataTable(DatabaseHelper.GetDataTable(cmd));
        }

        /// <summary>
        /// Passes siteId and isPass as two Int parameters and maps every row returned.
        /// </summary>
        public IList<Stat.Model.Notify> GetByPass(int siteId, int isPass)
        {
            SqlCommand cmd = new SqlCommand(Lookup.al(""));
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter(Lookup.al("QABTAHUAbQA="), SqlDbType.Int));
            cmd.Parameters[Lookup.al("QABTAHUAbQA=")].Value = siteId;
            cmd.Parameters.Add(new SqlParameter(Lookup.al("QABJAHMAUABhAHMAcwA="), SqlDbType.Int));
            cmd.Parameters[Lookup.al("QABJAHMAUABhAHMAcwA=")].Value = isPass;
            return GetListFromDataTable(DatabaseHelper.GetDataTable(cmd));
        }

        /// <summary>
        /// Runs the procedure with no parameters and maps every row it returns.
        /// </summary>
        public IList<Stat.Model.Notify> GetAll()
        {
            SqlCommand cmd = new SqlCommand(Lookup.al(""));
            cmd.CommandType = CommandType.StoredProcedure;
            return GetListFromDataTable(DatabaseHelper.GetDataTable(cmd));
        }
        /// <summary>
        /// Passes siteId and isPass as Int parameters. The result is mapped into a list like the
        /// other reads, with no limit applied here.
        /// </summary>
        public IList<Stat.Model.Notify> GetTop1(int siteId, int isPass)
        {
            SqlCommand cmd = new SqlCommand(Lookup.al(""));
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter(Lookup.al("QABOAHUAbQA="), SqlDbType.Int));
            cmd.Parameters[Lookup.al("QABOAHUAbQA=")].Value = siteId;
            cmd.Parameters.Add(new SqlParameter(Lookup.al("QABJAHMAVABvAHAA"), SqlDbType.Int));
            cmd.Parameters[Lookup.al("QABJAHMAVABvAHAA")].Value = isPass;
            return GetListFromDataTable(DatabaseHelper.GetDataTable(cmd));
        }
        #endregion
    }
}
