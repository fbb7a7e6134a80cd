/*
 * Reads one site's visit rows for the window and keys the items by View_Alone.
 */
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Task.DAL
{
    public class ViewReturnuser
    {
        /// <summary>
        /// 返回用户的访问记录
        /// </summary>
        public List<ViewItem_Int> GetItem(StatInfo model)
        {
            // View_Alone is both a read field and the key column.
            return ModelTask.GetInt.GetList(new ViewItem().GetInt(model, "top 30000 id,ip,mac,View_Alone"), "View_Alone");
        }
    }
}
