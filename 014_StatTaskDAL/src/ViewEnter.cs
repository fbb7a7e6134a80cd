/*
 * Reads one site's entry-page visits and keys the items by UrlPage.
 */
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Task.DAL
{
    public class ViewEnter
    {
        /// <summary>
        /// 入口页面的访问记录
        /// </summary>
        public List<ViewItem_String> GetItem(StatInfo model)
        {
            // Read through the entry procedure; the second argument names the key column.
            return ModelTask.GetString.GetList(new ViewItem().GetString(model.WebID, "[id],[UrlPage],IP,Mac,ViewTime,View_Alone", model.StartTime, model.EndTime, "Stat_ViewClickLoadEnterByWebid"), "UrlPage");
        }
    }
}
