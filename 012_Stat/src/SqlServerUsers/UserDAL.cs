/*
 * Reads and writes user records through stored procedures on SQL Server, implementing IUsers. Each
 * method builds a SqlCommand whose procedure name and parameter names come from Lookup.al, fills
 * its parameters from the Users model or the arguments, and hands it to DatabaseHelper. Reads come
 * back as a DataTable and are turned into Users objects by DataRowToModel, or by DataTableToList
 * for many rows. Writes return the bool from TryExecute, and count queries return the integer that
 * ExecuteForIntOutput reads from an output parameter. The paged Get instead builds a filter
 * string, calls ProGetList.Get, and writes the record count back into the pager.
 */
namespace Stat.SqlServerUsers
{
    using StringResolver;
    using JPageIndex;
    using DataAccess;
    using Stat.IDAL;
    using Stat.Model;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    internal class UserDAL : IUsers
    {
        /// <summary>
        /// Builds the filter text from model.UserGroup, then adds a fragment for each optional
        /// field that is set, and passes it with the table, field list, key and pager settings to
        /// ProGetList.Get. For example, with UserId 0 and all string fields null, the filter is
        /// only the first fragment followed by the group value.
        /// </summary>
        public IList<Users> Get(Users model, ref PageInfo pager)
        {
            string tablename = Lookup.al("UwB0AGEAdABfAFUAcwBlAHIAcwA=");
            string createfields = Lookup.al("KgA=");
            string createWhereSql = Lookup.al("VQBzAGUAcgBHAHIAbwB1AHAAPQA=") + model.UserGroup;
            // A UserId of zero or less adds no fragment, so the filter does not restrict by id.
            if (model.UserId > 0)
            {
                createWhereSql = createWhereSql + Lookup.al("IABhAG4AZAAgACgAVQBzAGUAcgBJAGQAIAA9ACAA") + model.UserId + Lookup.al("JQAnAA==");
            }
            // A string field is used only when it is non-null and non-empty. Single quotes in it
            // are doubled before it goes into the text, so O'Brien is written as O''Brien.
            if ((model.UserName != null) && (model.UserName.Length > 0))
            {
                createWhereSql = createWhereSql + Lookup.al("") + model.UserName.Replace("'", "''") + Lookup.al("JQAnAA==");
            }
            if ((model.UserQQ != null) && (model.UserQQ.Length > 0))
            {
                createWhereSql = createWhereSql + Lookup.al("IABvAHIAIABVAHMAZQByAFEAUQAgAGwAaQBrAGUAIAAnACUA") + model.UserQQ.Replace("'", "''") + Lookup.al("JQAnAA==");
            }
            if ((model.UserEmail != null) && (model.UserEmail.Length > 0))
            {
                createWhereSql = createWhereSql + Lookup.al("IABvAHIAIABVAHMAZQByAEUAbQBhAGkAbAAgAGwAaQBrAGUAIAAnACUA") + model.UserEmail.Replace("'", "''") + Lookup.al("JQAnACkA");
            }
            string primaryKey = Lookup.al("VQBzAGUAcgBJAGQA");
            // Starts at 0 and is overwritten by ProGetList.Get through the ref argument.
            int recordCount = 0;
            DataTable table = ProGetList.Get(tablename, createfields, createWhereSql, primaryKey, pager.SortType, pager.PageSize, pager.PageIndex, ref recordCount, Lookup.al("UwB0AGEAdABfAFAAYQBnAGUASQBuAGQAZQB4AA=="), DatabaseHelper.OpenConnection);
            // Callers read the total number of matches from pager.RecordCount after this call,
            // since the method returns only the current page.
            pager.RecordCount = recordCount;
            // A null table gives an empty list, because DataTableToList never returns null.
            return this.DataTableToList(table);
        }

        /// <summary>
        /// Sends no inputs and a single Int output parameter. It returns the integer that
        /// ExecuteForIntOutput reads from that parameter after the procedure runs.
        /// </summary>
        public int GetTotalitUser()
        {
            SqlCommand cmdselect = new SqlCommand(Lookup.al("UwB0AGEAdABfAFAAcgBvAF8AVQBzAGUAcgBTAHUAbQA="));
            cmdselect.Parameters.Add(new SqlParameter(Lookup.al("QAB1AEMAbwB1AG4AdAA="), SqlDbType.Int));
            // The direction must be Output so that the procedure's value is copied back into the
            // parameter.
            cmdselect.Parameters[Lookup.al("QAB1AEMAbwB1AG4AdAA=")].Direction = ParameterDirection.Output;
            cmdselect.CommandType = CommandType.StoredProcedure;
            return DatabaseHelper.ExecuteForIntOutput(cmdselect);
        }
        /// <summary>
        /// Fetches by numeric id and builds the model from the first row only; any further rows are
        /// ignored. It returns null when the table is null or has no rows.
        /// </summary>
        public Users GetUserInfo(int UserId)
        {
            SqlCommand cmdselect = new SqlCommand(Lookup.al("UwB0AGEAdABfAFAAcgBvAF8AVQBzAGUAcgA="));
            cmdselect.CommandType = CommandType.StoredProcedure;
            cmdselect.Parameters.Add(new SqlParameter(Lookup.al("QAB1AGkAZAA="), SqlDbType.Int));
            cmdselect.Parameters[Lookup.al("QAB1AGkAZAA=")].Value = UserId;
            DataTable dt = DatabaseHelper.GetDataTable(cmdselect);
            if ((dt != null) && (dt.Rows.Count > 0))
            {
                return this.DataRowToModel(dt.Rows[0]);
            }
            return null;
        }
        /// <summary>
        /// Sends strWhere unchanged as a single NVarChar parameter. It returns the raw table
        /// without turning it into models.
        /// </summary>
        public DataTable GetList(string strWhere)
        {
            SqlCommand cmdselect = new SqlCommand(Lookup.al(""));
            cmdselect.CommandType = CommandType.StoredProcedure;
            cmdselect.Parameters.Add(new SqlParameter(Lookup.al("QABrAGUAeQA="), SqlDbType.NVarChar));
            cmdselect.Parameters[Lookup.al("QABrAGUAeQA=")].Value = strWhere;
            return DatabaseHelper.GetDataTable(cmdselect);
        }
        /// <summary>
        /// Sends seven parameters. Null UserPower, UserEmail and UserQQ become empty strings, while
        /// UserName and UserPwd are passed as given. The result is whatever TryExecute reports.
        /// </summary>
        public bool Add(Users model)
        {
            SqlCommand cmdadd = new SqlCommand(Lookup.al("UwB0AGEAdABfAFAAcgBvAF8AVQBzAGUAcgBfAEEAZABkAA=="));
            cmdadd.CommandType = CommandType.StoredProcedure;
            cmdadd.Parameters.Add(new SqlParameter(Lookup.al("QABVAHMAZQByAE4AYQBtAGUA"), SqlDbType.NVarChar));
            cmdadd.Parameters[Lookup.al("QABVAHMAZQByAE4AYQBtAGUA")].Value = model.UserName;
            cmdadd.Parameters.Add(new SqlParameter(Lookup.al("QABVAHMAZQByAFAAdwBkAA=="), SqlDbType.NVarChar));
            cmdadd.Parameters[Lookup.al("QABVAHMAZQByAFAAdwBkAA==")].Value = model.UserPwd;
            cmdadd.Parameters.Add(new SqlParameter(Lookup.al("QABVAHMAZQByAFMAdABhAHQAZQA="), SqlDbType.TinyInt));
            cmdadd.Parameters[Lookup.al("QABVAHMAZQByAFMAdABhAHQAZQA=")].Value = model.UserState;
            cmdadd.Parameters.Add(new SqlParameter(Lookup.al("QABVAHMAZQByAEcAcgBvAHUAcAA="), SqlDbType.TinyInt));
            cmdadd.Parameters[Lookup.al("QABVAHMAZQByAEcAcgBvAHUAcAA=")].Value = model.UserGroup;
            cmdadd.Parameters.Add(new SqlParameter(Lookup.al("QABVAHMAZQByAFAAbwB3AGUAcgA="), SqlDbType.NVarChar));
            cmdadd.Parameters[Lookup.al("QABVAHMAZQByAFAAbwB3AGUAcgA=")].Value = model.UserPower ?? "";
            cmdadd.Parameters.Add(new SqlParameter(Lookup.al("QABVAHMAZQByAEUAbQBhAGkAbAA="), SqlDbType.NVarChar));
            cmdadd.Parameters[Lookup.al("QABVAHMAZQByAEUAbQBhAGkAbAA=")].Value = model.UserEmail ?? "";
            cmdadd.Parameters.Add(new SqlParameter(Lookup.al("QABVAHMAZQByAFEAUQA="), SqlDbType.NVarChar));
            cmdadd.Parameters[Lookup.al("QABVAHMAZQByAFEAUQA=")].Value = model.UserQQ ?? "";
            return DatabaseHelper.TryExecute(cmdadd);
        }
        /// <summary>
        /// Identifies the row by UserId and sends the password, state, email and QQ. Name, group
        /// and power are not sent, and a null email or QQ is passed as it is, with no empty-string
        /// substitution as in Add.
        /// </summary>
        public bool Edit(Users model)
        {
            SqlCommand cmdedit = new SqlCommand(Lookup.al("UwB0AGEAdABfAFAAcgBvAF8AVQBzAGUAcgBfAEUAZABpAHQA"));
            cmdedit.CommandType = CommandType.StoredProcedure;
            cmdedit.Parameters.Add(new SqlParameter(Lookup.al("QABVAHMAZQByAEkAZAA="), SqlDbType.Int));
            cmdedit.Parameters[Lookup.al("QABVAHMAZQByAEkAZAA=")].Value = model.UserId;
            cmdedit.Parameters.Add(new SqlParameter(Lookup.al("QABVAHMAZQByAFAAdwBkAA=="), SqlDbType.NVarChar));
            cmdedit.Parameters[Lookup.al("QABVAHMAZQByAFAAdwBkAA==")].Value = model.UserPwd;
            cmdedit.Parameters.Add(new SqlParameter(Lookup.al("QABVAHMAZQByAFMAdABhAHQAZQA="), SqlDbType.TinyInt));
            cmdedit.Parameters[Lookup.al("QABVAHMAZQByAFMAdABhAHQAZQA=")].Value = model.UserState;
            cmdedit.Parameters.Add(new SqlParameter(Lookup.al("QABVAHMAZQByAEUAbQBhAGkAbAA="), SqlDbType.NVarChar));
            cmdedit.Parameters[Lookup.al("QABVAHMAZQByAEUAbQBhAGkAbAA=")].Value = model.UserEmail;
            cmdedit.Parameters.Add(new SqlParameter(Lookup.al("QABVAHMAZQByAFEAUQA="), SqlDbType.NVarChar));
            cmdedit.Parameters[Lookup.al("QABVAHMAZQByAFEAUQA=")].Value = model.UserQQ;
            return DatabaseHelper.TryExecute(cmdedit);
        }
        /// <summary>
        /// Identifies the user by UserName rather than UserId and sends only the name and the
        /// password.
        /// </summary>
        public bool EditPWD(Users model)
        {
            SqlCommand cmdedit = new SqlCommand(Lookup.al("UwB0AGEAdABfAFAAcgBvAF8AVQBzAGUAcgBfAEUAZABpAHQAXwBQAFcARAA="));
            cmdedit.CommandType = CommandType.StoredProcedure;
            cmdedit.Parameters.Add(new SqlParameter(Lookup.al("QABVAHMAZQByAE4AYQBtAGUA"), SqlDbType.NVarChar));
            cmdedit.Parameters[Lookup.al("QABVAHMAZQByAE4AYQBtAGUA")].Value = model.UserName;
            cmdedit.Parameters.Add(new SqlParameter(Lookup.al("QABVAHMAZQByAFAAdwBkAA=="), SqlDbType.NVarChar));
            cmdedit.Parameters[Lookup.al("QABVAHMAZQByAFAAdwBkAA==")].Value = model.UserPwd;
            return DatabaseHelper.TryExecute(cmdedit);
        }

        /// <summary>
        /// The id arrives as a string and is assigned directly to the Int-typed parameter's Value.
        /// </summary>
        public bool Delete(string UserId)
        {
            SqlCommand cmddel = new SqlCommand(Lookup.al("UwB0AGEAdABfAFAAcgBvAF8AVQBzAGUAcgBfAEQAZQBsAGUAdABlAA=="));
            cmddel.CommandType = CommandType.StoredProcedure;
            cmddel.Parameters.Add(new SqlParameter(Lookup.al("QABVAHMAZQByAGkAZAA="), SqlDbType.Int));
            cmddel.Parameters[Lookup.al("QABVAHMAZQByAGkAZAA=")].Value = UserId;
            return DatabaseHelper.TryExecute(cmddel);
        }
        /// <summary>
        /// Sends the name as input and returns the integer the procedure places in the Int output
        /// parameter.
        /// </summary>
        public int CheckUserName(string UserName)
        {
            SqlCommand cmdCheck = new SqlCommand(Lookup.al("UwB0AGEAdABfAFAAcgBvAF8AQwBoAGUAYwBrAFUAcwBlAHIATgBhAG0AZQA="));
            cmdCheck.CommandType = CommandType.StoredProcedure;
            cmdCheck.Parameters.Add(new SqlParameter(Lookup.al("QAB1AEMAbwB1AG4AdAA="), SqlDbType.Int));
            cmdCheck.Parameters[Lookup.al("QAB1AEMAbwB1AG4AdAA=")].Direction = ParameterDirection.Output;
            cmdCheck.Parameters.Add(new SqlParameter(Lookup.al("QABVAHMAZQByAE4AYQBtAGUA"), SqlDbType.NVarChar));
            cmdCheck.Parameters[Lookup.al("QABVAHMAZQByAE4AYQBtAGUA")].Value = UserName;
            return DatabaseHelper.ExecuteForIntOutput(cmdCheck);
        }

        /// <summary>
        /// Same lookup pattern as GetUserInfo but keyed by name. It returns the first row as a
        /// model, or null when there are no rows.
        /// </summary>
        public Users Get(string UserName)
        {
            SqlCommand cmdCheck = new SqlCommand(Lookup.al("UwB0AGEAdABfAEcAZQB0AFUAcwBlAHIAXwB1AE4AYQBtAGUA"));
            cmdCheck.CommandType = CommandType.StoredProcedure;
            cmdCheck.Parameters.Add(new SqlParameter(Lookup.al("QABVAHMAZQByAE4AYQBtAGUA"), SqlDbType.NVarChar));
            cmdCheck.Parameters[Lookup.al("QABVAHMAZQByAE4AYQBtAGUA")].Value = UserName;
            DataTable dt = DatabaseHelper.GetDataTable(cmdCheck);
            if ((dt != null) && (dt.Rows.Count > 0))
            {
                return this.DataRowToModel(dt.Rows[0]);
            }
            return null;
        }
        /// <summary>
        /// Uses the Add(...).Value shorthand to create and set each parameter in one statement.
        /// UserPower is sent as NText here, where Add sends it as NVarChar, and a null value is not
        /// replaced.
        /// </summary>
        public bool EditPower(Users model)
        {
            SqlCommand cmdedit = new SqlCommand(Lookup.al("UwB0AGEAdABfAFUAcwBlAHIAXwBFAGQAaQB0AF8AVQBzAGUAcgBQAG8AdwBlAHIA"));
            cmdedit.CommandType = CommandType.StoredProcedure;
            cmdedit.Parameters.Add(new SqlParameter(Lookup.al("QABVAHMAZQByAGkAZAA="), SqlDbType.Int)).Value = model.UserId;
            cmdedit.Parameters.Add(new SqlParameter(Lookup.al("QABVAHMAZQByAFAAbwB3AGUAcgA="), SqlDbType.NText)).Value = model.UserPower;
            return DatabaseHelper.TryExecute(cmdedit);
        }
        /// <summary>
        /// Copies each column only when it is not DBNull, so a missing value leaves the property at
        /// its default. A null row yields a new model with all defaults rather than null. Numbers
        /// go through Convert.ToInt32 and AddTime through Convert.ToDateTime.
        /// </summary>
        private Users DataRowToModel(DataRow row)
        {
            Users model = new Users();
            if (row != null)
            {
                if (row[Lookup.al("VQBzAGUAcgBJAGQA")] != DBNull.Value)
                {
                    model.UserId = Convert.ToInt32(row[Lookup.al("VQBzAGUAcgBJAGQA")]);
                }
                if (row[Lookup.al("VQBzAGUAcgBOAGEAbQBlAA==")] != DBNull.Value)
                {
                    model.UserName = row[Lookup.al("VQBzAGUAcgBOAGEAbQBlAA==")].ToString();
                }
                if (row[Lookup.al("VQBzAGUAcgBQAHcAZAA=")] != DBNull.Value)
                {
                    model.UserPwd = row[Lookup.al("VQBzAGUAcgBQAHcAZAA=")].ToString();
                }
                if (row[Lookup.al("VQBzAGUAcgBQAG8AdwBlAHIA")] != DBNull.Value)
                {
                    model.UserPower = row[Lookup.al("VQBzAGUAcgBQAG8AdwBlAHIA")].ToString();
                }
                if (row[Lookup.al("")] != DBNull.Value)
                {
                    model.UserEmail = row[Lookup.al("")].ToString();
                }
                if (row[Lookup.al("VQBzAGUAcgBTAHQAYQB0AGUA")] != DBNull.Value)
                {
                    // Kept as int on the model, although Add and Edit send it as TinyInt.
                    model.UserState = Convert.ToInt32(row[Lookup.al("VQBzAGUAcgBTAHQAYQB0AGUA")]);
                }
                if (row[Lookup.al("VQBzAGUAcgBHAHIAbwB1AHAA")] != DBNull.Value)
                {
                    model.UserGroup = Convert.ToInt32(row[Lookup.al("VQBzAGUAcgBHAHIAbwB1AHAA")]);
                }
                if (row[Lookup.al("VQBzAGUAcgBRAFEA")] != DBNull.Value)
                {
                    model.UserQQ = row[Lookup.al("VQBzAGUAcgBRAFEA")].ToString();
                }
                if (row[Lookup.al("")] != DBNull.Value)
                {
                    model.UserEmail = row[Lookup.al("")].ToString();
                }
                if (row[Lookup.al("QQBkAGQAVABpAG0AZQA=")] != DBNull.Value)
                {
                    model.AddTime = Convert.ToDateTime(row[Lookup.al("QQBkAGQAVABpAG0AZQA=")]);
                }
            }
            return model;
        }

        /// <summary>
        /// Produces one model per row, in table order. A null table gives an empty list.
        /// </summary>
        private IList<Users> DataTableToList(DataTable dt)
        {
            List<Users> modelList = new List<Users>();
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    modelList.Add(this.DataRowToModel(dt.Rows[i]));
                }
            }
            return modelList;
        }
    }
}
