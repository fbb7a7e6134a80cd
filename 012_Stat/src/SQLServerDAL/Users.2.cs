/*
 * Reads and writes user records in SQL Server for the IUsers contract. Most methods build a
 * SqlCommand for a stored procedure, attach typed parameters taken from a Stat.Model.Users object
 * or a scalar argument, and hand it to CommonDB, whose GetList yields a DataTable, Get an int and
 * RunProc a bool. The paged Get instead builds a text filter and passes it to
 * JPageIndex.ProGetList.Get along with the page settings in a PageInfo, then writes the total row
 * count back into that PageInfo. Returned rows become model objects through GetModel, either
 * singly or for a whole table through GetIListByDataTable. The class has no fields, so no state
 * carries over between calls.
 */
using j;
using Stat.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Ak4FONEk;
namespace Stat.SQLServerDAL
{
    /// <summary>
    /// With no fields, one instance can serve any number of calls; every method builds and sends
    /// its own command.
    /// </summary>
    internal class Users : Stat.IDAL.IUsers
    {
        public Users()
        {
        }

         /// <summary>
         /// Returns one page of users in model.UserGroup, narrowed by whichever of UserId,
         /// UserName, UserQQ and UserEmail are set. pModel supplies the sort type, page size and
         /// page index, and its RecordCount is overwritten with the total number of matches.
         /// </summary>
         public IList<Stat.Model.Users> Get(Stat.Model.Users model, ref Stat.Model.PageInfo pModel)
        {
            string tables = AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("UwB0AGEAdABfAFUAcwBlAHIAcwA=");
            string fields = AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("KgA=");
            // The group value is concatenated into the condition whatever it holds, so every
            // search is confined to a single group. The optional clauses below are appended to it.
            string condition = AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("VQBzAGUAcgBHAHIAbwB1AHAAPQA=") + model.UserGroup;
            // UserId is added only when it is positive; zero or a negative id means no id filter.
            if (model.UserId > 0)
                condition += AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("IABhAG4AZAAgACgAVQBzAGUAcgBJAGQAIAA9ACAA") + model.UserId + AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("JQAnAA==");
            // Text filters are skipped for null or empty values. Each single quote is doubled
            // before the value is spliced between the literal pieces, so the name O'Neil appears
            // as O''Neil in the condition text.
            if (model.UserName != null && model.UserName.Length > 0)
                condition += AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("IABhAG4AZAAgACgAVQBzAGUAcgBOAGEAbQBlACAAbABpAGsAZQAgACcAJQA=") + model.UserName.Replace("'", "''") + AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("JQAnAA==");
            // Each text filter is tested on its own, so any combination of name, QQ and email may
            // be present in the condition.
            if (model.UserQQ != null && model.UserQQ.Length > 0)
                condition += AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("IABvAHIAIABVAHMAZQByAFEAUQAgAGwAaQBrAGUAIAAnACUA") + model.UserQQ.Replace("'", "''") + AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("JQAnAA==");
            if (model.UserEmail != null && model.UserEmail.Length > 0)
                condition += AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("IABvAHIAIABVAHMAZQByAEUAbQBhAGkAbAAgAGwAaQBrAGUAIAAnACUA") + model.UserEmail.Replace("'", "''") + AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("JQAnACkA");

            // The paging call sorts on this column, in the direction given by pModel.SortType.
            string orderColumn = AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("VQBzAGUAcgBJAGQA");
            // Filled through ref by the paging call; if that call never assigns it, the page info
            // reports zero.
            int recordCount = 0;
            // Arguments go in the order tables, fields, condition, sort column, sort type, page
            // size, page index, count, then one more name string and the shared connection string
            // from CommonDB.
            DataTable dt = JPageIndex.ProGetList.Get(tables, fields, condition, orderColumn, pModel.SortType, pModel.PageSize, pModel.PageIndex, ref recordCount, AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("UwB0AGEAdABfAFAAYQBnAGUASQBuAGQAZQB4AA=="), CommonDB.ConnectionStrings);
            pModel.RecordCount = recordCount;

            // A null table yields an empty list rather than null.
            return GetIListByDataTable(dt);
        }

