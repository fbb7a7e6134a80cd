/*
 * Reads one site's search-engine entries and keys integer items by SoId.
 */
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Task.DAL
{
    public class ViewRclass
    {
        /// <summary>
        /// 来自搜索引擎的访问记录
        /// </summary>
        public List<ViewItem_Int> GetItem(StatInfo model)
        {
            // Read through GetString so the entry procedure can be named, though the items are
            // integer-keyed.
            return ModelTask.GetInt.GetList(new ViewItem().GetString(model.WebID, "[id],SoId,IP,Mac,View_Alone", model.StartTime, model.EndTime, "Stat_ViewClickLoadEnterByWebid"), "SoId");
        }
    }
}
