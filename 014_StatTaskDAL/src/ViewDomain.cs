/*
 * Builds string-keyed statistics for one site. ViewItem.GetString is called with the site id, a
 * decoded field list, StartTime, EndTime and an empty final argument. ModelTask.GetString.GetList
 * then turns the rows into ViewItem_String items keyed by a decoded column.
 */
using System.Collections.Generic;
using System.Text;
using Stat.Model;

namespace Stat.Task.DAL
{
    public class ViewDomain
    {
        public ViewDomain()
        { }
        public List<ViewItem_String> GetItem(StatInfo model)
        {
            return ModelTask.GetString.GetList(
                new ViewItem().GetString(model.WebID, GlobalConfigHelp.ConfigHelper.DecodeString("dABvAHAAIAAxADAAMAAwADAAIABbAGkAZABdACwAUwBvAEkAZAAsAFsAZABvAG0AYQBpAG4AXQAsAEkAUAAsAE0AYQBjACwAVgBpAGUAdwBUAGkAbQBlACwAVgBpAGUAdwBfAEEAbABvAG4AZQA="), model.StartTime, model.EndTime, ""),
                GlobalConfigHelp.ConfigHelper.DecodeString("ZABvAG0AYQBpAG4A"));
        }
    }
}
