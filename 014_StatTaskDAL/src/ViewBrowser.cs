/*
 * Passes the model and a decoded field list to ViewItem.GetInt. ModelTask.GetInt.GetList then
 * groups the result into ViewItem_Int items under a decoded key column.
 */
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Task.DAL
{
    public class ViewBrowser
    {
        public ViewBrowser()
        { }
        /// <summary>
        /// 获取指定域名的浏览器信息
        /// </summary>
        public List<ViewItem_Int> GetItem(StatInfo model)
        {
            return ModelTask.GetInt.GetList(
                new ViewItem().GetInt(model, GlobalConfigHelp.ConfigHelper.DecodeString("aQBkACwAQgByAGEAbgBJAGQALABpAHAALABtAGEAYwAsAFYAaQBlAHcAXwBBAGwAbwBuAGUA")),
                GlobalConfigHelp.ConfigHelper.DecodeString("QgByAGEAbgBJAEQA"));
        }
    }
}
