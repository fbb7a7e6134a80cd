/*
 * Builds view-statistics queries by writing a table name and a column list into the caller's
 * StatInfo, then handing that object to shared helpers.
 */
using System.Collections.Generic;
using System.Data;
using Stat.DBUtility;
using System.Data.SqlClient;

namespace Stat.SQLServerDAL
{
    class ViewReturnuser : Stat.IDAL.IViewReturnuser
    {
       public List<Stat.Model.StatItem> GetList(Stat.Model.StatInfo model)
        {
            // Overwrites model.TableName and model.Cells, so the caller's object is changed by
            // this call.
            model.TableName = "ViewReturnuser";
            model.Cells  = "View_Alone,pvCount,ipCount,uvCount,nuvCount,timCount,otimCount,vYear,vMonth,vDay";
            DataTable table = Common.GetViewItemData(model);
            return StatItem.GetList(table, "View_Alone", 0);

        }
       public List<Stat.Model.ViewItem_Int> GetItem(Stat.Model.StatInfo model)
       {
           // Picks a per-day table named from StartTime's year, month and day, joined by
           // underscores without zero padding. It runs on the connection chosen by model.GatherID,
           // and the top clause in Cells caps the result at 30000 rows.
           model.TableName = "View_" + model.StartTime.Year + "_" + model.StartTime.Month + "_" + model.StartTime.Day;
            model.Cells = "top 30000 id,View_Alone,ip,mac,View_Alone";
           SqlParameter[] parms = Stat.SQLServerDAL.CommonParmeters.ViewItemParmeters.SetSqlParmeter(model);
           return ViewItems.GetInt.GetList(SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID),
               CommandType.StoredProcedure, "Stat_ViewClickLoadByWebid", parms), "View_Alone");

       }
    }
}
