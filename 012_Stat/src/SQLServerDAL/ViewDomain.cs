/*
 * Loads domain-level visit statistics for a site, either as aggregated StatItem rows or as the raw
 * per-click domain values of one day. Both public methods set TableName and Cells on the caller's
 * StatInfo before querying, so that object keeps those values afterwards. GetItem reads from the
 * gather database selected by GatherID through one stored procedure, using three parameters built
 * by SetParmeters.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Stat.Model;
using Stat.IDAL;
using Stat.DBUtility;
using Stat.SQLServerDAL.ViewItems;
namespace Stat.SQLServerDAL
{
	/// <summary>
	/// 域名访问
	/// </summary>
	internal class ViewDomain : IViewDomain
	{
        #region SQLParmName常量
        private const string PARM_WEBID = "@Webid";
        private const string PARM_CELLS = "@Cells";
        private const string PARM_T1 = "@t1";
        private const string PARM_T2 = "@t2";
        private const string PARM_Domain = "@Domain";
        private const string PARM_TABLENAME = "@TableName";
        #endregion
        public List<Model.StatItem> GetList(StatInfo model)
        {
            // Overwrites the caller's table and column settings before handing the model to
            // Common.GetViewItemData.
            model.TableName = "ViewDomain";
            model.Cells = "Domain,pvCount,ipCount,uvCount,nuvCount,timCount,otimCount,vYear,vMonth,vDay";
            DataTable table = Common.GetViewItemData(model);
            return StatItem.GetList(table, "Domain", 1);
        }
        public List<ViewItem_String> GetItem(StatInfo model)
        {
            // The per-day table name is built from StartTime's year, month and day as plain
            // integers with no zero padding.
            model.TableName = "View_" + model.StartTime.Year + "_" + model.StartTime.Month + "_" + model.StartTime.Day;
            // The column list, with its top 20000 prefix, is passed unchanged as the @Cells value
            // to the procedure.
            model.Cells = "top 20000 [id],SoId,[domain],IP,Mac,ViewTime,View_Alone";
            DataTable table = GetViewClickWithDomain(model);
            return GetString.GetList(table, "domain");
        }
        #region GetViewClickWithDomain
        /// <summary>
        /// Stat_ViewClickLoadDomainByWebid
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private DataTable GetViewClickWithDomain(StatInfo model)
        {
            SqlParameter[] parms = SetParmeters(model.WebID, model.TableName, model.Cells);
            // Connects to the gather connection chosen by GatherID, not the master connection.
            return SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID), CommandType.StoredProcedure, "[Stat_ViewClickLoadDomainByWebid]", parms);
        }
        #endregion
        #region SetParmeters
        private static SqlParameter[] SetParmeters(int webid, string tableName, string Cells)
        {
            SqlParameter[] parms = new SqlParameter[]{        
                 new SqlParameter(PARM_WEBID, SqlDbType.Int),
				  new SqlParameter(PARM_CELLS, SqlDbType.NVarChar),
				  new SqlParameter(PARM_TABLENAME, SqlDbType.NVarChar)					
				
				 
			};
            // Values are assigned by index, so they must follow the array order above: web ID,
            // cells, then table name.
            parms[0].Value = webid;
            parms[1].Value = Cells;
            parms[2].Value = tableName;
            return parms;

        }

        #endregion
    }
}
