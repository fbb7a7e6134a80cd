/*
 * Maps friend-link records between Stat.Model.FriendLink objects and SQL Server stored procedures,
 * all on the master connection. Writes go through SetParmeters, which fills the ten-entry array
 * from GetParmeters, and report success as a positive affected-row count. Each read runs a
 * procedure through SqlHelper.ExecuteReader and hands the reader to GetList, which advances it row
 * by row while GetModel copies the current row into a new model. Both filtered top-N loads share
 * SetParmetersForLoad, so they send the same five parameters.
 */
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Stat.DBUtility;
using Stat.Model;
using System.Collections.Generic;

namespace Stat.SQLServerDAL
{
    /// <summary>
    /// Holds no instance fields; every call builds its own parameter objects.
    /// </summary>
    class FriendLink : Stat.IDAL.IFriendLink
    {
        /// <summary>
        /// These names must match the parameters the stored procedures declare, because
        /// stored-procedure parameters bind by name rather than by position.
        /// </summary>
        private const string PARM_LINKNAME = "@LinkName";
        private const string PARM_LINKIMG_PATH = "@LinkImgPath";
        private const string PARM_LINKURL = "@LinkURL";
        private const string PARM_LINKINFO = "@LinkInfo";
        private const string PARM_ORDERNUM = "@OrderNum";
        private const string PARM_STATE = "@State";
        private const string PARM_STYLE = "@Style";
        private const string PARM_CTYPE = "@cType";
        private const string PARM_POSITION = "@Position";
        private const string PARM_ID = "@ID";
        private const string PARM_NUM = "@num";

        /// <summary>
        /// Copies the reader's current row, so the caller must already have positioned it with
        /// Read; a null reader yields a model with all default values instead of an exception.
        /// </summary>
        private Stat.Model.FriendLink GetModel(IDataReader rdr)
        {
            Stat.Model.FriendLink model = new Stat.Model.FriendLink();

            if (rdr != null)
            {
                model.id = SqlHelper.GetInt(rdr,"ID");
                model.LinkName = SqlHelper.GetString(rdr,"LinkName");
                model.LinkURL = SqlHelper.GetString(rdr,"LinkURL");
                model.LinkInfo =SqlHelper.GetString(rdr,"LinkInfo");
                model.State =SqlHelper.GetInt(rdr,"State");
                model.Style = SqlHelper.GetInt(rdr,"Style");
                model.cType =SqlHelper.GetInt(rdr,"cType");
                model.OrderNum = SqlHelper.GetInt(rdr,"OrderNum");
                model.Position =SqlHelper.GetInt(rdr,"Position");
                model.LinkImgPath =SqlHelper.GetString(rdr,"LinkImgPath");
            }
            return model;
        }

