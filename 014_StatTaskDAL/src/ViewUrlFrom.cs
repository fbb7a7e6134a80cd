/*
 * Reads one site's entry visits and keys the items by UrlFrom.
 */
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Task.DAL
{
    public class ViewUrlFrom
    {
        /// <summary>
        /// 来路域名的访问记录
        /// </summary>
        public List<ViewItem_String> GetItem(StatInfo model)
        {
            // Capped at top 20000, not 30000, and read through the entry procedure.
            return ModelTask.GetString.GetList(new ViewItem().GetString(model.WebID, "top 20000 [id],IP,Mac,UrlFrom,View_Alone", model.StartTime, model.EndTime, "Stat_ViewClickLoadEnterByWebid"), "UrlFrom");
        }
    }
}
