/*
 * The model and a decoded field list go to ViewItem.GetInt. The returned rows are handed to
 * ModelTask.GetInt.GetList, which builds ViewItem_Int items keyed by a decoded column.
 */
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Task.DAL
{
    public class ViewColorDepth
    {
        public ViewColorDepth()
        { }
        /// <summary>
        /// 获取指定域名的屏幕颜色信息
        /// </summary>
        public List<ViewItem_Int> GetItem(StatInfo model)
        {
            return ModelTask.GetInt.GetList(
                new ViewItem().GetInt(model, GlobalConfigHelp.ConfigHelper.DecodeString("aQBkACwAQwBvAGwAbwByAEQAZQBwAHQAaAAsAGkAcAAsAG0AYQBjACwAVgBpAGUAdwBfAEEAbABvAG4AZQA=")),
                GlobalConfigHelp.ConfigHelper.DecodeString("QwBvAGwAbwByAEQAZQBwAHQAaAA="));
        }
    }
}
