/*
 * Stores mail settings through stored procedures on the master connection. Insert and Update share
 * one seven-parameter array, built by GetSqlParmeter and filled by SetSqlParmeter, and return true
 * when at least one row was affected. Reads load a DataTable and pass each row to GetModel, which
 * copies only the non-null columns into a new model.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Stat.DBUtility;
using Stat.Model;

namespace Stat.SQLServerDAL
{
    class Stmp : Stat.IDAL.IStmp
    {
        /// <summary>
        /// Names must match the parameters the stored procedures declare, since binding is by name.
        /// </summary>
        private const string PARM_ID = "@ID";
        private const string PARM_MAIL_NAME = "@MailName";
        private const string PARM_MAIL_PASS = "@MailPass";
        private const string PARM_MAIL_STMP = "@MailSmtp";
        private const string PARM_MAIL_CONTENT = "@MailContent";
        private const string PARM_STATE = "@State";
        private const string PARM_EXPANSION = "@expansion";

        public bool Insert(Stat.Model.Stmp model)
        {
            SqlParameter[] parms = SetSqlParmeter(model);

            int result = SqlHelper.ExecuteNonQuery(
                SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_StmpInsert", parms);

            return result > 0;
        }

        /// <summary>
        /// Sends the same parameters as Insert, ID included; only the procedure name differs.
        /// </summary>
        public bool Update(Stat.Model.Stmp model)
        {
            SqlParameter[] parms = SetSqlParmeter(model);

            int result = SqlHelper.ExecuteNonQuery(
                SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_StmpUpdate", parms);

            return result > 0;
        }

        public bool Delete(int id)
        {
            SqlParameter parameter = new SqlParameter(PARM_ID, SqlDbType.Int);
            parameter.Value = id;

            int result = SqlHelper.ExecuteNonQuery(
                SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_StmpDelete", parameter);

            return result > 0;
        }

        /// <summary>
        /// Returns a list, so an unknown id yields an empty one.
        /// </summary>
        public IList<Stat.Model.Stmp> Get(int id)
        {
            SqlParameter parameter = new SqlParameter(PARM_ID, SqlDbType.Int);
            parameter.Value = id;

            return GetList(SqlHelper.ExecuteDataTable(
                SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_StmpLoadById", parameter));
        }

        public IList<Stat.Model.Stmp> Get()
        {
            return GetList(SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_StmpLoadAll"));
        }

        /// <summary>
        /// Columns are indexed by name with no Contains check, so the table must have all six
        /// columns even when their values are null, or the DataRow indexer throws
        /// ArgumentException; a null row gives a default model.
        /// </summary>
        private Stat.Model.Stmp GetModel(DataRow row)
        {
            Stat.Model.Stmp model = new Stat.Model.Stmp();

            if (row != null)
            {
                if (row["ID"] != DBNull.Value)
                {
                    model.ID = Convert.ToInt32(row["ID"]);
                }
                if (row["MailName"] != DBNull.Value)
                {
                    model.MailName = row["MailName"].ToString();
                }
                if (row["MailPass"] != DBNull.Value)
                {
                    model.MailPass = row["MailPass"].ToString();
                }
                if (row["MailSmtp"] != DBNull.Value)
                {
                    model.MailSmtp = row["MailSmtp"].ToString();
                }
                if (row["MailContent"] != DBNull.Value)
                {
                    model.MailContent = row["MailContent"].ToString();
                }
                if (row["State"] != DBNull.Value)
                {
                    model.State = Convert.ToInt32(row["State"]);
                }
            }
            return model;
        }

        /// <summary>
        /// A null table gives an empty list.
        /// </summary>
        private IList<Stat.Model.Stmp> GetList(DataTable table)
        {
            List<Stat.Model.Stmp> list = new List<Stat.Model.Stmp>();
            if (table != null)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    list.Add(GetModel(table.Rows[i]));
                }
            }
            return list;
        }

        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="model">The model.</param>
        private static SqlParameter[] SetSqlParmeter(Stat.Model.Stmp model)
        {
            SqlParameter[] parms = GetSqlParmeter();

            // Index order must match GetSqlParmeter, from @ID at 0 to @expansion at 6.
            parms[0].Value = model.ID;
            parms[1].Value = model.MailName;
            parms[2].Value = model.MailPass;
            parms[3].Value = model.MailSmtp;
            parms[4].Value = model.MailContent;
            parms[5].Value = model.State;
            // expansion is not read from the model; this fixed value is sent on every call.
            parms[6].Value = "";

            return parms;
        }

        /// <summary>
        /// 获取参数列表
        /// </summary>
        private static SqlParameter[] GetSqlParmeter()
        {
            // A fresh array on each call keeps parameter objects from being shared between
            // commands.
            SqlParameter[] parms = new SqlParameter[]{
                new SqlParameter(PARM_ID, SqlDbType.Int),
                new SqlParameter(PARM_MAIL_NAME, SqlDbType.NVarChar),
                new SqlParameter(PARM_MAIL_PASS, SqlDbType.NVarChar),
                new SqlParameter(PARM_MAIL_STMP, SqlDbType.NVarChar),
                new SqlParameter(PARM_MAIL_CONTENT, SqlDbType.NVarChar),
                new SqlParameter(PARM_STATE, SqlDbType.Int),
                new SqlParameter(PARM_EXPANSION, SqlDbType.NVarChar),
            };
            return parms;
        }
    }
}
