/*
 * Reads one site's visit rows for the window and keys the items by Area1.
 */
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Task.DAL
{
    public class ViewProvince
    {
        /// <summary>
        /// 省份的访问记录
        /// </summary>
        public List<ViewItem_String> GetItem(StatInfo model)
        {
            // The empty procedure name makes ViewItem.GetString fall back to
            // Stat_ViewClickLoadByWebid.
            return ModelTask.GetString.GetList(new ViewItem().GetString(model.WebID, "top 10000 id,Area1,ip,mac,View_Alone", model.StartTime, model.EndTime, ""), "Area1");
        }
    }
}
