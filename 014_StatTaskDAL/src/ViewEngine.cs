/*
 * Reads one site's search-engine visits for the model's time window through
 * Stat_ViewClickLoadEngineByWebid, either as ViewItem_Engine records or as a raw detail table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Stat.Model;

namespace Stat.Task.DAL
{
    public class ViewEngine
    {
        /// <summary>
        /// 来自搜索引擎及关键词的访问记录
        /// </summary>
        public List<ViewItem_Engine> GetItem(StatInfo model)
        {
            // These field names must match the dr[...] keys below, since a missing column makes
            // the DataRow indexer throw.
            DataTable table = Get(model, "id,SoID,soKeyWord,ip,mac,View_Alone");
            List<ViewItem_Engine> list = new List<ViewItem_Engine>();
            if (table != null)
            {
                // A null table gives an empty list; a DBNull in an int column makes
                // Convert.ToInt32 throw, while Convert.ToString turns it into an empty string.
                foreach (DataRow dr in table.Rows)
                {
                    ViewItem_Engine m = new ViewItem_Engine();
                    m.id = Convert.ToInt32(dr["id"]);
                    m.SoID = Convert.ToInt32(dr["SoID"]);
                    m.soKeyWord = Convert.ToString(dr["soKeyWord"]);
                    m.ip = Convert.ToString(dr["ip"]);
                    m.mac = Convert.ToString(dr["mac"]);
                    m.View_Alone = Convert.ToInt32(dr["View_Alone"]);
                    list.Add(m);
                }
            }
            return list;
        }

        /// <summary>
        /// 搜索引擎访问明细
        /// </summary>
        public DataTable GetDetail(StatInfo model)
        {
            return Get(model, "WebId,SoId,soKeyWord,UrlFrom,UrlPage,Ip,vYear,vMonth,vDay,ViewTime,Area1");
        }

        private static DataTable Get(StatInfo model, string cells)
        {
            // ViewItem picks the day table from StartTime's date, so a window crossing midnight
            // still reads the start day's table.
            return new ViewItem().GetString(model.WebID, cells, model.StartTime, model.EndTime, "Stat_ViewClickLoadEngineByWebid");
        }
    }
}
