/*
 * Reads one site's visit rows for the window and keys the items by PxId.
 */
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Task.DAL
{
    public class ViewResolve
    {
        /// <summary>
        /// 屏幕分辨率的访问记录
        /// </summary>
        public List<ViewItem_Int> GetItem(StatInfo model)
        {
            // "top 30000" travels inside @Cells to the general procedure.
            return ModelTask.GetInt.GetList(new ViewItem().GetInt(model, "top 30000 id,PxId,ip,mac,View_Alone"), "PxId");
        }
    }
}
