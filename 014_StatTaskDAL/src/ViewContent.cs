/*
 * Uses ViewItem.GetContentInt to fetch the site's rows with a decoded field list.
 * ModelTask.GetInt.GetList then turns them into ViewItem_Int items keyed by a decoded column.
 */
using System.Collections.Generic;
using Stat.Model;
namespace Stat.Task.DAL
{
    public class ViewContent
    {
        public ViewContent()
        { }
        public List<ViewItem_Int> GetItem(StatInfo model)
        {
            return ModelTask.GetInt.GetList(
                new ViewItem().GetContentInt(model, GlobalConfigHelp.ConfigHelper.DecodeString("aQBkACwAaQBzAG4AdQBsAGwAKABDAHQASQBEACwAMAApACAAYQBzACAAQwB0AEkARAAsAGkAcAAsAG0AYQBjACwAVgBpAGUAdwBfAEEAbABvAG4AZQA=")),
                GlobalConfigHelp.ConfigHelper.DecodeString("QwB0AEkARAA="));
        }
    }
}