        /// <summary>
        /// Each successful Read adds one model, so an empty result set gives an empty list rather
        /// than null; the reader is forward-only and is fully consumed here.
        /// </summary>
        private List<Stat.Model.FriendLink> GetList(IDataReader rdr)
        {
            List<Stat.Model.FriendLink> list = new List<Stat.Model.FriendLink>();

            while (rdr.Read())
            {
                list.Add(GetModel(rdr));
            }

            return list;
        }
        public bool Insert(Stat.Model.FriendLink model)
        {
            SqlParameter[] parms = SetParmeters(model);
            int result = SqlHelper.ExecuteNonQuery(
                SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_FriendLinkInsert", parms);
            return result > 0;
        }
        /// <summary>
        /// Sends exactly the same parameter set as Insert, so any change to SetParmeters affects
        /// both operations.
        /// </summary>
        public bool Update(Stat.Model.FriendLink model)
        {
            SqlParameter[] parms = SetParmeters(model);
            int result = SqlHelper.ExecuteNonQuery(
                SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_FriendLinkUpdate", parms);
            return result > 0;
        }
        /// <summary>
        /// Deletes by key alone and returns true when at least one row was affected.
        /// </summary>
        public bool Delete(int id)
        {
            SqlParameter parameter = new SqlParameter(PARM_ID, SqlDbType.Int);
            parameter.Value = id;
            int result = SqlHelper.ExecuteNonQuery(
                SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_FriendLinkDelete", parameter);

            return result > 0;
        }
        /// <summary>
        /// Row order is whatever the procedure returns.
        /// </summary>
        public  IList<Stat.Model.FriendLink> Get()
        {
            return GetList(SqlHelper.ExecuteReader(
                SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_FriendLinkLoadAll"));
        }

        /// <summary>
        /// Returns a list rather than one model, so an unknown id gives an empty list and callers
        /// must handle zero rows.
        /// </summary>
        public  IList<Stat.Model.FriendLink> Get(int id)
        {
            SqlParameter parameter = new SqlParameter(PARM_ID, SqlDbType.Int);
            parameter.Value = id;
            
           return GetList(SqlHelper.ExecuteReader(SqlHelper.ConnectionStringMaster, 
               CommandType.StoredProcedure, "Stat_FriendLinkLoadById", parameter));
        }

        /// <summary>
        /// Gets the List of struct Item by cType
        /// </summary>
        /// <param name="cType">The cType</param>
        /// <returns>the list of struct</returns>
        public  IList<Stat.Model.FriendLink> GetcType(int cType)
        {
            // Filters only by @cType and maps rows through the same GetList path.
            SqlParameter parameter = new SqlParameter(PARM_CTYPE, SqlDbType.Int);
            parameter.Value = cType;
            return  GetList(SqlHelper.ExecuteReader(SqlHelper.ConnectionStringMaster,
                CommandType.StoredProcedure, "Stat_FriendLinkLoadByCType", parameter));
        }

        /// <summary>
        /// Get the friendlink by num,state,style,cType
        /// </summary>
        /// <param name="num">The num</param>
        /// <param name="state">The state</param>
        /// <param name="style">The style</param>
        /// <param name="cType">The cType</param>
        public IList<Stat.Model.FriendLink> Get( int num, int state, int style, int cType)
        {
        
            // Passes 0 as Position so this overload can share SetParmetersForLoad with the
            // five-argument one, while calling the procedure whose name has no Position part.
            SqlParameter[] parms = SetParmetersForLoad(num, state, style, cType, 0);
            return GetList(SqlHelper.ExecuteReader(SqlHelper.ConnectionStringMaster,
                CommandType.StoredProcedure, "Stat_FriendLinkLoadByTopStyleStateCType", parms));
        }

        /// <summary>
        /// Same as the four-argument load, but it sends the caller's Position and calls the
        /// procedure whose name includes Position.
        /// </summary>
        public IList<Stat.Model.FriendLink> Get(int num,int state, int style, int cType,int Position)
        {
            SqlParameter[] parms = SetParmetersForLoad(num, state, style, cType, Position);
            return GetList(SqlHelper.ExecuteReader(SqlHelper.ConnectionStringMaster,
                CommandType.StoredProcedure, "Stat_FriendLinkLoadByTopPositionStyleStateCType", parms));
        }


        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="model">The model.</param>
        private static SqlParameter[] SetParmeters(Stat.Model.FriendLink model)
        {
            // Slots are filled by index, so this order must stay in step with the array from
            // GetParmeters: index 0 is @LinkName and index 9 is @ID.
            SqlParameter[] parms = GetParmeters();

            parms[0].Value = model.LinkName;
            parms[1].Value = model.LinkImgPath;
            parms[2].Value =model.LinkURL;
            parms[3].Value = model.LinkInfo;
            parms[4].Value = model.OrderNum;
            parms[5].Value = model.State;
            parms[6].Value = model.Style;
            parms[7].Value = model.cType;
            parms[8].Value = model.Position;
            parms[9].Value = model.id;

            return parms;
        }

        /// <summary>
        /// 获取参数列表
        /// </summary>
        private static SqlParameter[] GetParmeters()
        {
            // A fresh array is built on every call, because a SqlParameter can belong to only one
            // command's parameter collection at a time.
            SqlParameter[] parms = new SqlParameter[]{
                new SqlParameter(PARM_LINKNAME, SqlDbType.NVarChar),
                                                            new SqlParameter(PARM_LINKIMG_PATH, SqlDbType.NVarChar),
                                                            new SqlParameter(PARM_LINKURL, SqlDbType.NVarChar),
                                                            new SqlParameter(PARM_LINKINFO, SqlDbType.NVarChar),
                                                            new SqlParameter(PARM_ORDERNUM, SqlDbType.Int),
                                                            new SqlParameter(PARM_STATE, SqlDbType.Int),
                                                            new SqlParameter(PARM_STYLE, SqlDbType.Int),
                                                            new SqlParameter(PARM_CTYPE, SqlDbType.Int),
                                                            new SqlParameter(PARM_POSITION, SqlDbType.Int),
                                                            new SqlParameter(PARM_ID, SqlDbType.Int)
            };
            return parms;
        }

        /// <summary>
        /// The array order (num, style, state, cType, Position) differs from the argument order;
        /// the values below are assigned by matching index and bound by name, so a reordering must
        /// change both places together.
        /// </summary>
        private static SqlParameter[] SetParmetersForLoad(int num, int state, int style, int cType, int Position)
        {
            SqlParameter[] parms =
                new SqlParameter[]{
                                                            new SqlParameter(PARM_NUM, SqlDbType.Int),
                                                            new SqlParameter(PARM_STYLE, SqlDbType.Int),
                                                            new SqlParameter(PARM_STATE, SqlDbType.Int),
                                                            new SqlParameter(PARM_CTYPE, SqlDbType.Int),
                                                            new SqlParameter(PARM_POSITION, SqlDbType.Int)
                };
            parms[0].Value = num;
            parms[1].Value = style;
            parms[2].Value = state;
            parms[3].Value = cType;
            parms[4].Value = Position;

            return parms;
        }
    }
}
