/*
 * Reads the model's rows with ViewItem.GetInt and a decoded field list. ModelTask.GetInt.GetList
 * then turns them into ViewItem_Int items keyed by a decoded column.
 */
using System.Collections.Generic;
using Stat.Model;
namespace Stat.Task.DAL
{
    public class ViewClrVersion
    {
        public ViewClrVersion()
        { }
        /// <summary>
        /// 客户端.net framework 版本信息统计
        /// </summary>
        public List<ViewItem_Int> GetItem(StatInfo model)
        {
            return ModelTask.GetInt.GetList(
                new ViewItem().GetInt(model, GlobalConfigHelp.ConfigHelper.DecodeString("aQBkACwATgBlAHQARgBXACwAaQBwACwAbQBhAGMALABWAGkAZQB3AF8AQQBsAG8AbgBlAA==")),
                GlobalConfigHelp.ConfigHelper.DecodeString("TgBlAHQARgBXAA=="));
        }
    }
}
