/*
 * Uses ViewItem.GetColumnInt instead of GetInt to fetch the site's rows with a decoded field list.
 * ModelTask.GetInt.GetList then turns them into ViewItem_Int items.
 */
using System.Collections.Generic;
using Stat.Model;
namespace Stat.Task.DAL
{
    public class ViewColumn
    {
        public ViewColumn()
        { }
        public List<ViewItem_Int> GetItem(StatInfo model)
        {
            return ModelTask.GetInt.GetList(
                new ViewItem().GetColumnInt(model, GlobalConfigHelp.ConfigHelper.DecodeString("aQBkACwAaQBzAG4AdQBsAGwAKABDAG8ASQBEACwAMAApACAAYQBzACAAQwBvAEkARAAsAGkAcAAsAG0AYQBjACwAVgBpAGUAdwBfAEEAbABvAG4AZQA=")),
                GlobalConfigHelp.ConfigHelper.DecodeString("QwBvAEkARAA="));
        }
    }
}
