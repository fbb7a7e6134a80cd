/*
 * Saves, edits, deletes and loads settings records through stored procedures, and counts active
 * sites, addresses and keywords since a given time. Insert and Update send the scalar settings as
 * typed parameters. They also write IpTaskMode, an IsUserPwdMD5 flag, Deferred and SystemMD5 into
 * Expansion, each followed by the same separator. LoadFromDataRow splits that column on the
 * separator and reads the first four parts by position, so the write and read order must change
 * together. Every read goes through LoadListFromSql, and every command runs through SQLHelper.
 */
using System;
using Stat.DataAccess;
using SQLHelper = DataAccess.SqlHelper;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using Stat.Model;
using System.Collections.Generic;
namespace Stat.DataAccess {
    /// <summary>
    /// Implements Stat.IDAL.ISystems. It holds no per-instance state; the only field is static.
    /// </summary>
    class SystemRepository : Stat.IDAL.ISystems {
        /// <summary>
        /// Static, so every instance shares it. Only a lookup by SysMD5 that returns at least one
        /// row sets it.
        /// </summary>
        private static int lastSystemId;
        private static int LastSystemId {
            get => lastSystemId;
            set => lastSystemId = value;
        }

        public bool Insert(Stat.Model.System model) {
            // Raises Deferred to at least 1000 before saving, so 500 is stored as 1000 while 2500
            // stays 2500. The caller's model is changed too.
            model.Deferred = model.Deferred < 1000 ? 1000 : model.Deferred;
            SqlCommand cmd = new SqlCommand(StringDecoder.Decoder.Decode("UwB0AGEAdABfAFMAeQBzAHQAZQBtAF8AQQBkAGQA"));
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABXAGUAYgBOAGEAbQBlAA=="), SqlDbType.NVarChar)).Value = model.WebName;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABXAGUAYgBVAHIAbAA="), SqlDbType.NVarChar)).Value = model.WebUrl;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABXAGUAYgBMAG8AZwBvAA=="), SqlDbType.NVarChar)).Value = model.WebLogo;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABXAGUAYgBGAG8AbwB0AA=="), SqlDbType.NVarChar)).Value = model.WebFoot;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABJAHMAUgBlAGcA"), SqlDbType.Int)).Value = model.IsReg;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABJAHMAVQBzAGUA"), SqlDbType.Int)).Value = model.IsUse;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABTAHQAYQB0AA=="), SqlDbType.NVarChar)).Value = model.Stat;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABXAGUAYgBDAG8AcAB5AA=="), SqlDbType.NVarChar)).Value = model.WebCopy;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABTAGgAbwB3AEkARAA="), SqlDbType.Int)).Value = model.ShowID;
            // Replaces whatever Expansion already holds, so the caller's model keeps the packed
            // text after the call. The order IpTaskMode, flag, Deferred must match Param[0] to
            // Param[2] in LoadFromDataRow.
            model.Expansion = model.IpTaskMode + StringDecoder.Decoder.Decode("FiA=") + (model.IsUserPwdMD5 ? StringDecoder.Decoder.Decode("MQAWIA==") : StringDecoder.Decoder.Decode("MAAWIA==")) + model.Deferred + StringDecoder.Decoder.Decode("FiA=");
            // SystemMD5 becomes the fourth part, read back as Param[3].
            model.Expansion = model.Expansion + model.SystemMD5 + StringDecoder.Decoder.Decode("FiA=");
            // Added by name and type rather than through a SqlParameter object. The value is the
            // full packed text built above.
            cmd.Parameters.Add(StringDecoder.Decoder.Decode("QABlAHgAcABhAG4AcwBpAG8AbgA="), SqlDbType.NText).Value = model.Expansion;
            // Returns the bool from SQLHelper.TryExecute for this command.
            return SQLHelper.TryExecute(cmd);
        }

        public bool Update(Stat.Model.System model) {
            // Unlike Insert, Deferred is sent as given, without the 1000 minimum. ID selects the
            // record to change.
            SqlCommand cmd = new SqlCommand(StringDecoder.Decoder.Decode("UwB0AGEAdABfAFMAeQBzAHQAZQBtAF8ARQBkAGkAdAA="));
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABJAEQA"), SqlDbType.Int)).Value = model.ID;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABXAGUAYgBOAGEAbQBlAA=="), SqlDbType.NVarChar)).Value = model.WebName;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABXAGUAYgBVAHIAbAA="), SqlDbType.NVarChar)).Value = model.WebUrl;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABXAGUAYgBMAG8AZwBvAA=="), SqlDbType.NVarChar)).Value = model.WebLogo;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABXAGUAYgBGAG8AbwB0AA=="), SqlDbType.NVarChar)).Value = model.WebFoot;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABJAHMAUgBlAGcA"), SqlDbType.Int)).Value = model.IsReg;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABJAHMAVQBzAGUA"), SqlDbType.Int)).Value = model.IsUse;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABTAHQAYQB0AA=="), SqlDbType.NVarChar)).Value = model.Stat;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABXAGUAYgBDAG8AcAB5AA=="), SqlDbType.NVarChar)).Value = model.WebCopy;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABTAGgAbwB3AEkARAA="), SqlDbType.Int)).Value = model.ShowID;
            // Same packing as Insert, replacing the model's current Expansion. On a model loaded
            // by LoadFromDataRow, the stored text plus the appended suffix is discarded here.
            model.Expansion = model.IpTaskMode + StringDecoder.Decoder.Decode("FiA=") + (model.IsUserPwdMD5 ? StringDecoder.Decoder.Decode("MQAWIA==") : StringDecoder.Decoder.Decode("MAAWIA==")) + model.Deferred + StringDecoder.Decoder.Decode("FiA=");
            model.Expansion = model.Expansion + model.SystemMD5 + StringDecoder.Decoder.Decode("FiA=");
            cmd.Parameters.Add(StringDecoder.Decoder.Decode("QABlAHgAcABhAG4AcwBpAG8AbgA="), SqlDbType.NText).Value = model.Expansion;
            return SQLHelper.TryExecute(cmd);
        }

        public bool Delete(int ID) {
            SqlCommand cmd = new SqlCommand(StringDecoder.Decoder.Decode("UwB0AGEAdABfAFMAeQBzAHQAZQBtAF8ARABlAGwAZQB0AGUA"));
            cmd.CommandType = CommandType.StoredProcedure;
            // The parameter is added with no value, then found again by the same name and given ID
            // on the next line.
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABpAGQA"), SqlDbType.Int));
            cmd.Parameters[StringDecoder.Decoder.Decode("QABpAGQA")].Value = ID;
            return SQLHelper.TryExecute(cmd);
        }

        public IList<Stat.Model.System> Get() {
            SqlCommand cmd = new SqlCommand(StringDecoder.Decoder.Decode("UwB0AGEAdABfAFMAeQBzAHQAZQBtAF8ARwBlAHQA"));
            cmd.CommandType = CommandType.StoredProcedure;
            // LoadListFromSql returns an empty list, never null, when the table has no rows or is
            // null.
            return LoadListFromSql(SQLHelper.ExecuteDataTable(cmd));
        }

        public IList<Stat.Model.System> Get(int ID) {
            // Returns a list even for a single ID. It is empty when nothing matches.
            SqlCommand cmd = new SqlCommand(StringDecoder.Decoder.Decode("UwB0AGEAdABfAFMAeQBzAHQAZQBtAF8ASQBEAF8ARwBlAHQA"));
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABpAGQA"), SqlDbType.Int)).Value = ID;
            return LoadListFromSql(SQLHelper.ExecuteDataTable(cmd));
        }

        public IList<Stat.Model.System> Get(string SysMD5) {
            // Rejects a missing key or one whose length is not exactly 16, without touching the
            // database. For example, "abc" gives null. Callers must therefore handle both null and
            // an empty list.
            if (SysMD5 == null || SysMD5.Length != 16) return null;
            SqlCommand cmd = new SqlCommand(StringDecoder.Decoder.Decode("UwB0AGEAdABfAFMAeQBzAHQAZQBtAF8AUwB5AHMATQBEADUAXwBHAGUAdAA="));
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABTAHkAcwBNAEQANQA="), SqlDbType.NVarChar)).Value = SysMD5;
            IList<Stat.Model.System> s = LoadListFromSql(SQLHelper.ExecuteDataTable(cmd));
            // Records only the first row's ID. An empty result leaves the earlier value in place.
            if (s != null && s.Count > 0) LastSystemId = s[0].ID;
            return s;
        }

        /// <summary>
        /// A null row yields a model with default values. Each column is copied only when it is not
        /// DBNull, so null columns keep the model's defaults.
        /// </summary>
        private Stat.Model.System LoadFromDataRow(DataRow dr) {
            Stat.Model.System model = new Stat.Model.System();

            if (dr != null) {

                if (dr[StringDecoder.Decoder.Decode("SQBEAA==")] != DBNull.Value)
                    model.ID = Convert.ToInt32(dr[StringDecoder.Decoder.Decode("SQBEAA==")]);
                if (dr[StringDecoder.Decoder.Decode("VwBlAGIATgBhAG0AZQA=")] != DBNull.Value)
                    model.WebName = dr[StringDecoder.Decoder.Decode("VwBlAGIATgBhAG0AZQA=")].ToString();
                if (dr[StringDecoder.Decoder.Decode("VwBlAGIAVQByAGwA")] != DBNull.Value)
                    model.WebUrl = dr[StringDecoder.Decoder.Decode("VwBlAGIAVQByAGwA")].ToString();
                if (dr[StringDecoder.Decoder.Decode("VwBlAGIATABvAGcAbwA=")] != DBNull.Value)
                    model.WebLogo = dr[StringDecoder.Decoder.Decode("VwBlAGIATABvAGcAbwA=")].ToString();
                if (dr[StringDecoder.Decoder.Decode("VwBlAGIARgBvAG8AdAA=")] != DBNull.Value)
                    model.WebFoot = dr[StringDecoder.Decoder.Decode("VwBlAGIARgBvAG8AdAA=")].ToString();
                if (dr[StringDecoder.Decoder.Decode("SQBzAFIAZQBnAA==")] != DBNull.Value)
                    model.IsReg = Convert.ToInt32(dr[StringDecoder.Decoder.Decode("SQBzAFIAZQBnAA==")]);
                if (dr[StringDecoder.Decoder.Decode("SQBzAFUAcwBlAA==")] != DBNull.Value)
                    model.IsUse = Convert.ToInt32(dr[StringDecoder.Decoder.Decode("SQBzAFUAcwBlAA==")]);
                if (dr[StringDecoder.Decoder.Decode("UwB0AGEAdAA=")] != DBNull.Value)
                    model.Stat = dr[StringDecoder.Decoder.Decode("UwB0AGEAdAA=")].ToString();
                if (dr[StringDecoder.Decoder.Decode("VwBlAGIAQwBvAHAAeQA=")] != DBNull.Value)
                    model.WebCopy = dr[StringDecoder.Decoder.Decode("VwBlAGIAQwBvAHAAeQA=")].ToString();
                if (dr[StringDecoder.Decoder.Decode("UwBoAG8AdwBJAEQA")] != DBNull.Value)
                    model.ShowID = Convert.ToInt32(dr[StringDecoder.Decoder.Decode("UwBoAG8AdwBJAEQA")]);
                // This column is optional. Tables without it leave Expansion, IpTaskMode,
                // IsUserPwdMD5, Deferred and SystemMD5 at their defaults.
                if (dr.Table.Columns.Contains(StringDecoder.Decoder.Decode("ZQB4AHAAYQBuAHMAaQBvAG4A")) && !Convert.IsDBNull(dr[StringDecoder.Decoder.Decode("ZQB4AHAAYQBuAHMAaQBvAG4A")])) {
                    model.Expansion = dr[StringDecoder.Decoder.Decode("ZQB4AHAAYQBuAHMAaQBvAG4A")].ToString();
                    // A fixed suffix is appended before splitting. Indexes 0 to 3 are then read,
                    // so the split must yield at least four parts or indexing throws.
                    model.Expansion += StringDecoder.Decoder.Decode("FiAWIBYgFiAWIBYgFiAWIBYgFiAWIBYgFiAWIBYgFiAWIBYgFiAWIBYgFiAWIA==");
                    string[] Param = model.Expansion.Split(new string[] { StringDecoder.Decoder.Decode("FiA=") }, StringSplitOptions.None);
                    // An empty part means 0. A part that is not numeric makes Convert.ToInt32
                    // throw.
                    model.IpTaskMode = Param[0] == "" ? 0 : Convert.ToInt32(Param[0]);
                    // True both when the part is empty and when it equals the decoded string. Any
                    // other text gives false.
                    model.IsUserPwdMD5 = (Param[1] == "" || Param[1] == StringDecoder.Decoder.Decode("MQA="));
                    // An empty part gives 3000, not the 1000 minimum that Insert enforces.
                    model.Deferred = Param[2] == "" ? 3000 : Convert.ToInt32(Param[2]);
                    // Taken as stored, with no length check, although Get(string) only accepts
                    // 16-character keys.
                    model.SystemMD5 = Param[3];
                }
            }
            return model;
        }

        /// <summary>
        /// Converts rows in table order, one model per row. A null table gives an empty list.
        /// </summary>
        private List<Stat.Model.System> LoadListFromSql(DataTable dt) {
            List<Stat.Model.System> modelList = new List<Stat.Model.System>();
            if (dt != null) {
                for (int n = 0; n < dt.Rows.Count; n++) {
                    modelList.Add(LoadFromDataRow(dt.Rows[n]));
                }
            }
            return modelList;
        }

        #region  
        public int Totali_Active_Website(DateTime Timer) {
            SqlCommand cmd = new SqlCommand(StringDecoder.Decoder.Decode("UwB0AGEAdABfAEEAYwB0AGkAdgBlAF8AVwBlAGIAcwBpAHQAZQA="));
            cmd.CommandType = CommandType.StoredProcedure;
            // The count comes back through this output parameter, added before the date input. The
            // int returned is whatever SQLHelper.ExecuteReturnInt yields for the command.
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABzAHUAbQA="), SqlDbType.Int)).Direction = ParameterDirection.Output;
            // Timer is the lower time bound passed to the procedure. The counting itself happens
            // in the database.
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABEAGEAdABhAHQAaQBtAGUA"), SqlDbType.DateTime)).Value = Timer;
            return SQLHelper.ExecuteReturnInt(cmd);
        }
        /// <summary>
        /// Same pattern as Totali_Active_Website: one output count and one date input, differing
        /// only in the procedure called.
        /// </summary>
        public int Totali_Active_IP(DateTime Timer) {
            SqlCommand cmd = new SqlCommand(StringDecoder.Decoder.Decode("UwB0AGEAdABfAEEAYwB0AGkAdgBlAF8ASQBQAA=="));
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABzAHUAbQA="), SqlDbType.Int)).Direction = ParameterDirection.Output;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABEAGEAdABhAHQAaQBtAGUA"), SqlDbType.DateTime)).Value = Timer;
            return SQLHelper.ExecuteReturnInt(cmd);
        }
        /// <summary>
        /// Same pattern again, for keywords. All three counts share the parameter names, so
        /// changing one procedure's signature means changing its call here.
        /// </summary>
        public int Totali_Active_Keyword(DateTime Timer) {
            SqlCommand cmd = new SqlCommand(StringDecoder.Decoder.Decode("UwB0AGEAdABfAEEAYwB0AGkAdgBlAF8AawBlAHkAdwBvAHIAZAA="));
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABzAHUAbQA="), SqlDbType.Int)).Direction = ParameterDirection.Output;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABEAGEAdABhAHQAaQBtAGUA"), SqlDbType.DateTime)).Value = Timer;
            return SQLHelper.ExecuteReturnInt(cmd);
        }
        #endregion
    }
}
