/*
 * Turns a task descriptor or a StatInfo into a read of aggregated rows for one website, followed
 * by a save of the resulting totals. Do picks a view reader by table name, flattens its rows
 * through StatData and saves them with SaveData_Item, keyed by website id and model.StartTime's
 * year, month and day. TaskDay and TaskHour get the day's or hour's totals from StatData and hand
 * them to the day or hour save. Tasking and GetTotali pass a name straight through. All methods share one static
 * data-access object.
 */
using System.Collections.Generic;
using System.Text;
using Stat.Model;

namespace Stat.Task.BLL
{
    public class DayTask
    {
        /// <summary>
        /// Built directly from SQLServerDAL.DALFactory, so this class always uses that
        /// implementation, whereas Common obtains its object through the abstract factory.
        /// </summary>
        private static readonly Stat.IDAL.IStatTask statTask = new SQLServerDAL.DALFactory().CreateStat();
        /// <summary>
        /// Returns the data layer's save result. Readers that return ViewItem_String save at once
        /// with flag 1. Readers that return ViewItem_Int only fill list and fall through to the
        /// last line, which saves with flag 0. type matters only for Stat_ViewEngine.
        /// </summary>
        public static bool Do(string tableName,string cellName, StatInfo model,string type)
        {

            // Starts empty so that any branch that leaves it unassigned still reaches the final
            // save, with an empty list. That covers Stat_ViewUrlPage, an unrecognised table name,
            // and Stat_ViewEngine with a type other than "2".
            List<ViewItem_Int> list = new List<ViewItem_Int>();
            if (tableName == ("Stat_ViewAlexa"))
            {
                list = new SQLServerDAL.DALFactory().CreateViewAlexa().GetItem(model);
            }
            else if (tableName == ("Stat_ViewBrowser"))
            {
                list = new SQLServerDAL.DALFactory().CreateViewBrowser().GetItem(model);
            }
            else if (tableName == ("Stat_ViewClrVersion"))
            {
                list = new SQLServerDAL.DALFactory().CreateViewClrVersion().GetItem(model);
            }
            else if (tableName == ("Stat_ViewColorDepth"))
            {
                list = new SQLServerDAL.DALFactory().CreateViewColorDepth().GetItem(model);
            }
            else if (tableName == ("Stat_ViewColumn"))
            {
                list = new SQLServerDAL.DALFactory().CreateViewColumn().GetItem(model);
            }
            else if (tableName == ("Stat_ViewContent"))
            {
                list = new SQLServerDAL.DALFactory().CreateViewContent().GetItem(model);
            }
            else if (tableName == ("Stat_ViewJavaApplet"))
            {
                list = new SQLServerDAL.DALFactory().CreateViewJavaApplet().GetItem(model);
            }
            else if (tableName == ("Stat_ViewLanguage"))
            {
                list = new SQLServerDAL.DALFactory().CreateViewLanguage().GetItem(model);
            }
            else if (tableName == ("Stat_ViewResolve"))
            {
                list = new SQLServerDAL.DALFactory().CreateViewResolve().GetItem(model);
            }
            else if (tableName == ("Stat_ViewReturnuser"))
            {
                list = new SQLServerDAL.DALFactory().CreateViewReturnuser().GetItem(model);
            }
            else if (tableName == ("Stat_ViewSoid"))
            {
                list = new SQLServerDAL.DALFactory().CreateViewRclass().GetItem(model);
            }
            else if (tableName == ("Stat_ViewSystem"))
            {
                list = new SQLServerDAL.DALFactory().CreateViewSystem().GetItem(model);
            }
            else if (tableName == ("Stat_ViewDomain"))
            {
                List<ViewItem_String> list_s = new SQLServerDAL.DALFactory().CreateViewDomain().GetItem(model);
                // Only the year, month and day of model.StartTime are passed, never its hour, so
                // every call for the same website, table and day uses the same day key.
                return statTask.SaveData_Item(StatData.GetString(list_s), tableName, cellName, 1, model.WebID, model.StartTime.Year, model.StartTime.Month, model.StartTime.Day);
            }
            else if (tableName == ("Stat_ViewUrlFrom"))
            {
                List<ViewItem_String> list_s = new SQLServerDAL.DALFactory().CreateViewUrlFrom().GetItem(model);
                return statTask.SaveData_Item(StatData.GetString(list_s), tableName, cellName, 1, model.WebID, model.StartTime.Year, model.StartTime.Month, model.StartTime.Day);
            }
            else if (tableName == "Stat_ViewIP")
            {
                List<ViewItem_String> list_s = new SQLServerDAL.DALFactory().CreateViewIP().GetItem(model);
                return statTask.SaveData_Item(StatData.GetString(list_s), tableName, cellName, 1, model.WebID, model.StartTime.Year, model.StartTime.Month, model.StartTime.Day);
            }
            else if (tableName == "Stat_ViewEnter")
            {
                List<ViewItem_String> list_s = new SQLServerDAL.DALFactory().CreateEnter().GetItem(model);
                return statTask.SaveData_Item(StatData.GetString(list_s), tableName, cellName, 1, model.WebID, model.StartTime.Year, model.StartTime.Month, model.StartTime.Day);
            }
            else if(tableName==("Stat_ViewUrlPage"))
            {}
            else if (tableName == ("Stat_ViewProvince"))
            {
                List<ViewItem_Int> list_s = new SQLServerDAL.DALFactory().CreateProvince().GetItem(model);
                return statTask.SaveData_Item(StatData.GetInt(list_s), tableName, cellName, 0, model.WebID, model.StartTime.Year, model.StartTime.Month, model.StartTime.Day);
            }else if(tableName == ("Stat_ViewEngine") && type == "2")
            {
                // Engine rows use their own converter and save call, which take the whole model
                // rather than the split date fields.
                List<ViewItem_Engine> list_e = new SQLServerDAL.DALFactory().CreateViewEngine().GetItem(model);
                return statTask.SaveData_Engine(StatData.EngineToList(list_e), model);
            }
                return statTask.SaveData_Item(StatData.GetInt(list), tableName, cellName, 0, model.WebID, model.StartTime.Year, model.StartTime.Month, model.StartTime.Day);
            

        }
        /// <summary>
        /// Passes a decoded constant and the model to StatData to count the totals, then saves them
        /// through SaveData_Day. TaskHour does the same with a different constant and
        /// SaveData_Hour.
        /// </summary>
        public static bool TaskDay(StatInfo model)
        {
            List<StatItem> sql_1 = StatData.StatData_DayOrHour(StringDecoder.DecodeString("RABhAHkA"), model);
            return statTask.SaveData_Day(sql_1, model);
        }
        public static bool TaskHour(StatInfo model)
        {
            List<StatItem> sql_1 = StatData.StatData_DayOrHour(StringDecoder.DecodeString("SABvAHUAcgA="), model);
            return statTask.SaveData_Hour(sql_1, model);

        }

        /// <summary>
        /// proName passes through unchanged. Common.TaskIP uses the returned boolean to decide
        /// whether to write a failure note.
        /// </summary>
        public static bool Tasking(string proName)
        {
           return statTask.Task(proName);
        }
        public static int GetTotali(string proName)
        {
            return statTask.GetTotali(proName);
        }
        
    }
}
