/*
 * Return-visit report keyed by visit count. Since no name table exists, one is built from the ids
 * found in the detail. Multi-day rows are named by their numeric id.
 */
using System.Collections.Generic;
using System.Linq;
using Stat.Model;
using Stat.IDAL;
using Stat.DALFactory;

namespace Stat.BLL
{
    /// <summary>
    /// 访客回头率统计(按访问次数)
    /// </summary>
    public class ViewReturnuser
    {
        private static readonly IViewReturnuser dal = AbstractFactory.GetInstance().CreateViewReturnuser();

        public static List<StatItem> Get(StatInfo model)
        {
            return ItemReport.Get("Returnuser", model, dal.GetList, dal.GetItem, ItemArr, id => id.ToString());
        }

        /// <summary>
        /// 访问次数没有名称表,以次数为名称
        /// </summary>
        private static string[,] ItemArr(List<ViewItem_Int> items)
        {
            // Keeps one row per distinct count. For example, items with ids 1, 1 and 3 give rows
            // {1,1} and {3,3}.
            List<int> ids = items.Select(x => x.ItemID).Distinct().ToList();
            string[,] itemArr = new string[ids.Count, 2];
            for (int i = 0; i < ids.Count; i++)
            {
                itemArr[i, 0] = itemArr[i, 1] = ids[i].ToString();
            }
            return itemArr;
        }
    }
}
