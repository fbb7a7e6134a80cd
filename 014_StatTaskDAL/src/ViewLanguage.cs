/*
 * Reads one site's visit rows for the window and keys the items by Lang.
 */
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Task.DAL
{
    public class ViewLanguage
    {
        /// <summary>
        /// 语言的访问记录
        /// </summary>
        public List<ViewItem_Int> GetItem(StatInfo model)
        {
            // "top 30000" travels inside @Cells to the general procedure.
            return ModelTask.GetInt.GetList(new ViewItem().GetInt(model, "top 30000 id,Lang,ip,mac,View_Alone"), "Lang");
        }
    }
}