        /// <summary>
        /// The command declares a single output parameter and no inputs; the int handed back comes
        /// from CommonDB.Get.
        /// </summary>
        public int GetTotalitUser()
        {
            SqlCommand cmdParameters = new SqlCommand(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("UwB0AGEAdABfAFAAcgBvAF8AVQBzAGUAcgBTAHUAbQA="));
            cmdParameters.Parameters.Add(new SqlParameter(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QAB1AEMAbwB1AG4AdAA="), SqlDbType.Int));
            // The parameter is looked up again by the same string used when it was added, so both
            // strings must stay identical or the indexer finds no parameter.
            cmdParameters.Parameters[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QAB1AEMAbwB1AG4AdAA=")].Direction = ParameterDirection.Output;
            cmdParameters.CommandType = CommandType.StoredProcedure;
            return CommonDB.Get(cmdParameters);
        }

        /// <summary>
        /// Loads one user by id. When the table is null or empty the method returns null; if
        /// several rows arrive, only the first is mapped.
        /// </summary>
        public Stat.Model.Users GetUserInfo(int UserId)
        {
            SqlCommand cmdParameters = new SqlCommand(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("UwB0AGEAdABfAFAAcgBvAF8AVQBzAGUAcgA="));
            cmdParameters.CommandType = CommandType.StoredProcedure;
            cmdParameters.Parameters.Add(new SqlParameter(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QAB1AGkAZAA="), SqlDbType.Int));
            cmdParameters.Parameters[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QAB1AGkAZAA=")].Value = UserId;
            DataTable dt = CommonDB.GetList(cmdParameters);
            if (dt != null && dt.Rows.Count > 0)
            {
                return GetModel(dt.Rows[0]);
            }
            else
                return null;
        }

        /// <summary>
        /// Passes strkey unchanged as an NVarChar parameter and returns the DataTable as it comes,
        /// without mapping to models, so callers work with the procedure's columns directly.
        /// </summary>
        public DataTable GetList(string strkey)
        {
            SqlCommand cmdParameters = new SqlCommand(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("UwB0AGEAdABfAFUAcwBlAHIAcwBfAGsAZQB5AF8ARwBlAHQA"));
            cmdParameters.CommandType = CommandType.StoredProcedure;
            cmdParameters.Parameters.Add(new SqlParameter(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABrAGUAeQA="), SqlDbType.NVarChar));
            cmdParameters.Parameters[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABrAGUAeQA=")].Value = strkey;
            return CommonDB.GetList(cmdParameters);
        }

        /// <summary>
        /// Inserts a user from model. Name and password are sent as given, while power, email and
        /// QQ become empty strings when null. State and group go as TinyInt, so their int values
        /// must fit in 0 to 255.
        /// </summary>
        public bool Add(Stat.Model.Users model)
        {
            SqlCommand cmdParameters = new SqlCommand(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("UwB0AGEAdABfAFAAcgBvAF8AVQBzAGUAcgBfAEEAZABkAA=="));
            cmdParameters.CommandType = CommandType.StoredProcedure;
            cmdParameters.Parameters.Add(new SqlParameter(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAE4AYQBtAGUA"), SqlDbType.NVarChar));
            cmdParameters.Parameters[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAE4AYQBtAGUA")].Value = model.UserName;

            cmdParameters.Parameters.Add(new SqlParameter(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAFAAdwBkAA=="), SqlDbType.NVarChar));
            cmdParameters.Parameters[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAFAAdwBkAA==")].Value = model.UserPwd;

            cmdParameters.Parameters.Add(new SqlParameter(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAFMAdABhAHQAZQA="), SqlDbType.TinyInt));
            cmdParameters.Parameters[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAFMAdABhAHQAZQA=")].Value = model.UserState;

            cmdParameters.Parameters.Add(new SqlParameter(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAEcAcgBvAHUAcAA="), SqlDbType.TinyInt));
            cmdParameters.Parameters[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAEcAcgBvAHUAcAA=")].Value = model.UserGroup;

            cmdParameters.Parameters.Add(new SqlParameter(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAFAAbwB3AGUAcgA="), SqlDbType.NVarChar));
            // The conditional turns a null UserPower into an empty string, so the procedure
            // receives '' rather than null.
            cmdParameters.Parameters[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAFAAbwB3AGUAcgA=")].Value = (model.UserPower != null ? model.UserPower : "");

            cmdParameters.Parameters.Add(new SqlParameter(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAEUAbQBhAGkAbAA="), SqlDbType.NVarChar));
            cmdParameters.Parameters[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAEUAbQBhAGkAbAA=")].Value = (model.UserEmail != null ? model.UserEmail : "");

            cmdParameters.Parameters.Add(new SqlParameter(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAFEAUQA="), SqlDbType.NVarChar));
            cmdParameters.Parameters[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAFEAUQA=")].Value = (model.UserQQ != null ? model.UserQQ : "");


            return CommonDB.RunProc(cmdParameters);
        }

        /// <summary>
        /// Updates the user picked by UserId with password, state, email and QQ. Unlike Add, email
        /// and QQ are sent as they are, with no null-to-empty substitution, and name, group and
        /// power are not sent at all.
        /// </summary>
        public bool Edit(Stat.Model.Users model)
        {
            SqlCommand cmdParameters = new SqlCommand(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("UwB0AGEAdABfAFAAcgBvAF8AVQBzAGUAcgBfAEUAZABpAHQA"));
            cmdParameters.CommandType = CommandType.StoredProcedure;
            cmdParameters.Parameters.Add(new SqlParameter(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAEkAZAA="), SqlDbType.Int));
            cmdParameters.Parameters[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAEkAZAA=")].Value = model.UserId;

            cmdParameters.Parameters.Add(new SqlParameter(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAFAAdwBkAA=="), SqlDbType.NVarChar));
            cmdParameters.Parameters[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAFAAdwBkAA==")].Value = model.UserPwd;

            cmdParameters.Parameters.Add(new SqlParameter(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAFMAdABhAHQAZQA="), SqlDbType.TinyInt));
            cmdParameters.Parameters[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAFMAdABhAHQAZQA=")].Value = model.UserState;

            cmdParameters.Parameters.Add(new SqlParameter(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAEUAbQBhAGkAbAA="), SqlDbType.NVarChar));
            cmdParameters.Parameters[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAEUAbQBhAGkAbAA=")].Value = model.UserEmail;

            cmdParameters.Parameters.Add(new SqlParameter(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAFEAUQA="), SqlDbType.NVarChar));
            cmdParameters.Parameters[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAFEAUQA=")].Value = model.UserQQ;

            return CommonDB.RunProc(cmdParameters);
        }

        /// <summary>
        /// Changes a password keyed by UserName rather than UserId, so only those two properties of
        /// model need to be set.
        /// </summary>
        public bool EditPWD(Stat.Model.Users model)
        {
            SqlCommand cmdParameters = new SqlCommand(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("UwB0AGEAdABfAFAAcgBvAF8AVQBzAGUAcgBfAEUAZABpAHQAXwBQAFcARAA="));
            cmdParameters.CommandType = CommandType.StoredProcedure;
            cmdParameters.Parameters.Add(new SqlParameter(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAE4AYQBtAGUA"), SqlDbType.NVarChar));
            cmdParameters.Parameters[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAE4AYQBtAGUA")].Value = model.UserName;

            cmdParameters.Parameters.Add(new SqlParameter(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAFAAdwBkAA=="), SqlDbType.NVarChar));
            cmdParameters.Parameters[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAFAAdwBkAA==")].Value = model.UserPwd;

            return CommonDB.RunProc(cmdParameters);
        }

        /// <summary>
        /// UserId arrives as a string but is bound to an Int parameter, and the conversion happens
        /// when the command runs. The text "42" is sent as the number 42, so the string must hold
        /// an integer.
        /// </summary>
        public bool Delete(String UserId)
        {
            SqlCommand cmdParameters = new SqlCommand(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("UwB0AGEAdABfAFAAcgBvAF8AVQBzAGUAcgBfAEQAZQBsAGUAdABlAA=="));
            cmdParameters.CommandType = CommandType.StoredProcedure;
            cmdParameters.Parameters.Add(new SqlParameter(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAGkAZAA="), SqlDbType.Int));
            cmdParameters.Parameters[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAGkAZAA=")].Value = UserId;
            return CommonDB.RunProc(cmdParameters);
        }

       /// <summary>
       /// Named parameters of a stored procedure are bound by name, so adding the output before the
       /// input has no effect on matching. The int handed back comes from CommonDB.Get.
       /// </summary>
       public int CheckUserName(string UserName)
        {
            SqlCommand cmdParameters = new SqlCommand(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("UwB0AGEAdABfAFAAcgBvAF8AQwBoAGUAYwBrAFUAcwBlAHIATgBhAG0AZQA="));
            cmdParameters.CommandType = CommandType.StoredProcedure;
            cmdParameters.Parameters.Add(new SqlParameter(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QAB1AEMAbwB1AG4AdAA="), SqlDbType.Int));
            cmdParameters.Parameters[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QAB1AEMAbwB1AG4AdAA=")].Direction = ParameterDirection.Output;
            cmdParameters.Parameters.Add(new SqlParameter(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAE4AYQBtAGUA"), SqlDbType.NVarChar));
            cmdParameters.Parameters[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAE4AYQBtAGUA")].Value = UserName;
            return CommonDB.Get(cmdParameters);
        }

        /// <summary>
        /// Looks up one user by name. Like GetUserInfo, it maps only the first row and returns null
        /// when nothing comes back, so callers must check for null before using the result.
        /// </summary>
        public Stat.Model.Users Get(string UserName)
        {
            SqlCommand cmdParameters = new SqlCommand(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("UwB0AGEAdABfAEcAZQB0AFUAcwBlAHIAXwB1AE4AYQBtAGUA"));
            cmdParameters.CommandType = CommandType.StoredProcedure;
            cmdParameters.Parameters.Add(new SqlParameter(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAE4AYQBtAGUA"), SqlDbType.NVarChar));
            cmdParameters.Parameters[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAE4AYQBtAGUA")].Value = UserName;

            DataTable dt = CommonDB.GetList(cmdParameters);
            if (dt != null && dt.Rows.Count > 0)
            {
                return GetModel(dt.Rows[0]);
            }
            else
                return null;
        }

        /// <summary>
        /// Writes UserPower for UserId. Here the parameter returned by Parameters.Add is given its
        /// value in the same statement. Power is typed NText, not the NVarChar used in Add, and a
        /// null UserPower is passed through unchanged.
        /// </summary>
        public bool EditPower(Stat.Model.Users model)
        {
            SqlCommand cmdParameters = new SqlCommand(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("UwB0AGEAdABfAFUAcwBlAHIAXwBFAGQAaQB0AF8AVQBzAGUAcgBQAG8AdwBlAHIA"));
            cmdParameters.CommandType = CommandType.StoredProcedure;
            cmdParameters.Parameters.Add(new SqlParameter(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAGkAZAA="), SqlDbType.Int)).Value = model.UserId;
            cmdParameters.Parameters.Add(new SqlParameter(AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QABVAHMAZQByAFAAbwB3AGUAcgA="), SqlDbType.NText)).Value = model.UserPower;
            return CommonDB.RunProc(cmdParameters);
        }

		
/// <summary>
        /// 对象实体绑定数据
/// </summary>
       private Stat.Model.Users GetModel(DataRow row)
        {
            // A new model is returned even for a null row, so callers always get an object, with
            // default property values where nothing was copied. A column is copied only when it is
            // not DBNull. Indexing by column name throws if the row's table lacks that column, so
            // every row passed in must carry all the columns read here.
            Stat.Model.Users model = new Stat.Model.Users();
        
            if (row != null)
            {
				// Integer columns go through Convert.ToInt32, so an int or tinyint column value
				// both map to the model's int.
				if (row[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("VQBzAGUAcgBJAGQA")] != DBNull.Value)
                    model.UserId = Convert.ToInt32(row[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("VQBzAGUAcgBJAGQA")]);
                if (row[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("VQBzAGUAcgBOAGEAbQBlAA==")] != DBNull.Value)
                    model.UserName = row[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("VQBzAGUAcgBOAGEAbQBlAA==")].ToString();
                if (row[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("VQBzAGUAcgBQAHcAZAA=")] != DBNull.Value)
                    model.UserPwd = row[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("VQBzAGUAcgBQAHcAZAA=")].ToString();
                if (row[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("VQBzAGUAcgBQAG8AdwBlAHIA")] != DBNull.Value)
                    model.UserPower = row[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("VQBzAGUAcgBQAG8AdwBlAHIA")].ToString();
                if (row[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("VQBzAGUAcgBFAG0AYQBpAGwA")] != DBNull.Value)
                    model.UserEmail = row[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("VQBzAGUAcgBFAG0AYQBpAGwA")].ToString();
                if (row[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("VQBzAGUAcgBTAHQAYQB0AGUA")] != DBNull.Value)
                    model.UserState = Convert.ToInt32(row[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("VQBzAGUAcgBTAHQAYQB0AGUA")]);
                if (row[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("VQBzAGUAcgBHAHIAbwB1AHAA")] != DBNull.Value)
                    model.UserGroup = Convert.ToInt32(row[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("VQBzAGUAcgBHAHIAbwB1AHAA")]);
                if (row[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("VQBzAGUAcgBRAFEA")] != DBNull.Value)
                    model.UserQQ = row[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("VQBzAGUAcgBRAFEA")].ToString();
                if (row[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("VQBzAGUAcgBFAG0AYQBpAGwA")] != DBNull.Value)
                    model.UserEmail = row[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("VQBzAGUAcgBFAG0AYQBpAGwA")].ToString();
                 // AddTime is only read here; no write method in this class sends it.
                 if (row[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QQBkAGQAVABpAG0AZQA=")] != DBNull.Value)
                    model.AddTime = Convert.ToDateTime(row[AAyrfOXVnxhUlBMPGlmS4MAdkp8r.AGpHfY1j1Wf("QQBkAGQAVABpAG0AZQA=")]);
            }
            return model;
        }

       /// <summary>
       /// 对象实体绑定数据
       /// </summary>
       private System.Collections.Generic.IList<Stat.Model.Users> GetIListByDataTable(DataTable dt)
       {
           // The list always starts empty and is returned even when dt is null, so callers never
           // receive null.
           System.Collections.Generic.List<Stat.Model.Users> modelList = new System.Collections.Generic.List<Stat.Model.Users>();
           if (dt != null)
           {

               // Rows are mapped in table order, one model per row, each through GetModel.
               for (int n = 0; n < dt.Rows.Count; n++)
               {
                   modelList.Add(GetModel(dt.Rows[n]));
               }
           }
           return modelList;
       }
        }
    }
