/*
 * Fetches a site's rows through ViewItem.GetInt with a decoded field list.
 * ModelTask.GetInt.GetList then turns them into ViewItem_Int items keyed by a decoded column name.
 */
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Task.DAL
{
    public class ViewAlexa
    {
        public ViewAlexa()
        { }
        /// <summary>
        /// 返回Alexa统计结果
        /// </summary>
        public List<ViewItem_Int> GetItem(StatInfo model)
        {
            return ModelTask.GetInt.GetList(
                new ViewItem().GetInt(model, GlobalConfigHelp.ConfigHelper.DecodeString("aQBkACwASQBzAEEAbABlAHgAYQAsAGkAcAAsAG0AYQBjACwAVgBpAGUAdwBfAEEAbABvAG4AZQA=")),
                GlobalConfigHelp.ConfigHelper.DecodeString("SQBzAEEAbABlAHgAYQA="));
        }
    }
}
